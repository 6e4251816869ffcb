/*
 * Holds one inventory summary row with category, size, item type, nullable customer and item
 * counts, ordering priorities and a required inventory id.
 */
namespace Common
{
    using System;
    
    public class GetWorkloadInventory_Result
    {
        public string Category { get; set; }
        public string Size { get; set; }
        public string ItemType { get; set; }
        public Nullable<int> CustomerCount { get; set; }
        public Nullable<int> Count { get; set; }
        public int Category_OrderPriority { get; set; }
        public int Size_OrderPriority { get; set; }
        /// <summary>
        /// This id is non-nullable, so it reads as 0 unless it is set.
        /// </summary>
        public int CustomerInventoryId { get; set; }
    }
}
