/*
 * Kinds of money movement; All is first, with implicit value zero.
 */
namespace DordaNia.Entities.Enums
{
    public enum TransactionType
    {
        All,
        Sent,
        Received,
        Deposit,
        Withdraw
    }
}
