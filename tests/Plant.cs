/*
 * Builds the test fixture: one customer with its login, operator and two priced item types, saved
 * in a single SaveChanges. CountedInvoice and PackedDispatch then drive that fixture through the
 * workflow by stored procedures: pre-list, bag, count, invoice, packages, dispatch. Each test
 * makes a fresh Plant, so its rows share one Tag and cannot collide with those of another test.
 * The assembly attribute runs tests one at a time, because some tests change shared rows such as
 * settings.
 */
using System;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Common.Tests
{
    /// <summary>
    /// A customer of the plant with its login, an operator, and two item types (a Laundry towel and a Linen
    /// sheet) in the customer's inventory, saved through DataModel; names are unique per instance.
    /// </summary>
    public class Plant
    {
        /// <summary>
        /// The first 8 of the 32 hex digits of a new GUID; it is put into every name, email,
        /// reference and bag code this instance writes.
        /// </summary>
        public readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        public OperatorLogin Operator;
        public Customer Customer;
        public CustomerLogin Login;
        public InventoryItemType Towel, Sheet;
        public CustomerInventory TowelStock, SheetStock;

        public Plant()
        {
            // Only TowelStock, SheetStock and Login are added, but the context adds every
            // untracked object they reach as well (customer, operator, role, billing profile, item
            // types, the shared size and categories). After SaveChanges the generated ids are
            // written back onto these fields, and the helpers below depend on that.
            using (var db = new DataModel())
            {
                Operator = new OperatorLogin { Username = "op" + Tag, Password = "pw", OperatorShift = "Day", OperatorRole = new OperatorRole { RoleName = "Packer", CanLogin = true } };
                Customer = new Customer
                {
                    Name = "Hotel " + Tag, OperatorLogin = Operator, BillingProfile = new BillingProfile { ProfileName = "Standard" },
                    EmailAddress = Tag + "@example.com", EmailAddress2 = "cc" + Tag + "@example.com", AddressLine1 = "1 Beach Road", AddressCity = "Durban",
                    PriceIncreasePercentage = 10, StainExpressPercentage = 5
                };
                Login = new CustomerLogin { Customer = Customer, GUID = Guid.NewGuid(), EmailAddress = Tag + "@example.com", Password = "secret", IsActive = true };
                // A single size row is shared by both item types, so changing it renames the size
                // of towels and sheets alike.
                var size = new InventoryItemTypeSize { Size = "L", OrderPriority = 1 };
                Towel = new InventoryItemType { ItemType = "Towel", InventoryItemTypeSize = size, InventoryItemTypeCategory = new InventoryItemTypeCategory { Category = "Laundry", OrderPriority = 1 } };
                Sheet = new InventoryItemType { ItemType = "Sheet", InventoryItemTypeSize = size, InventoryItemTypeCategory = new InventoryItemTypeCategory { Category = "Linen", OrderPriority = 2 } };
                // The towel prices 250/200/300 and the sheet prices 400/350/500 are in cents; the
                // receipt and pricing tests work out their expected amounts from them.
                TowelStock = new CustomerInventory { Customer = Customer, InventoryItemType = Towel, OperatorLogin = Operator, TimeStamp = DateTime.Now, CostGeneralWash = 250, CostRepeatWash = 200, CostStainWash = 300 };
                SheetStock = new CustomerInventory { Customer = Customer, InventoryItemType = Sheet, OperatorLogin = Operator, TimeStamp = DateTime.Now, CostGeneralWash = 400, CostRepeatWash = 350, CostStainWash = 500 };
                db.CustomerInventories.Add(TowelStock);
                db.CustomerInventories.Add(SheetStock);
                db.CustomerLogins.Add(Login);
                db.SaveChanges();
            }
        }

        /// <summary>A pre-list of 5 towels and 2 sheets, its bag received, counted (towels 4 good + 1 bad, sheets 2) and invoiced.</summary>
        public int CountedInvoice(DataModel db, int workloadTypeId = 1)
        {
            // The pre-list text pairs customer inventory ids with counts as "id:count" separated
            // by commas; here that means 5 towels and 2 sheets.
            var workload = db.CreateWorkload(Login.CustomerLoginId, workloadTypeId, $"{TowelStock.CustomerInventoryId}:5,{SheetStock.CustomerInventoryId}:2", "PL" + Tag).Single();
            // ToList reads and discards each procedure's result, so every step has finished before
            // the next one starts.
            db.UpdateCustomerWorkloadBag(Login.CustomerLoginId, workload.WorkloadId, "BAG" + Tag).ToList();
            db.AcceptCustomerBag(Customer.CustomerId, "BAG" + Tag, Operator.OperatorLoginId).ToList();
            // The invoice is created from the workload, and the counted figures are then written
            // onto its items.
            var invoice = db.GenerateInvoiceFromWorkloadCounts(workload.WorkloadId, Operator.OperatorLoginId).Single();
            db.UpdateInvoiceItemCount(invoice.InvoiceId, Towel.InventoryItemTypeId, 4, Operator.OperatorLoginId).ToList();
            // The towel's bad count of 1 is what the tax invoice prints as the "Condemned" line.
            db.UpdateInvoiceItemBadCount(invoice.InvoiceId, Towel.InventoryItemTypeId, 1, Operator.OperatorLoginId).ToList();
            db.UpdateInvoiceItemCount(invoice.InvoiceId, Sheet.InventoryItemTypeId, 2, Operator.OperatorLoginId).ToList();
            db.FinishCounting(workload.WorkloadId, Operator.OperatorLoginId).ToList();
            return invoice.InvoiceId;
        }

        /// <summary>The counted invoice packed (towels: 3 clean + 1 stained, sheets: 2) into one dispatch bag; returns the dispatch id.</summary>
        public int PackedDispatch(DataModel db, int invoiceId)
        {
            var items = db.InvoiceItems.Where(i => i.InvoiceId == invoiceId).ToList();
            // The towel package holds 3 clean and 1 stained towel (the last two arguments); the
            // sheet package holds 2 clean sheets and none stained.
            var towelPackage = db.CreatePackage(items.Single(i => i.InventoryItemTypeId == Towel.InventoryItemTypeId).InvoiceItemId, 3, 1, Operator.OperatorLoginId).Single();
            var sheetPackage = db.CreatePackage(items.Single(i => i.InventoryItemTypeId == Sheet.InventoryItemTypeId).InvoiceItemId, 2, 0, Operator.OperatorLoginId).Single();
            // The dispatch takes its package ids as comma-separated text and is sealed with a
            // tagged seal code.
            return db.CreateDispatch($"{towelPackage.PackageId},{sheetPackage.PackageId}", "SEAL" + Tag, Operator.OperatorLoginId).Single().DispatchId;
        }
    }
}
