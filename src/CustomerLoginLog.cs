/*
 * One logged action: its time, IP address, action type and details, and the customer login id,
 * which may be null.
 */
using System;

namespace Common
{
    public partial class CustomerLoginLog
    {
        public int CustomerLoginLogId { get; set; }
        public Nullable<int> CustomerLoginId { get; set; }
        public System.DateTime TimeStamp { get; set; }
        public string IPAddress { get; set; }
        public int ActionId { get; set; }
        public string ActionDetails { get; set; }

        public virtual Action Action { get; set; }
    }
}
