using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using MySql.Data.MySqlClient;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using Xunit;

namespace ActivityLibraries.Data.Tests
{
    /// <summary>A database of its own on the local MariaDB, with a table "items" (id, name) holding a and b, and a user to grant to.</summary>
    public sealed class MySqlDatabase : IDisposable
    {
        public readonly string Name = Servers.NewName("flowster_045_");
        public readonly string User = Servers.NewName("fu_");

        public MySqlDatabase()
        {
            Execute(Servers.MySql.ConnectionString, "CREATE DATABASE " + Name, "CREATE USER '" + User + "' IDENTIFIED BY 'pw'");
            Execute(ConnectionString, "CREATE TABLE items (id INT, name VARCHAR(20))", "INSERT INTO items VALUES (1, 'a'), (2, 'b')");
        }

        public string ConnectionString
        {
            get { return new MySqlConnectionStringBuilder(Servers.MySql.ConnectionString) { Database = Name }.ConnectionString; }
        }

        public object Scalar(string sql)
        {
            using (var connection = new MySqlConnection(ConnectionString))
            {
                connection.Open();
                return new MySqlCommand(sql, connection).ExecuteScalar();
            }
        }

        public static void Execute(string connectionString, params string[] statements)
        {
            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                foreach (string statement in statements)
                    new MySqlCommand(statement, connection).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Execute(Servers.MySql.ConnectionString, "DROP DATABASE IF EXISTS " + Name, "DROP USER IF EXISTS '" + User + "'");
        }
    }

    /// <summary>045, MySQL activities against the local MariaDB.</summary>
    public class MySqlTests : IClassFixture<MySqlDatabase>
    {
        private readonly MySqlDatabase db;

        public MySqlTests(MySqlDatabase db)
        {
            this.db = db;
        }

        private object Session(string persistable = "True")
        {
            return Workflow.Run(new MySQLSession
            {
                serverName = Servers.MySql.Server,
                Port = (int?)Servers.MySql.Port,
                database = db.Name,
                username = Servers.MySql.UserID,
                Password = Servers.Encrypted(Servers.MySql.Password),
                Persistable = persistable
            })["Output"];
        }

        private static Dictionary<string, object> With(object session)
        {
            return new Dictionary<string, object> { { "session", session } };
        }

        private string NewTable()
        {
            string table = Servers.NewName("t_");
            MySqlDatabase.Execute(db.ConnectionString, "CREATE TABLE " + table + " (id INT, name VARCHAR(20))", "INSERT INTO " + table + " VALUES (1, 'a'), (2, 'b')");
            return table;
        }

        private long Count(string table)
        {
            return Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM " + table));
        }

        [Fact]
        public void Session_opens_a_connection_that_Select_reads_rows_in_order()
        {
            object session = Session();
            Assert.IsType<MySqlConnection>(session);

            var run = Workflow.Run(new MySQLSelect { table = "items", fields = "id, name", orderBy = "id", orderByDirection = "Descending", limit = "1" }, With(session));

            Assert.Equal(new[] { "2", "b" }, ((Collection<Collection<string>>)run["Output"])[0]);
            Assert.Equal(1, run["OutputRows"]);
        }

        [Fact]
        public void Query_runs_the_given_sql_on_a_session_that_is_not_persistable()
        {
            object session = Session("False");
            Assert.IsType<PersistanceSQLConnection>(session);

            var run = Workflow.Run(new MySQLQuery { query = "SELECT name FROM items WHERE id = 2" }, With(session));

            Assert.Equal("b", ((Collection<Collection<string>>)run["Output"])[0][0]);
        }

        [Fact]
        public void QueryInsert_inserts_the_values_and_QueryDelete_deletes_by_where()
        {
            string table = NewTable();
            Workflow.Run(new MySQLQueryInsert { table = table, fields = "id,name", fieldValues = "3,c\\,d" }, With(Session()));
            Assert.Equal("c,d", db.Scalar("SELECT name FROM " + table + " WHERE id = 3"));

            Workflow.Run(new MySQLQueryDelete { table = table, where = "id < 3" }, With(Session()));
            Assert.Equal(1L, Count(table));
        }

