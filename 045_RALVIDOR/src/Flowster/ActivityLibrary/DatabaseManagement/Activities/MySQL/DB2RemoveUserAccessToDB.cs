/*
 * Revokes SELECT on one table from one DB2 user, using the connection value produced by an earlier
 * connect activity. Execute does nothing unless Enabled is Yes. It resolves the connection through
 * PersistanceSQLUtils, checks both names against a character whitelist, splices them into a REVOKE
 * statement and runs it. On success it sets Output to true, tracks a message when TrackOutputs is
 * Yes and hands the connection back to PersistanceSQLUtils to close. Any exception along the way
 * sets Output to false and is tracked, and it is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using IBM.Data.DB2;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    [DisplayName("Remove User Access From Table")]
    [CustomDescription("Removes privileges for an user to a table")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLRemoveUserAccessToDBDesigner))]
    public sealed class DB2RemoveUserAccessToDB : RALVIDORActivityBase
    {

        #region Attributes and Properties



        public DB2RemoveUserAccessToDB() : base() { }

        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("UserNameToBeRemoved")]
        [Description("Enter the name of the user that will have denied permissions")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserNameToBeRemoved { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Table")]
        [Description("Enter the name of the table")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Table { get; set; }


        /// <summary>
        /// Typed as object so it can take whatever the connect activity output; GetSQLConnection
        /// resolves it to a DB2Connection in Execute.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("DB2 SQL  connection. The Output from Connect to SQL activity should be used as Input here")]
        [Category("Parameters")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was succesful or not ")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }




        #endregion

        /// <summary>
        /// Accepts only strings made of ASCII letters, digits and the characters _ $ # @ and dot.
        /// Null and empty both return false, because the pattern needs at least one character. For
        /// example "HR.EMPLOYEES" passes, while "EMP; DROP" fails on the space and semicolon.
        /// </summary>
        private static bool IsValidIdentifier(string value)
        {
            return value != null && Regex.IsMatch(value, @"^[A-Za-z0-9_$#@.]+$");
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var currentSession = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(session, context);
                    // Both names are checked before they reach the statement text, because they
                    // are concatenated rather than passed as parameters; a failed check throws
                    // into the catch below like any other error.
                    if (!IsValidIdentifier(Table.Get(context)))
                        throw new Exception("Invalid table name");
                    if (!IsValidIdentifier(UserNameToBeRemoved.Get(context)))
                        throw new Exception("Invalid user name");
                    // With Table "HR.EMP" and user "BOB" the command text is " REVOKE SELECT ON
                    // TABLE HR.EMP FROM BOB"; only the SELECT privilege is revoked.
                    using (var command = new DB2Command(" REVOKE SELECT ON TABLE " + Table.Get(context) + " FROM " + UserNameToBeRemoved.Get(context).ToString(), currentSession))
                    {
                        using (DB2DataReader reader = command.ExecuteReader())
                        {
                            // REVOKE returns no rows, so the reader is closed at once; IsClosed is
                            // then true and the empty loop below exits after one pass.
                            reader.Close();
                            do
                            {
                            } while (!reader.IsClosed);
                        }
                    }

                    Output.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "User access has been removed", context);
                    }
                    // Closing goes through the same helper that produced the connection, and it
                    // receives both the bound session value and the connection resolved from it.
                    PersistanceSQLUtils.CloseConnection(session.Get(context), currentSession);
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    // For an exception whose message is "Timeout" the tracked text reads: Error :
                    // An error has occurred. The error is "Timeout". The inner exception's full
                    // text is appended on a new line when there is one.
                    String strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + strError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown exception carries only the composed text, not the original
                        // exception type.
                        throw new Exception(strError);
                    }
                }
            }
        }

    }
}
