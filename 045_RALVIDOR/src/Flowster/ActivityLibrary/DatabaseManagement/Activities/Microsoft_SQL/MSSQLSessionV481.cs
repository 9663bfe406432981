/*
 * Builds a SQL Server connection string from workflow arguments and hands the result to later
 * activities through Output. One Username/Password pair serves both SQL login and, under Windows
 * authentication, impersonation. Execute decrypts the password with TripleDES, fills null instance
 * and database values with empty strings, and for a non-blank username under Windows
 * authentication verifies it through PersistanceSQLUtils.TestImpersonation. In live mode it checks
 * the string with PersistanceSQLUtils.TestConnection and outputs an unopened SqlConnection inside
 * SQLConnectionImpers; otherwise it outputs a PersistanceSQLConnection. Errors are logged through
 * TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Classes;
using RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data.SqlClient;

namespace RALVIDOR.Flowster.ActivityLibrary.DatabaseManagement.Activities.Microsoft_SQL
{
    [CustomDescription("Connects to a SQL Host. The Output of this activity should be used as input for all Connection parameters used for activities placed under Microsoft SQL category")]
    [ActivityTreePath("Flowster Solutions/Database Management Systems/Microsoft SQL")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(MSSQLSessionDesigner))]
    [DisplayName("Connect to SQL")]
    public sealed class MSSQLSessionV481 : RALVIDORActivityBase
    {
        /// <summary>
        /// Windows authentication and Persistable "False" are the starting values. With them,
        /// Execute outputs a PersistanceSQLConnection.
        /// </summary>
        public MSSQLSessionV481() : base()
        {
            winAuth = SQLAuthentificationModeEditor.AuthenticationMode.WindowsAuthentication.ToString();
            Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Empty or "True" selects the live connection path; any other text selects the deferred
        /// connection description.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [RequiredArgument]
        public string Persistable
        {
            get;
            set;
        }

        /// <summary>
        /// A backslash is always prefixed in Execute, so a null or empty instance still adds "\" to
        /// Data Source.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Instance")]
        [Description("Enter the instance name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> instance
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Server Name")]
        [Description("Enter the name or IP of the SQL Server to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> serverName
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the database name to connect to")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> database
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Port")]
        [Description("Enter the port number for the SQL Server")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int?> Port
        {
            get;
            set;
        }

        /// <summary>
        /// Consumers may receive either SQLConnectionImpers&lt;SqlConnection&gt; or
        /// PersistanceSQLConnection here.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a SQL connection. The Output of this activity should be used as input for all Connection parameters used for activities placed under Microsoft SQL category")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output
        {
            get;
            set;
        }

        /// <summary>
        /// Only an exact, case-sensitive match with the WindowsAuthentication name selects
        /// integrated security. A null value throws and is handled by the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Authentication")]
        [Description("Choose the authentication method. For SQL Authentication  the Username and Password parameters are mandatory.For Windows authentication they are optional")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(SQLAuthentificationModeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> winAuth
        {
            get;
            set;
        }


        /// <summary>
        /// Under Windows authentication, a non-blank value triggers impersonation. Under SQL
        /// authentication it becomes User ID in the connection string.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username for SQL Authentication or for Impersonation when Windows Authentication is used. E.g 'demouser' which represents the Login name of type SQL Server authentication, or 'domain\\username' when you want windows impersonation to be used")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username
        {
            get;
            set;
        }

        /// <summary>
        /// Stored as TripleDES ciphertext. The local Password in Execute shadows this property, so
        /// Execute reads it as this.Password.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the username provided in Username parameter")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the username provided in Username parameter. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Everything runs in one try block, and every exception reaches the logging and
        /// StopOnError handling at the end.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
           

            // Any Enabled value other than "Yes" skips the whole body, leaving Output untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {


                    string User = null;
                    string Password = null;
                    string decryptedPassword = "";

                    // A null binding falls back to the designer-entered Password. Decryption
                    // happens even when Windows authentication ignores the result.
                    if (PasswordBinding.Get(context) == null)
                    {

                        decryptedPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));

                    }
                    else
                    {

                        decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    var instanceValue = string.Empty;

                    // Storing "" back in the argument lets the following ToString run.
                    if (instance.Get(context) == null)
                    {
                        instance.Set(context, "");
                    }

                    instanceValue = @"\" + instance.Get(context).ToString();


                    if (decryptedPassword == null)
                    {
                        decryptedPassword = "";
                    }

                    if (database.Get(context) == null)
                    {
                        database.Set(context, "");
                    }

                    var winAuthStr = "";

                    if (winAuth.Get(context).Equals(SQLAuthentificationModeEditor.AuthenticationMode.WindowsAuthentication.ToString()))
                    {
                        // With a blank username, no credential test runs, User and Password stay
                        // null, and the process identity is used.
                        if (!string.IsNullOrWhiteSpace(username.Get(context)))
                        {
                            string finalPassword = "";

                            // When both the binding and this.Password are non-blank, neither
                            // branch assigns, and finalPassword remains "".
                            if (string.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
                            {
                                finalPassword = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(this.Password))
                                {
                                    finalPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                                }
                            }

                            // Failed impersonation throws "Invalid credentials" before any
                            // connection string is built.
                            bool testSucceeded = PersistanceSQLUtils.TestImpersonation(username.Get(context), finalPassword);
                            if (!testSucceeded)
                            {
                                throw new Exception("Invalid credentials");
                            }
                            User = username.Get(context);

                            // Re-encryption with the same key keeps the output object free of the
                            // plain password.
                            Password = Encrypt.TripleDES(finalPassword, Globals.GetString(Globals.lsb));
                        }

                        winAuthStr = "Integrated Security=True;";
                    }
                    else
                    {
                        // A null username throws on ToString, which is reported by the catch
                        // block.
                        winAuthStr = "Integrated Security=False;User ID=" + username.Get(context).ToString() + ";Password=" + decryptedPassword.ToString() + ";";
                    }


                    var portStr = "";

                    if (Port.Get(context).HasValue)
                    {
                        portStr = string.Format(",{0}", Port.Get(context).Value);
                    }

                    var ConnectionString = null as string;



                    // Example: "db01", instance "SQLEXPRESS", port 1433 and SQL login "demouser"
                    // give "Data Source=db01\SQLEXPRESS,1433;Integrated Security=False;User
                    // ID=demouser;Password=...;Database='Sales';User Instance=False".
                    ConnectionString = "Data Source=" + serverName.Get(context).ToString() + instanceValue.ToString() + portStr + ";" + winAuthStr.ToString() + "Database='" + database.Get(context).ToString() + "';User Instance=False";
                    if (string.IsNullOrWhiteSpace(Persistable) || Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        var sqlcon = new SqlConnection(ConnectionString.ToString());
                        // The SqlConnection inside the wrapper is created but not opened in this
                        // method.
                        var instance = new SQLConnectionImpers<SqlConnection>()
                        {
                            SQLCon = sqlcon,
                            User = User,
                            Password = Password

                        };

                        // User and Password are null here unless impersonation was configured. A
                        // false result throws, so Output is set only after a passing test.
                        if(!PersistanceSQLUtils.TestConnection(User, Password, ConnectionString.ToString()))
                        {
                            throw new Exception(@"Test Connection Failed");
                        }

                            Output.Set(context, instance);
                    }
                    else
                    {


                        // No connection test is made on this path; only the string and credentials
                        // are handed on.
                        var instance = new PersistanceSQLConnection()
                        {
                            ConnectionString = ConnectionString,
                            User = User,
                            Password = Password
                        };

                        Output.Set(context, instance);
                    }

                }
                catch (Exception exc)
                {
                    string sExecutionMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Adds the inner exception's full ToString text, including its stack trace,
                    // when present.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        sExecutionMessage += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + sExecutionMessage, context);
                    // The rethrown exception carries only the built message, not the original
                    // exception type. Without StopOnError, execution continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sExecutionMessage);
                    }
                }
            }




        }

    }
}
