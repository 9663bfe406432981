// Stands in for the IBM Data Server Provider for .NET (IBM.Data.DB2), whose .NET Framework build is
// not served here, and no DB2 server can be had on this machine: only the members the
// database-management activities (045) call, on the ADO.NET base classes. Opening a connection
// fails, as with a DB2 server that cannot be reached, so the activities run up to their connection
// and report that.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace IBM.Data.DB2
{
    public sealed class DB2Connection : DbConnection
    {
        public DB2Connection()
        {
        }

        public DB2Connection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return Setting("Database"); }
        }

        public override string DataSource
        {
            get { return Setting("Server"); }
        }

        public override string ServerVersion
        {
            get { throw new InvalidOperationException("Connection is not open."); }
        }

        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override void Open()
        {
            throw new InvalidOperationException("SQL30081N A communication error has been detected: no DB2 client or server for '" + DataSource + "' on this machine.");
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new InvalidOperationException("Connection is not open.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new DB2Command(null, this);
        }

        private string Setting(string key)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" };
            return builder.TryGetValue(key, out object value) ? Convert.ToString(value) : string.Empty;
        }
    }

    public sealed class DB2Command : DbCommand
    {
        private readonly DbParameterCollection parameters = new SqlCommand().Parameters;

        public DB2Command()
        {
        }

        public DB2Command(string commandText, DB2Connection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public new DB2Connection Connection { get; set; }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (DB2Connection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public new DB2DataReader ExecuteReader()
        {
            CheckOpen();
            return null;
        }

        public override int ExecuteNonQuery()
        {
            CheckOpen();
            return 0;
        }

        public override object ExecuteScalar()
        {
            CheckOpen();
            return null;
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
            CheckOpen();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqlParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader();
        }

        // A connection of this stand-in never opens, so no command reaches a server.
        private void CheckOpen()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("Connection must be open for this operation.");
        }
    }

    /// <summary>The rows a command reads; only made by an open connection, which this stand-in never has.</summary>
    public abstract class DB2DataReader : DbDataReader
    {
    }
}