        [Fact]
        public void AddUserAccessToDB_and_RemoveUserAccessToDB_grant_and_revoke_the_database()
        {
            string grants = "SELECT COUNT(*) FROM mysql.db WHERE Db = '" + db.Name + "' AND User = '" + db.User + "'";

            Assert.True((bool)Workflow.Run(new MySQLAddUserAccessToDB { UserNameForAccess = db.User }, With(Session()))["Output"]);
            Assert.Equal(1L, Convert.ToInt64(db.Scalar(grants)));

            Assert.True((bool)Workflow.Run(new MySQLRemoveUserAccessToDB { UserNameToBeRemoved = db.User }, With(Session()))["Output"]);
            Assert.Equal(0L, Convert.ToInt64(db.Scalar(grants)));
        }

        [Fact]
        public void ExportFromDB_writes_csv_and_ImportIntoDB_reads_it_back()
        {
            string folder = PostgresTests.TempFolder();
            string table = NewTable();
            Assert.True((bool)Workflow.Run(new MySQLExportFromDB { table = table, FolderPath = folder, fileName = "items" }, With(Session()))["Output"]);
            string[] lines = File.ReadAllLines(Path.Combine(folder, "items.csv"));
            Assert.Equal(3, lines.Length);
            Assert.Equal("1,a", lines[1]);

            Assert.True((bool)Workflow.Run(new MySQLImportIntoDB { fileType = "CSV", table = table, FilePath = Path.Combine(folder, "items.csv") }, With(Session()))["Output"]);
            Assert.Equal(4L, Count(table));
        }

        [Fact]
        public void BackupDB_dumps_the_database_and_RestoreDB_loads_the_dump()
        {
            string folder = PostgresTests.TempFolder();
            string table = NewTable();
            string password = Servers.Encrypted(Servers.MySql.Password);
            var backup = Workflow.Run(new MySQLBackupDB { FolderPath = folder, fileName = "dump.sql", FilePath = Tool(folder, "mysqldump"), Password = password }, With(Session()));
            string dump = (string)backup["Output"];
            Assert.Contains("CREATE TABLE `" + table + "`", File.ReadAllText(dump));

            MySqlDatabase.Execute(db.ConnectionString, "DROP TABLE " + table);
            Assert.True((bool)Workflow.Run(new MySQLRestoreDB { FilePath = Tool(folder, "mysql"), SecondFilePath = dump, Password = password }, With(Session()))["Output"]);
            Assert.Equal(2L, Count(table));
        }

        [Fact]
        public void Disconnect_closes_the_session()
        {
            var session = (MySqlConnection)Session();
            Workflow.Run(new MySQLDisconnect(), With(session));

            Assert.Equal(System.Data.ConnectionState.Closed, session.State);
        }

        [Fact]
        public void Errors_the_activities_check_themselves_stop_the_workflow()
        {
            var badLogin = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MySQLSession { serverName = Servers.MySql.Server, database = db.Name, username = Servers.MySql.UserID, Password = Servers.Encrypted("wrong") }));
            Assert.Contains("Access denied", badLogin.Message);

            var noFolder = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MySQLExportFromDB { table = "items", FolderPath = "/nonexistent/folder", fileName = "x" }, With(Session())));
            Assert.Contains("existing destination folder", noFolder.Message);

            var notXml = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MySQLImportIntoDB { table = "items", FilePath = "/tmp/items.csv" }, With(Session())));
            Assert.Contains("valid '.xml'", notXml.Message);

            var noDump = Assert.ThrowsAny<Exception>(() => Workflow.Run(new MySQLRestoreDB { FilePath = "/usr/bin/mysql", SecondFilePath = "/nonexistent/dump.sql" }, With(Session())));
            Assert.Contains("backup file does not exist", noDump.Message);
        }

        // The activities run the MySQL tools by an .exe path: here a script that runs Debian's tool.
        private static string Tool(string folder, string name)
        {
            string path = Path.Combine(folder, name + ".exe");
            File.WriteAllText(path, "#!/bin/sh\nexec " + name + " \"$@\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }
    }
}
