/*
 * Pairs a category with an item type as two settable strings, with no id property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwInventoryItemType
    {

        public string Category { get; set; }

        public string ItemType { get; set; }
    }

}
