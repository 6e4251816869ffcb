/*
 * Plain data holder for an operator login, shaped exactly like SaveFingerprint_Result.
 */
namespace Common
{
    public class UpdateOperatorLogin_Result
    {
        public int OperatorLoginId { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int OperatorRoleId { get; set; }
        public byte[] Fingerprint { get; set; }
    }
}
