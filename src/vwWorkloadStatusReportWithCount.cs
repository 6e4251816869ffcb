/*
 * Like the status report row, holds a status id and name, but with optional customer, bag and item
 * counts.
 */
namespace Common
{
    using System;
    
    public class vwWorkloadStatusReportWithCount
    {
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
        public Nullable<int> Customers { get; set; }
        public Nullable<int> Bags { get; set; }
        public Nullable<int> Items { get; set; }
    }
}
