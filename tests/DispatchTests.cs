/*
 * Follows counted invoice items through packages, dispatch bags, deliveries, printing of condemned
 * counts and export. Show flattens rows into "; "-joined strings and turns day offsets into
 * yyyy-MM-dd dates for the procedures that take date ranges. Package and dispatch ids are handed
 * to procedures as comma-separated strings. Each test counts an invoice for a new Plant and then
 * builds packages and dispatches from that invoice's items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    static class Show
    {
        /// <summary>
        /// Two rows formatted as "a" and "b" give "a; b", and no rows give the empty string.
        /// </summary>
        public static string Of<T>(this IEnumerable<T> rows, Func<T, object> row) => string.Join("; ", rows.Select(row));
        /// <summary>
        /// Day(-40) gives the date forty days before today, with no time part.
        /// </summary>
        public static string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
    }

    public class DispatchTests
    {
        /// <summary>
        /// Single requires exactly one item of that type on the invoice.
        /// </summary>
        static int Item(DataModel db, int invoiceId, InventoryItemType type) => db.InvoiceItems.Single(i => i.InvoiceId == invoiceId && i.InventoryItemTypeId == type.InventoryItemTypeId).InvoiceItemId;

        // One package of the invoice's item of that type (1 clean item) in a dispatch of its own; returns the dispatch id.
        static int Dispatch(DataModel db, int invoiceId, InventoryItemType type)
        {
            var package = db.CreatePackage(Item(db, invoiceId, type), 1, 0, 0).Single().PackageId;
            return db.CreateDispatch(package.ToString(), "S", 0).Single().DispatchId;
        }

        [Fact]
        public void PackagesGoIntoADispatchBagWithItsItemsAndDeliveryNote()
        {
            var p = new Plant();
            using var db = new DataModel();
            var op = p.Operator.OperatorLoginId;
            var invoiceId = p.CountedInvoice(db);
            // The towel package holds 3 items with 1 bad and the sheet package 2 items with none
            // bad, as the inventory assertion below shows.
            var towel = db.CreatePackage(Item(db, invoiceId, p.Towel), 3, 1, op).Single();
            var sheet = db.CreatePackage(Item(db, invoiceId, p.Sheet), 2, 0, op).Single();

            // Both packages go into one dispatch, which is expected to belong to the invoice,
            // carry the given bag seal and have status 1.
            var dispatch = db.CreateDispatch($"{towel.PackageId},{sheet.PackageId}", "SEAL" + p.Tag, op).Single();
            var id = dispatch.DispatchId.ToString();
            Assert.Equal($"{invoiceId} SEAL{p.Tag} 1", $"{dispatch.InvoiceId} {dispatch.BagSeal} {dispatch.DispatchStatusId}");
            Assert.Equal(new[] { towel.PackageId, sheet.PackageId }, db.DispatchPackages.Where(d => d.DispatchId == dispatch.DispatchId).Select(d => d.PackageId).OrderBy(x => x).ToArray());

            Assert.Equal("Towel 3 bad 1 at 250; Sheet 2 bad 0 at 400", db.GetWorkloadInventoryForDispatch(dispatch.DispatchId).Of(r => $"{r.ItemType} {r.ItemCount} bad {r.BadCount} at {r.Cost}"));
            // The delivery note is looked up with the dispatch id as a string, and its categories
            // from both packages are joined as "Laundry, Linen".
            var note = db.GetDeliveryNoteCategoriesByBagSeal(id).Single();
            Assert.Equal($"SEAL{p.Tag} Laundry, Linen PL{p.Tag}", $"{note.BagSeal} {note.Categories} {note.WorkloadId}");

            // After marking, the towel's 1 bad item counts as printed, while the sheet, with none
            // bad, stays at 0.
            db.UpdateCondemnedPrintedForDispatches(id);
            Assert.Equal("Towel 3 bad 1 printed 1; Sheet 2 bad 0 printed 0", db.GetWorkloadInventoryForDispatches2016(id).Of(r => $"{r.ItemType} {r.ItemCount} bad {r.BadCount} printed {r.CondemnedPrinted}"));
        }

        [Fact]
        public void PackagesPutInADispatchLeaveThoseReadyForDispatch()
        {
            var p = new Plant();
            using var db = new DataModel();
            var invoiceId = p.CountedInvoice(db);
            // Three single-item towel packages are made, and all are expected to be ready before
            // any dispatch exists.
            var ids = Enumerable.Range(0, 3).Select(_ => db.CreatePackage(Item(db, invoiceId, p.Towel), 1, 0, 0).Single().PackageId).ToArray();
            int[] Ready() => db.vwPackagesReadyForDispatches.Where(v => ids.Contains(v.PackageId)).Select(v => v.PackageId).OrderBy(x => x).ToArray();
            Assert.Equal(ids, Ready());
            // Only the first and third packages go into a dispatch, so just the second stays
            // ready.
            db.CreateDispatch($"{ids[0]},{ids[2]}", "S", 0).ToList();
            Assert.Equal(new[] { ids[1] }, Ready());
        }

        [Fact]
        public void CondemnedCountsAreMarkedPrintedOnlyForTheGivenDispatchesOrDelivery()
        {
            var p = new Plant();
            using var db = new DataModel();
            var invoiceId = p.CountedInvoice(db);
            // The sheet is given 2 bad items so that both types have condemned counts to mark.
            db.UpdateInvoiceItemBadCount(invoiceId, p.Sheet.InventoryItemTypeId, 2, 0).ToList();
            var towelBag = Dispatch(db, invoiceId, p.Towel);
            var sheetBag = Dispatch(db, invoiceId, p.Sheet);
            string Printed() => new[] { p.Towel.InventoryItemTypeId, p.Sheet.InventoryItemTypeId }
                .Select(t => db.InvoiceItems.AsNoTracking().Single(i => i.InvoiceId == invoiceId && i.InventoryItemTypeId == t).CondemnedPrinted).Of(c => c);

            // Marking by the towel's dispatch alone leaves the sheet's count unprinted.
            db.UpdateCondemnedPrintedForDispatches(towelBag.ToString());
            Assert.Equal("1; 0", Printed());
            // Column1 of the single returned row is taken as the new delivery's id.
            var deliveryId = db.UpdateDispatchDelivery(sheetBag.ToString()).Single().Column1;
            // Marking by delivery covers the sheet's dispatch, so the sheet's 2 now count as
            // printed as well.
            db.UpdateCondemnedPrintedForDelivery(deliveryId, null);
            Assert.Equal("1; 2", Printed());
        }

        [Fact]
        public void DispatchBagsGoOutOnADeliveryThatIsPrintedAndExported()
        {
            var p = new Plant();
            using var db = new DataModel();
            var op = p.Operator.OperatorLoginId;
            var dispatchId = p.PackedDispatch(db, p.CountedInvoice(db));

            // Assigning a delivery is expected to link the dispatch to it and move it to status 2.
            var deliveryId = db.UpdateDispatchDelivery(dispatchId.ToString()).Single().Column1;
            var dispatch = db.Dispatches.Single(d => d.DispatchId == dispatchId);
            Assert.Equal($"{deliveryId} 2", $"{dispatch.DeliveryId} {dispatch.DispatchStatusId}");
            db.CreateDeliveryOperator(deliveryId, op, "Van 1", "POS 1");
            Assert.Equal("Van 1 POS 1", db.DispatchOperators.Where(o => o.DeliveryId == deliveryId && o.OperatorLoginId == op).Of(o => o.DeviceName + " " + o.PosPrinter));

            var ready = db.GetDispatchesReadyToPrint(p.Customer.CustomerId).Single();
            Assert.Equal($"{deliveryId} {dispatchId}", $"{ready.DeliveryId} {ready.Dispatch}");
            // The towel row is expected to show 3 and 1 in its two count columns, with 1 bad and
            // nothing printed yet.
            Assert.Equal("Towel 3+1 bad 1 printed 0 at 250; Sheet 2+0 bad 0 printed 0 at 400",
                db.GetWorkloadInventoryForDispatches(deliveryId).Of(r => $"{r.ItemType} {r.ItemCount}+{r.ItemCountStain} bad {r.BadCount} printed {r.CondemnedPrinted} at {r.Cost}"));
            db.UpdateCondemnedPrintedForDelivery(deliveryId, null);
            Assert.Equal("Towel 3 printed 1; Sheet 2 printed 0", db.GetWorkloadInventoryForDelivery(deliveryId).Of(r => $"{r.ItemType} {r.ItemCount} printed {r.CondemnedPrinted}"));

            // The dispatch is marked delivered now with status 3 and saved, so an export for
            // today's date range includes it.
            dispatch.DateDelivered = DateTime.Now;
            dispatch.DispatchStatusId = 3;
            db.SaveChanges();
            var export = db.GetDispatchesReadyToExport(Show.Day(0), Show.Day(0)).Single(r => r.CustomerId == p.Customer.CustomerId);
            Assert.Equal($"{deliveryId} {dispatchId} PL{p.Tag}", $"{export.DeliveryId} {export.Dispatch} {export.Reference}");
        }

        [Fact]
        public void ListedDispatchesShareOneNewDeliveryAndEachCallStartsAnother()
        {
            var p = new Plant();
            using var db = new DataModel();
            var invoiceId = p.CountedInvoice(db);
            // Six one-towel dispatches are made so that each delivery procedure gets its own
            // dispatches.
            var d = Enumerable.Range(0, 6).Select(_ => Dispatch(db, invoiceId, p.Towel)).ToArray();
            db.UpdateDispatchDeliveryId($"{d[0]},{d[1]}");
            var items = db.UpdateDeliveryId($"{d[2]},{d[3]}").ToList();
            // The last two dispatches each go through another procedure variant, and each is
            // expected to open a delivery of its own.
            var fifth = db.UpdateDispatchDelivery1(d[4].ToString()).Single().Column1;
            var sixth = db.UpdateDispatchDelivery2(d[5].ToString()).Single().Column1;

            var rows = db.Dispatches.Where(x => x.InvoiceId == invoiceId).OrderBy(x => x.DispatchId).ToList();
            Assert.All(rows, r => Assert.Equal(2, r.DispatchStatusId));
            int first = rows[0].DeliveryId.Value, third = rows[2].DeliveryId.Value;
            // The first two dispatches share one delivery, the next two share another, and the
            // last two get one each; the ids are expected to rise in call order.
            Assert.Equal(new int?[] { first, first, third, third, fifth, sixth }, rows.Select(r => r.DeliveryId).ToArray());
            Assert.True(first < third && third < fifth && fifth < sixth);
            // The items returned for the third and fourth dispatches are expected as one towel row
            // with count 2 and bad count 1.
            Assert.Equal("Towel 2 bad 1", items.Of(r => $"{r.ItemType} {r.ItemCount} bad {r.BadCount}"));
        }

        [Fact]
        public void ExportLeavesOutDeliveriesOutsideTheDates()
        {
            var p = new Plant();
            using var db = new DataModel();
            var invoiceId = p.CountedInvoice(db);
            int recent = Dispatch(db, invoiceId, p.Towel), old = Dispatch(db, invoiceId, p.Sheet);
            var deliveries = new[] { recent, old }.Select(b => db.UpdateDispatchDelivery(b.ToString()).Single().Column1).ToArray();
            // 23:00 today still falls on today's date, so this checks that the end date covers the
            // whole day.
            db.Dispatches.Single(x => x.DispatchId == recent).DateDelivered = DateTime.Today.AddHours(23);
            db.Dispatches.Single(x => x.DispatchId == old).DateDelivered = DateTime.Today.AddDays(-40);
            db.SaveChanges();
            string Export(int from, int to) => db.GetDispatchesReadyToExport(Show.Day(from), Show.Day(to)).Where(r => r.CustomerId == p.Customer.CustomerId).Of(r => r.DeliveryId);

            Assert.Equal($"{deliveries[0]}", Export(0, 0));
            Assert.Equal($"{deliveries[1]}", Export(-40, -40));
            Assert.Equal($"{deliveries[1]}; {deliveries[0]}", Export(-40, 0));
            // The range from 39 days ago to yesterday holds neither delivery date, so nothing is
            // exported.
            Assert.Equal("", Export(-39, -1));
        }
    }
}
