// Stand-in for SQL Server: an EF6 provider for Mono.Data.Sqlite that takes its manifest and its SQL from
// EF's own SqlProviderServices and runs that SQL on an SQLite file, rewriting the T-SQL forms SQLite lacks.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.SqlServer;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();
        private const string Token = "2008";

        /// <summary>
        /// The token is fixed and the connection is never read, unlike SqlProviderServices, which
        /// derives the token from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return Token;
        }

        /// <summary>
        /// manifestToken is ignored, so the 2008 manifest is returned for any token.
        /// </summary>
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(Token);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            var command = new SqliteCommand(ToSqlite(sqlCommand.CommandText));
            foreach (DbParameter p in sqlCommand.Parameters)
                command.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) {Value = p.Value});
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// Rewrites the T-SQL that EF writes for this model into SQLite's dialect.
        /// </summary>
        private static string ToSqlite(string sql)
        {
            sql = sql.Replace("[dbo].", "").Replace("@@ROWCOUNT", "changes()").Replace("scope_identity()", "last_insert_rowid()");
            sql = Regex.Replace(Regex.Replace(sql, @"^INSERT \[", "INSERT INTO ["), @"^DELETE \[", "DELETE FROM [");
            sql = Regex.Replace(sql, @"\)\s+SELECT ", ");\nSELECT ");
            var top = Regex.Match(sql, @"^SELECT TOP \((\d+)\) ");
            return top.Success ? "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : sql;
        }

        /// <summary>
        /// Here the database counts as existing once the SQLite file holds any table but
        /// sqlite_sequence, and commandTimeout is ignored, whereas SqlProviderServices checks for
        /// the database itself.
        /// </summary>
        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return Tables(connection).Any();
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Execute(connection, DbCreateDatabaseScript(null, storeItemCollection));
        }

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return string.Concat(storeItemCollection.GetItems<EntityContainer>().SelectMany(c => c.BaseEntitySets.OfType<EntitySet>()).Select(set =>
            {
                var type = set.ElementType;
                var columns = type.Properties.Select(p => "[" + p.Name + "] " + (p.IsStoreGeneratedIdentity ? "integer PRIMARY KEY AUTOINCREMENT"
                    : p.TypeUsage.EdmType.Name.Replace("(max)", "") + (p.Nullable ? "" : " NOT NULL")));
                if (!type.KeyProperties.Any(p => p.IsStoreGeneratedIdentity))
                    columns = columns.Concat(new[] {"PRIMARY KEY (" + string.Join(", ", type.KeyProperties.Select(p => "[" + p.Name + "]")) + ")"});
                return "CREATE TABLE [" + (set.Table ?? set.Name) + "] (" + string.Join(", ", columns) + ");\n";
            }));
        }

        /// <summary>
        /// Drops each table instead of dropping the database as SqlProviderServices does, and
        /// ignores commandTimeout.
        /// </summary>
        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            Execute(connection, string.Concat(Tables(connection).Select(table => "DROP TABLE [" + table + "];")));
        }

        private static List<string> Tables(DbConnection connection)
        {
            var tables = new List<string>();
            Run(connection, "SELECT name FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence'", command =>
            {
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) tables.Add(reader.GetString(0));
            });
            return tables;
        }

        private static void Execute(DbConnection connection, string sql)
        {
            Run(connection, sql, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the SQL on the connection and leaves the connection as open or closed as it was.
        /// </summary>
        private static void Run(DbConnection connection, string sql, Action<DbCommand> action)
        {
            var wasClosed = connection.State == ConnectionState.Closed;
            if (wasClosed) connection.Open();
            try
            {
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    action(command);
                }
            }
            finally
            {
                if (wasClosed) connection.Close();
            }
        }
    }
}
