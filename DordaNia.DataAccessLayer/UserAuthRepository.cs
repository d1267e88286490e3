/*
 * Creates login records and checks credentials against them. Both methods turn the plain password
 * into ASCII bytes and hash them with SHA-512, so a hash stored by Create can only match in Get
 * when the same text is supplied. Get logs each attempt on a known user through the history
 * repository. It writes status 11 before returning on a match, and status 10 before throwing on a
 * wrong password.
 */
using DordaNia.Entities.BO;
using DordaNia.Entities.DTO;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DordaNia.DataAccessLayer
{
    public class UserAuthRepository
    {
        public TblUserAuth Create(UserBO userBO, TblUserInfo userInfo, Zentatia_Casino_AffiliateContext db)
        {
            TblUserAuth _userAuthDTO = new TblUserAuth();
            byte[] _passwordByte = Encoding.ASCII.GetBytes(userBO.PasswordString);
            byte[] _hashPasswordByte;
            // SHA-512 always yields a 64-byte digest, and that digest is what PasswordByte holds.
            HashAlgorithm provider = new SHA512Managed();
            _hashPasswordByte = provider.ComputeHash(_passwordByte);
            _userAuthDTO.UserName = userBO.UserName;
            _userAuthDTO.PasswordByte = _hashPasswordByte;
            _userAuthDTO.IsTempPassword = false;
            _userAuthDTO.IsEnabled = true;
            _userAuthDTO.LoginStatus = 1;
            // The userInfo passed in is expected to already carry its saved Id, which becomes the
            // link from this login to the profile.
            _userAuthDTO.UserInfoId = userInfo.Id;
            db.TblUserAuth.Add(_userAuthDTO);
            db.SaveChanges();
            return _userAuthDTO;
        }

        public TblUserAuth Get(UserBO userBO, Zentatia_Casino_AffiliateContext db)
        {
            byte[] _passwordByte = Encoding.ASCII.GetBytes(userBO.PasswordString);
            HashAlgorithm provider = new SHA512Managed();
            byte[] _hashPasswordByte = provider.ComputeHash(_passwordByte);

            // Matches on user name and hash together; the projection copies only the listed
            // columns, so the other fields of the returned object keep their defaults.
            TblUserAuth _userAuthDTO = (from a in db.TblUserAuth where a.UserName == userBO.UserName 
                                     && a.PasswordByte == _hashPasswordByte
                                     select new TblUserAuth
                                     {
                                         UserName = a.UserName,
                                         PasswordByte =
                                    a.PasswordByte,
                                         IsEnabled = a.IsEnabled,
                                         UserInfoId=a.UserInfoId,
                                         Id = a.Id
                                     }).FirstOrDefault();
            // With no match, the user is looked up by name alone to tell an unknown user from a
            // wrong password.
            if (_userAuthDTO == null)
            {
                _userAuthDTO = (from a in db.TblUserAuth
                                where a.UserName == userBO.UserName
                                select new TblUserAuth
                                {
                                    UserName = a.UserName,
                                    PasswordByte =
                                    a.PasswordByte,
                                    IsEnabled = a.IsEnabled,
                                    UserInfoId = a.UserInfoId,
                                    Id = a.Id
                                }).FirstOrDefault();
                if (_userAuthDTO == null)
                {
                    throw new ArgumentException("User Does Not Exist");
                }
                UserAuthHistoryRepository userAuthHistoryRepository = new UserAuthHistoryRepository();
                // A known user with a wrong password gets a failed history row with status 10,
                // saved before the exception leaves the method.
                userAuthHistoryRepository.Create(10, _userAuthDTO, db);
                throw new ArgumentException("User Authentication Failed");

            }
            UserAuthHistoryRepository _userAuthHistoryRepository = new UserAuthHistoryRepository();
            _userAuthHistoryRepository.Create(11, _userAuthDTO, db);
            return _userAuthDTO;
        }

    }
}
