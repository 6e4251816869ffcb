/*
 * Named billing profile with one rewash flag, linked to every customer that uses it; the
 * constructor starts that set empty.
 */
using System.Collections.Generic;

namespace Common
{
    public class BillingProfile
    {
        public BillingProfile()
        {
            this.Customers = new HashSet<Customer>();
        }

        public int BillingProfileId { get; set; }
        public string ProfileName { get; set; }
        public bool IncludeRewashInInvoice { get; set; }
    
        public virtual ICollection<Customer> Customers { get; set; }
    }
}
