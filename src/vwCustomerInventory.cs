/*
 * Describes one inventory entry of a customer by category, item type and size, with two priority
 * values, as plain settable properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwCustomerInventory
    {

        public int CustomerId { get; set; }

        public int CustomerInventoryId { get; set; }

        public string Category { get; set; }

        public string ItemType { get; set; }

        public string Size { get; set; }

        /// <summary>
        /// Non-nullable, so a new instance reads 0 until set.
        /// </summary>
        public int TCOrderPriority { get; set; }

        public int TSOrderPriority { get; set; }
    }

}
