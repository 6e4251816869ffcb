/*
 * Exercises the counting workflow through DataModel's procedure methods. A pre-list workload is
 * created, bagged and accepted, and an invoice is generated from it. Item counts and bad counts
 * are then entered and counting is finished. Each test builds a new Plant and uses its customer,
 * login, stock and operator. Results are read back with AsNoTracking so the values come from the
 * database and not from entities the context already tracks.
 */
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class CountingTests
    {
        [Fact]
        public void AReceivedPreListIsCountedAndInvoiced()
        {
            var plant = new Plant();
            int op = plant.Operator.OperatorLoginId, towel = plant.Towel.InventoryItemTypeId, sheet = plant.Sheet.InventoryItemTypeId;
            using (var db = new DataModel())
            {
                // The pre-list string pairs customer-inventory ids with counts, here 5 towels and
                // 2 sheets, under the reference "PL" plus the plant's tag.
                var workload = db.CreateWorkload(plant.Login.CustomerLoginId, 1, $"{plant.TowelStock.CustomerInventoryId}:5,{plant.SheetStock.CustomerInventoryId}:2", "PL" + plant.Tag).Single().WorkloadId;
                // The returned rows are only enumerated, not checked.
                db.UpdateCustomerWorkloadBag(plant.Login.CustomerLoginId, workload, "BAG" + plant.Tag).ToList();
                db.AcceptCustomerBag(plant.Customer.CustomerId, "BAG" + plant.Tag, op).ToList();

                // A generated invoice is expected in status 1, its workload in status 3, and one
                // zero-count item for each declared line, which makes two here.
                var invoice = db.GenerateInvoiceFromWorkloadCounts(workload, op).Single();
                Assert.Equal(1, invoice.InvoiceStatusId);
                Assert.Equal(3, db.Workloads.AsNoTracking().Single(w => w.WorkloadId == workload).WorkloadStatusId);
                Assert.Equal(2, db.InvoiceItems.Count(i => i.InvoiceId == invoice.InvoiceId && i.ItemCount == 0));
                Assert.Equal(4, db.UpdateInvoiceItemCount(invoice.InvoiceId, towel, 4, op).Single().ItemCount);
                Assert.Equal(1, db.UpdateInvoiceItemBadCount(invoice.InvoiceId, towel, 1, op).Single().BadCount);
                db.UpdateInvoiceItemCount(invoice.InvoiceId, sheet, 2, op).ToList();
                // FinishCounting returns the workload's invoices; this one is expected to reach
                // status 2 and the workload status 4.
                Assert.Equal(2, db.FinishCounting(workload, op).Single(i => i.InvoiceId == invoice.InvoiceId).InvoiceStatusId);
                Assert.Equal(4, db.Workloads.AsNoTracking().Single(w => w.WorkloadId == workload).WorkloadStatusId);

                var printed = db.GetInvoiceForPrinter(invoice.InvoiceId).ToList();
                // Costs are expected per item type, 250 for the towel and 400 for the sheet, with
                // counts taken from the updates above.
                Assert.Equal(new[] { "Laundry Towel L 4 250", "Linen Sheet L 2 400" }, printed.Select(p => $"{p.Category} {p.ItemType} {p.Size} {p.ItemCount} {p.Cost}"));
                var items = db.GetWorkloadInventoryForInvoice(invoice.InvoiceId).ToList();
                Assert.Equal(new[] { towel, sheet }, items.Select(i => i.InventoryItemTypeId));
                Assert.Equal(new[] { 1, 0 }, items.Select(i => i.BadCount));
                // A second inventory query for the invoice is expected to report the same counts 4
                // and 2, with its bad counts typed as nullable.
                var backup = db.GetWorkloadInventoryForInvoice_backup_20140820(invoice.InvoiceId).ToList();
                Assert.Equal(new[] { 4, 2 }, backup.Select(i => i.ItemCount));
                Assert.Equal(new int?[] { 1, 0 }, backup.Select(i => i.BadCount));
                var listed = db.GetCustomerInvoiceById(plant.Customer.CustomerId).Single();
                Assert.Equal(invoice.InvoiceId, listed.Id);
                Assert.Equal(2, listed.InvoiceStatusId);
            }
        }

        [Fact]
        public void TheInvoiceIsCostedByTheWorkloadsWashType()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                // The two invoices are counted with different second arguments, and their costs
                // are expected to differ from the 250 and 400 seen with 1.
                var repeat = plant.CountedInvoice(db, 2);
                var stain = plant.CountedInvoice(db, 3);
                Assert.Equal(new int?[] { 200, 350 }, db.GetInvoiceForPrinter(repeat).Select(i => i.Cost));
                Assert.Equal(new int?[] { 300, 500 }, db.GetInvoiceForPrinter(stain).Select(i => i.Cost));
            }
        }

        [Fact]
        public void CountingAnItemTypeNotYetOnTheInvoiceAddsItOtherwiseUpdatesIt()
        {
            var plant = new Plant();
            int op = plant.Operator.OperatorLoginId;
            using (var db = new DataModel())
            {
                var workload = db.CreateWorkload(plant.Login.CustomerLoginId, 1, $"{plant.TowelStock.CustomerInventoryId}:5", "PL" + plant.Tag).Single().WorkloadId;
                var invoiceId = db.GenerateInvoiceFromWorkloadCounts(workload, op).Single().InvoiceId;
                var towel = db.InvoiceItems.AsNoTracking().Single(i => i.InvoiceId == invoiceId);

                // Counting a type that is already on the invoice is expected to update its
                // existing row, so the returned InvoiceItemId is the generated one.
                Assert.Equal(towel.InvoiceItemId, db.UpdateInvoiceItemCount(invoiceId, plant.Towel.InventoryItemTypeId, 5, op).Single().InvoiceItemId);
                // The sheet was not on this pre-list, so counting it is expected to add a new
                // invoice item costed at 400.
                var sheet = db.UpdateInvoiceItemCount(invoiceId, plant.Sheet.InventoryItemTypeId, 3, op).Single();
                Assert.Equal(400, sheet.Cost);
                Assert.Equal(sheet.InvoiceItemId, db.UpdateInvoiceItemBadCount(invoiceId, plant.Sheet.InventoryItemTypeId, 1, op).Single().InvoiceItemId);

                // Ordering by InvoiceItemId puts the generated towel row before the added sheet
                // row.
                var items = db.InvoiceItems.AsNoTracking().Where(i => i.InvoiceId == invoiceId).OrderBy(i => i.InvoiceItemId).ToList();
                Assert.Equal(new[] { towel.InvoiceItemId, sheet.InvoiceItemId }, items.Select(i => i.InvoiceItemId));
                Assert.Equal(new[] { 5, 3 }, items.Select(i => i.ItemCount));
                Assert.Equal(new int?[] { 0, 1 }, items.Select(i => i.BadCount));
            }
        }
    }
}
