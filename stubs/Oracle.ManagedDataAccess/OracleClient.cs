// Stands in for the Oracle Data Provider for .NET, managed driver (Oracle.ManagedDataAccess.Client),
// whose .NET Framework build is not served here, and no Oracle server can be had on this machine:
// only the members the database-management activities (045) call, on the ADO.NET base classes.
// Commands and parameters behave as ADO.NET ones; opening a connection fails, as with an Oracle
// server that cannot be reached, so the activities run up to their connection and report that.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Decimal = 107,
        Varchar2 = 126
    }

    public sealed class OracleConnection : DbConnection
    {
        private ConnectionState state = ConnectionState.Closed;

        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? "" }.TryGetValue("Data Source", out object source) ? Convert.ToString(source) : string.Empty; }
        }

        public override string ServerVersion
        {
            get { throw new InvalidOperationException("Connection is not open."); }
        }

        public override ConnectionState State
        {
            get { return state; }
        }

        public override void Open()
        {
            throw new InvalidOperationException("ORA-12541: Cannot connect to the Oracle server '" + DataSource + "': no Oracle client or server on this machine.");
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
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
            return new OracleCommand(null, this);
        }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();

        public OracleCommand()
        {
        }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public bool BindByName { get; set; }

        public new OracleConnection Connection { get; set; }

        public new OracleParameterCollection Parameters
        {
            get { return parameters; }
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OracleConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public new OracleDataReader ExecuteReader()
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
            return new OracleParameter();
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

    public sealed class OracleParameter : DbParameter
    {
        public OracleParameter()
        {
        }

        public OracleParameter(string parameterName, object obj)
        {
            ParameterName = parameterName;
            Value = obj;
        }

        public OracleParameter(string parameterName, OracleDbType oraType)
        {
            ParameterName = parameterName;
            OracleDbType = oraType;
        }

        public OracleParameter(string parameterName, OracleDbType type, ParameterDirection direction)
            : this(parameterName, type)
        {
            Direction = direction;
        }

        public OracleDbType OracleDbType { get; set; }

        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string name, OracleDbType dbType)
        {
            return Add(new OracleParameter(name, dbType));
        }

        public OracleParameter Add(string name, object val)
        {
            return Add(new OracleParameter(name, val));
        }

        public override int Add(object value)
        {
            Add((OracleParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
                Add(value);
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override object SyncRoot
        {
            get { return ((ICollection)items).SyncRoot; }
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return items.Contains(value as OracleParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf(value as OracleParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (OracleParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove(value as OracleParameter);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (OracleParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = (OracleParameter)value;
        }
    }

    /// <summary>The rows a command reads; only made by an open connection, which this stand-in never has.</summary>
    public abstract class OracleDataReader : DbDataReader
    {
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
