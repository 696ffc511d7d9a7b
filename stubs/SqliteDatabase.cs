// Stand-in for the database server: System.Data.SQLite.EF6 writes the SQL, Microsoft.Data.Sqlite runs
// it on a SQLite file. It creates no databases; Schema.sql does.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite.EF6;
using Microsoft.Data.Sqlite;
using TestingEf.Data.Entities;

namespace TestingEf.Data.Stubs
{
    public class SqliteConfiguration : DbConfiguration, IDbConnectionFactory
    {
        public SqliteConfiguration()
        {
            SetProviderFactory("Microsoft.Data.Sqlite", SqliteFactory.Instance);
            SetProviderServices("Microsoft.Data.Sqlite", new SqliteProviderServices());
            SetDefaultConnectionFactory(this);
            // Passing null turns off database initialization. Unlike EF's default initializer,
            // which creates a missing database, nothing is created or checked.
            SetDatabaseInitializer<MyAppContext>(null);
        }

        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SqliteConnection(nameOrConnectionString);
        }
    }

    public class SqliteProviderServices : DbProviderServices
    {
        private readonly DbProviderServices _sqlWriter =
            (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices));

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(_sqlWriter.CreateCommandDefinition(manifest, commandTree).CreateCommand());
        }

        protected override DbCommand CloneDbCommand(DbCommand command)
        {
            var copy = new SqliteCommand(command.CommandText);
            foreach (DbParameter parameter in command.Parameters)
            {
                // Size is left out: Microsoft.Data.Sqlite would cut each value to it.
                copy.Parameters.Add(new SqliteParameter { ParameterName = parameter.ParameterName, DbType = parameter.DbType, Value = parameter.Value });
            }
            return copy;
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "ISO8601";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return _sqlWriter.GetProviderManifest(manifestToken);
        }
    }
}
