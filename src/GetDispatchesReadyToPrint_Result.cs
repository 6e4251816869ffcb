/*
 * Result row for a dispatch ready to print, with a nullable DeliveryId and the dispatch as a
 * string.
 */
using System;

namespace Common;

public class GetDispatchesReadyToPrint_Result
{
    public int? DeliveryId { get; set; }

    public int CustomerId { get; set; }

    public int WorkloadId { get; set; }

    public DateTime DateCreated { get; set; }

    public string Dispatch { get; set; }
}
