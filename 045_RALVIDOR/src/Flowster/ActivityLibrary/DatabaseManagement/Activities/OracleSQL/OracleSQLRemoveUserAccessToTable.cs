/*
 * Revokes all privileges on a table from a user. Execute checks the table name with
 * DBMS_ASSERT.QUALIFIED_SQL_NAME and the user name with SIMPLE_SQL_NAME through AssertSqlName. It
 * then runs REVOKE ALL on the connection taken from the session argument and reports the outcome
 * as a bool in Output.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using Oracle.ManagedDataAccess.Client;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    public sealed partial class OracleSQLRemoveUserAccessToTable : RALVIDORActivityBase
    {
        public OracleSQLRemoveUserAccessToTable() { }
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes nothing runs and Output is left unset.
            if (this.Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    OracleConnection connection = PersistanceSQLUtils.GetSQLConnection<OracleConnection>(this.session, context);
                    string tableName = AssertSqlName(connection, "QUALIFIED_SQL_NAME", this.table.Get(context));
                    string userName = AssertSqlName(connection, "SIMPLE_SQL_NAME", this.UserNameToBeRemoved.Get(context).ToString());
                    string query = "";
                    query = query + " REVOKE ALL ON " + tableName + " FROM  " + userName;

                    using (OracleCommand oracleCommand = new OracleCommand(query.ToString(), connection))
                    {
                        // The REVOKE runs through ExecuteReader; the reader is closed at once and
                        // the loop waits until it reports closed.
                        using (OracleDataReader reader = oracleCommand.ExecuteReader())
                        {
                            reader.Close();
                            do { } while (!reader.IsClosed);
                        }
                    }
                    // Output becomes true only after the statement ran without an exception.
                    this.Output.Set(context, true);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("", "User access has been removed", context);

                    PersistanceSQLUtils.CloseConnection<OracleConnection>(this.session.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Any failure, including a name rejected by DBMS_ASSERT, sets Output to false
                    // before tracking; it is rethrown only when StopOnError is Yes.
                    this.Output.Set(context, false);
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    this.TrackData("", "Error : " + message, context);
                    if (this.StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }

        /// <summary>
        /// Returns the name as given back by the chosen DBMS_ASSERT function, which raises an
        /// Oracle error when the name does not fit. The function text is put into the SQL as is, so
        /// callers pass fixed names such as the two used above.
        /// </summary>
        private static string AssertSqlName(OracleConnection connection, string function, string name)
        {
            using (OracleCommand command = new OracleCommand("SELECT DBMS_ASSERT." + function + "(:name) FROM DUAL", connection))
            {
                command.Parameters.Add(new OracleParameter("name", name));
                return command.ExecuteScalar().ToString();
            }
        }
    }
}
