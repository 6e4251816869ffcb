/*
 * Tests pre-lists, also called workloads, through stored procedures. A workload is created from
 * "id:count" text, its bag is registered and then accepted by an operator, and duplicate pre-list
 * numbers are detected within a date range. Each test works on its own Plant, so the rows it
 * checks belong to that test only.
 */
using System;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class WorkloadTests
    {
        [Fact]
        public void APreListIsCreatedAndItsBagAccepted()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                var stock = db.GetCustomerInventoryForWorkload(plant.Customer.CustomerId).ToList();
                // The customer's stock comes back in fixture order, with its repeat-wash costs.
                Assert.Equal(new[] { "Towel", "Sheet" }, stock.Select(s => s.ItemType));
                Assert.Equal(new int?[] { 200, 350 }, stock.Select(s => s.CostRepeatWash));
                var workload = db.CreateWorkload(plant.Login.CustomerLoginId, 1, $"{stock[0].CustomerInventoryId}:5,{stock[1].CustomerInventoryId}:2", "PL" + plant.Tag).Single();
                Assert.Equal(plant.Customer.CustomerId, workload.CustomerId);
                // A new workload has status 1; accepting its bag moves it to 2.
                Assert.Equal(1, workload.WorkloadStatusId);
                var bag = db.UpdateCustomerWorkloadBag(plant.Login.CustomerLoginId, workload.WorkloadId, "BAG" + plant.Tag).Single();
                // Until an operator accepts the bag, its received time is set to the year 1900.
                Assert.Equal(1900, bag.TimeReceived?.Year);

                var accepted = db.AcceptCustomerBag(plant.Customer.CustomerId, "BAG" + plant.Tag, plant.Operator.OperatorLoginId).Single();
                Assert.Equal(bag.WorkloadBagId, accepted.WorkloadBagId);
                Assert.Equal(plant.Operator.OperatorLoginId, accepted.OperatorLoginId);
                // Accepting the bag sets a real received time, so the year is no longer 1900.
                Assert.NotEqual(1900, db.CustomerWorkloadBags.Single(b => b.WorkloadBagId == bag.WorkloadBagId).TimeReceived.Year);
                Assert.Equal(2, db.Workloads.Single(w => w.WorkloadId == workload.WorkloadId).WorkloadStatusId);

                var inventory = db.GetWorkloadInventory(workload.WorkloadId).ToList();
                // The customer's counts come from the pre-list, while the plant's Count stays null
                // until counting.
                Assert.Equal(new int?[] { 5, 2 }, inventory.Select(i => i.CustomerCount));
                Assert.All(inventory, i => Assert.Null(i.Count));
                // This procedure returns the counts as text.
                Assert.Equal(new[] { "5", "2" }, db.GetCustomerInventoryByCustomerIdWorkloadId(plant.Customer.CustomerId, workload.WorkloadId).Select(i => i.Count));
            }
        }

        [Fact]
        public void AWorkloadsItemsAreReadFromItsTextAndEachCountChangeIsAudited()
        {
            var plant = new Plant();
            int towel = plant.TowelStock.CustomerInventoryId, sheet = plant.SheetStock.CustomerInventoryId;
            using (var db = new DataModel())
            {
                // Spaces and a trailing comma are accepted: only the towel gets 3. The sheet still
                // comes back, with an empty count.
                var id = db.CreateWorkload(plant.Login.CustomerLoginId, 1, $" {towel} : 3 ,", "PL" + plant.Tag).Single().WorkloadId;
                Assert.Equal(new[] { "3", "" }, db.GetCustomerInventoryByCustomerIdWorkloadId(plant.Customer.CustomerId, id).Select(i => i.Count));
                var empty = db.CreateWorkload(plant.Login.CustomerLoginId, 1, "", "PX" + plant.Tag).Single().WorkloadId;
                // Empty text creates the workload with no items.
                Assert.False(db.WorkloadItems.Any(i => i.WorkloadId == empty));

                // The towel already has an item, so it is updated; the sheet has none, so a new
                // item is inserted.
                var updated = db.UpdateWorkloadItem(id, towel, 4, null, plant.Operator.OperatorLoginId).Single();
                var inserted = db.UpdateWorkloadItem(id, sheet, 2, null, plant.Operator.OperatorLoginId).Single();
                var items = db.WorkloadItems.Where(i => i.WorkloadId == id).OrderBy(i => i.WorkloadItemId).ToList();
                Assert.Equal(new[] { updated.WorkloadItemId, inserted.WorkloadItemId }, items.Select(i => i.WorkloadItemId));
                Assert.Equal(new[] { towel, sheet }, items.Select(i => i.CustomerInventoryId));
                Assert.Equal(new[] { 4, 2 }, items.Select(i => i.ItemCount));
                var audit = db.WorkloadItemsAudits.Where(a => a.WorkloadId == id).OrderBy(a => a.WorkloadItemAuditId).ToList();
                // Each change writes an audit row with the new count and the operator.
                Assert.Equal(new[] { 4, 2 }, audit.Select(a => a.ItemCount));
                Assert.All(audit, a => Assert.Equal(plant.Operator.OperatorLoginId, a.OperatorLoginId));
            }
        }

        [Fact]
        public void APreListNumberUsedTwiceByACustomerInTheDateRangeIsADuplicate()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                // "PL" is used twice and "PX" once, so only "PL" counts as a duplicate.
                foreach (var reference in new[] { "PL", "PL", "PX" })
                    db.CreateWorkload(plant.Login.CustomerLoginId, 1, "", reference + plant.Tag).ToList();
                // Dates are passed as yyyy-MM-dd text. The range from yesterday to tomorrow
                // includes today's workloads; the range from 30 to 2 days ago does not.
                string Day(int days) => DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
                var duplicate = db.GetDuplicatePrelists(Day(-1), Day(1)).Single(d => d.Name == plant.Customer.Name);
                Assert.Equal("PL" + plant.Tag, duplicate.Reference);
                Assert.Equal(2, duplicate.DuplicateCount);
                Assert.DoesNotContain(db.GetDuplicatePrelists(Day(-30), Day(-2)), d => d.Name == plant.Customer.Name);
            }
        }
    }
}
