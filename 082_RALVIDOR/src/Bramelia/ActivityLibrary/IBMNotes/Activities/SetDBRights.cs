/*
 * Grants a user an access level on an IBM Notes database by running the external
 * DominoConsoleX.exe and reading its log file for errors. It takes the server name from the
 * DominoConnection made by the connect activity and maps the chosen privilege name to a digit. It
 * decrypts the user password from the binding or the property, then passes everything as one
 * command line. Empty or unreadable log text means success, and any text means failure. The result
 * is the string true or false in Operation, and StopOnError controls whether a failure faults the
 * workflow.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;


namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Set Database Rights")]
    [CustomDescription("Sets database rights for a user")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.CreateContactDesigner))]
    public sealed class SetDBRights : RALVIDORActivityBase
    {
        public SetDBRights()
        {
            // NOACCESS is the starting choice, and it has no branch in the privilege decoding in
            // Execute, so while it stays selected the type argument is empty.
            PrivilegeType = UserPrivilegeEditor.UserEditor.NOACCESS.ToString();
        }

        /// <summary>
        /// Gets or sets the IBMNotesConnection parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection.The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Gets or sets the User Privilege parameter
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("Set user privileges type: Author, Depositor, Designer, Editor, Manager, No Access, Reader")]
        [Category("Parameters")]
        [DisplayName("User Privilege")]
        [Editor(typeof(UserPrivilegeEditor), typeof(PropertyValueEditor))]
        public string PrivilegeType { get; set; }


        /// <summary>
        /// Gets or sets the Database parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Lotus Notes Database Name. e.g. names.nsf")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Database { get; set; }

        /// <summary>
        /// Gets or sets the User Password parameter
        /// </summary>
        [Description("Enter the password for the IBM Notes user")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("User Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string UserPassword { get; set; }

        /// <summary>
        /// Gets or sets the Password Binding parameter
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBM Notes user. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("User Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        /// <summary>
        /// Gets or sets the Username parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the user which you want to set privileges e.g. demouser")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Gets or sets the Operation Result output property
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the operation result")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Operation { get; set; }
        
       
        /// <summary>
        /// This is the same log check as in the remove activity: wait one second, then read
        /// LotusLog.txt from a fixed folder under CommonApplicationData. Any read failure becomes
        /// an empty string, which Execute takes as success.
        /// </summary>
        private static String GetError()
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                return System.IO.File.ReadAllText(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "LotusLog.txt"));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Quotes one value for the child's command line. Inner quotes get a backslash with the
        /// backslashes before them doubled, trailing backslashes are doubled, and the result is
        /// wrapped in quotes. For example, names.nsf becomes "names.nsf" and a"b becomes "a\"b".
        /// Null or empty returns an empty string without quotes.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value ?? "";

            string escaped = System.Text.RegularExpressions.Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            escaped = System.Text.RegularExpressions.Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The activity only runs when Enabled is exactly Yes; otherwise Operation stays unset.
            if (Enabled == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
            {
                try
                {
                    try
                    {
                        // A value of another type fails on this cast, and a null connection fails
                        // on the next line. Both are handled by the inner catch, which sets
                        // Operation to false.
                        DominoConnection ds = (DominoConnection)IBMNotesConnection.Get(context);
                        // The database name is stored on the connection object, but the command
                        // line below reads the Database argument again instead of this field.
                        ds.Database = this.Database.Get(context);

                        // type holds the digit passed to the tool. It stays empty when
                        // PrivilegeType matches none of the six names below, and NOACCESS is one
                        // of those.
                        string type = "";
                        string password = "";

                        //
                        // Decode User Privilege Type
                        //

                        if (PrivilegeType == UserPrivilegeEditor.UserEditor.AUTHOR.ToString())
                        {
                            // The mapping is AUTHOR 0, MANAGER 1, EDITOR 2, DESIGNER 3, READER 4
                            // and DEPOSITOR 5. The comparison is exact and case-sensitive against
                            // the enum member names.
                            type = "0";
                        }
                        else if (PrivilegeType == UserPrivilegeEditor.UserEditor.MANAGER.ToString())
                        {
                            type = "1";
                        }
                        else if (PrivilegeType == UserPrivilegeEditor.UserEditor.EDITOR.ToString())
                        {
                            type = "2";
                        }
                        else if (PrivilegeType == UserPrivilegeEditor.UserEditor.DESIGNER.ToString())
                        {
                            type = "3";
                        }
                        else if (PrivilegeType == UserPrivilegeEditor.UserEditor.READER.ToString())
                        {
                            type = "4";
                        }
                        else if (PrivilegeType == UserPrivilegeEditor.UserEditor.DEPOSITOR.ToString())
                        {
                            type = "5";
                        }


                        // The binding wins whenever it evaluates to non-null. Both sources are
                        // decrypted with the same key from Globals, so each one has to hold text
                        // that Decrypt.TripleDES accepts.
                        if (UserPasswordBinding.Get(context) == null)
                        {
                            password = Decrypt.TripleDES(UserPassword, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            password = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        Process n = new Process();
                        n.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        // The tool is looked up in a LotusDomino folder next to the folder holding
                        // this assembly. For example, C:\App\Activities resolves to
                        // C:\App\LotusDomino\DominoConsoleX.exe.
                        n.StartInfo.FileName = System.IO.Path.Combine(System.IO.Directory.GetParent(path).FullName, "LotusDomino", "DominoConsoleX.exe");
                        // With the default shell launch on .NET Framework, the runas verb asks
                        // Windows to start the tool elevated.
                        n.StartInfo.Verb = "runas";
                        // The order here is 2, type, server, password, database, user, which
                        // differs from the remove activity where the password comes before the
                        // host. For example, EDITOR on names.nsf for demouser gives 2 2 "server"
                        // "secret" "names.nsf" "demouser". The digit is not quoted.
                        n.StartInfo.Arguments = string.Format("{0} {1} {2} {3} {4} {5}", "2", type, QuoteArgument(ds.ServerName), QuoteArgument(password), QuoteArgument(Database.Get(context)), QuoteArgument(User.Get(context)));
                        n.Start();
                        // This blocks the workflow thread until the tool exits, with no timeout.
                        // The exit code is ignored and only the log text decides the outcome.
                        n.WaitForExit();
                        string error = GetError();
                        // Any non-empty log text counts as failure, whatever it says.
                        if (!string.IsNullOrEmpty(error))
                        {
                            this.TrackData("Error", error, context);
                            this.Operation.Set(context, "false");
                            // The throw comes before the Operation failed entry below, so that
                            // entry is written only when StopOnError is No. The thrown error is
                            // tracked again by the inner handler and wrapped by the outer one.
                            if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                throw new Exception(error);

                            if (TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                this.TrackData("Operation", "Operation failed", context);
                        }
                        else
                        {
                            // Operation holds the strings true or false, not a boolean value.
                            this.Operation.Set(context, "true");
                            if (TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                this.TrackData("Operation", "Operation executed", context);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Operation is set before tracking, so the false result is already
                        // recorded even if TrackData throws.
                        this.Operation.Set(context, "false");
                        this.TrackData(ex.Message, "Connection could not be established", context);
                        // The rethrow goes to the outer handler, which tracks the failure once
                        // more and builds the final message.
                        if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                            throw ex;
                    }
                }
                catch (Exception exception)
                {
                    // For example, an exception Boom with an inner exception gives: An error has
                    // occurred. The error is "Boom", then a new line with the inner exception's
                    // full text in quotes.
                    string message = "An error has occurred. The error is \"" + exception.Message + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", message, context);
                    // This is the only place where the activity faults the workflow with a new
                    // Exception carrying the composed message.
                    if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                        throw new Exception(message);
                }
            }
        }

    }
}
