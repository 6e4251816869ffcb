/*
 * Result row pairing a name with stain-express and price-increase percentages as doubles.
 */
namespace Common;

public class GetCustomerPricingPercentages_Result
{
    public string Name { get; set; }

    public double StainExpressPercentage { get; set; }

    public double PriceIncreasePercentage { get; set; }
}
