/*
 * Checks the diagram procedures against the rows they leave in sysdiagrams, and checks Split as a
 * source that can be composed into queries. Rows flattens matching diagrams, ordered by name and
 * then principal id, into one string, so each assert compares a whole table state at once.
 */
using System;
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class DiagramTests
    {
        static string Rows(DataModel db, string name) => db.sysdiagrams.AsNoTracking().Where(d => d.name.StartsWith(name)).OrderBy(d => d.name).ThenBy(d => d.principal_id).ToList()
            .Of(d => $"{d.name} {d.principal_id} {d.version} {string.Join(",", d.definition ?? new byte[0])}");

        [Fact]
        public void DiagramIsCreatedAlteredRenamedListedAndDropped()
        {
            // A GUID-based name keeps these rows apart from any others, because Rows matches by
            // name prefix.
            var name = "d" + Guid.NewGuid().ToString("N");
            using var db = new DataModel();
            db.sp_upgraddiagrams();
            db.sp_creatediagram(name, 7, 1, new byte[] { 1, 2 });
            // The same name under another principal id is a separate diagram.
            db.sp_creatediagram(name, 8, 1, new byte[] { 3 });
            Assert.Equal($"{name} 7 1 1,2; {name} 8 1 3", Rows(db, name));

            db.sp_alterdiagram(name, 7, 2, new byte[] { 9 });
            db.sp_renamediagram(name, 7, name + "x");
            Assert.Equal($"{name} 8 1 3; {name}x 7 2 9", Rows(db, name));
            db.sp_helpdiagrams(name + "x", 7);
            db.sp_helpdiagramdefinition(name + "x", 7);

            db.sp_dropdiagram(name + "x", null);
            Assert.Equal($"{name} 8 1 3", Rows(db, name));
            // Creating a diagram again for an existing name and principal, here with a null
            // definition, is expected to throw.
            Assert.ThrowsAny<Exception>(() => db.sp_creatediagram(name, 8, 2, null));
        }

        [Fact]
        public void SplitGivesItsPartsToQueries()
        {
            var p = new Plant();
            using var db = new DataModel();
            Assert.Equal(new[] { "1", "2", "3" }, db.Split("1,2,3", ",").ToList());
            Assert.Equal(new[] { "a", "c" }, db.Split("c;b;a", ";").Where(s => s != "b").OrderBy(s => s).ToList());
            // Split is joined with Customers in a single query, and only the plant's customer name
            // matches; "Nobody" does not.
            Assert.Equal(new[] { p.Customer.CustomerId },
                (from c in db.Customers join s in db.Split("Nobody," + p.Customer.Name, ",") on c.Name equals s select c.CustomerId).ToList());
        }
    }
}
