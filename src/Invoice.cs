/*
 * Carries one customer invoice as plain data. Integer ids name its customer, workload, operator
 * and status, and virtual properties hold the related objects and its child collections.
 */
using System.Collections.Generic;
using System;

namespace Common
{
    /// <summary>
    /// An invoice for a customer..
    /// </summary>
    public class Invoice
    {
        /// <summary>
        /// All three collections start empty, so items can be added straight away. The setters are
        /// public, so any of them may later be set to null.
        /// </summary>
        public Invoice()
        {
            this.Dispatches = new HashSet<Dispatch>();
            this.InvoiceBags = new HashSet<InvoiceBag>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
        }
    
        public int InvoiceId { get; set; }
        public int CustomerId { get; set; }
        public int WorkloadId { get; set; }
        public System.DateTime DateCreated { get; set; }
        public int OperatorLoginId { get; set; }
        public int InvoiceStatusId { get; set; }
        /// <summary>
        /// Null here is a third state, apart from true and false.
        /// </summary>
        public Nullable<bool> Printed { get; set; }
    
        public virtual ICollection<Dispatch> Dispatches { get; set; }
        public virtual InvoiceStatu InvoiceStatu { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual Customer Customer { get; set; }
        public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
        public virtual Workload Workload { get; set; }
    }
}
