/*
 * Checks the mail procedures and the outstanding-orders report. Mail calls are observed as Npgsql
 * notices raised on the context's connection, one notice per call. The report's item rows are
 * flattened into strings giving, per pre-list line, the declared, counted, delivered, undone and
 * outstanding numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using Xunit;

namespace Common.Tests
{
    public class MailReportTests
    {
        [Fact]
        public void WorkloadsCustomerIsMailedAtItsAddresses()
        {
            var p = new Plant();
            using var db = new DataModel();
            var workload = db.CreateWorkload(p.Login.CustomerLoginId, 1, $"{p.TowelStock.CustomerInventoryId}:5", "PL" + p.Tag).Single().WorkloadId;
            var to = db.GetCustomerEmail(workload).Single();
            var cc = db.GetCustomerCCEmail(workload).Single();
            Assert.Equal($"{p.Tag}@example.com cc{p.Tag}@example.com", $"{to} {cc}");

            var notices = new List<string>();
            ((NpgsqlConnection)db.Database.Connection).Notice += (s, e) => notices.Add(e.Notice.MessageText);
            db.SendMail("PL" + p.Tag, to, "plant@example.com", "Received", cc);
            db.PLSendMail("mail.example.com", "plant@example.com", to, "Invoice", "Attached");
            // Exactly one notice per mail call is expected, in call order.
            Assert.Equal(2, notices.Count);
            Assert.Contains($"to \"{to}\", cc \"{cc}\", from \"plant@example.com\", subject \"PL{p.Tag}\"", notices[0]);
            Assert.Contains($"to \"{to}\", from \"plant@example.com\", subject \"Invoice\"", notices[1]);
        }

        /// <summary>
        /// When from and to are left out, nulls are passed for the date range.
        /// </summary>
        static string Items(DataModel db, Plant p, string from = null, string to = null) => db.rptOutstandingOrders_Items(p.Customer.CustomerId, from, to)
            .Of(r => $"{r.Pre_List_Number} {r.Item_Description} {r.Size} {r.Customer_Count} {r.Laundry_Count} {r.Clean_Delivery} {r.Stain_Delivery} {r.Returned_Undone} {r.Outstanding_Items}");

        [Fact]
        public void OutstandingOrdersAreDeclaredItemsLessThoseDelivered()
        {
            var p = new Plant();
            using var db = new DataModel();
            var dispatchId = p.PackedDispatch(db, p.CountedInvoice(db));
            Assert.Equal(new[] { "PL" + p.Tag }, db.rptOutstandingOrders(p.Customer.CustomerId).ToArray());
            // Before delivery the towel line shows 5 declared, 4 counted, nothing delivered, 1
            // returned undone and 4 outstanding.
            Assert.Equal($"PL{p.Tag} Towel L 5 4 0 0 1 4; PL{p.Tag} Sheet L 2 2 0 0 0 2", Items(db, p));

            db.UpdateDispatchDelivery(dispatchId.ToString()).ToList();
            // After delivery, 5 declared less 3 clean, 1 stain and 1 undone leaves 0 towels
            // outstanding, and 2 less 2 leaves 0 sheets.
            Assert.Equal($"PL{p.Tag} Towel L 5 4 3 1 1 0; PL{p.Tag} Sheet L 2 2 2 0 0 0", Items(db, p));
            Assert.Empty(db.rptOutstandingOrders(p.Customer.CustomerId).ToList());
        }

        [Fact]
        public void OutstandingItemsLeaveOutPrelistsCreatedOutsideTheDates()
        {
            var p = new Plant();
            using var db = new DataModel();
            foreach (var (reference, days) in new[] { ("NEW", 0), ("OLD", -30) })
            {
                var id = db.CreateWorkload(p.Login.CustomerLoginId, 1, $"{p.SheetStock.CustomerInventoryId}:2", reference + p.Tag).Single().WorkloadId;
                // Moving creation to 23:00 on the chosen day checks that the end date covers the
                // whole day.
                db.Workloads.Single(w => w.WorkloadId == id).DateCreated = DateTime.Today.AddDays(days).AddHours(23);
            }
            db.SaveChanges();

            // The laundry count column is empty because no invoice has been counted for these
            // pre-lists.
            Assert.Equal($"NEW{p.Tag} Sheet L 2  0 0 0 2", Items(db, p, Show.Day(0), Show.Day(0)));
            Assert.Equal($"OLD{p.Tag} Sheet L 2  0 0 0 2", Items(db, p, Show.Day(-30), Show.Day(-30)));
            Assert.Equal("", Items(db, p, Show.Day(-29), Show.Day(-1)));
            // With no date range, the report lists both pre-lists.
            Assert.Equal(new[] { "NEW" + p.Tag, "OLD" + p.Tag }, db.rptOutstandingOrders(p.Customer.CustomerId).ToArray());
        }
    }
}
