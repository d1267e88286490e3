/*
 * Opens wallets for a login and lists them. Create reads every wallet type and adds one enabled,
 * zero-balance wallet per type, then saves all of them in a single SaveChanges call. Get returns
 * the login's wallets joined to their types.
 */
using DordaNia.Entities.DTO;
using System.Collections.Generic;
using System.Linq;

namespace DordaNia.DataAccessLayer
{
    public class UserWalletRepository
    {
        public bool Create(TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            // Only the listed columns are projected; if the table has no wallet types, no wallets
            // are added and the method still returns true.
            List<TblWalletType> _typesList = (from a in db.TblWalletType
                                              select new TblWalletType
                                              {
                                                  Name = a.Name,
                                                  Desc=a.Desc,
                                                  Type = a.Type,
                                                  Code = a.Code,
                                                  Id = a.Id
                                              }).ToList();
            for(int i=0; i < _typesList.Count; i++)
            {
                TblUserWallet _tblUserWallet = new TblUserWallet();
                _tblUserWallet.UserAuthId = userAuth.Id;
                _tblUserWallet.WalletTypeId = _typesList[i].Id;
                _tblUserWallet.Balance = 0.0m;
                _tblUserWallet.IsEnabled = true;
                // Rows are only queued here; nothing reaches the database until the save below.
                db.TblUserWallet.Add(_tblUserWallet);
            }
            
            db.SaveChanges();
            return true;
        }

        public List<TblUserWallet> Get(TblUserAuth userAuth, Zentatia_Casino_AffiliateContext db)
        {
            List<TblUserWallet> _userWalletList = (from a in db.TblUserWallet
                                             join b in db.TblWalletType on a.WalletTypeId equals b.Id
                                             where a.UserAuthId == userAuth.Id
                                             select new TblUserWallet
                                             {
                                                 Id = a.Id,
                                                 UserAuthId = a.UserAuthId,
                                                 WalletTypeId = a.WalletTypeId,
                                                 IsEnabled = a.IsEnabled,
                                                 Balance = a.Balance,
                                                 CreatedOn = a.CreatedOn,
                                                 ModifiedOn = a.ModifiedOn,
                                                 WalletType=a.WalletType
                                                 }).ToList();
            // Returns an empty list, not null, when the login has no wallets.
            return _userWalletList;
        }
    }
}
