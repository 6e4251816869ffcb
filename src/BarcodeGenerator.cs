/*
 * Draws Code 39 images for numbered records: each category's enum value acts as a base, the record
 * number is added to it, and the decimal text of the sum is drawn.
 */
using System.Drawing;
using Zen.Barcode;

namespace Common
{
    public static class BarcodeGenerator
    {
        public enum BarCodeType
        {
            Customer = 1000000,
            CustomerBagReference = 2000000,
            Invoice = 3000000,
            Package = 4000000,
            Dispatch = 5000000
        }

        public static int BarcodeValue(BarCodeType barCodeType, int i)
        {
            // For example, Invoice with i = 42 gives 3000042. An i of 1000000 or more reaches the
            // next base, so Customer with 1000000 equals CustomerBagReference with 0.
            return (int)barCodeType + i;
        }

        public static Image Barcode(BarCodeType barCodeType, int i)
        {
            // Uses a default height of 20.
            return Barcode(barCodeType, i, 20);
        }

        public static Image Barcode(BarCodeType barCodeType, int i, int height)
        {
            return BarcodeDrawFactory.Code39WithoutChecksum.Draw(BarcodeValue(barCodeType, i).ToString(), height);
        }
    }
}
