using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace SyreTro.Database.SQL2015
{
  /// <summary>
  /// Registers the SQLite provider for Entity Framework in code, since .NET reads no
  /// DbProviderFactories from the config file. Entity Framework finds it in the assembly of
  /// FPSQL2015Entities.
  /// </summary>
  public class SQLiteDbConfiguration : DbConfiguration
  {
    public SQLiteDbConfiguration()
    {
      // Registered by type name, so the native SQLite part loads only when a connection opens.
      DbProviderFactories.RegisterFactory("System.Data.SQLite", typeof(SQLiteFactory).AssemblyQualifiedName);
      SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
      var services = (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));
      SetProviderServices("System.Data.SQLite.EF6", services);
      SetProviderServices("System.Data.SQLite", services);
    }
  }
}
