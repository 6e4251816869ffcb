// Stand-in for POS for .NET (Microsoft.PointOfService), which is not served here: only the receipt
// printer members that Common.ReceiptPrinter calls. Instead of driving a device it writes what it is
// asked to print to a TextWriter (the console by default): text as it is given, a barcode as one
// readable line with its data. Output between TransactionPrint(Transaction) and
// TransactionPrint(Normal) is kept and written when the transaction closes.
using System;
using System.IO;
using System.Text;

namespace Microsoft.PointOfService
{
    public enum PrinterStation { None = 0, Journal = 1, Receipt = 2, Slip = 4 }

    public enum PrinterTransactionControl { Transaction = 11, Normal = 12 }

    public enum BarCodeSymbology { Code39 = 108, Code128 = 110 }

    public enum BarCodeTextPosition { None = -11, Above = -12, Below = -13 }

    public class PosControlException : Exception
    {
        public PosControlException(string message) : base(message) { }
    }

    public class PosPrinter
    {
        readonly TextWriter output;
        StringBuilder transaction;

        public PosPrinter() : this(Console.Out) { }

        public PosPrinter(TextWriter output)
        {
            this.output = output;
        }

        public int RecLineChars { get; set; } = 42;

        public int RecLineWidth { get; set; } = 512;

        public void TransactionPrint(PrinterStation station, PrinterTransactionControl control)
        {
            CheckStation(station);
            if (control == PrinterTransactionControl.Transaction)
            {
                transaction = new StringBuilder();
            }
            else if (transaction != null)
            {
                output.Write(transaction.ToString());
                output.Flush();
                transaction = null;
            }
        }

        public void PrintNormal(PrinterStation station, string data)
        {
            CheckStation(station);
            Write(data);
        }

        public void PrintBarCode(PrinterStation station, string data, BarCodeSymbology symbology, int height, int width, int alignment, BarCodeTextPosition textPosition)
        {
            CheckStation(station);
            Write($"[{symbology} barcode: {data}]\n");
        }

        void Write(string text)
        {
            if (transaction != null) transaction.Append(text);
            else { output.Write(text); output.Flush(); }
        }

        static void CheckStation(PrinterStation station)
        {
            if (station != PrinterStation.Receipt) throw new PosControlException($"The {station} station is not present.");
        }
    }
}
