/*
 * Tests for item pricing. They price a new item type for a customer, look up the cost that matches
 * a workload's wash type, and raise every customer's costs by that customer's percentage. The
 * expected strings are built from the Plant fixture costs (towel 250/200/300, sheet 400/350/500),
 * with rows separated by "; ".
 */
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class PricingTests
    {
        [Fact]
        public void NewItemTypeIsPricedForTheCustomerAndWorkloadsAreCheckedAgainstIt()
        {
            var p = new Plant();
            using var db = new DataModel();
            int customer = p.Customer.CustomerId, op = p.Operator.OperatorLoginId;
            // A null id creates the type; the same call with the robe id further down renames it
            // in place.
            db.UpdateInventoryItemType("Laundry", "Robe" + p.Tag, "L", null);
            var robe = db.InventoryItemTypes.Single(t => t.ItemType == "Robe" + p.Tag).InventoryItemTypeId;
            var mine = new[] { p.Towel.InventoryItemTypeId, robe };
            // Only the towel and the new robe are kept, so rows belonging to other types cannot
            // change the expected text.
            string Inventory() => db.GetCustomerInventory(customer).Where(r => mine.Contains(r.InventoryItemTypeId)).OrderBy(r => r.ItemType)
                .Of(r => $"{r.Category} {r.ItemType} {r.Size} {r.CostGeneralWash}/{r.CostRepeatWash}/{r.CostStainWash}");
            // The robe already appears for the customer before it is priced, and its empty costs
            // print as "//".
            Assert.Equal($"Laundry Robe{p.Tag} L //; Laundry Towel L 250/200/300", Inventory());

            var row = db.UpdateCustomerInventory(customer, robe, 500, 450, 600, op).Single();
            Assert.Equal(row.CustomerInventoryId, db.CustomerInventories.Single(c => c.CustomerId == customer && c.InventoryItemTypeId == robe).CustomerInventoryId);
            // Pricing the robe also writes an audit row that holds the new costs.
            Assert.Equal(450, db.CustomerInventoryAudits.Single(a => a.CustomerId == customer && a.InventoryItemTypeId == robe).CostRepeatWash);
            db.UpdateInventoryItemType("Laundry", "Gown" + p.Tag, "XL" + p.Tag, robe);
            // The rename and the new size also change the customer's priced row, because that row
            // refers to the same type id.
            Assert.Equal($"Laundry Gown{p.Tag} XL{p.Tag} 500/450/600; Laundry Towel L 250/200/300", Inventory());

            // Wash type 2 picks the repeat cost, so both lookups expect 450 instead of 500 or 600.
            var workload = db.CreateWorkload(p.Login.CustomerLoginId, 2, $"{row.CustomerInventoryId}:1", "PL" + p.Tag).Single().WorkloadId;
            Assert.Equal(450, db.CheckCustomerInventoryCost("Gown" + p.Tag, workload).Single());
            Assert.Equal(450, db.CheckCustomerInventoryItemSizeCost(robe, workload).Single());
        }

        [Fact]
        public void WorkloadWashTypePicksTheGeneralRepeatOrStainCost()
        {
            var p = new Plant();
            using var db = new DataModel();
            // Wash types 1, 2 and 3 each get a workload; each workload lists only one sheet.
            var workloads = new[] { 1, 2, 3 }.Select(type => db.CreateWorkload(p.Login.CustomerLoginId, type, $"{p.SheetStock.CustomerInventoryId}:1", $"W{type}{p.Tag}").Single().WorkloadId).ToList();
            // General, repeat and stain cost in turn: towel 250/200/300, sheet 400/350/500.
            // "towel" and "linen" are lower case, so the lookup has to match names regardless of
            // case. The towel cost is expected even though the workload lists only a sheet.
            Assert.Equal("250 400; 200 350; 300 500", workloads.Of(w => $"{db.CheckCustomerInventoryCost("towel", w).Single()} {db.CheckCustomerInventoryItemCost("Sheet", "linen", w).Single()}"));
        }

        [Fact]
        public void PriceIncreaseRaisesEachCustomersCostsByItsPercentage()
        {
            Plant p = new Plant(), flat = new Plant();
            using var db = new DataModel();
            // Setting the second customer to 0% shows that one customer's percentage does not
            // change another customer's rows.
            db.Customers.Single(c => c.CustomerId == flat.Customer.CustomerId).PriceIncreasePercentage = 0;
            db.SaveChanges();
            var percentages = db.GetCustomerPricingPercentages().ToList();
            Assert.Equal("10 5; 0 5", new[] { p, flat }.Select(x => percentages.Single(r => r.Name == x.Customer.Name)).Of(r => $"{r.PriceIncreasePercentage} {r.StainExpressPercentage}"));

            db.UpdateCustomerInventoryByPercentages(p.Operator.OperatorLoginId);
            // AsNoTracking reads the values straight from the database rather than from entities
            // this context may already hold.
            string Costs(Plant x) => db.CustomerInventories.AsNoTracking().Where(c => c.CustomerId == x.Customer.CustomerId).OrderBy(c => c.CostGeneralWash).ToList()
                .Of(c => $"{c.CostGeneralWash}/{c.CostRepeatWash}/{c.CostStainWash}");
            // A 10% rise: 250→275, 200→220, 300→330 and 400→440, 350→385, 500→550.
            Assert.Equal("275/220/330; 440/385/550", Costs(p));
            Assert.Equal("250/200/300; 400/350/500", Costs(flat));
            // One audit row per raised item, each holding the new general cost.
            Assert.Equal(new int?[] { 275, 440 }, db.CustomerInventoryAudits.Where(a => a.CustomerId == p.Customer.CustomerId).Select(a => a.CostGeneralWash).OrderBy(c => c).ToArray());
        }
    }
}
