/*
 * Ties one item, by integer ids and by reference, to a customer and an item type; it holds data
 * only.
 */
namespace Common
{
    public class InventoryItem
    {
        public int InventoryItemId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int CustomerId { get; set; }
        public int UniqueId { get; set; }
    
        /// <summary>
        /// These properties are virtual, so a derived type can override how they are read and set.
        /// </summary>
        public virtual Customer Customer { get; set; }
        public virtual InventoryItemType InventoryItemType { get; set; }
    }
}
