/*
 * Credential row: the tests expect PasswordByte to hold the 64-byte SHA-512 of the password, and
 * UserInfoId to hold the profile's Id.
 */
namespace DordaNia.Entities.DTO
{
    public class TblUserAuth
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public byte[] PasswordByte { get; set; }
        public bool IsTempPassword { get; set; }
        public bool IsEnabled { get; set; }
        public short LoginStatus { get; set; }
        public int UserInfoId { get; set; }
    }
}
