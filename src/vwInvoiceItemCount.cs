/*
 * Holds one row pairing an invoice with its workload, a name, a creation date and an optional item
 * count.
 */
namespace Common
{
    using System;
    
    public class vwInvoiceItemCount
    {
        public int InvoiceId { get; set; }
        public Nullable<int> ItemCount { get; set; }
        public string Name { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
    }
}
