/*
 * Records a unique reference stamped by an operator login and the invoice bags linked to it.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class BagReference
    {
        public BagReference()
        {
            // InvoiceBags starts as an empty set, so callers can add to it without a null check.
            this.InvoiceBags = new HashSet<InvoiceBag>();
        }

        public int BagReferenceId { get; set; }
        public string UniqueReference { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
    
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<InvoiceBag> InvoiceBags { get; set; }
    }
}
