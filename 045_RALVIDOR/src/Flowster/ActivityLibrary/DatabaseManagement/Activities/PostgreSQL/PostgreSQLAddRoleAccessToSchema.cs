/*
 * Grants every privilege on the database named by the session's connection to a role chosen by the
 * user, as a workflow activity. Execute gets an Npgsql connection from the session through
 * PersistanceSQLUtils.GetSQLConnection and builds a GRANT ALL PRIVILEGES ON DATABASE statement.
 * Both the database name and the role name pass through QuoteIdentifier before the statement runs.
 * Output becomes true once the statement runs without error, and false when any step throws.
 * Errors are tracked, and they are rethrown only when StopOnError is "Yes".
 * PersistanceSQLUtils.CloseConnection is reached only after a successful run.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL

{
    [DisplayName("Add Role Access To Database")]
    [CustomDescription("Adds privileges for a role to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLAddRoleAccessToSchema : RALVIDORActivityBase
    {

        public PostgreSQLAddRoleAccessToSchema()
        { }


        #region Activity Parameters

        /// <summary>
        /// A string containing the session
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Connection"), Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here"), Browsable(true), RequiredArgument, ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session
        {
            // Typed as object because GetSQLConnection accepts a SQLConnectionImpers of
            // NpgsqlConnection, a PersistanceSQLConnection or an NpgsqlConnection; any other value
            // yields a new, unopened connection, so running the GRANT throws and the catch path
            // sets Output to false.
            get;
            set;
        }


        /// <summary>
        /// Username for Role to configure access
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Role"), Description("Enter the name of the role that will receive permissions"), Browsable(true), RequiredArgument, ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserNameForAccess
        {
            get;
            set;
        }

        #region Output

        /// <summary>
        /// The execution output
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output"), Description("Outputs True or False if the execution was successful or not "), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get;
            set;
        }
        #endregion

        #endregion



        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    NpgsqlConnection sqlConnection = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);

                    //Add privileges for Role
                    string querystring = @"" + string.Format(@" GRANT ALL PRIVILEGES ON DATABASE {0} TO {1}", QuoteIdentifier(sqlConnection.Database), QuoteIdentifier(UserNameForAccess.Get(context).ToString()));

                    // A role named app_user is inserted bare, giving GRANT ALL PRIVILEGES ON
                    // DATABASE sales TO app_user, while a role named My Role becomes "My Role"; a
                    // null role makes ToString throw before any command is built.
                    using (NpgsqlCommand command = new NpgsqlCommand(querystring.ToString(), sqlConnection))
                    {
                        // GRANT returns no rows, so the reader is closed as soon as it is opened;
                        // the statement has already run by the time ExecuteReader returns.
                        using (NpgsqlDataReader DbReader = command.ExecuteReader())
                        {
                            DbReader.Close();
                            while (!DbReader.IsClosed) ;
                        }
                    }
            
                    // Reached only when building and executing the statement raised no exception.
                    this.Output.Set(context, true);

                    //Track the End of execution, if it was specified by the user
                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("", "Role access has been granted", context);
                    }

                    //It is very important  to  close/dispose the session (SQL Connection) cleanly
                    PersistanceSQLUtils.CloseConnection(this.session.Get(context), sqlConnection);
                }
                catch (Exception e)
                {
                    this.Output.Set(context, false);

                    string strError = @"An error has occurred. The error is """ + e.Message.ToString() + @"""";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        strError = strError + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", "Error : " + strError, context);

                    // With any other setting the activity completes normally with Output false, so
                    // the workflow continues after the failure.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the composed text, not the original
                        // exception object.
                        throw new Exception(strError);
                    }

                }
            }
        }

        /// <summary>
        /// Leaves plain identifiers as they are and quotes any other name, so it cannot alter the statement
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Names that start with a letter or underscore and contain only letters, digits,
            // underscore or dollar are returned unchanged, so PostgreSQL folds them to lower case
            // (AppUser acts as appuser); an empty string fails the pattern and becomes "", which
            // PostgreSQL rejects.
            if (name == null || Regex.IsMatch(name, "^[A-Za-z_][A-Za-z0-9_$]*$"))
                return name;
            // Embedded double quotes are doubled, so a"b becomes "a""b".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
