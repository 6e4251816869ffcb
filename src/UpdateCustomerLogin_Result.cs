/*
 * Plain data holder for a customer login, keyed both by an int id and by a Guid. IsActive and
 * IsLockedOut are independent flags.
 */
using System;

namespace Common
{
    public class UpdateCustomerLogin_Result
    {
        public int CustomerLoginId { get; set; }
        public Guid GUID { get; set; }
        public int CustomerId { get; set; }
        public string EmailAddress { get; set; }
        public string Password { get; set; }
        public bool IsActive { get; set; }
        public bool IsLockedOut { get; set; }
    }
}
