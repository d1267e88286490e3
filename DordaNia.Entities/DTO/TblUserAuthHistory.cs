/*
 * One row per sign-in attempt. The tests expect AuthStatus 11 on success and 10 on a wrong
 * password.
 */
namespace DordaNia.Entities.DTO
{
    public class TblUserAuthHistory
    {
        public int Id { get; set; }
        public short AuthStatus { get; set; }
        public int UserAuthId { get; set; }
        public bool IsSuccess { get; set; }
    }
}
