/*
 * Withdrawal request states stored as a byte; None is zero, and Rejected is 10, not 3.
 */
namespace DordaNia.Entities.Enums
{
    public enum WithdrawalRequestStatus : byte
    {
        None = 0,
        Pending = 1,
        Completed = 2,
        Rejected = 10,
    }
}
