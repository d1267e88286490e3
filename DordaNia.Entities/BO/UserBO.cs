/*
 * Carries a user's input, a sign-in name, a plain password and profile details, into the
 * repositories. The example fills the name and password, plus first name, last name and email when
 * registering.
 */
using System;

namespace DordaNia.Entities.BO
{
    public class UserBO
    {
        public string UserName { get; set; }
        public string PasswordString { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public DateTime? Dob { get; set; }
        public string CountryIsoCode2 { get; set; }
        public string Gender { get; set; }
    }
}
