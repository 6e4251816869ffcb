/*
 * Holds one row with a category, an item type, a size, a required item count and a cost that may
 * be null.
 */
namespace Common
{
    using System;
    
    public class GetInvoiceForPrinter_Result
    {
        public string Category { get; set; }
        public string ItemType { get; set; }
        public string Size { get; set; }
        public int ItemCount { get; set; }
        public Nullable<int> Cost { get; set; }
    }
}
