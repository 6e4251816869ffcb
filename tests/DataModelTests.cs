/*
 * Checks the entity model directly through EF instead of through procedures: saving, reading back,
 * updating and deleting rows, loading navigation properties from both ends of a relation, and
 * querying views over saved rows. The first test uses two separate DataModel instances, so its
 * second half reads from the database and not from the first context's tracked entities.
 */
using System;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class DataModelTests
    {
        [Fact]
        public void RecordsAreSavedReadBackUpdatedAndDeleted()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                var customer = db.Customers.Single(c => c.CustomerId == plant.Customer.CustomerId);
                Assert.Equal("Hotel " + plant.Tag, customer.Name);
                Assert.Equal(10, customer.PriceIncreasePercentage);
                customer.AddressLine2 = "Umhlanga";
                // One SaveChanges both updates the customer and inserts the driver log together
                // with its new Location and DriverAction rows.
                db.DriverLogs.Add(new DriverLog { Customer = customer, OperatorLogin = customer.OperatorLogin, TimeStamp = DateTime.Now, Location = new Location { Address = "Gate 2", Lat = -29.7, Lng = 31.0 }, DriverAction = new DriverAction { Action = "Collected" } });
                db.SaveChanges();
            }
            // A new context tracks nothing yet, so the reads below show that the update and the
            // insert reached the database.
            using (var db = new DataModel())
            {
                Assert.Equal("Umhlanga", db.Customers.Where(c => c.CustomerId == plant.Customer.CustomerId).Select(c => c.AddressLine2).First());
                var log = db.DriverLogs.Single(l => l.CustomerId == plant.Customer.CustomerId);
                Assert.Equal("Gate 2", log.Location.Address);
                db.DriverLogs.Remove(log);
                db.SaveChanges();
                // Any runs as a database query after SaveChanges, so it confirms that the delete
                // was stored.
                Assert.False(db.DriverLogs.Any(l => l.CustomerId == plant.Customer.CustomerId));
            }
        }

        [Fact]
        public void NavigationPropertiesLoadFromBothEnds()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                var customer = db.Customers.Single(c => c.CustomerId == plant.Customer.CustomerId);
                // Item type names are sorted before comparing, because without an ORDER BY the
                // order in which a collection loads is not fixed.
                Assert.Equal(new[] { "Sheet", "Towel" }, customer.CustomerInventories.Select(i => i.InventoryItemType.ItemType).OrderBy(t => t).ToArray());
                Assert.Equal("Laundry", customer.CustomerInventories.Single(i => i.InventoryItemType.ItemType == "Towel").InventoryItemType.InventoryItemTypeCategory.Category);
                Assert.Equal("Standard", customer.BillingProfile.ProfileName);

                var login = db.CustomerLogins.Single(l => l.CustomerId == plant.Customer.CustomerId);
                // Assert.Same holds because one context hands back a single tracked instance per
                // key, so the login's Customer is the object loaded above.
                Assert.Same(customer, login.Customer);
                Assert.Contains(login, customer.CustomerLogins);
                Assert.Equal("Packer", customer.OperatorLogin.OperatorRole.RoleName);
                // This checks the reverse direction, from the operator login back to its
                // customers.
                Assert.Contains(customer, customer.OperatorLogin.Customers);
            }
        }

        [Fact]
        public void ViewsComputeFromSavedRows()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                var invoiceId = plant.CountedInvoice(db);
                var workloadId = db.Invoices.Single(i => i.InvoiceId == invoiceId).WorkloadId;

                // Ordering by TCOrderPriority is expected to list the towel line before the sheet
                // line.
                var inventory = db.vwCustomerInventories.Where(v => v.CustomerId == plant.Customer.CustomerId).OrderBy(v => v.TCOrderPriority).ToList();
                Assert.Equal(new[] { "Laundry Towel L", "Linen Sheet L" }, inventory.Select(v => $"{v.Category} {v.ItemType} {v.Size}").ToArray());

                var declared = db.vwWorkloadCategoryTypeCounts.Where(v => v.WorkloadId == workloadId).OrderBy(v => v.ItemType).ToList();
                // Ordering by item type puts Sheet before Towel, so the declared counts come out
                // as 2 sheets and then 5 towels.
                Assert.Equal(new[] { "Linen Sheet 2", "Laundry Towel 5" }, declared.Select(v => $"{v.Category} {v.ItemType} {v.ItemCount}").ToArray());

                var recon = db.vwInvoiceCountsRecons.Single(v => v.InvoiceId == invoiceId && v.InventoryItemTypeId == plant.Towel.InventoryItemTypeId);
                // The reconciliation row sets the counted 4 towels against the 5 declared on the
                // pre-list.
                Assert.Equal(4, recon.InvoiceItemCount);
                Assert.Equal(5, recon.CustomerItemCount);

                // A package of one clean item from the invoice's first item is expected to show
                // among packages ready for dispatch.
                var packageId = db.CreatePackage(db.InvoiceItems.First(i => i.InvoiceId == invoiceId).InvoiceItemId, 1, 0, plant.Operator.OperatorLoginId).Single().PackageId;
                Assert.True(db.vwPackagesReadyForDispatches.Any(v => v.PackageId == packageId));
            }
        }
    }
}
