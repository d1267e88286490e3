/*
 * Reads and creates the role row attached to a login record; Create always assigns the Affiliate
 * role as enabled and saves immediately.
 */
using DordaNia.Entities.DTO;
using DordaNia.Entities.Enums;
using System.Linq;

namespace DordaNia.DataAccessLayer
{
    public class UserRoleRepository
    {
        public TblUserRole Get(TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            // Takes the first role found for the login, or null if there is none; UserAuthId
            // itself is not copied into the result.
            TblUserRole _userRole = (from a in db.TblUserRole
                                     where a.UserAuthId == userAuth.Id
                                     select new TblUserRole()
                                     {
                                         AccessRole = a.AccessRole,
                                         IsEnabled = a.IsEnabled,
                                         CreatedOn = a.CreatedOn,
                                         Id = a.Id,
                                     }).FirstOrDefault();
            return _userRole;
        }

        public TblUserRole Create(TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            TblUserRole _userRole = new TblUserRole();
            _userRole.UserAuthId = userAuth.Id;
            _userRole.IsEnabled = true;
            // The role is stored as the enum member's name text, so it reads back as the string
            // "Affiliate".
            _userRole.AccessRole = UserRole.Affiliate.ToString();
            db.TblUserRole.Add(_userRole);
            db.SaveChanges();
            return _userRole;
        }
    }
}
