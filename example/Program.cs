/*
 * Registers, then signs in, a user against a SQLite file, creating the schema and two wallet types
 * on the first run. With five arguments it calls the repositories in dependency order: the profile
 * first, then credentials built from that profile, then the role and wallets built from the
 * credentials. Every run then signs in with the name and password. A failed sign-in prints its
 * message and exits with 1. Otherwise it prints the profile, the role and each wallet balance and
 * exits with 0.
 */
using DordaNia.DataAccessLayer;
using DordaNia.Entities.BO;
using DordaNia.Entities.DTO;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace DordaNia.Example
{
    /// <summary>
    /// The caller's part: makes the context on the SQLite file dordania.db, registers a user when
    /// given their details, then signs in and prints what the repositories read back.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Two arguments mean sign in only, and five mean register then sign in. Any other
            // count prints the usage and returns 2, which keeps it apart from the failed sign-in
            // code 1.
            if (args.Length != 2 && args.Length != 5)
            {
                Console.WriteLine("usage: USERNAME PASSWORD [FIRSTNAME LASTNAME EMAIL]");
                return 2;
            }
            using Zentatia_Casino_AffiliateContext _db = new Zentatia_Casino_AffiliateContext(
                new DbContextOptionsBuilder<Zentatia_Casino_AffiliateContext>().UseSqlite("Data Source=dordania.db").Options);
            _db.Database.EnsureCreated();
            // Wallet types are seeded only while the table is empty, so later runs don't add
            // duplicate Main and Bonus rows that would each get a wallet.
            if (!_db.TblWalletType.Any())
            {
                _db.TblWalletType.Add(new TblWalletType { Name = "Main", Code = "MAIN", Type = 1 });
                _db.TblWalletType.Add(new TblWalletType { Name = "Bonus", Code = "BONUS", Type = 2 });
                _db.SaveChanges();
            }

            UserBO _userBO = new UserBO { UserName = args[0], PasswordString = args[1] };
            if (args.Length == 5)
            {
                _userBO.FirstName = args[2];
                _userBO.LastName = args[3];
                _userBO.Email = args[4];
                TblUserInfo _userInfo = new UserInfoRepository().Create(_userBO, _db);
                TblUserAuth _newUserAuth = new UserAuthRepository().Create(_userBO, _userInfo, _db);
                new UserRoleRepository().Create(_newUserAuth, _db);
                new UserWalletRepository().Create(_newUserAuth, _db);
                Console.WriteLine("registered " + _userBO.UserName);
            }

            TblUserAuth _userAuth;
            // Only ArgumentException is caught; the tests show it carries "User Authentication
            // Failed" or "User Does Not Exist".
            try
            {
                _userAuth = new UserAuthRepository().Get(_userBO, _db);
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            TblUserInfo _profile = new UserInfoRepository().Get(_userAuth, _db);
            Console.WriteLine("signed in: " + _profile.FirstName + " " + _profile.LastName + " <" + _profile.Email + ">, since " + _profile.CreatedOn);
            Console.WriteLine("role: " + new UserRoleRepository().Get(_userAuth, _db).AccessRole);
            foreach (TblUserWallet _wallet in new UserWalletRepository().Get(_userAuth, _db))
            {
                Console.WriteLine("wallet " + _wallet.WalletType.Name + ": " + _wallet.Balance);
            }
            return 0;
        }
    }
}
