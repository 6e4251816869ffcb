/*
 * Picks an action from the first argument: print trolley notes, a package, a dispatch or an
 * invoice on a POS printer; read or set a static Settings property by name through reflection; or
 * save a barcode as a PNG and print its value. Each handled command returns 0, and anything else
 * prints the usage text and returns 2.
 */
using System;
using System.Drawing.Imaging;
using System.Linq;
using Common;
using Microsoft.PointOfService;

// Prints the plant's receipts, shows or sets a company setting and writes a barcode image, on the
// database named in App.config (connection string "DataModel").
static class Program
{
    static int Main(string[] args)
    {
        var printer = new PosPrinter();
        // Arg parses argument i as an int. A missing index throws IndexOutOfRangeException and
        // non-numeric text throws FormatException, and neither is caught here.
        int Arg(int i) => int.Parse(args[i]);
        // With no arguments FirstOrDefault gives null, which matches no case and falls through to
        // the usage text.
        switch (args.FirstOrDefault())
        {
            case "trolley":
                ReceiptPrinter.PrintTrolleyNotes(printer, Arg(1));
                return 0;
            case "package":
                ReceiptPrinter.PrintPackage(printer, Arg(1));
                return 0;
            case "dispatch":
                ReceiptPrinter.PrintDispatch(printer, Arg(1));
                return 0;
            case "invoice":
                using (var db = new DataModel())
                {
                    // Find returns null when no login has that key, and that null is passed on to
                    // PrintInvoice as is.
                    var operatorLogin = db.OperatorLogins.Find(Arg(1));
                    ReceiptPrinter.PrintInvoice(printer, operatorLogin, Arg(2), Arg(3), Arg(4));
                }
                return 0;
            case "setting" when args.Length >= 2:
                // The lookup is by exact property name. An unknown name gives null, so the next
                // line throws NullReferenceException.
                var setting = typeof(Settings).GetProperty(args[1]);
                // Static properties take a null target. The value is passed as a string, so a
                // setting of any other type makes SetValue throw.
                if (args.Length > 2) setting.SetValue(null, args[2]);
                Console.WriteLine($"{args[1]} = {setting.GetValue(null)}");
                return 0;
            case "barcode" when args.Length == 4:
                // Enum.Parse here is case-sensitive and throws on a name that is not a member of
                // BarCodeType.
                var type = (BarcodeGenerator.BarCodeType)Enum.Parse(typeof(BarcodeGenerator.BarCodeType), args[1]);
                BarcodeGenerator.Barcode(type, Arg(2), 60).Save(args[3], ImageFormat.Png);
                Console.WriteLine($"{BarcodeGenerator.BarcodeValue(type, Arg(2))} -> {args[3]}");
                return 0;
        }
        Console.Error.WriteLine(@"usage: Example.exe trolley <invoiceId>
       Example.exe package <packageId>
       Example.exe dispatch <dispatchId>
       Example.exe invoice <operatorLoginId> <customerId> <invoiceId> <deliveryId>
       Example.exe setting <CompanyName|CompanyAddress|CompanyPhone|...> [value]
       Example.exe barcode <Customer|CustomerBagReference|Invoice|Package|Dispatch> <id> <file.png>");
        return 2;
    }
}
