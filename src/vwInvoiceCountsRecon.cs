/*
 * Holds, per invoice, workload and item type, the item details, invoice and customer counts, four
 * cost values and two priorities, as plain settable properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwInvoiceCountsRecon
    {

        public int InvoiceId { get; set; }

        public int WorkloadId { get; set; }

        public int InventoryItemTypeId { get; set; }

        public string ItemType { get; set; }

        public string Category { get; set; }

        public string Size { get; set; }

        /// <summary>
        /// Non-nullable, so it always has a value and a new instance reads 0; CustomerItemCount
        /// beside it may be null.
        /// </summary>
        public int InvoiceItemCount { get; set; }

        public Nullable<int> CustomerItemCount { get; set; }

        public Nullable<int> Cost { get; set; }

        public Nullable<int> CostGeneralWash { get; set; }

        public Nullable<int> CostRepeatWash { get; set; }

        public Nullable<int> CostStainWash { get; set; }

        public int Categories_OrderPriority { get; set; }

        public int Size_OrderPriority { get; set; }
    }

}
