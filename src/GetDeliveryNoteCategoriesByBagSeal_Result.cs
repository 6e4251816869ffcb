/*
 * Result row for a bag seal's dispatch and invoice, with Categories and WorkloadId returned as
 * strings.
 */
namespace Common;

public class GetDeliveryNoteCategoriesByBagSeal_Result
{
    public int DispatchId { get; set; }

    public int InvoiceId { get; set; }

    public string BagSeal { get; set; }

    public string Categories { get; set; }

    public string WorkloadId { get; set; }
}
