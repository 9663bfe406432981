/*
 * Removes all privileges and the grant option from a named MySQL account. Execute does work only
 * when Enabled is Yes. It resolves the connection from the session argument, sends a USE statement
 * and a REVOKE statement as one command, sets Output to true and passes the connection to
 * CloseConnection. Any exception sets Output to false and is tracked, and it is rethrown only when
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
    [DisplayName("Remove User Access From Database")]
    [CustomDescription("Removes privileges for an user to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(MySQLRemoveUserAccessToDBDesigner))]
    public sealed class MySQLRemoveUserAccessToDB : RALVIDORActivityBase
    {
        public MySQLRemoveUserAccessToDB() : base()
        {
        }

        #region Parameters
        /// <summary>
        /// Escaped and single-quoted with no host part, so MySQL applies the REVOKE to the account
        /// with host '%'; a null value throws inside the try and gives Output false.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("UserNameToBeRemoved")]
        [Description("Enter the name of the user that will have denied permissions")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserNameToBeRemoved { get; set; }

        /// <summary>
        /// Resolved to a MySqlConnection by PersistanceSQLUtils.GetSQLConnection, the same way as
        /// in the grant activity.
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

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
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
                    // The USE only selects the connection's database; it does not narrow the
                    // REVOKE, which in this form removes the account's privileges at every level.
                    string sqlStatment = "Use " + conn.Database + ";";
                    // Example: Database "shop", user "bob" gives "Use shop; REVOKE ALL PRIVILEGES,
                    // GRANT OPTION FROM 'bob' ; ".
                    string removeUseAccessCommand = sqlStatment +
                        $" REVOKE ALL PRIVILEGES, GRANT OPTION FROM '{MySqlHelper.EscapeString(UserNameToBeRemoved.Get(context).ToString())}' ; ";
                    using (MySqlCommand relStatusEnabledCommand = new MySqlCommand(removeUseAccessCommand.ToString(), conn))
                    {
                        // The reader only executes the statements; nothing is read, so it is
                        // closed straight away.
                        using (MySqlDataReader dr = relStatusEnabledCommand.ExecuteReader())
                        {
                            dr.Close();
                            while (!dr.IsClosed) ;
                        }
                    }
                    // Output becomes true only after the command runs without an exception.
                    Output.Set(context, true);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "User access has been removed", context);
                    }
                    // Connection handling matches the grant activity: the session value and the
                    // resolved connection both go to CloseConnection.
                    PersistanceSQLUtils.CloseConnection<MySqlConnection>(session.Get(context), conn);
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    String errMsg2 =
                        "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";
                    // Inner exception details are added only when an inner exception exists and
                    // its text is not empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg2 += "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg2, context);
                    // When StopOnError is not Yes, the error is only tracked and Output stays
                    // false.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg2);
                    }
                }
            }
        }
    }
}
