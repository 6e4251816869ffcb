/*
 * Holds the same invoice fields as vwInvoicesReadyToPrint, but with a non-nullable Id, the invoice
 * text and a flag recording whether it was printed.
 */
namespace Common
{
    using System;
    
    public class vwInvoicesReadyToPrint2
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int InvoiceStatusId { get; set; }
        public string InvoiceType { get; set; }
        public int InvoiceId { get; set; }
        public string Invoice { get; set; }
        public bool Printed { get; set; }
    }
}
