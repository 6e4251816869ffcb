/*
 * Links a bag reference to an invoice, with a timestamp and an operator id. Each relation appears
 * both as an integer id and as a virtual object, and nothing here keeps the two in step.
 */
using System;

namespace Common
{
    /// <summary>
    /// An invoice's bag.
    /// </summary>
    public class InvoiceBag
    {
        public int InvoiceBagId { get; set; }
        public int InvoiceId { get; set; }
        public int BagReferenceId { get; set; }
        public DateTime TimeStamp { get; set; }
        public int OperatorLoginId { get; set; }

        public virtual BagReference BagReference { get; set; }
        public virtual Invoice Invoice { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
    }
}
