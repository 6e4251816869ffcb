/*
 * Workload type lookup entity, holding a type name, a flag for whether the type can start a cycle,
 * and the workloads and audit rows using it.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    
    public class WorkloadType
    {
        public WorkloadType()
        {
            this.Workloads = new HashSet<Workload>();
            this.WorkloadsAudits = new HashSet<WorkloadsAudit>();
        }
    
        public int WorkloadTypeId { get; set; }
        public string Type { get; set; }
        public bool CanStartCycle { get; set; }
    
        public virtual ICollection<Workload> Workloads { get; set; }
        public virtual ICollection<WorkloadsAudit> WorkloadsAudits { get; set; }
    }
}
