/*
 * Inserts one row into an Oracle table and returns the new row's id. Execute splits the
 * comma-separated Values text into bind values and checks the table name with DBMS_ASSERT. It then
 * builds an INSERT with one :valueN placeholder per value and a RETURNING clause, runs it on the
 * connection taken from the session argument, and writes the returned id to Output.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Oracle.ManagedDataAccess.Client;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    public sealed partial class OracleSQLQueryInsert : RALVIDORActivityBase
    {
        public OracleSQLQueryInsert() { }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing and Output is left
            // unset.
            if (this.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A backslash-escaped comma is swapped for a marker so the split keeps it
                    // inside one value; e.g. "a\,b,1" becomes ["a,b","1"], with the backslash
                    // dropped.
                    string escapedValues = this.fieldValues.Get(context).Replace("\\,", "_******_");
                    Regex regex = new Regex(",");
                    string valuesList = null;
                    string[] values = regex.Split(escapedValues.ToString());
                    for (int index = 0; index < values.Length; ++index)
                        values[index] = values[index].Replace("_******_", ",");
                    if (values.Length != 0)
                    {
                        // Builds one placeholder per value; e.g. two values give ":value0,:value1"
                        // once the trailing comma is removed.
                        for (int index = 0; index < values.Length; ++index)
                            valuesList = valuesList + ":value" + index.ToString() + ",";
                        valuesList = valuesList.Remove(valuesList.Length - 1, 1);
                    }
                    
                    OracleConnection connection = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(this.session, context);
                    string tableName;
                    // QUALIFIED_SQL_NAME returns the name when it is a valid qualified SQL name
                    // and raises an Oracle error otherwise, which ends in the catch below.
                    using (OracleCommand nameCommand = new OracleCommand("SELECT DBMS_ASSERT.QUALIFIED_SQL_NAME(:name) FROM DUAL", connection))
                    {
                        nameCommand.Parameters.Add(new OracleParameter("name", this.table.Get(context).ToString()));
                        tableName = nameCommand.ExecuteScalar().ToString();
                    }

                    // The RETURNING clause reads a column named id, so the target table must have
                    // one.
                    string query = "INSERT INTO " + tableName + " (" + this.fields.Get(context).ToString() + ") VALUES (" + valuesList.ToString() + ") returning id into :lastID";

                    OracleCommand oracleCommand = new OracleCommand(query.ToString(), connection);
                    // Parameters are added in placeholder order, value0 first and lastID last,
                    // since OracleCommand binds by position by default.
                    for (int index = 0; index < values.Length; ++index)
                        oracleCommand.Parameters.Add(new OracleParameter("value" + index.ToString(), values[index]));
                    oracleCommand.Parameters.Add(new OracleParameter("lastID", OracleDbType.Decimal, ParameterDirection.ReturnValue));
                    oracleCommand.ExecuteNonQuery();
                    object lastId = oracleCommand.Parameters["lastID"].Value;
                    oracleCommand.Dispose();
                    PersistanceSQLUtils.CloseConnection<OracleConnection>(this.session.Get(context), connection);
                    this.Output.Set(context, lastId.ToString());
                }
                catch (Exception ex)
                {
                    // On failure Output stays unset, the message and any inner exception are
                    // tracked, and the exception is rethrown only when StopOnError is Yes.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + message, context);
                    if (this.StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
    }
}
