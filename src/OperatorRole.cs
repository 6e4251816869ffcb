using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// The role of an operator. a type of role.
    /// </summary>
    public class OperatorRole
    {
        public OperatorRole()
        {
            this.OperatorLogins = new HashSet<OperatorLogin>();
        }
    
        public int OperatorRoleId { get; set; }
        public string RoleName { get; set; }
        /// <summary>
        /// CanLogin belongs to the role, so changing it affects every OperatorLogin linked to that
        /// role.
        /// </summary>
        public bool CanLogin { get; set; }
    
        public virtual ICollection<OperatorLogin> OperatorLogins { get; set; }
    }
}
