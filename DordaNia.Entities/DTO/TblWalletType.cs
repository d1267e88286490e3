/*
 * A kind of wallet: Program seeds Main and Bonus, and the tests expect one wallet per row.
 */
namespace DordaNia.Entities.DTO
{
    public class TblWalletType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Desc { get; set; }
        public short Type { get; set; }
        public string Code { get; set; }
    }
}
