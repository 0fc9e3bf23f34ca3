/*
 * Entity Framework 6 context for a database-first model that exposes each mapped table as a DbSet
 * property. Its base constructor reads the connection string named "Entities" from the application
 * config. OnModelCreating throws UnintentionalCodeFirstException, so the model must come from the
 * EDMX metadata referenced by that connection string and never from code-first conventions.
 */
namespace Compulsory.CoreData
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class Entities : DbContext
    {
        /// <summary>
        /// The "name=" prefix makes EF look up only a configured connection string of that name,
        /// and it throws if none is found.
        /// </summary>
        public Entities()
            : base("name=Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when building a model by code-first conventions, so reaching it
            // means the connection string lacks EDMX metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<b_login_web> b_login_web { get; set; }
        public DbSet<c_pol_web> c_pol_web { get; set; }
        public DbSet<c_stick_web> c_stick_web { get; set; }
        public DbSet<e_run_no_stat> e_run_no_stat { get; set; }
        public DbSet<ref_district> ref_district { get; set; }
        public DbSet<ref_province> ref_province { get; set; }
        public DbSet<c_stick_distribute> c_stick_distribute { get; set; }
        public DbSet<b_agency_credit> b_agency_credit { get; set; }
        public DbSet<l_login> l_login { get; set; }
        public DbSet<c_stick_damage> c_stick_damage { get; set; }
        public DbSet<b_agency_web> b_agency_web { get; set; }
        public DbSet<T_AuthorizeUser> T_AuthorizeUser { get; set; }
        public DbSet<T_Menu> T_Menu { get; set; }
        public DbSet<T_News> T_News { get; set; }
    }
}
