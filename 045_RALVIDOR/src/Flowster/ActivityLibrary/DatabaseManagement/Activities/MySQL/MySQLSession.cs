/*
 * Builds a MySQL connection string from the activity's arguments and outputs one of two things,
 * chosen by the Persistable property: an opened MySqlConnection, or a PersistanceSQLConnection
 * holding only that string. The password comes from the Password property, or from PasswordBinding
 * when that argument is bound. It is decrypted with Decrypt.TripleDES, using a key taken from
 * Globals, before it is placed in the string. The Output object is meant to be wired into the
 * session argument of the other MySQL activities, which resolve it through PersistanceSQLUtils.
 * Errors are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.MySQL
{
    using System;
    using System.Activities;
    using System.Data;
    using RALVIDOR.Helpers.Cryptography;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
    using MySql.Data.MySqlClient;
    using MySql.Data;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
    using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;
    using TrueFalse = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor.TrueFalse;

    [CustomDescription("Connects to a SQL Host. The Output of this activity should be used as input for all Connection parameters used for activities placed under MySQL category")]
    [ActivityTreePath(@"Flowster Solutions/Database Management Systems/MySQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MySQLSessionDesigner))]
    [DisplayName("Connect to SQL")]
    public sealed class MySQLSession : RALVIDORActivityBase
    {
        public MySQLSession()
        {
            // Persistable starts as "True", and that value takes the branch in Execute that opens
            // a live connection.
            this.Persistable = TrueFalse.True.ToString();
        }
        
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Server Name")]
        [Description("Enter the name or IP of the SQL Server to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Database")]
        [Description("Enter the database name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> database { get; set; }

        /// <summary>
        /// Port is nullable, so leaving it unset drops the Port entry from the connection string
        /// altogether.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the port number")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> Port { get; set; }

        /// <summary>
        /// Persistable is a plain string read at execution time. A blank value or "True" opens the
        /// connection; any other value outputs a PersistanceSQLConnection instead.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DefaultValue("")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a SQL connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under MySQL category")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }
        
	    [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username of the SQL Server Administrator")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> username { get; set; }
        
        /// <summary>
        /// Password holds encrypted text set at design time, and it is used only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password{ get; set; }

        [Description("Bind to a variable containing the encrypted password for the sql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            //check if the Activity is Enabled
            if (base.Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    string decryptedPass = "";
                    // A bound PasswordBinding, even one holding an empty string, takes precedence
                    // over Password. Both values go through the same TripleDES decryption with the
                    // same key.
                    if (PasswordBinding.Get(context) == null)
                    {
                        decryptedPass = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    #region ConnectionString
                    // A null decryption result is normalized to an empty password before the
                    // string is built.
                    if (decryptedPass == null) { decryptedPass = ""; } //ConnectionString to SQL
                    
                    //Checking if database is passed
                    if (string.IsNullOrEmpty(database.Get(context)))
                    {
                        // A missing or empty database name stops here with "Database not
                        // specified", before any connection work. Server name and username are not
                        // checked.
                        throw new Exception("Database not specified");
                    }

                    string portString = "";
                    if (this.Port.Get(context).HasValue)
                    {
                        // For Port 3306 this yields "Port=3306;", which ends up right after the
                        // SERVER entry.
                        portString = string.Format("Port={0};", this.Port.Get(context).Value);
                    }

                    string connectionString = null;
                    // Example: server db1, port 3306, database shop and username app give
                    // "SERVER=db1;Port=3306;DATABASE=shop;UID=app;PASSWORD=...;", with the
                    // decrypted password last.
                    connectionString = "SERVER=" + serverName.Get(context) + ";" +
                                                    portString +
                                                    "DATABASE=" + database.Get(context) + ";" +
                                                    "UID=" + this.username.Get(context) + ";" +
                                                    "PASSWORD=" + decryptedPass + ";";
                    #endregion
                    
                    //Setting out parameters
                    if (string.IsNullOrWhiteSpace(this.Persistable) || this.Persistable == TrueFalse.True.ToString())
                    {
                        MySql.Data.MySqlClient.MySqlConnection sqlConnection = new MySql.Data.MySqlClient.MySqlConnection(connectionString);
                        // The connection is opened before it is output, so an unreachable host or
                        // rejected login fails here and goes to the catch. On success the
                        // connection is left open for the activities downstream.
                        sqlConnection.Open();
                        this.Output.Set(context, sqlConnection);
                    }
                    else
                    {
                        // No connection is opened in this branch; only the connection string is
                        // carried forward for later activities to use.
                        PersistanceSQLConnection connObject = new PersistanceSQLConnection()
                        {
                            ConnectionString = connectionString
                        };
                        this.Output.Set(context, connObject);
                    }
                }
                catch (Exception ex)
                {
                    // As in the other activities, the message and any inner exception text are
                    // tracked, and a new exception with that text is thrown only when StopOnError
                    // is Yes.
                    String error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", "Error : " + error, context);
                    if (base.StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
