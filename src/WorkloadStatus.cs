/*
 * Status lookup entity: an integer key, a text value, and the workloads and audit rows that point
 * to it.
 */
namespace Common
{
    using System.Collections.Generic;
    
    public class WorkloadStatus
    {
        public WorkloadStatus()
        {
            // Empty sets let new instances add children without null checks.
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }
    
        public int WorkloadStatusId { get; set; }
        public string Status { get; set; }
    
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
}
