/*
 * Prints trolley notes, package labels, dispatch notes and tax invoices into a string and checks
 * the text. Each test first runs a Plant through the workflow helpers to obtain the id to print.
 * Expected amounts come from the fixture costs, which are held in cents. Assertions look for
 * fragments of the text rather than the whole receipt.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.PointOfService;
using Xunit;

namespace Common.Tests
{
    public class ReceiptTests
    {
        /// <summary>
        /// The PosPrinter here is built on a StringWriter, so everything printed is returned as
        /// plain text.
        /// </summary>
        static string Print(Action<PosPrinter> print)
        {
            var output = new StringWriter();
            print(new PosPrinter(output));
            return output.ToString();
        }

        /// <summary>
        /// Pads to a fixed width with left and right ends: Line("  L", "x 4") is "  L", 36 spaces,
        /// then "x 4", 42 characters in all. If the two parts are longer than the width, the space
        /// count is negative and new string throws.
        /// </summary>
        static string Line(string left, string right, int width = 42) => left + new string(' ', width - left.Length - right.Length) + right;

        [Fact]
        public void TrolleyNotesListEachCategoryWithItsCountedItemsAndTotal()
        {
            var plant = new Plant();
            int invoiceId;
            using (var db = new DataModel()) invoiceId = plant.CountedInvoice(db);

            var text = Print(p => ReceiptPrinter.PrintTrolleyNotes(p, invoiceId));

            // Splitting on the customer name and subtracting 1 counts how often the name appears;
            // two are expected.
            Assert.Equal(2, text.Split(new[] { plant.Customer.Name }, StringSplitOptions.None).Length - 1);
            Assert.Contains("Laundry\n", text);
            Assert.Contains("Towel\n" + Line("  L", "x 4") + "\n", text);
            Assert.Contains("Linen\n", text);
            Assert.Contains("Sheet\n" + Line("  L", "x 2") + "\n", text);
            Assert.Contains(Line("Total", "4", 21), text);
        }

        [Fact]
        public void PackageLabelShowsCustomerWorkOrderCleanAndStainedItemsAndBarcode()
        {
            var plant = new Plant();
            int packageId;
            using (var db = new DataModel())
            {
                var invoiceId = plant.CountedInvoice(db);
                var dispatchId = plant.PackedDispatch(db, invoiceId);
                // The smaller package id in the dispatch is the towel package, which
                // PackedDispatch creates first.
                packageId = db.DispatchPackages.Where(d => d.DispatchId == dispatchId).Min(d => d.PackageId);
            }
            Settings.CompanyName = "Sparkle Laundry " + plant.Tag;

            var text = Print(p => ReceiptPrinter.PrintPackage(p, packageId));

            Assert.Contains("Sparkle Laundry " + plant.Tag, text);
            Assert.Contains(plant.Customer.Name, text);
            Assert.Contains("1 Beach Road\nDurban\n", text);
            Assert.Contains($"WorkOrder Id: PL{plant.Tag} / \n", text);
            Assert.Contains("3 x L Towel\n", text);
            Assert.Contains("STAINED ITEMS", text);
            Assert.Contains("1 x L Towel\n", text);
            // The label barcode is the package id plus 4000000.
            Assert.Contains($"[Code39 barcode: {4000000 + packageId}]", text);
        }

        [Fact]
        public void DispatchNoteListsPackagesOfTheBagWithTotal()
        {
            var plant = new Plant();
            int dispatchId;
            using (var db = new DataModel()) dispatchId = plant.PackedDispatch(db, plant.CountedInvoice(db));

            var text = Print(p => ReceiptPrinter.PrintDispatch(p, dispatchId));

            Assert.Contains("BAG", text);
            Assert.Contains("SEAL" + plant.Tag, text);
            Assert.Contains($"Prelist No: PL{plant.Tag} / \n", text);
            Assert.Contains("Package # 1\n", text);
            Assert.Contains("  3 x L Towel\n  1 stained x L Towel\n", text);
            Assert.Contains("Package # 2\n", text);
            Assert.Contains("  2 x L Sheet\n", text);
            // 3 clean towels + 1 stained towel + 2 sheets = 6.
            Assert.Contains(Line("Total Items", "6", 21), text);
            // The dispatch barcode is the dispatch id plus 5000000.
            Assert.Contains($"[Code39 barcode: {5000000 + dispatchId}]", text);
        }

        int DeliveredInvoice(Plant plant, out int invoiceId)
        {
            using (var db = new DataModel())
            {
                invoiceId = plant.CountedInvoice(db);
                var dispatchId = plant.PackedDispatch(db, invoiceId);
                // The delivery takes dispatch ids as text and returns the new delivery id in
                // Column1.
                return db.UpdateDispatchDelivery(dispatchId.ToString()).Single().Column1;
            }
        }

        [Fact]
        public void TaxInvoicePricesTheDeliveryWithVat()
        {
            var plant = new Plant();
            var deliveryId = DeliveredInvoice(plant, out _);

            var text = Print(p => ReceiptPrinter.PrintInvoice(p, plant.Operator, plant.Customer.CustomerId, deliveryId, deliveryId));

            Assert.Contains("TAX INVOICE\n", text);
            Assert.DoesNotContain("COPY", text);
            Assert.Contains($"Pre List Number: PL{plant.Tag} / \n", text);
            Assert.Contains("Wash Type: General Wash", text);
            // 3 general-wash towels at 250 cents give R 7.50; the stained towel is also 250, so R
            // 2.50; the condemned towel costs nothing; 2 sheets at 400 give R 8.00.
            Assert.Contains(Line("  3 x L", "R 7.50"), text);
            Assert.Contains(Line("  1 Stained x L", "R 2.50"), text);
            Assert.Contains(Line("  1 Condemned x L", "R 0.00"), text);
            Assert.Contains(Line("  2 x L", "R 8.00"), text);
            Assert.Contains(Line("SUB TOTAL", "R 18.00"), text);
            // 14% of R 18.00 is R 2.52, so the total is R 20.52.
            Assert.Contains(Line("+ VAT (14%)", "R 2.52"), text);
            Assert.Contains(Line("TOTAL", "R 20.52", 21), text);
            // Category totals include VAT: Laundry 10.00 × 1.14 = 11.40, Linen 8.00 × 1.14 = 9.12.
            Assert.Contains(Line("Laundry", "R 11.40"), text);
            Assert.Contains(Line("Linen", "R 9.12"), text);
            // The invoice barcode is the delivery id plus 3000000.
            Assert.Contains($"[Code39 barcode: {3000000 + deliveryId}]", text);
        }

        [Fact]
        public void TaxInvoicePrintsLinesLongerThanThePrinterLine()
        {
            var plant = new Plant();
            var deliveryId = DeliveredInvoice(plant, out _);
            using (var db = new DataModel())
            {
                db.InventoryItemTypeSizes.Find(plant.Towel.InventoryItemTypeSizeId).Size = "King Size With Deep Elastic Corners";
                db.SaveChanges();
            }

            var text = Print(p => ReceiptPrinter.PrintInvoice(p, plant.Operator, plant.Customer.CustomerId, deliveryId, deliveryId));

            // A description longer than the line leaves no room for padding, so the price follows
            // straight after the text. Line would throw here, so the expected text is written out
            // in full.
            Assert.Contains("  3 x King Size With Deep Elastic CornersR 7.50\n", text);
            Assert.Contains(Line("SUB TOTAL", "R 18.00"), text);
        }

        [Fact]
        public void TaxInvoiceOncePrintedIsACopyWithoutCondemnedItemsAlreadyPrintedAndVatFromTheSetting()
        {
            var plant = new Plant();
            var deliveryId = DeliveredInvoice(plant, out var invoiceId);
            using (var db = new DataModel())
            {
                db.Invoices.Single(i => i.InvoiceId == invoiceId).Printed = true;
                db.Settings.Add(new Setting { SettingName = "VAT Amount", SettingValue = "0.15" });
                db.SaveChanges();
                // Marks the delivery's condemned items as already printed, so they drop off the
                // copy.
                db.UpdateCondemnedPrintedForDelivery(deliveryId, null);
            }
            try
            {
                var text = Print(p => ReceiptPrinter.PrintInvoice(p, plant.Operator, plant.Customer.CustomerId, deliveryId, deliveryId));

                Assert.Contains("COPY TAX INVOICE\n", text);
                Assert.DoesNotContain("Condemned", text);
                // The setting 0.15 takes the place of 14%: 15% of R 18.00 is R 2.70, total R
                // 20.70.
                Assert.Contains(Line("+ VAT (15%)", "R 2.70"), text);
                Assert.Contains(Line("TOTAL", "R 20.70", 21), text);
            }
            finally
            {
                using (var db = new DataModel())
                {
                    // Removing the setting gives later tests the 14% rate again, even if the
                    // assertions failed.
                    db.Settings.RemoveRange(db.Settings.Where(s => s.SettingName == "VAT Amount"));
                    db.SaveChanges();
                }
            }
        }

        [Fact]
        public void NothingIsPrintedForAnUnknownId()
        {
            var plant = new Plant();
            // No matching record means nothing at all is written, not even a heading.
            Assert.Equal("", Print(p => ReceiptPrinter.PrintTrolleyNotes(p, -1)));
            Assert.Equal("", Print(p => ReceiptPrinter.PrintPackage(p, -1)));
            Assert.Equal("", Print(p => ReceiptPrinter.PrintDispatch(p, -1)));
            Assert.Equal("", Print(p => ReceiptPrinter.PrintInvoice(p, plant.Operator, plant.Customer.CustomerId, -1, -1)));
        }
    }
}
