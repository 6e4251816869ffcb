/*
 * Result row for one customer inventory item: category, item type and size, with Count held as a
 * string and two integer order priorities.
 */
namespace Common;

public class GetCustomerInventoryByCustomerIdWorkloadId_Result
{
    public int CustomerId { get; set; }

    public int CustomerInventoryId { get; set; }

    public string Category { get; set; }

    public string ItemType { get; set; }

    public string Size { get; set; }

    public string Count { get; set; }

    public int TCOrderPriority { get; set; }

    public int TSOrderPriority { get; set; }
}
