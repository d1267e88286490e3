/*
 * Maps the user profile, credential, role, sign-in history, wallet and wallet type tables to EF
 * Core entity sets. The provider and connection come in through the options: the example opens a
 * SQLite file, the tests an open in-memory SQLite connection.
 */
using DordaNia.Entities.DTO;
using Microsoft.EntityFrameworkCore;

namespace DordaNia.DataAccessLayer
{
    /// <summary>
    /// The database of the repositories; its model is the schema. The caller picks the provider
    /// and connection through the options.
    /// </summary>
    public class Zentatia_Casino_AffiliateContext : DbContext
    {
        public Zentatia_Casino_AffiliateContext(DbContextOptions<Zentatia_Casino_AffiliateContext> options)
            : base(options)
        {
        }

        public DbSet<TblUserInfo> TblUserInfo { get; set; }
        public DbSet<TblUserAuth> TblUserAuth { get; set; }
        public DbSet<TblUserAuthHistory> TblUserAuthHistory { get; set; }
        public DbSet<TblUserRole> TblUserRole { get; set; }
        public DbSet<TblWalletType> TblWalletType { get; set; }
        public DbSet<TblUserWallet> TblUserWallet { get; set; }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // When CreatedOn is left at its default, the database fills it with CURRENT_TIMESTAMP
            // on insert for profiles, roles and wallets. Credentials and history rows get no such
            // default.
            modelBuilder.Entity<TblUserInfo>().Property(a => a.CreatedOn).HasDefaultValueSql("CURRENT_TIMESTAMP");
            modelBuilder.Entity<TblUserRole>().Property(a => a.CreatedOn).HasDefaultValueSql("CURRENT_TIMESTAMP");
            modelBuilder.Entity<TblUserWallet>().Property(a => a.CreatedOn).HasDefaultValueSql("CURRENT_TIMESTAMP");
        }
    }
}
