/*
 * Holds one row giving a workload's optional item count for one category and item type.
 */
namespace Common
{
    using System;
    
    public class vwWorkloadCategoryTypeCount
    {
        public int WorkloadId { get; set; }
        public string Category { get; set; }
        public string ItemType { get; set; }
        public Nullable<int> ItemCount { get; set; }
    }
}
