// Stand-in for Zen.Barcode (Zen.Barcode.Core), which is not served here: only the Code 39 drawer that
// Common.BarcodeGenerator calls. It draws the real Code 39 bars of the text (no check digit) through
// ZXing.Net, with the quiet zone of 10 modules each side that scanners need.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public static class BarcodeDrawFactory
    {
        public static Code39BarcodeDraw Code39WithoutChecksum { get; } = new Code39BarcodeDraw();
    }

    public class Code39BarcodeDraw
    {
        public Image Draw(string text, int maxBarHeight)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_39,
                Options = new EncodingOptions { Height = maxBarHeight, Margin = 10, PureBarcode = true }
            };
            return writer.Write(text);
        }
    }
}
