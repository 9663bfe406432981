/*
 * Revokes all privileges on the connected database from a named role. Execute gets an open
 * NpgsqlConnection from the session argument through PersistanceSQLUtils. It builds a REVOKE ALL
 * PRIVILEGES ON DATABASE statement from the connection's own database name and the given role,
 * runs it, sets Output to true and passes the connection to PersistanceSQLUtils.CloseConnection.
 * On any failure Output is false and the error is tracked; it is rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Npgsql;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    [DisplayName("Remove Role Access From Database")]
    [CustomDescriptionAttribute("Removes privileges for a role to a database")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PostgresDesigner))]

    public sealed class PostgreSQLRemoveRoleAccessToDB : RALVIDORActivityBase
    {

        /// <summary>
        /// The role name is quoted as an identifier, so it must match the role's stored case
        /// exactly: Bob and bob are different roles once quoted.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Role")]
        [Description("Enter the name of the role that will have denied permissions")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserNameToBeRemoved { get; set; }

        /// <summary>
        /// Holds whatever the connect activity produced; PersistanceSQLUtils turns it into an
        /// NpgsqlConnection and receives it again when closing.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //connect to SQL server
                    NpgsqlConnection connSQL = PersistanceSQLUtils.GetSQLConnection<NpgsqlConnection>(this.session, context);

                    // Identifiers cannot be sent as bound parameters in this statement, so both
                    // names go through QuoteIdentifier; database sales and role bob give REVOKE
                    // ALL PRIVILEGES ON DATABASE "sales" FROM "bob".
                    using (NpgsqlCommand SelectCommand = new NpgsqlCommand(@"" +
                        String.Format(" REVOKE ALL PRIVILEGES ON DATABASE {0} FROM {1}", QuoteIdentifier(connSQL.Database), QuoteIdentifier(UserNameToBeRemoved.Get(context)))
                        .ToString(), connSQL))
                    {
                        using (NpgsqlDataReader exReader = SelectCommand.ExecuteReader())
                        {
                            // The statement returns no rows, so the reader is closed as soon as it
                            // is opened.
                            exReader.Close();

                            //waiting for reader to be closed
                            while (!exReader.IsClosed) ;
                        }
                    }

                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Role access has been removed", context);
                    }

                    PersistanceSQLUtils.CloseConnection<NpgsqlConnection>(this.session.Get(context), connSQL);

                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception is added through ToString, so its type and stack trace
                    // are included, not only its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Errors are tracked whether or not TrackOutputs is Yes.
                    TrackData("", "Error : " + error, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }

                }

            }
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, so my"role becomes
        /// "my""role"; a null name is treated as empty.
        /// </summary>
        private static String QuoteIdentifier(String identifier)
        {
            return "\"" + (identifier ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
