/*
 * Describes an item type that points to one category and one size, by id and by reference, and
 * collects its customer inventories, audits, items and invoice items. The constructor gives every
 * collection an empty HashSet, so code can add to a new instance without first checking for null.
 * Each navigation property is virtual, so a derived type may override it.
 */
namespace Common
{
    using System.Collections.Generic;
    
    public class InventoryItemType
    {
        public InventoryItemType()
        {
            // A HashSet keeps one entry when the same object is added twice.
            this.CustomerInventories = new HashSet<CustomerInventory>();
            this.CustomerInventoryAudits = new HashSet<CustomerInventoryAudit>();
            this.InventoryItems = new HashSet<InventoryItem>();
            this.InvoiceItems = new HashSet<InvoiceItem>();
        }
    
        public int InventoryItemTypeId { get; set; }
        public int InventoryItemTypeCategoryId { get; set; }
        public int InventoryItemTypeSizeId { get; set; }
        public string ItemType { get; set; }
    
        /// <summary>
        /// The public setters allow a collection to be replaced, even with null, which removes the
        /// empty-set start the constructor gives.
        /// </summary>
        public virtual ICollection<CustomerInventory> CustomerInventories { get; set; }
        public virtual ICollection<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual ICollection<InventoryItem> InventoryItems { get; set; }
        public virtual InventoryItemTypeCategory InventoryItemTypeCategory { get; set; }
        public virtual InventoryItemTypeSize InventoryItemTypeSize { get; set; }
        public virtual ICollection<InvoiceItem> InvoiceItems { get; set; }
    }
}
