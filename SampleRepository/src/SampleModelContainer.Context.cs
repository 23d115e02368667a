/*
 * entity framework context that doubles as the unit of work the repositories take, with Commit
 * saving their pending changes.
 */
namespace SampleRepository
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class SampleModelContainer : DbContext, IUnitOfWork
    {
        public SampleModelContainer()
            : base("name=SampleModelContainer")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // blocks code first, so the model must come from the named connection string's
            // mapping.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Document> DocumentSet { get; set; }
        public DbSet<DocumentItem> DocumentItemSet { get; set; }
    
        public int Commit()
        {
            return this.SaveChanges();
        }
    }
}
