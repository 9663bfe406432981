using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Npgsql;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using Xunit;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>A database of its own on the local PostgreSQL, with a table "items" (id, name) holding a and b.</summary>
    public sealed class PostgresDatabase : IDisposable
    {
        public readonly string Name = Servers.NewName("flowster_045_");
        public readonly string Role = Servers.NewName("flowster_role_");

        public PostgresDatabase()
        {
            Execute(Servers.Postgres.ConnectionString, "CREATE DATABASE " + Name, "CREATE ROLE " + Role);
            Execute(ConnectionString, "CREATE TABLE items (id integer, name text)", "INSERT INTO items VALUES (1, 'a'), (2, 'b')");
        }

        public string ConnectionString
        {
            get { return new NpgsqlConnectionStringBuilder(Servers.Postgres.ConnectionString) { Database = Name }.ConnectionString; }
        }

        public object Scalar(string sql)
        {
            using (var connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                return new NpgsqlCommand(sql, connection).ExecuteScalar();
            }
        }

        public static void Execute(string connectionString, params string[] statements)
        {
            using (var connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                foreach (string statement in statements)
                    new NpgsqlCommand(statement, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            NpgsqlConnection.ClearAllPools();
            Execute(Servers.Postgres.ConnectionString, "DROP DATABASE IF EXISTS " + Name + " WITH (FORCE)", "DROP ROLE IF EXISTS " + Role);
        }
    }

    /// <summary>045, PostgreSQL activities against the local server.</summary>
    public class PostgresTests : IClassFixture<PostgresDatabase>
    {
        private readonly PostgresDatabase db;

        public PostgresTests(PostgresDatabase db)
        {
            this.db = db;
        }

        private object Session(string persistable = "True")
        {
            var run = Workflow.Run(new PostgreSQLSession
            {
                serverName = Servers.Postgres.Host,
                Port = Servers.Postgres.Port,
                database = db.Name,
                username = Servers.Postgres.Username,
                Password = Servers.Encrypted(Servers.Postgres.Password),
                Persistable = persistable
            });
            return run["Output"];
        }

        private static Dictionary<string, object> With(object session)
        {
            return new Dictionary<string, object> { { "session", session } };
        }

        private string NewTable()
        {
            string table = Servers.NewName("t_");
            PostgresDatabase.Execute(db.ConnectionString, "CREATE TABLE " + table + " (id integer, name text)", "INSERT INTO " + table + " VALUES (1, 'a'), (2, 'b')");
            return table;
        }

        [Fact]
        public void Session_opens_a_connection_that_Select_reads_rows_in_order()
        {
            object session = Session();
            Assert.IsType<NpgsqlConnection>(session);

            var run = Workflow.Run(new PostgreSQLSelect { table = "items", fields = "id, name", orderBy = "id", orderByDirection = "Descending" }, With(session));

            var rows = (Collection<Collection<string>>)run["Output"];
            Assert.Equal(new[] { "2", "b" }, rows[0]);
            Assert.Equal(new[] { "1", "a" }, rows[1]);
            Assert.Equal(2, run["OutputRows"]);
            Assert.Equal(2, run["OutputColumns"]);
        }

        [Fact]
        public void Session_that_is_not_persistable_hands_on_a_connection_string_each_activity_opens()
        {
            object session = Session("False");
            Assert.IsType<PersistanceSQLConnection>(session);

            var run = Workflow.Run(new PostgreSQLSelect { table = "items", fields = "name", where = "id = 1" }, With(session));

            Assert.Equal("a", ((Collection<Collection<string>>)run["Output"])[0][0]);
        }

        [Fact]
        public void QueryInsert_inserts_the_values_as_parameters()
        {
            string table = NewTable();
            Workflow.Run(new PostgreSQLQueryInsert { table = table, fields = "id,name", fieldValues = "3,c\\,d" }, With(Session()));

            Assert.Equal("c,d", db.Scalar("SELECT name FROM " + table + " WHERE id = 3"));
        }

        [Fact]
        public void QueryDelete_deletes_the_rows_matching_where()
        {
            string table = NewTable();
            Workflow.Run(new RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL.PostgreSQLQueryDelete { table = table, where = "id = 1" }, With(Session()));

            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM " + table));
        }

        [Fact]
        public void AddRoleAccessToSchema_and_RemoveRoleAccessToDB_grant_and_revoke_the_database()
        {
            string check = "SELECT has_database_privilege('" + db.Role + "', '" + db.Name + "', 'CREATE')";

            var grant = Workflow.Run(new PostgreSQLAddRoleAccessToSchema { UserNameForAccess = db.Role }, With(Session()));
            Assert.True((bool)grant["Output"]);
            Assert.Equal(true, db.Scalar(check));

            var revoke = Workflow.Run(new PostgreSQLRemoveRoleAccessToDB { UserNameToBeRemoved = db.Role }, With(Session()));
            Assert.True((bool)revoke["Output"]);
            Assert.Equal(false, db.Scalar(check));
        }

        [Fact]
        public void ExportFromDB_writes_the_table_as_csv_and_ImportIntoDB_reads_it_back()
        {
            string folder = TempFolder();
            string table = NewTable();
            var export = Workflow.Run(new PostgreSQLExportFromDB { table = table, FolderPath = folder, fileName = "items" }, With(Session()));
            Assert.True((bool)export["Output"]);
            Assert.Equal(new[] { "\"id\",\"name\"", "1,a", "2,b" }, File.ReadAllLines(Path.Combine(folder, "items.csv")));

            var import = Workflow.Run(new PostgreSQLImportIntoDB { fileType = "CSV", table = table, FilePath = Path.Combine(folder, "items.csv") }, With(Session()));
            Assert.True((bool)import["Output"]);
            Assert.Equal(4L, db.Scalar("SELECT count(*) FROM " + table));
        }

        [Fact]
        public void ExportFromDB_as_xml_writes_a_dataset_under_the_root_name()
        {
            string folder = TempFolder();
            Workflow.Run(new PostgreSQLExportFromDB { fileType = "XML", table = "items", FolderPath = folder, fileName = "items", RootName = "export" }, With(Session()));

            string xml = File.ReadAllText(Path.Combine(folder, "items.xml"));
            Assert.Contains("<export>", xml);
            Assert.Contains("<name>b</name>", xml);
        }

        [Fact]
        public void BackupDB_runs_the_dump_tool_and_RestoreDB_feeds_the_dump_to_psql()
        {
            string folder = TempFolder();
            string table = NewTable();
            var backup = Workflow.Run(new PostgreSQLBackupDB { FolderPath = folder, fileName = "dump.sql", FilePath = Tool(folder, "pg_dump") }, With(Session()));
            string dump = (string)backup["Output"];
            Assert.Contains("CREATE TABLE public." + table, File.ReadAllText(dump));

            PostgresDatabase.Execute(db.ConnectionString, "DROP TABLE " + table);
            var restore = Workflow.Run(new PostgreSQLRestoreDB { FilePath = Tool(folder, "psql"), SecondFilePath = dump }, With(Session()));
            Assert.True((bool)restore["Output"]);
            Assert.Equal(2L, db.Scalar("SELECT count(*) FROM " + table));
        }

        [Fact]
        public void OdbcSession_opens_an_odbc_connection_through_psqlodbc()
        {
            var run = Workflow.Run(new PostgreSQLOdbcSession
            {
                serverName = Servers.Postgres.Host,
                Port = Servers.Postgres.Port,
                database = db.Name,
                username = Servers.Postgres.Username,
                Password = Servers.Encrypted(Servers.Postgres.Password)
            });

            using (var connection = (System.Data.Odbc.OdbcConnection)run["Output"])
            {
                Assert.Equal(System.Data.ConnectionState.Open, connection.State);
                Assert.Equal("b", new System.Data.Odbc.OdbcCommand("SELECT name FROM items WHERE id = 2", connection).ExecuteScalar());
            }
        }

        [Fact]
        public void Disconnect_closes_the_session()
        {
            var session = (NpgsqlConnection)Session();
            Workflow.Run(new PostgreSQLDisconnect(), With(session));

            Assert.Equal(System.Data.ConnectionState.Closed, session.State);
        }

        [Fact]
        public void Errors_the_activities_check_themselves_stop_the_workflow()
        {
            var noDatabase = Assert.ThrowsAny<Exception>(() => Workflow.Run(new PostgreSQLSession { serverName = "127.0.0.1", Port = 5432, database = "", username = "postgres", Password = Servers.Encrypted("x") }));
            Assert.Contains("Database not specified", noDatabase.Message);

            var noFolder = Assert.ThrowsAny<Exception>(() => Workflow.Run(new PostgreSQLExportFromDB { table = "items", FolderPath = "/nonexistent/folder", fileName = "x" }, With(Session())));
            Assert.Contains("existing destination folder", noFolder.Message);

            var notCsv = Assert.ThrowsAny<Exception>(() => Workflow.Run(new PostgreSQLImportIntoDB { fileType = "CSV", table = "items", FilePath = "/tmp/items.txt" }, With(Session())));
            Assert.Contains("valid '.csv'", notCsv.Message);

            var notExe = Assert.ThrowsAny<Exception>(() => Workflow.Run(new PostgreSQLBackupDB { FolderPath = "/tmp", fileName = "x.sql", FilePath = "/usr/bin/pg_dump" }, With(Session())));
            Assert.Contains("valid Postgres Dump Exe", notExe.Message);
        }

        [Fact]
        public void Disabled_activity_opens_no_session()
        {
            var run = Workflow.Run(new PostgreSQLSession { Enabled = "No", serverName = "127.0.0.1", database = db.Name });

            Assert.False(run.Outputs.TryGetValue("Output", out object session) && session != null);
        }

        internal static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // The activities run the PostgreSQL tools by an .exe path: here a script that runs the
        // Debian tool against the test server.
        private static string Tool(string folder, string name)
        {
            string path = Path.Combine(folder, name + ".exe");
            File.WriteAllText(path, "#!/bin/sh\nPGPASSWORD='" + Servers.Postgres.Password + "' exec " + name + " -h " + Servers.Postgres.Host + " -p " + Servers.Postgres.Port + " \"$@\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }
    }
}
