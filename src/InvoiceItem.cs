/*
 * Describes one invoice line: an item type and count, optional cost and bad counts, and the
 * packages that point back to it.
 */
using System.Collections.Generic;
using System;

namespace Common
{
    /// <summary>
    /// A line item in an invoice
    /// </summary>
    public class InvoiceItem
    {
        public InvoiceItem()
        {
            // Package does not override Equals, so this set compares by reference and keeps two
            // Package objects with the same PackageId.
            this.Packages = new HashSet<Package>();
        }
    
        public int InvoiceItemId { get; set; }
        public int InvoiceId { get; set; }
        public int InventoryItemTypeId { get; set; }
        public int ItemCount { get; set; }
        /// <summary>
        /// Cost, BadCount and CondemnedPrinted are nullable, so null stays distinct from zero.
        /// </summary>
        public Nullable<int> Cost { get; set; }
        public int OperatorLoginId { get; set; }
        public Nullable<int> BadCount { get; set; }
        public Nullable<int> CondemnedPrinted { get; set; }
    
        public virtual InventoryItemType InventoryItemType { get; set; }
        public virtual Invoice Invoice { get; set; }
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<Package> Packages { get; set; }
    }
}
