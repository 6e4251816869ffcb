/*
 * Result row for a dispatch ready to export; DeliveryId and DateDelivered are nullable, as on
 * Dispatch.
 */
using System;

namespace Common;

public class GetDispatchesReadyToExport_Result
{
    public int? DeliveryId { get; set; }

    public int CustomerId { get; set; }

    public DateTime? DateDelivered { get; set; }

    public string Dispatch { get; set; }

    public string Reference { get; set; }
}
