/*
 * Entity Framework context over MenuItem and UserType, configured by the Web2013Entities
 * connection string.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Compulsory.Web2013Data
{
    public class Web2013Entities : DbContext
    {
        public Web2013Entities()
            : base("name=Web2013Entities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing blocks Code First model building, so the connection string must supply the
            // model.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<MenuItem> MenuItems { get; set; }
        public DbSet<UserType> UserTypes { get; set; }
    }
}
