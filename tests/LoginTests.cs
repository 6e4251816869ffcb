/*
 * Checks operator and customer logins through DataModel's procedures: creating and changing them,
 * logging in, and the customer login log. Failed customer logins return no rows, yet each attempt
 * is still logged with its own action id.
 */
using System.Linq;
using Xunit;

namespace Common.Tests
{
    public class LoginTests
    {
        [Fact]
        public void OperatorAndCustomerLoginsAreSetUpAndLogIn()
        {
            var plant = new Plant();
            using (var db = new DataModel())
            {
                // A new username is expected to create an operator login with the given role and
                // shift.
                var op = db.UpdateOperatorLogin("new" + plant.Tag, "pw1", plant.Operator.OperatorRoleId, "Night").Single();
                Assert.Equal(new byte[] { 1, 2, 3 }, db.SaveFingerprint(op.OperatorLoginId, new byte[] { 1, 2, 3 }).Single().Fingerprint);
                // LoginOperator is expected to return the saved fingerprint together with the
                // login.
                var loggedOn = db.LoginOperator("new" + plant.Tag, "pw1").Single();
                Assert.Equal(op.OperatorLoginId, loggedOn.OperatorLoginId);
                Assert.Equal(new byte[] { 1, 2, 3 }, loggedOn.Fingerprint);
                Assert.Equal("Night", db.OperatorLogins.Single(o => o.OperatorLoginId == op.OperatorLoginId).OperatorShift);

                var email = "desk" + plant.Tag + "@example.com";
                // The new customer login is expected to be active and not locked out.
                var login = db.UpdateCustomerLogin(plant.Customer.CustomerId, email, "s1", null, null).Single();
                Assert.True(login.IsActive && !login.IsLockedOut);
                // A successful customer login is expected to write a log entry with action 1 and
                // the given IP.
                var customer = db.LoginCustomer(email, "s1", "10.0.0.1").Single();
                Assert.Equal(login.CustomerLoginId, customer.CustomerLoginId);
                // The login's GUID, passed as a string, is expected to lead back to the same
                // customer.
                Assert.Equal(plant.Customer.CustomerId, db.GetCustomerLoginFromGuid(customer.GUID.ToString()).Single().CustomerId);
                var log = db.CustomerLoginLogs.Single(l => l.CustomerLoginId == login.CustomerLoginId);
                Assert.Equal(1, log.ActionId);
                Assert.Equal("10.0.0.1", log.IPAddress);
            }
        }

        [Fact]
        public void AWrongPasswordOrALockedOutLoginReturnsNothingAndIsLogged()
        {
            var plant = new Plant();
            // An IP string made per test lets the log query pick out only this test's entries.
            var ip = "ip" + plant.Tag;
            using (var db = new DataModel())
            {
                Assert.Empty(db.LoginCustomer(plant.Login.EmailAddress, "wrong", ip));
                Assert.Empty(db.LoginCustomer("nobody" + plant.Tag, "secret", ip));
                // Passing true last is expected to lock the login out, and the null password keeps
                // the stored one.
                var locked = db.UpdateCustomerLogin(plant.Customer.CustomerId, plant.Login.EmailAddress, null, null, true).Single();
                Assert.Equal(plant.Login.CustomerLoginId, locked.CustomerLoginId);
                Assert.Equal("secret", locked.Password);
                Assert.Empty(db.LoginCustomer(plant.Login.EmailAddress, "secret", ip));
                var log = db.CustomerLoginLogs.Where(l => l.IPAddress == ip).OrderBy(l => l.CustomerLoginLogId).ToList();
                // Two failed logins are logged with action 2, the second with no login id because
                // its email is unknown, and the locked-out attempt with action 3.
                Assert.Equal(new[] { 2, 2, 3 }, log.Select(l => l.ActionId));
                Assert.Equal(new int?[] { plant.Login.CustomerLoginId, null, plant.Login.CustomerLoginId }, log.Select(l => l.CustomerLoginId));

                // An existing username with null role and shift is expected to change that same
                // login's password.
                Assert.Equal(plant.Operator.OperatorLoginId, db.UpdateOperatorLogin(plant.Operator.Username, "pw2", null, null).Single().OperatorLoginId);
                Assert.Empty(db.LoginOperator(plant.Operator.Username, "pw"));
                Assert.Single(db.LoginOperator(plant.Operator.Username, "pw2"));
            }
        }
    }
}
