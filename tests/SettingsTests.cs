/*
 * Checks that a setting written twice is stored as one row holding the latest value, and that
 * missing settings read as their defaults.
 */
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingIsSavedOnceAndReadBack()
        {
            Settings.CompanyPhone = "031 555 0100";
            Settings.CompanyPhone = "031 555 0199";

            // The second value replaced the first instead of adding a second row.
            Assert.Equal("031 555 0199", Settings.CompanyPhone);
            using (var db = new DataModel())
                Assert.Equal(1, db.Settings.Count(s => s.SettingName == "Company Phone"));
        }

        [Fact]
        public void MissingSettingReadsAsItsDefault()
        {
            using (var db = new DataModel())
            {
                // Both rows are deleted first, so the reads below must fall back to their
                // defaults.
                db.Settings.RemoveRange(db.Settings.Where(s => s.SettingName == "Web Service Url" || s.SettingName == "Service Url"));
                db.SaveChanges();
            }

            Assert.Equal("http://app-server.example", Settings.WebServiceUrl);
            Assert.Equal("", Settings.ServiceUrl);
        }
    }
}
