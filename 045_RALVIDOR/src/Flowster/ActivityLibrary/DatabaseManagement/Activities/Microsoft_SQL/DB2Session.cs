/*
 * Builds a DB2 connection string from server, port, database, user name and a decrypted password,
 * and publishes the result as Output for later DB2 activities to use as their session. Depending
 * on Persistable, the output is either a DB2Connection opened right away or a
 * PersistanceSQLConnection that only carries the connection string. Later activities can therefore
 * receive either of two object types through the same Object-typed argument. Errors are tracked
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using IBM.Data.DB2;
using Oracle.ManagedDataAccess.Client;


namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [CustomDescription("Connects to a DB2 SQL Host. The Output of this activity should be used as input for all Connection parameters used for activities placed under DB2 SQL category")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/DB2")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLSessionDesigner))]
    [DisplayName("Connect to DB2 SQL")]
    public sealed class DB2Session : RALVIDORActivityBase
    {
        #region Constructors

        /// <summary>
        /// Persistable starts as True, which selects the opened-connection branch in Execute.
        /// </summary>
        public DB2Session()
            : base()
        {
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #endregion

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Instance")]
        [Description("Enter the instance name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> instance { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Server Name")]
        [Description("Enter the name or IP of the DB2 SQL to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Database")]
        [Description("Enter the database name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> database { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Port")]
        [Description("Enter the port name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> port { get; set; }

        /// <summary>
        /// The value is read as a string. Empty, whitespace or the True name produce an opened
        /// DB2Connection, and any other value produces a PersistanceSQLConnection that holds only
        /// the connection string.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public String Persistable { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a SQL connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under DB2 SQL category")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username of the DB2 SQL Admistrator")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// This is stored text that Execute passes through TripleDES decryption, not plain text. It
        /// is used only when PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// A non-null bound value takes precedence over Password and goes through the same
        /// decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                string plainTextPassword = "";
                // Both password sources are decrypted with the same key taken from Globals, so a
                // bound value must be encrypted the same way as the one entered in the designer.
                if (PasswordBinding.Get(context) == null)
                {
                    plainTextPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                }
                else
                {
                    plainTextPassword = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                }
                if (instance.Get(context) == null)
                {
                    instance.Set(context, "");
                }
                // A null decryption result becomes an empty string, so the connection string still
                // gets a Password= entry.
                if (plainTextPassword == null)
                {
                    plainTextPassword = "";
                }
                // A null database is stored back into the argument as an empty string, which gives
                // Database=; in the connection string.
                if (database.Get(context) == null)
                {
                    database.Set(context, "");
                }
                // For database SAMPLE, user u1, server host1 and port 50000 this gives
                // Database=SAMPLE;UserID=u1;Password= followed by the decrypted text, then
                // ;Server=host1:50000. The port string is joined to the server with a colon.
                string connectionString = "Database=" + database.Get(context) + ";" + "UserID="
                    + username.Get(context) + ";" + "Password=" + plainTextPassword + ";" +
                    "Server=" + serverName.Get(context) + ":" + port.Get(context);

                // In the opened branch, a bad host or bad credentials fail here and are handled by
                // this activity's catch block. The other branch does not contact the server in
                // this activity.
                if (String.IsNullOrWhiteSpace(Persistable) || (Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString()))
                {
					DB2Connection sqlconn = new DB2Connection(connectionString);
					sqlconn.Open();
					Output.Set(context, sqlconn);
                }
                else
                {
                    // Only the connection string is stored; no connection is opened in this
                    // branch.
                    PersistanceSQLConnection persistanceSQL = new PersistanceSQLConnection();
                    persistanceSQL.ConnectionString = connectionString;
                    Output.Set(context, persistanceSQL);
                }

            }
            catch (Exception ex)
            {
                // The error message is built the same way as in the other activities: the
                // exception text, plus the inner exception text on a new line when one exists.
                string sExceptioneReturnString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null)
                {
                    if (ex.InnerException.ToString().Length > 0)
                    {
                        sExceptioneReturnString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                }
                base.TrackData(String.Empty, @"Error : " + sExceptioneReturnString, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(sExceptioneReturnString);
                }
            }
        }

        #endregion
    }

}
