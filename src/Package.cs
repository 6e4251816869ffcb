/*
 * Records an item count packed against one invoice line, with the operator, the creation time, an
 * optional ItemCountStain, and a DispatchPackages set that starts empty.
 */
using System.Collections.Generic;
using System;

namespace Common
{
    /// <summary>
    /// item to item count in an invoice
    /// </summary>
    public class Package
    {
        public Package()
        {
            this.DispatchPackages = new HashSet<DispatchPackage>();
        }
    
        public int PackageId { get; set; }
        public int InvoiceItemId { get; set; }
        public int ItemCount { get; set; }
        public int OperatorLoginId { get; set; }
        public System.DateTime DateCreated { get; set; }
        /// <summary>
        /// Null here differs from zero: it marks that no value was set.
        /// </summary>
        public Nullable<int> ItemCountStain { get; set; }
    
        public virtual OperatorLogin OperatorLogin { get; set; }
        public virtual ICollection<DispatchPackage> DispatchPackages { get; set; }
        public virtual InvoiceItem InvoiceItem { get; set; }
    }
}
