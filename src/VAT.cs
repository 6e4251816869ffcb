/*
 * Holds one double property, VAT1, which is zero until it is set.
 */
namespace Common
{
    public class VAT
    {
        public double VAT1 { get; set; }
    }
}
