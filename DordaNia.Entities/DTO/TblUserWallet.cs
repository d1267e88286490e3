/*
 * One wallet per credential row and wallet type, which the tests expect opened enabled at zero
 * balance. WalletType supplies the type's name that Program prints.
 */
using System;

namespace DordaNia.Entities.DTO
{
    public class TblUserWallet
    {
        public int Id { get; set; }
        public int UserAuthId { get; set; }
        public int WalletTypeId { get; set; }
        public decimal Balance { get; set; }
        public bool IsEnabled { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }
        public TblWalletType WalletType { get; set; }
    }
}
