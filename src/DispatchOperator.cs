/*
 * Record tying a delivery and operator login to a device, POS printer and last-edit time.
 */
using System;

namespace Common;

public class DispatchOperator
{
    public int DeliveryId { get; set; }

    public int OperatorLoginId { get; set; }

    public string DeviceName { get; set; }

    public string PosPrinter { get; set; }

    public DateTime LastEdit { get; set; }
}
