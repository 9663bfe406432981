/*
 * Builds the PostgreSQL connection that the other activities in this category take as their
 * Connection input. It decrypts a password from the Password property or from a bound argument,
 * requires a database name, and formats an Npgsql connection string with fixed 60-second timeouts.
 * When Persistable is blank or True it opens an NpgsqlConnection and outputs the live object;
 * otherwise it outputs a PersistanceSQLConnection holding only the connection string. Errors are
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.Common;

using RALVIDOR.Helpers.Cryptography;

using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;

using Npgsql;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.PostgreSQL
{
    /// <summary>
    /// Toolbox activity whose Output feeds the Connection parameter of PostgreSQL activities.
    /// </summary>
    [CustomDescriptionAttribute("Connects to a SQL Host. The Output of this activity should be used as input for all Connection parameters used for activities placed under PostgreSQL category")]
    [ActivityTreePathAttribute("Flowster Solutions/Database Management Systems/PostgreSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postgresql.png")]
    [ShowInToolboxAttribute(true)]
    [DisplayName("Connect to SQL")]
    [Designer(typeof(PostgresDesigner))]
    public sealed class PostgreSQLSession : RALVIDORActivityBase
    {
        public PostgreSQLSession()
        {
            // New instances default to port 5433 and to outputting a live, opened connection.
            Port = 5433;
            Persistable = TrueFalse.True.ToString();
        }
        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the name or IP of the SQL Server to connect to")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> serverName { get; set; }

        /// <summary>
        /// Compared as text with TrueFalse.True; a blank value counts as True.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public string Persistable { get; set; }

        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the port for the PostgreSQL Server to connect to. Default 5433")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<int> Port { get; set; }

        /// <summary>
        /// An empty value makes Execute throw Database not specified before any connection is
        /// attempted.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the database name to connect to")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [ShowDropDown(true)]
        public InArgument<string> database { get; set; }

        /// <summary>
        /// Holds either an opened NpgsqlConnection or a PersistanceSQLConnection, depending on
        /// Persistable.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a SQL connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under PostgreSQL category")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<object> Output { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username of the SQL Server Admistrator")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> username { get; set; }

        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password")]
        public string Password { get; set; }

        /// <summary>
        /// Here the binding takes precedence whenever it is non-null, and Password is used only
        /// otherwise.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the sql server. " +
            "(This parameter is used only when the user " +
            "wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                string pass;
                try
                {
                    pass = "";
                    // Whichever source is chosen is passed to TripleDES decryption, so both must
                    // hold encrypted text.
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // A null decryption result is replaced by the empty string so the connection
                    // string gets an empty Password value.
                    if (pass == null)
                    {
                        pass = "";
                    }

                    if (string.IsNullOrEmpty(database.Get(context)))
                    {
                        throw new Exception("Database not specified");
                    }

                    string connectionString = null;
                    // For server db1, port 5433, user u, password p and database d this gives
                    // Server=db1;Port=5433;User
                    // Id=u;Password=p;Database=d;Timeout=60;CommandTimeout=60;.
                    connectionString = string.Format("Server={0};Port={1};User Id={2};Password={3};Database={4};Timeout=60;CommandTimeout=60;",
                                                            serverName.Get(context), Port.Get(context), username.Get(context), pass, database.Get(context));
                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalse.True.ToString())
                    {
                        NpgsqlConnection cnn = new NpgsqlConnection(connectionString);
                        // Opening here makes network or login failures surface in this activity
                        // rather than in later ones.
                        cnn.Open();
                        Output.Set(context, cnn);
                    }
                    else
                    {
                        // No connection is opened on this path; only the connection string travels
                        // in Output.
                        var obj = new PersistanceSQLConnection() { ConnectionString = connectionString };
                        Output.Set(context, obj);
                    }
                }
                catch (Exception ex)
                {
                    // The message keeps the exception text and appends the inner exception when
                    // present.
                    string errMsg = "An error has occurred. The error is \"" +
                        ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) &&
                        (ex.InnerException.ToString().Length > 0))
                    {
                        errMsg = errMsg + "\nAdditional error info: \"" +
                            ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errMsg, context);
                    // Without StopOnError the error is only tracked and Output stays unset.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
