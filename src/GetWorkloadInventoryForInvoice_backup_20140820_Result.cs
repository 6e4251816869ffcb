/*
 * Carries one inventory row per customer and item type, with names, counts, an optional cost and
 * category and size priorities.
 */
namespace Common
{
    using System;
    
    public class GetWorkloadInventoryForInvoice_backup_20140820_Result
    {
        public Nullable<int> CustomerId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public string Category { get; set; }
        public string Size { get; set; }
        public string ItemType { get; set; }
        /// <summary>
        /// This count is required, while BadCount and Cost may be null; an unset count reads as 0.
        /// </summary>
        public int ItemCount { get; set; }
        public Nullable<int> BadCount { get; set; }
        public int Category_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
        public Nullable<int> Cost { get; set; }
    }
}
