/*
 * Defines policies and the groups that each point to one policy, plus an initializer that rebuilds
 * and seeds the database when the model changes. Seeding inserts three policies, saves, then adds
 * one group per policy.
 */
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
namespace Database
{
    public class GroupPolice
    {

        [Key]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
    }

    public class Group
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        #region Relations
        /// <summary>
        /// Foreign key for GroupPolice by naming convention; being a non-nullable int, every group
        /// requires a policy.
        /// </summary>
        public int GroupPoliceId { get; set; }
        public virtual GroupPolice GroupPolice { get; set; }
        #endregion
    }

    /// <summary>
    /// Dropping on model change discards all existing rows before Seed runs.
    /// </summary>
    public class ContextInitializer : DropCreateDatabaseIfModelChanges<Context>
    {
        protected override void Seed(Context context)
        {
            context.GroupPolices.Add(new GroupPolice
            {
                Name = "Admin"
            });
            context.GroupPolices.Add(new GroupPolice
            {
                Name = "User"
            });
            context.GroupPolices.Add(new GroupPolice
            {
                Name = "Guest"
            });
            // Saved first because the groups below use fixed ids 1, 2 and 3, which assume the new
            // table numbers Admin, User, Guest in order.
            context.SaveChanges();
            context.Groups.Add(new Group
            {
                Name = "Admin1",
                GroupPoliceId =1

            });
            context.Groups.Add(new Group
            {
                Name = "User1",
                GroupPoliceId = 2

            });
            context.Groups.Add(new Group
            {
                Name = "Guest1",
                GroupPoliceId = 3

            });
            context.SaveChanges();
        }
    }
}
