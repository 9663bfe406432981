/*
 * Grants every privilege on the connection's current database to one MySQL account, optionally
 * limited to a host. Execute does work only when Enabled is Yes. It resolves a MySqlConnection
 * from the session argument through PersistanceSQLUtils, sends a USE statement and a GRANT
 * statement as one command, sets Output to true and passes the connection to CloseConnection. Any
 * exception sets Output to false and is tracked as an error message, and it is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using MySql.Data.MySqlClient;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    [DisplayName("Add User Access To Database")]
    [CustomDescription("Adds privileges for an user to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(MySQLAddUserAccessToDBDesigner))]
    public sealed class MySQLAddUserAccessToDB : RALVIDORActivityBase
    {
        public MySQLAddUserAccessToDB() : base()
        {
        }

        #region Parameters
        /// <summary>
        /// Typed as Object, so any value can be bound here; PersistanceSQLUtils.GetSQLConnection
        /// turns it into the MySqlConnection used below.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SQL Host connection. The Output from Connect to SQL activity should be used as Input here")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }


        /// <summary>
        /// Escaped with MySqlHelper.EscapeString and wrapped in single quotes in the GRANT; a null
        /// value makes ToString throw, which lands in the catch block with Output false.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserNameForAccess")]
        [Description("Enter the name of the user that will receive permissions")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserNameForAccess { get; set; }

        /// <summary>
        /// Null, empty or whitespace leaves the account without a host part; "10.0.0.%" for user
        /// "app" gives 'app'@'10.0.0.%'.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the hostname that the user can connect from")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HostName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was successful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    MySqlConnection conn = PersistanceSQLUtils.GetSQLConnection<MySqlConnection>(session, context);
                    // The connection's Database name is used unquoted both here and as the GRANT
                    // scope below.
                    string sqlStatment = "Use " + conn.Database + ";";
                    string sqlGrant = String.IsNullOrWhiteSpace(HostName.Get(context)) ? string.Empty : $"@'{MySqlHelper.EscapeString(HostName.Get(context))}'";
                    // Example: Database "shop", user "bob", no host gives "Use shop; GRANT ALL ON
                    // shop.* TO 'bob';".
                    string grantAccessSQLCommand = sqlStatment +
                        $" GRANT ALL ON {conn.Database}.* TO '{MySqlHelper.EscapeString(UserNameForAccess.Get(context).ToString())}'{sqlGrant};";
                    using (MySqlCommand relStatusEnabledCommand = new MySqlCommand(grantAccessSQLCommand.ToString(), conn))
                    {
                        // ExecuteReader runs both statements; no rows are read, so the reader is
                        // closed straight away.
                        using (MySqlDataReader dr = relStatusEnabledCommand.ExecuteReader())
                        {
                            dr.Close();
                            while (!dr.IsClosed) ;
                        }
                    }
                    // Set before tracking and closing, so an exception in either step still
                    // reaches the catch block, which resets Output to false.
                    Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "User access has been granted", context);
                    }
                    // CloseConnection receives both the raw session value and the resolved
                    // connection.
                    PersistanceSQLUtils.CloseConnection<MySqlConnection>(session.Get(context), conn);
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    String errMsg2 =
                        "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when present and non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg2 += "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg2, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception carries only the combined message, not the
                        // original exception object.
                        throw new Exception(errMsg2);
                    }
                }
            }
        }
    }
}
