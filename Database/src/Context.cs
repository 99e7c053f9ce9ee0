/*
 * Entity Framework context over groups and policies; the static constructor registers the
 * drop-and-seed initializer once, before first use.
 */
using System.Data.Entity;
namespace Database
{
    public class Context : DbContext
    {
        static Context()
        {
            System.Data.Entity.Database.SetInitializer( new ContextInitializer());
        }
        public DbSet<Group> Groups { get; set; }
        public DbSet<GroupPolice> GroupPolices { get; set; }
    }
}
