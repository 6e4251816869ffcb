/*
 * Pairs an action id and its text with the customer login log entries that refer to it, and starts
 * that set empty.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class Action
    {
        public Action()
        {
            this.CustomerLoginLogs = new HashSet<CustomerLoginLog>();
        }

        public int ActionId { get; set; }
        public string ActionDetails { get; set; }
    
        public virtual ICollection<CustomerLoginLog> CustomerLoginLogs { get; set; }
    }
}
