/*
 * Result row for a customer inventory item with its general, repeat and stain wash costs, each
 * nullable so a missing cost reads as null.
 */
using System;

namespace Common;

public class GetCustomerInventoryForWorkload_Result
{
    public int CustomerInventoryId { get; set; }

    public string Category { get; set; }

    public string ItemType { get; set; }

    public string Size { get; set; }

    public Nullable<int> CostGeneralWash { get; set; }

    public Nullable<int> CostRepeatWash { get; set; }

    public Nullable<int> CostStainWash { get; set; }
}
