/*
 * Describes one item line in a dispatched package: bag number, item type, category and size, each
 * with its priority, and an item count.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;

namespace Common
{
    public class vwDispatchBagPackageContent
    {

        public int DispatchId { get; set; }

        public int PackageId { get; set; }

        /// <summary>
        /// A nullable long, so it may be absent and can exceed the int range used by the ids.
        /// </summary>
        public Nullable<long> BagNumber { get; set; }

        public string ItemType { get; set; }

        public string Category { get; set; }

        public int Category_OrderPriority { get; set; }

        public string Size { get; set; }

        public int Size_OrderPriority { get; set; }

        public Nullable<int> ItemCount { get; set; }
    }

}
