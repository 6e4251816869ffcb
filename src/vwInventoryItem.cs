/*
 * Describes an inventory item type by item type, category and size, with a priority value for the
 * category and one for the size.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwInventoryItem
    {

        public int InventoryItemTypeId { get; set; }

        public string ItemType { get; set; }

        public string Category { get; set; }

        public string Size { get; set; }

        public int Categories_OrderPriority { get; set; }

        public int Size_OrderPriority { get; set; }
    }

}
