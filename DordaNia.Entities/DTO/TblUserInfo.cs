/*
 * Profile row, created before the credentials that reference its Id. The tests expect registration
 * to set a GUID Uid, EmailStatus 1 and IsEnabled. CreatedOn comes from the database default.
 */
using System;

namespace DordaNia.Entities.DTO
{
    public class TblUserInfo
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public DateTime? Dob { get; set; }
        public string CountryIsoCode2 { get; set; }
        public string Gender { get; set; }
        public string Uid { get; set; }
        public bool IsEnabled { get; set; }
        public short EmailStatus { get; set; }
        public DateTime CreatedOn { get; set; }
        public string CompanyName { get; set; }
    }
}
