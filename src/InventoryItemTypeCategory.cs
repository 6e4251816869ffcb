/*
 * Names one category with an ordering priority and holds its item types; the constructor starts
 * that collection empty rather than null.
 */
namespace Common
{
    using System.Collections.Generic;
    
    public class InventoryItemTypeCategory
    {
        public InventoryItemTypeCategory()
        {
            this.InventoryItemTypes = new HashSet<InventoryItemType>();
        }
    
        public int InventoryItemTypeCategoryId { get; set; }
        public string Category { get; set; }
        /// <summary>
        /// This is a plain int, so it is 0 when unset.
        /// </summary>
        public int OrderPriority { get; set; }
    
        public virtual ICollection<InventoryItemType> InventoryItemTypes { get; set; }
    }
}
