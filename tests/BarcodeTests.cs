/*
 * Checks, for each barcode type, that BarcodeGenerator's number and its drawn Code 39 image agree:
 * the number is computed, then the image is decoded back with ZXing and compared with the same
 * value.
 */
using System.Drawing;
using Common;
using Xunit;
using ZXing;

namespace Common.Tests
{
    public class BarcodeTests
    {
        [Theory]
        [InlineData(BarcodeGenerator.BarCodeType.Customer, 7, 1000007)]
        [InlineData(BarcodeGenerator.BarCodeType.CustomerBagReference, 12, 2000012)]
        [InlineData(BarcodeGenerator.BarCodeType.Invoice, 345, 3000345)]
        [InlineData(BarcodeGenerator.BarCodeType.Package, 1, 4000001)]
        [InlineData(BarcodeGenerator.BarCodeType.Dispatch, 99999, 5099999)]
        public void BarcodeValueAndImageDecodeToTheSameNumber(BarcodeGenerator.BarCodeType type, int id, int expected)
        {
            Assert.Equal(expected, BarcodeGenerator.BarcodeValue(type, id));

            using (var image = (Bitmap)BarcodeGenerator.Barcode(type, id, 40))
            {
                Assert.Equal(40, image.Height);
                // PureBarcode tells the reader that the image holds only the bars and their
                // margins, which matches how the drawer renders it.
                var result = new BarcodeReader { Options = { PossibleFormats = new[] { BarcodeFormat.CODE_39 }, PureBarcode = true } }.Decode(image);
                Assert.NotNull(result);
                Assert.Equal(expected.ToString(), result.Text);
            }
        }
    }
}
