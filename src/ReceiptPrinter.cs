/*
 * Builds and prints UnifiedPOS receipts for trolley notes, packages, tax invoices and dispatch
 * bags, each read from the DataModel database context by id. Each print method opens its own
 * context and disposes it in a finally block. It builds the whole receipt text in a StringBuilder
 * through PosPrint, which turns every "|" into an ESC| escape sequence. It then sends that text,
 * and for most receipts a Code39 barcode, inside one printer transaction. Header supplies the
 * shared company block. Justify pads left and right text to the printer's line width.
 * PosControlException from the printer is caught and ignored; other exceptions propagate.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace Common
{
    /// <summary>
    /// Static helpers only, so it holds no state. Every method needs an opened, claimed and enabled
    /// PosPrinter from the caller.
    /// </summary>
    public class ReceiptPrinter
    {
        /// <summary>
        /// Pads the gap so right-hand text ends at column lineLength. Example: lineLength 20 with
        /// "Total" (5) and "12" (2) gives 13 spaces. If left plus right is already longer, Math.Max
        /// gives zero padding and the joined text simply overruns the line. Callers pass half the
        /// width for double-width text, because each character then takes two columns.
        /// </summary>
        static string Justify(int lineLength, string left, string right)
        {
            string pad = new string(' ', Math.Max(0, lineLength - left.Length - right.Length));
            return left + pad + right;
        }

        /// <summary>
        /// Joins the parts with no separator and turns each "|" into ESC + "|", the UnifiedPOS
        /// escape prefix. So "|bC|2C" becomes bold plus double width, "|N" resets, "|fP" cuts the
        /// paper and the "uF" codes feed paper. A "|" inside data such as a customer name is turned
        /// into an escape too. A null part throws NullReferenceException from ToString.
        /// </summary>
        private static string PosPrint(params string[] parts)
        {
            return string.Join(string.Empty, parts.Select(o => o.ToString().Replace("|", "\x1B|")).ToArray());
        }

        /// <summary>
        /// Prints one slip per item-type category that has items on the invoice, in the order
        /// categories come back from the database. Every slip is buffered into a single
        /// transaction, with a paper cut after each. If the invoice id is not found, nothing is
        /// printed.
        /// </summary>
        public static void PrintTrolleyNotes(PosPrinter posPrinter, int invoiceId)
        {
            var sb = new StringBuilder();

            var db = new DataModel();
            try
            {
                var invoice = db.Invoices.FirstOrDefault(i => i.InvoiceId == invoiceId);
                if (invoice == null) return;

                try
                {
                    // All categories are loaded. A category with no invoice items is skipped by
                    // the continue below, so it produces no slip.
                    var inventoryItemTypeCategories = db.InventoryItemTypeCategories.ToList();
                    foreach (var typeCategory in inventoryItemTypeCategories)
                    {
                        // The ItemType ordering matters because the listing loop prints a type
                        // heading only when ItemType changes from the previous row. Sizes then
                        // follow their OrderPriority within each type.
                        var cleanInvoiceItems = invoice.InvoiceItems.Where(t => t.InventoryItemType.InventoryItemTypeCategoryId == typeCategory.InventoryItemTypeCategoryId).OrderBy(o => o.InventoryItemType.ItemType).ThenBy(t => t.InventoryItemType.InventoryItemTypeSize.OrderPriority).ToList();
                        if (cleanInvoiceItems.Count == 0) continue; // no items

                        // Title
                        sb.Append(PosPrint("|bC|4C|cA", invoice.Customer.Name, "\n"));
                        sb.Append(PosPrint("|500uF"));
                        sb.Append(PosPrint("|bC|2C|cA", typeCategory.Category, "\n|N"));
                        // The format gives a two-digit day, the full month name, a four-digit
                        // year, two spaces and a 24-hour time. A fresh DateTimeFormatInfo is
                        // culture-invariant, so month names and the "/" separator do not follow
                        // the machine's culture.
                        sb.Append(PosPrint("|300uF|bC", $@"{DateTime.Now.ToString("dd/MMMM/yyyy  HH:mm", new System.Globalization.DateTimeFormatInfo { MonthDayPattern = "MMMM" })}", "\n"));
                        sb.Append(PosPrint("|500uF"));

                        // List
                        var totalCount = 0;
                        var cleanItemType = string.Empty;
                        foreach (var cleanInvoiceItem in cleanInvoiceItems)
                        {
                            // cleanItemType starts empty, so the first row always gets a heading
                            // unless its ItemType is itself empty.
                            if (cleanItemType != cleanInvoiceItem.InventoryItemType.ItemType)
                            {
                                sb.Append(PosPrint("|200uF"));
                                sb.Append(PosPrint($@"{cleanInvoiceItem.InventoryItemType.ItemType}", "\n"));
                            }
                            // Each row prints the indented size on the left and "x count" flush
                            // right. N0 adds group separators, so 1200 prints as "1,200" under a
                            // culture that uses commas.
                            sb.Append(PosPrint($@"{Justify(posPrinter.RecLineChars, $"  {cleanInvoiceItem.InventoryItemType.InventoryItemTypeSize.Size}", $"x {cleanInvoiceItem.ItemCount.ToString("N0")}")}", "\n"));
                            totalCount += cleanInvoiceItem.ItemCount;
                            cleanItemType = cleanInvoiceItem.InventoryItemType.ItemType;
                        }
                        sb.Append(PosPrint("|200uF"));

                        // Totals
                        sb.Append(PosPrint("|bC|2C", $"{Justify(posPrinter.RecLineChars / 2, "Total", totalCount.ToString("N0"))}", "\n"));
                        // The paper cut is inside the loop, so each category slip is torn off
                        // separately.
                        sb.Append(PosPrint("|fP"));
                    }

                    // Between the Transaction and Normal calls the printer buffers output, so the
                    // buffered slips print as one unit. If PrintNormal throws PosControlException,
                    // the catch skips the closing call.
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, sb.ToString());
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
        }

        /// <summary>
        /// Prints a package label with the company header (no logo), the customer address, the work
        /// order and the authorising operator. It adds the normal and stained counts, each only
        /// when above zero, then a barcode and a cut. An unknown package id prints nothing.
        /// </summary>
        public static void PrintPackage(PosPrinter posPrinter, int packageId)
        {
            var sb = new StringBuilder();

            var db = new DataModel();
            try
            {
                var package = db.Packages.FirstOrDefault(p => p.PackageId == packageId);
                if (package == null) return;

                try
                {
                    // Header
                    sb.Append(Header(posPrinter, false));
                    sb.Append(PosPrint("|4C", package.InvoiceItem.Invoice.Customer.Name, "\n", "|N"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressLine1)) sb.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressLine2)) sb.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressCity)) sb.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(package.InvoiceItem.Invoice.Customer.AddressPostCode)) sb.Append(PosPrint(package.InvoiceItem.Invoice.Customer.AddressPostCode, "\n"));
                    sb.Append(PosPrint("|200uF"));
                    sb.Append(PosPrint("|500uF"));
                    sb.Append(PosPrint("|2C|cA", "PACKAGE", "\n", "|N"));
                    sb.Append(PosPrint("|200uF"));
                    // The workload's Reference is shown when it is non-empty. Otherwise the
                    // numeric WorkloadId is used, so an empty reference with id 57 prints "57".
                    var workloadRef = package.InvoiceItem.Invoice.Workload.Reference;
                    var workloadId = package.InvoiceItem.Invoice.WorkloadId;
                    var workloadNo = string.IsNullOrEmpty(workloadRef) ? workloadId.ToString() : workloadRef;
                    int operatorAuthoriseId = package.InvoiceItem.Invoice.Workload.OperatorAuthoriseId;
                    // Looks up only the username. If no login matches, operatorAuthorise is null
                    // and the interpolation leaves an empty name after the "/".
                    var operatorAuthorise = db.OperatorLogins.Where(o => o.OperatorLoginId == operatorAuthoriseId).Select(s => s.Username).FirstOrDefault();
                    sb.Append(PosPrint("|300uF|bC", $"WorkOrder Id: {workloadNo} / {operatorAuthorise}", "\n", "|N"));
                    sb.Append(PosPrint("|500uF"));

                    // Cond Item Count
                    if (package.ItemCount > 0)
                    {
                        sb.Append(PosPrint("|2C", $"{package.ItemCount} x {package.InvoiceItem.InventoryItemType.InventoryItemTypeSize.Size} {package.InvoiceItem.InventoryItemType.ItemType}", "\n"));
                        sb.Append(PosPrint("|500uF"));
                    }

                    // Stained ItemCount
                    if (package.ItemCountStain > 0)
                    {
                        sb.Append(PosPrint("|2C", "STAINED ITEMS", "\n", "|N"));
                        sb.Append(PosPrint("|500uF"));
                        sb.Append(PosPrint("|2C", $"{package.ItemCountStain} x {package.InvoiceItem.InventoryItemType.InventoryItemTypeSize.Size} {package.InvoiceItem.InventoryItemType.ItemType}", "\n"));
                        sb.Append(PosPrint("|500uF"));
                    }

                    // Footer
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, sb.ToString());
                    // The barcode value comes from BarcodeGenerator for the Package type and id.
                    // It is printed at the full receipt width with the text below. Alignment -2 is
                    // the UnifiedPOS centre constant.
                    posPrinter.PrintBarCode(PrinterStation.Receipt, BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Package, package.PackageId).ToString(), BarCodeSymbology.Code39, 1000, posPrinter.RecLineWidth, -2, BarCodeTextPosition.Below);
                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
        }

        /// <summary>
        /// Prints a tax invoice for one delivery. The layout runs: header with logo, operator name,
        /// customer address, invoice type and delivery id, prelist details, priced item lines, VAT
        /// totals, fixed category subtotals and a barcode. It returns silently if either the
        /// customer or the invoice-view row is missing.
        /// </summary>
        public static void PrintInvoice(PosPrinter posPrinter, OperatorLogin operatorLogin, int customerId, int invoiceId, int deliveryId)
        {
            var sb = new StringBuilder();
            var invoiceType = "";

            var db = new DataModel();
            try
            {
                var customer = db.Customers.FirstOrDefault(f => f.CustomerId == customerId);
                if (customer == null) return;

                // The invoice comes from the vwInvoicesReadyToPrint2 view keyed by invoiceId. Its
                // Printed flag and WorkloadId drive the sections below.
                var invoice = db.vwInvoicesReadyToPrint2.FirstOrDefault(i => i.Id == invoiceId);
                if (invoice == null) return;

                try
                {
                    // Header
                    sb.Append(Header(posPrinter, true));
                    sb.Append(PosPrint($@"{operatorLogin.Username}", "\n"));
                    sb.Append(PosPrint("|500uF"));

                    sb.Append(PosPrint("|4C", $@"{customer.Name}", "\n", "|N"));
                    if (!string.IsNullOrEmpty(customer.AddressLine1)) sb.Append(PosPrint(customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressLine2)) sb.Append(PosPrint(customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressCity)) sb.Append(PosPrint(customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(customer.AddressPostCode)) sb.Append(PosPrint(customer.AddressPostCode, "\n"));
                    sb.Append(PosPrint("|200uF"));
                    sb.Append(PosPrint("|500uF"));
                    // The title depends on Printed: an unprinted invoice prints "TAX INVOICE" and
                    // a printed one prints "COPY TAX INVOICE".
                    if (!invoice.Printed) invoiceType = "TAX INVOICE"; else invoiceType = "COPY TAX INVOICE";
                    sb.Append(PosPrint("|2C|cA", $"{invoiceType}", "\n"));
                    // The delivery id is printed large and centred as the invoice number. The
                    // barcode at the end also encodes deliveryId, not invoiceId.
                    sb.Append(PosPrint("|2C|cA", $@"{deliveryId}", "\n", "|N"));

                    sb.Append(PosPrint("|200uF"));

                    // Workload Ticket Type
                    try
                    {
                        // This block sits in a catch-all that ignores any exception. A failed
                        // lookup here drops the rest of the prelist lines, while lines already
                        // appended stay, and printing carries on. When no workload is found, id 0
                        // is used for the operator lookup and the raw invoice WorkloadId is
                        // printed instead of a reference.
                        var workload = db.Workloads.FirstOrDefault(f => f.WorkloadId == invoice.WorkloadId);
                        int operatorAuthoriseId = workload?.OperatorAuthoriseId ?? 0;
                        var operatorAuthorise = db.OperatorLogins.Where(o => o.OperatorLoginId == operatorAuthoriseId).Select(s => s.Username).FirstOrDefault();

                        if (workload == null)
                        {
                            sb.Append(PosPrint("|300uF|bC", $"Pre List Number: {invoice.WorkloadId} / {operatorAuthorise}", "\n", "|N"));
                        }
                        else
                        {
                            var workloadRef = workload.Reference;
                            var workloadId = workload.WorkloadId;
                            var workloadNo = string.IsNullOrEmpty(workloadRef) ? workloadId.ToString() : workloadRef;

                            sb.Append(PosPrint("|300uF|bC", $"Pre List Number: {workloadNo} / {operatorAuthorise}", "\n", "|N"));
                            var workloadType = db.WorkloadTypes.FirstOrDefault(w => w.WorkloadTypeId == workload.WorkloadTypeId);
                            var workType = workloadType?.Type;
                            sb.Append(PosPrint("|300uF|bC", $@"Wash Type: {workType}", "\n", "|N"));
                        }
                        // DateCreated uses the machine's current culture for its default ToString,
                        // unlike the fixed header date format.
                        sb.Append(PosPrint("|300uF|bC", $"{invoice.DateCreated.ToString()}", "\n", "|N"));

                        sb.Append(PosPrint("|500uF"));
                    }
                    catch
                    {
                    }

                    var onCategory = string.Empty;
                    var onItemType = string.Empty;

                    // Items
                    var dispatchItems = db.GetWorkloadInventoryForDispatches(deliveryId).ToList();
                    // Running total of item and stained lines in currency units, before VAT.
                    // Condemned lines add nothing.
                    double invoiceTotal = 0;
                    foreach (var item in dispatchItems)
                    {
                        // Category and type headings print only when the value differs from the
                        // previous row. The grouping therefore relies on the order
                        // GetWorkloadInventoryForDispatches returns rows in.
                        if (item.Category != onCategory)
                        {
                            sb.Append(PosPrint("|200uF|2C", item.Category, "\n|N"));
                        }

                        if (item.ItemType != onItemType)
                        {
                            sb.Append(PosPrint("|100uF", item.ItemType, "\n"));
                        }

                        if (item.ItemCount != 0)
                        {
                            // Cost is divided by 100, so it is held in cents. Example: 3 items at
                            // 1250 gives 37.50, printed "R 37.50". A null ItemCount passes the !=
                            // 0 test and then .Value throws, so ItemCount and Cost must be
                            // non-null here.
                            var lineTotal = ((double)item.ItemCount.Value * item.Cost.Value) / 100.0;
                            invoiceTotal += lineTotal;

                            var leftText = $"  {item.ItemCount} x {item.Size}";
                            var rightText = $"R {lineTotal.ToString("F")}";
                            var lineText = Justify(posPrinter.RecLineChars, leftText, rightText);
                            var output = PosPrint($"{lineText}", "\n");
                            sb.Append(output);
                        }

                        if (item.ItemCountStain != 0)
                        {
                            var lineTotal = ((double)item.ItemCountStain.Value * item.Cost.Value) / 100.0;
                            invoiceTotal += lineTotal;

                            var leftText = $"  {item.ItemCountStain} Stained x {item.Size}";
                            var rightText = $"R {lineTotal.ToString("F")}";
                            var lineText = Justify(posPrinter.RecLineChars, leftText, rightText);
                            var output = PosPrint($"{lineText}", "\n");
                            sb.Append(output);
                        }

                        if (item.BadCount != 0)
                        {
                            // Only condemned items not yet printed are listed: BadCount 5 with
                            // CondemnedPrinted 2 prints "3 Condemned" at R 0.00. A zero or
                            // negative difference prints nothing.
                            var diff = item.BadCount - item.CondemnedPrinted;
                            if (diff > 0)
                            {
                                var lineTotal = 0.0;
                                invoiceTotal += lineTotal;

                                var leftText = $"  {diff} Condemned x {item.Size}";
                                var rightText = $"R {lineTotal.ToString("F")}";
                                var lineText = Justify(posPrinter.RecLineChars, leftText, rightText);
                                var output = PosPrint($"{lineText}", "\n");
                                sb.Append(output);
                            }
                        }

                        onItemType = item.ItemType;
                        onCategory = item.Category;
                    }

                    // SubTotal
                    var vatValue = 0.00;
                    var setting = db.Settings.FirstOrDefault(s => s.SettingName == "VAT Amount");
                    // VAT is read as a fraction from the "VAT Amount" setting, parsed with the
                    // current culture, and falls back to 0.14 when the setting row is absent. A
                    // non-numeric value throws FormatException, which is not caught here.
                    if (setting == null) vatValue = 0.14; else vatValue = Convert.ToDouble(setting.SettingValue);

                    // Example: subtotal 100.00 at 0.14 gives VAT 14.00 and a total of 114.00.
                    var vat = invoiceTotal * vatValue;
                    var totalVAT = invoiceTotal + vat;
                    sb.Append(PosPrint("|300uF|bC", Justify(posPrinter.RecLineChars, "SUB TOTAL", $"R {invoiceTotal.ToString("F")}"), "\n"));
                    // The label turns the fraction into a percentage. 0.14 * 100 comes out as
                    // 14.000000000000002 in floating point, and "0.##" rounds it to "14", so it
                    // prints "+ VAT (14%)".
                    sb.Append(PosPrint("|uC", Justify(posPrinter.RecLineChars, $"+ VAT ({(vatValue * 100).ToString("0.##")}%)", $"R {vat.ToString("F")}"), "\n|N"));
                    // The total is printed double width, so it is justified to half the line's
                    // character count to fit.
                    sb.Append(PosPrint("|100uF|bC|2C", Justify(posPrinter.RecLineChars / 2, "TOTAL", $"R {totalVAT.ToString("F")}"), "\n|N|500uF"));

                    // Subtotal by Category
                    if (dispatchItems.Count(i1 => i1.Category == "Laundry") > 0)
                    {
                        // Subtotals are printed only for the three category names written here,
                        // and each includes VAT. Normal and stained lines are summed the same way
                        // as the item lines, so other categories appear only in the grand total.
                        var catTotal = dispatchItems.Where(i => i.Category == "Laundry").Sum(result => result.ItemCount * result.Cost.Value / 100.0).Value;
                        catTotal += dispatchItems.Where(i => i.Category == "Laundry").Sum(result => result.ItemCountStain * result.Cost.Value / 100.0).Value;
                        var catTotalVAT = catTotal + catTotal * vatValue;
                        sb.Append(PosPrint(Justify(posPrinter.RecLineChars, "Laundry", $"R {catTotalVAT.ToString("F")}"), "\n"));
                    }
                    if (dispatchItems.Count(i1 => i1.Category == "Linen") > 0)
                    {
                        var catTotal = dispatchItems.Where(i => i.Category == "Linen").Sum(result => result.ItemCount * result.Cost.Value / 100.0).Value;
                        catTotal += dispatchItems.Where(i => i.Category == "Linen").Sum(result => result.ItemCountStain * result.Cost.Value / 100.0).Value;
                        var catTotalVAT = catTotal + catTotal * vatValue;
                        sb.Append(PosPrint(Justify(posPrinter.RecLineChars, "Linen", $"R {catTotalVAT.ToString("F")}"), "\n"));
                    }
                    if (dispatchItems.Count(i1 => i1.Category == "Food and Bev") > 0)
                    {
                        var catTotal = dispatchItems.Where(i => i.Category == "Food and Bev").Sum(result => result.ItemCount * result.Cost.Value / 100.0).Value;
                        catTotal += dispatchItems.Where(i => i.Category == "Food and Bev").Sum(result => result.ItemCountStain * result.Cost.Value / 100.0).Value;
                        var catTotalVAT = catTotal + catTotal * vatValue;
                        sb.Append(PosPrint(Justify(posPrinter.RecLineChars, "Food and Bev", $"R {catTotalVAT.ToString("F")}"), "\n"));
                    }

                    // Footer
                    sb.Append(PosPrint("|500uF"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, sb.ToString());
                    // The invoice barcode is centred (-2) and printed after the text in the same
                    // transaction. The cut follows it, so the barcode ends up above the cut.
                    posPrinter.PrintBarCode(PrinterStation.Receipt, BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Invoice, deliveryId).ToString(), BarCodeSymbology.Code39, 1000, posPrinter.RecLineWidth, -2, BarCodeTextPosition.Below);
                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
        }

        /// <summary>
        /// Prints a dispatch bag slip: header without logo, customer address, the bag seal, the
        /// prelist number with the authorising operator and a creation time. It then lists package
        /// contents grouped by bag number, adds a total item count and finishes with a left-aligned
        /// barcode. An unknown dispatch id prints nothing.
        /// </summary>
        public static void PrintDispatch(PosPrinter posPrinter, int dispatchId)
        {
            var sb = new StringBuilder();

            var db = new DataModel();
            try
            {
                var dispatch = db.Dispatches.FirstOrDefault(d => d.DispatchId == dispatchId);
                if (dispatch == null) return;

                // The view row is matched on the dispatch id and the dispatch's customer. When
                // none matches, the creation time falls back to the workload's DateCreated.
                var invoiceItem = db.vwInvoicesReadyToPrints.FirstOrDefault(f => f.Id == dispatchId && f.CustomerId == dispatch.Invoice.CustomerId);
                var prelistInvoiceNo = invoiceItem == null ? dispatch.InvoiceId : invoiceItem.InvoiceId;
                var createdDateTime = invoiceItem == null ? dispatch.Invoice.Workload.DateCreated : invoiceItem.DateCreated;

                try
                {
                    // Header
                    sb.Append(Header(posPrinter, false));
                    sb.Append(PosPrint("|4C", dispatch.Invoice.Customer.Name, "\n", "|N"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressLine1)) sb.Append(PosPrint(dispatch.Invoice.Customer.AddressLine1, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressLine2)) sb.Append(PosPrint(dispatch.Invoice.Customer.AddressLine2, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressCity)) sb.Append(PosPrint(dispatch.Invoice.Customer.AddressCity, "\n"));
                    if (!string.IsNullOrEmpty(dispatch.Invoice.Customer.AddressPostCode)) sb.Append(PosPrint(dispatch.Invoice.Customer.AddressPostCode, "\n"));
                    sb.Append(PosPrint("|200uF"));
                    sb.Append(PosPrint("|500uF"));
                    sb.Append(PosPrint("|2C|cA", "BAG", "\n", "|N"));
                    sb.Append(PosPrint("|2C|cA", dispatch.BagSeal, "\n", "|N"));
                    sb.Append(PosPrint("|200uF"));
                    var workloadRef = dispatch.Invoice.Workload.Reference;
                    var workloadId = dispatch.Invoice.WorkloadId;
                    var workloadNo = string.IsNullOrEmpty(workloadRef) ? workloadId.ToString() : workloadRef;
                    int operatorAuthoriseId = dispatch.Invoice.Workload.OperatorAuthoriseId;
                    var operatorAuthorise = db.OperatorLogins.Where(o => o.OperatorLoginId == operatorAuthoriseId).Select(s => s.Username).FirstOrDefault();
                    sb.Append(PosPrint("|200uF"));
                    sb.Append(PosPrint("|300uF|bC", $"Prelist No: {workloadNo} / {operatorAuthorise}", "\n", "|N"));
                    sb.Append(PosPrint("|300uF|bC", $"{createdDateTime.ToString()}", "\n", "|N"));
                    var lastBagNo = 0L;
                    var totalItemCount = 0;

                    // Package List
                    var packages = db.vwDispatchBagPackageContents.Where(dp => dp.DispatchId == dispatchId).OrderBy(o1 => o1.BagNumber).ThenBy(o2 => o2.Category_OrderPriority).ThenBy(o3 => o3.ItemType).ThenBy(o4 => o4.Size_OrderPriority).ToList();
                    // Rows are ordered by bag, then category priority, item type and size
                    // priority. This lets the bag heading print only when the bag number changes.
                    foreach (var package in packages)
                    {
                        // The stained count is read from the Packages table, not the view, with
                        // one query per row. A row whose package is missing, or whose
                        // ItemCountStain is null, throws here.
                        var packageDb = db.Packages.FirstOrDefault(p => p.PackageId == package.PackageId);

                        var bagNumber = package.BagNumber.Value;
                        var itemCount = package.ItemCount.Value;
                        var itemCountStained = packageDb.ItemCountStain.Value;
                        var itemType = package.ItemType;
                        var size = package.Size;

                        // lastBagNo starts at 0, so the first bag gets a heading unless its number
                        // is 0.
                        if (bagNumber != lastBagNo) sb.Append(PosPrint("|2C", "Package # ", bagNumber.ToString("N0"), "\n|N"));
                        if (itemCount > 0)
                        {
                            totalItemCount += itemCount;
                            sb.Append(PosPrint("  ", itemCount.ToString("N0"), " x ", size, " ", itemType, "\n"));
                        }
                        if (itemCountStained > 0)
                        {
                            totalItemCount += itemCountStained;
                            sb.Append(PosPrint("  ", itemCountStained.ToString("N0"), " stained x ", size, " ", itemType, "\n"));
                        }

                        lastBagNo = bagNumber;
                    }

                    // Total Items
                    sb.Append(PosPrint("|4C", Justify(posPrinter.RecLineChars / 2, "Total Items", totalItemCount.ToString("N0")), "\n"));
                    // The total above counts both normal and stained items. It is printed double
                    // high and wide, hence the half-width justification.
                    sb.Append(PosPrint("|500uF"));

                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Transaction);
                    posPrinter.PrintNormal(PrinterStation.Receipt, sb.ToString());
                    // Alignment -1 is the UnifiedPOS left constant, so this barcode is
                    // left-aligned, unlike the centred package and invoice barcodes.
                    posPrinter.PrintBarCode(PrinterStation.Receipt, BarcodeGenerator.BarcodeValue(BarcodeGenerator.BarCodeType.Dispatch, dispatch.DispatchId).ToString(), BarCodeSymbology.Code39, 1000, posPrinter.RecLineWidth, -1, BarCodeTextPosition.Below);
                    posPrinter.PrintNormal(PrinterStation.Receipt, PosPrint("|fP"));
                    posPrinter.TransactionPrint(PrinterStation.Receipt, PrinterTransactionControl.Normal);
                }
                catch (PosControlException)
                {
                }
            }
            finally
            {
                if (db != null) db.Dispose();
            }
        }

        /// <summary>
        /// Returns the company block as escaped text for callers to prepend. It reads name,
        /// address, phone, email and VAT number from Settings, and stamps the current time in the
        /// same invariant format as the trolley notes.
        /// </summary>
        private static string Header(PosPrinter posPrinter, bool printLogo)
        {
            var sb = new StringBuilder();

            if (printLogo)
            {
                // "|1B" prints the bitmap stored in printer slot 1, so the logo must already be
                // registered with the printer.
                sb.Append(PosPrint("|1B"));
            }

            sb.Append(PosPrint("|bC|3C", Settings.CompanyName, "\n"));
            sb.Append(PosPrint("|N", Settings.CompanyAddress, "\n"));
            sb.Append(PosPrint(Settings.CompanyPhone, "\n"));
            sb.Append(PosPrint("Email: ", Settings.CompanyEmail, "\n"));
            sb.Append(PosPrint("VAT no: ", Settings.CompanyVatNumber, "\n"));
            // The time is taken when the header is built, which is just before the transaction
            // starts.
            sb.Append(PosPrint($"{DateTime.Now.ToString("dd/MMMM/yyyy  HH:mm", new System.Globalization.DateTimeFormatInfo { MonthDayPattern = "MMMM" })}", "\n"));

            return sb.ToString();
        }
    }
}
