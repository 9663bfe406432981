/*
 * Opens a connection to an Oracle database and outputs it for the other OracleSQL activities to
 * take as their Connection input. The password is decrypted from PasswordBinding or Password. The
 * connection string is built either as a full TCP descriptor from server name, port and service
 * name, or from the data source alone. When Persistable is blank or "True" the activity opens an
 * OracleConnection and outputs it. Any other value outputs a PersistanceSQLConnection that holds
 * only the connection string. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.Common;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Oracle.ManagedDataAccess.Client;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.OracleSQL
{
    [CustomDescription("Connects to a SQL Host. The Output of this activity should be used as input for all Connection parameters used for activities placed under OracleSQL category")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/OracleSQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName("Connect to OracleSQL")]
    [Designer(typeof(MySQLSessionDesigner))]
    public sealed class OracleSQLSession : RALVIDORActivityBase
    {
        #region Attributes and Properties

        /// <summary>
        /// Persistable starts as "True", so a new activity outputs an open OracleConnection unless
        /// the designer value is changed.
        /// </summary>
        public OracleSQLSession() : base()
        {
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        [DisplayName("Server Name")]
        [Description("Enter the name or IP of the OracleSQL Server to connect to")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> serverName { get; set; }

        [RequiredArgument]
        [DisplayName("Data Source")]
        [Description("Enter the data source name to connect to")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> database { get; set; }

        /// <summary>
        /// Nullable so that an unset port can be told apart from a given one; Execute falls back to
        /// 1521 when it has none.
        /// </summary>
        [DisplayName("Port")]
        [Description("Enter the port number")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> Port { get; set; }

        /// <summary>
        /// Stored as the editor's text rather than a bool; Execute compares it with the string form
        /// of TrueFalse.True.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        [DisplayName("Connection")]
        [Description("Outputs a OracleSQL connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under OracleSQL category")]
        [Category("Read-Only Output")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        [DisplayName("Username")]
        [Description("Enter the username of the OracleSQL Server Admistrator")]
        [Category("Parameters")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Browsable(true)]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the OracleSql server. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";

                    // PasswordBinding takes precedence whenever it is bound to a non-null value,
                    // even an empty string; only a null binding falls back to the Password
                    // property.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    if (password == null)
                        password = "";

                    // Data Source is the one value that must be present, because it serves below
                    // as either the service name or the whole data source.
                    if (string.IsNullOrEmpty(database.Get(context))) throw new Exception("Database not specified");

                    string connectionString = "";

                    // A server name selects the explicit descriptor form. For example, server
                    // "ora1", no port and data source "ORCLPDB" give (HOST = ora1)(PORT = 1521)
                    // and (SERVICE_NAME = ORCLPDB), always over TCP to a dedicated server.
                    if (serverName.Get(context) != null)
                    {
                        // Username and password are appended as given; a null username produces an
                        // empty User Id entry.
                        connectionString = "Data Source = " +
                        "(DESCRIPTION = " +
                        "(ADDRESS = (PROTOCOL = TCP)(HOST = " + serverName.Get(context) + ")(PORT = " + (!Port.Get(context).HasValue ? 1521 : Port.Get(context).Value).ToString() + "))" +
                        "(CONNECT_DATA = " +
                        "(SERVER = DEDICATED)" +
                        "(SERVICE_NAME = " + database.Get(context) + ")" +
                        ")" +
                        "); User Id = " + username.Get(context) + "; Password = " + password;
                    }
                    else
                    {
                        // Without a server name the data source text is passed straight through,
                        // so it must be something the Oracle client resolves itself, such as a net
                        // service name.
                        connectionString = "Data Source = " + database.Get(context) + "; User Id = " + username.Get(context) + "; Password = " + password;
                    }

                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        OracleConnection conn = new OracleConnection(connectionString);
                        // The connection is opened here, so bad credentials or an unreachable
                        // server surface in the catch with Output left unset.
                        conn.Open();

                        Output.Set(context, conn);
                    }
                    else
                    {
                        // No connection is opened in this branch; only the string is handed on.
                        var conn = new PersistanceSQLConnection() { ConnectionString = connectionString };

                        Output.Set(context, conn);
                    }
                    // Tracked whether or not TrackOutputs is Yes.
                    TrackData("", "Connected", context);
                }
                catch (Exception ex)
                {
                    // Output is not set in this catch, so it stays unset when connecting fails.
                    String strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + strError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }
            }
        }
    }
}
