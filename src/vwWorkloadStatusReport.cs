/*
 * Holds one row with a workload status id and name and optional customer and total item counts.
 */
namespace Common
{
    using System;
    
    public class vwWorkloadStatusReport
    {
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
        public Nullable<int> Customers { get; set; }
        public Nullable<int> TotalItems { get; set; }
    }
}
