/*
 * Records one authentication attempt per call as a history row tied to the given login record and
 * saves it at once; the attempt is marked successful only when the status code is 11.
 */
using DordaNia.Entities.DTO;

namespace DordaNia.DataAccessLayer
{
    public class UserAuthHistoryRepository
    {
        public bool Create(short authStatus, TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            TblUserAuthHistory _userAuthHistory = new TblUserAuthHistory();
            _userAuthHistory.AuthStatus = authStatus;
            _userAuthHistory.UserAuthId = userAuth.Id;
            if (authStatus == 11 )
            {
                _userAuthHistory.IsSuccess = true;
            }
            else
            {
                _userAuthHistory.IsSuccess = false;
            }
            db.TblUserAuthHistory.Add(_userAuthHistory);
            db.SaveChanges();
            return true;
        }

    }
}
