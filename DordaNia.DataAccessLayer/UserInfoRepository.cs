/*
 * Stores a user's profile details and reads them back by the id held on a login record. Create
 * copies the fields from the business object, adds a new GUID string as Uid, enables the row and
 * saves it at once. Because it saves immediately, the returned object can be handed on to the
 * login creation, which reads its Id.
 */
using DordaNia.Entities.BO;
using DordaNia.Entities.DTO;
using System;
using System.Linq;

namespace DordaNia.DataAccessLayer
{
    public class UserInfoRepository
    {
        public TblUserInfo Create(UserBO userBO, Zentatia_Casino_AffiliateContext db)
        {
            TblUserInfo _userInfoDTO = new TblUserInfo();
            _userInfoDTO.FirstName = userBO.FirstName;
            _userInfoDTO.LastName = userBO.LastName;
            _userInfoDTO.PhoneNumber = userBO.PhoneNumber;
            _userInfoDTO.Email = userBO.Email;
            _userInfoDTO.Dob = userBO.Dob;
            _userInfoDTO.CountryIsoCode2 = userBO.CountryIsoCode2;
            _userInfoDTO.Gender = userBO.Gender;
            // Each call gets a fresh random GUID in its default 36-character hyphenated text form.
            _userInfoDTO.Uid = System.Guid.NewGuid().ToString();
            _userInfoDTO.IsEnabled = true;
            _userInfoDTO.EmailStatus = 1;


            db.TblUserInfo.Add(_userInfoDTO);
            db.SaveChanges();
            return _userInfoDTO;
        }

        public TblUserInfo Get(TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            // Id and IsEnabled are not copied in this projection, so they keep their default
            // values on the result.
            TblUserInfo _userInfoDTO = (from a in db.TblUserInfo
                                        where a.Id== userAuth.UserInfoId
                                        select new TblUserInfo
                                        {
                                            FirstName = a.FirstName,
                                            LastName = a.LastName,
                                            Dob = a.Dob,
                                            Email =a.Email,
                                            PhoneNumber =a.PhoneNumber,
                                            Gender =a.Gender,
                                            Uid=a.Uid,
                                            EmailStatus=a.EmailStatus,
                                            CreatedOn = a.CreatedOn,
                                            CountryIsoCode2 =a.CountryIsoCode2,
                                            CompanyName=a.CompanyName
                                        }).FirstOrDefault();
            // Null when no profile row has that id.
            return _userInfoDTO;
        }

    }
}
