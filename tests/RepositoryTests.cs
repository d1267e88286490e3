/*
 * Exercises the repositories against an in-memory SQLite database, which lives only while its
 * connection stays open. The constructor opens the connection and builds the schema on it, and
 * Dispose closes both. xUnit makes a new instance for each test, so every test starts with empty
 * tables and a fresh UserBO. Register repeats the example's first two registration steps. Each
 * test then adds the role, wallet or sign-in calls it checks.
 */
using DordaNia.DataAccessLayer;
using DordaNia.Entities.BO;
using DordaNia.Entities.DTO;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace DordaNia.DataAccessLayer.Tests
{
    public class RepositoryTests : IDisposable
    {
        /// <summary>
        /// A ":memory:" database disappears when its last connection closes, which is why the
        /// context gets this open connection instead of a connection string.
        /// </summary>
        private readonly SqliteConnection _connection = new SqliteConnection("Data Source=:memory:");
        private readonly Zentatia_Casino_AffiliateContext _db;
        /// <summary>
        /// Shared input. The failure test changes its password and name, and that stays inside that
        /// test because each test gets its own instance.
        /// </summary>
        private readonly UserBO _userBO = new UserBO
        {
            UserName = "ana",
            PasswordString = "s3cret",
            FirstName = "Ana",
            LastName = "Dorda",
            Email = "ana@example.org",
            Dob = new DateTime(1990, 5, 1)
        };

        public RepositoryTests()
        {
            _connection.Open();
            _db = new Zentatia_Casino_AffiliateContext(new DbContextOptionsBuilder<Zentatia_Casino_AffiliateContext>()
                .UseSqlite(_connection).Options);
            _db.Database.EnsureCreated();
        }

        public void Dispose()
        {
            // The context is disposed before the connection it uses; closing the connection drops
            // the in-memory database.
            _db.Dispose();
            _connection.Dispose();
        }

        private TblUserAuth Register()
        {
            TblUserInfo _userInfo = new UserInfoRepository().Create(_userBO, _db);
            return new UserAuthRepository().Create(_userBO, _userInfo, _db);
        }

        [Fact]
        public void ProfileIsSavedAndReadBackByTheCredentials()
        {
            TblUserInfo _userInfo = new UserInfoRepository().Get(Register(), _db);

            Assert.Equal("Ana", _userInfo.FirstName);
            Assert.Equal("ana@example.org", _userInfo.Email);
            Assert.Equal(new DateTime(1990, 5, 1), _userInfo.Dob);
            Assert.Equal(1, _userInfo.EmailStatus);
            Assert.True(Guid.TryParse(_userInfo.Uid, out _));
            // CreatedOn comes from SQLite's CURRENT_TIMESTAMP default, which is UTC, so it is
            // compared with UtcNow within a five-minute window rather than exactly.
            Assert.True(_userInfo.CreatedOn > DateTime.UtcNow.AddMinutes(-5));
            // AsNoTracking queries the stored row instead of returning the instance already
            // tracked, so this checks what was saved.
            Assert.True(_db.TblUserInfo.AsNoTracking().Single().IsEnabled);
        }

        [Fact]
        public void CredentialsStoreTheSha512HashLinkedToTheProfile()
        {
            int _userInfoId = Register().UserInfoId;
            TblUserAuth _stored = _db.TblUserAuth.AsNoTracking().Single();

            Assert.Equal(_db.TblUserInfo.Single().Id, _userInfoId);
            Assert.Equal(_userInfoId, _stored.UserInfoId);
            Assert.Equal("ana", _stored.UserName);
            Assert.Equal(64, _stored.PasswordByte.Length);
            // The expected bytes are SHA-512 of the password's ASCII encoding, so a change of
            // encoding or algorithm fails here.
            Assert.Equal(SHA512.HashData(Encoding.ASCII.GetBytes("s3cret")), _stored.PasswordByte);
            Assert.True(_stored.IsEnabled);
            Assert.False(_stored.IsTempPassword);
        }

        [Fact]
        public void RoleIsAnEnabledAffiliate()
        {
            TblUserAuth _userAuth = Register();
            new UserRoleRepository().Create(_userAuth, _db);

            TblUserRole _userRole = new UserRoleRepository().Get(_userAuth, _db);

            Assert.Equal("Affiliate", _userRole.AccessRole);
            Assert.True(_userRole.IsEnabled);
            Assert.NotEqual(default, _userRole.CreatedOn);
        }

        [Fact]
        public void WalletsAreOpenedOnePerWalletType()
        {
            // Wallet types are added before registration because the test expects exactly one
            // wallet per type present, here two.
            _db.TblWalletType.AddRange(new TblWalletType { Name = "Main" }, new TblWalletType { Name = "Bonus" });
            _db.SaveChanges();
            TblUserAuth _userAuth = Register();
            new UserWalletRepository().Create(_userAuth, _db);

            var _wallets = new UserWalletRepository().Get(_userAuth, _db);

            // The names are sorted before comparing, so the order Get returns them in doesn't
            // matter.
            Assert.Equal(new[] { "Bonus", "Main" }, _wallets.Select(a => a.WalletType.Name).OrderBy(a => a));
            Assert.All(_wallets, a => Assert.True(a.IsEnabled && a.Balance == 0.0m && a.UserAuthId == _userAuth.Id));
        }

        [Fact]
        public void SignInReturnsTheUserAndRecordsSuccess()
        {
            TblUserAuth _registered = Register();

            TblUserAuth _signedIn = new UserAuthRepository().Get(_userBO, _db);

            Assert.Equal(_registered.Id, _signedIn.Id);
            Assert.Equal(_registered.UserInfoId, _signedIn.UserInfoId);
            TblUserAuthHistory _history = _db.TblUserAuthHistory.AsNoTracking().Single();
            // A successful sign-in writes exactly one history row with status 11 and IsSuccess
            // true for the matched credential.
            Assert.Equal((11, true, _registered.Id), (_history.AuthStatus, _history.IsSuccess, _history.UserAuthId));
        }

        [Fact]
        public void SignInFailsOnWrongPasswordAndUnknownUser()
        {
            Register();
            _userBO.PasswordString = "wrong";
            Assert.Equal("User Authentication Failed",
                Assert.Throws<ArgumentException>(() => new UserAuthRepository().Get(_userBO, _db)).Message);
            TblUserAuthHistory _history = _db.TblUserAuthHistory.AsNoTracking().Single();
            // A wrong password still records one failed attempt, with status 10.
            Assert.Equal((10, false), (_history.AuthStatus, _history.IsSuccess));

            _userBO.UserName = "nobody";
            Assert.Equal("User Does Not Exist",
                Assert.Throws<ArgumentException>(() => new UserAuthRepository().Get(_userBO, _db)).Message);
            // The count stays at 1: an unknown name adds no history row, unlike a wrong password.
            Assert.Equal(1, _db.TblUserAuthHistory.Count());
        }
    }
}
