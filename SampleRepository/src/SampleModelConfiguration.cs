namespace SampleRepository
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Registers SQLite with Entity Framework in code, since .NET reads no DbProviderFactories from
    /// the config file. Found by EF beside SampleModelContainer.
    /// </summary>
    public class SampleModelConfiguration : DbConfiguration
    {
        public SampleModelConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
        }
    }
}
