// Stand-in for SQL Server behind SqlClient: a SQLite copy of its Service Broker catalog, whose
// GetSchema reads CustomSchemas.xml with System.Data's own DbMetaDataFactory.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    public class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() => new SqlServerConnection();
    }

    public class SqlServerConnection : SqliteConnection
    {
        public override void Open()
        {
            base.Open();
            var command = CreateCommand();
            // Tables under sys exist here only because the main file is attached a second time as
            // sys, whereas SQL Server supplies the sys schema as a built-in catalog.
            command.CommandText = "attach (select file from pragma_database_list where name = 'main') as sys";
            command.ExecuteNonQuery();
        }

        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            var type = typeof(DataTable).Assembly.GetType("System.Data.ProviderBase.DbMetaDataFactory");
            using (var xml = File.OpenRead(AppDomain.CurrentDomain.BaseDirectory + "CustomSchemas.xml"))
            {
                try
                {
                    var factory = Activator.CreateInstance(type, xml, ServerVersion, ServerVersion);
                    return (DataTable) type.GetMethod("GetSchema").Invoke(factory, new object[] {this, collectionName, restrictionValues});
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
            }
        }
    }
}
