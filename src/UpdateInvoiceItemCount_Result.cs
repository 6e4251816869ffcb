/*
 * Plain data holder for an invoice item. Cost is its only nullable property, and ItemCount is
 * always present.
 */
using System;

namespace Common
{
    public class UpdateInvoiceItemCount_Result
    {
        public int InvoiceItemId { get; set; }
        public int InvoiceId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int ItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
        public int OperatorLoginId { get; set; }
    }
}
