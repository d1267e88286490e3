/*
 * Roles a user can hold; Administrator is first, at zero.
 */
namespace DordaNia.Entities.Enums
{
    public enum UserRole
    {
        Administrator,
        Client,
        DbAdmin,
        Affiliate
    }
}
