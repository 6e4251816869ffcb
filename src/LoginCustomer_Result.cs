/*
 * Holds one customer login result as plain data: ids, an email, a password string, and flags for
 * the active and locked-out states.
 */
namespace Common
{
    using System;
    
    public class LoginCustomer_Result
    {
        public int CustomerLoginId { get; set; }
        public System.Guid GUID { get; set; }
        public int CustomerId { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool IsLockedOut { get; set; }
    }
}
