/*
 * Grants every privilege on one DB2 table to one user as a workflow activity. Execute first
 * resolves a DB2Connection from the session argument, then checks both names through
 * CheckIdentifier and splices them into a GRANT ALL statement. It then runs that statement, sets
 * Output and closes the connection. Any exception is turned into tracked text, and it is rethrown
 * only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.DB2
{
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using IBM.Data.DB2;
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.ComponentModel;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Grants a user all privileges on a DB2 table.
    /// </summary>
    [DisplayName("Add User Access To Table")]
    [ShowInToolbox(true)]
    [CustomDescription("Adds privileges for an user to a database")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(MySQLAddUserAccessToDBDesigner))]
    public sealed class DB2AddUserAccessToTable : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the DB2AddUserAccessToTable class.
        /// </summary>
        public DB2AddUserAccessToTable()
        {
        }

        /// <summary>
        /// Resolved by PersistanceSQLUtils into a DB2Connection, and the same value is handed back
        /// to CloseConnection when the grant succeeds.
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

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserNameForAccess")]
        [Description("Enter the name of the user that will receive permissions")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserNameForAccess { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostName")]
        [Description("Enter the hostname that the user can connect from")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostName { get; set; }

        /// <summary>
        /// Not marked as required, but a null or empty value still fails CheckIdentifier at run
        /// time and takes the error path.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Table")]
        [Description("Enter the table")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TableName { get; set; }
        #region Output Parameters

        /// <summary>
        /// True once the GRANT has run, and false whenever any step inside the try throws,
        /// including the final connection close.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs True or False if the execution was successful or not ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Returns the name unchanged only if it is one or more of letters, digits, underscore,
        /// period, dollar sign, hash or at sign. For example, "SALES.ORDERS" passes, while "T1;
        /// DROP" fails on the space and the semicolon. Null or empty input throws
        /// ArgumentException, which Execute's catch then handles.
        /// </summary>
        private static string CheckIdentifier(string identifier)
        {
            if (identifier == null || !Regex.IsMatch(identifier, @"^[A-Za-z0-9_.$#@]+$"))
            {
                throw new ArgumentException("Invalid identifier \"" + identifier + "\"");
            }

            return identifier;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", nothing runs and Output is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DB2Connection connection = PersistanceSQLUtils.GetSQLConnection<DB2Connection>(this.session, context);

                    // The arguments are passed in the order user, then table, but the placeholders
                    // are swapped, so the statement reads GRANT ALL ON table TO user. The user
                    // name is evaluated first, and a null value throws NullReferenceException from
                    // ToString before it ever reaches CheckIdentifier.
                    using (DB2Command databaseCommand = new DB2Command(string.Format(" GRANT ALL ON {1} TO {0}", CheckIdentifier(this.UserNameForAccess.Get(context).ToString()), CheckIdentifier(this.TableName.Get(context))).ToString(), connection))
                    {
                        using (var dataReader = databaseCommand.ExecuteReader())
                        {
                            dataReader.Close();
                            while (!dataReader.IsClosed)
                            {
                            }
                        }
                    }

                    this.Output.Set(context, true);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData(string.Empty, "User access has been granted", context);
                    }

                    // Reached only after the grant and tracking succeed, so an earlier failure
                    // skips this call.
                    PersistanceSQLUtils.CloseConnection(this.session.Get(context), connection);
                }
                catch (Exception e)
                {
                    this.Output.Set(context, false);
                    string exceptionmessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString text, including its stack trace, is
                        // appended to the message.
                        exceptionmessage = exceptionmessage + "\n" + "Additional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData(string.Empty, "Error : " + exceptionmessage.ToString(), context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new plain Exception carries only the message text, so the original
                        // exception is not attached as the inner exception.
                        throw new Exception(exceptionmessage);
                    }
                }
            }
        }
    }
}
