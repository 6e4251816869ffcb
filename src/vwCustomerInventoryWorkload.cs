/*
 * Ties a workload and inventory item type to an item count and three wash costs, as plain settable
 * properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwCustomerInventoryWorkload
    {

        public int WorkloadId { get; set; }

        public int InventoryItemTypeId { get; set; }

        /// <summary>
        /// The three costs are nullable whole numbers, so a missing cost is null and fractional
        /// amounts cannot be held.
        /// </summary>
        public Nullable<int> CostGeneralWash { get; set; }

        public Nullable<int> CostRepeatWash { get; set; }

        public Nullable<int> CostStainWash { get; set; }

        public int ItemCount { get; set; }


    }

}
