/*
 * Lookup entity for a named driver action, with the driver log entries that record it; the
 * collection starts empty.
 */
using System;
using System.Collections.Generic;

namespace Common;

public class DriverAction
{
    public int DriverActionId { get; set; }

    public string Action { get; set; }

    public virtual ICollection<DriverLog> DriverLogs { get; set; }

    public DriverAction()
    {
        this.DriverLogs = new HashSet<DriverLog>();
    }
}
