/*
 * Access role of one credential row; the tests expect registration to add an enabled Affiliate
 * role.
 */
using System;

namespace DordaNia.Entities.DTO
{
    public class TblUserRole
    {
        public int Id { get; set; }
        public int UserAuthId { get; set; }
        public string AccessRole { get; set; }
        public bool IsEnabled { get; set; }
        public DateTime CreatedOn { get; set; }
    }
}
