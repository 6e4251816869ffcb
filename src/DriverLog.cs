/*
 * Entity for one timestamped driver log entry, recording which action an operator took at which
 * location for which customer; each foreign key has a matching virtual navigation property.
 */
using System;

namespace Common;

public class DriverLog
{
    public int DriverLogId { get; set; }

    public int LocationId { get; set; }

    public int CustomerId { get; set; }

    public int OperatorLoginId { get; set; }

    public DateTime TimeStamp { get; set; }

    public int DriverActionId { get; set; }

    public virtual Customer Customer { get; set; }

    public virtual DriverAction DriverAction { get; set; }

    public virtual Location Location { get; set; }

    public virtual OperatorLogin OperatorLogin { get; set; }
}
