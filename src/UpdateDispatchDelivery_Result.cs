/*
 * Carries a single int result in a property named Column1.
 */
namespace Common
{
    public class UpdateDispatchDelivery_Result
    {
        public int Column1 { get; set; }
    }
}
