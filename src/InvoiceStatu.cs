/*
 * Names one invoice status by id and text and gathers the invoices that carry it, starting that
 * set empty.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// status of invoice
    /// </summary>
    public class InvoiceStatu
    {
        public InvoiceStatu()
        {
            this.Invoices = new HashSet<Invoice>();
        }
    
        public int InvoiceStatusId { get; set; }
        public string Status { get; set; }
    
        public virtual ICollection<Invoice> Invoices { get; set; }
    }
}
