/*
 * Registers a new mail user by starting an external console program with every setting as a quoted
 * argument, then reading a shared log file to decide whether it worked. Execute reads the
 * in-arguments from the activity context and decrypts the two passwords. It then builds one
 * argument string, runs the process to completion and calls GetError, where any non-empty log text
 * counts as failure. The result goes to the Operation output as "true" or "false". The Enabled,
 * StopOnError and TrackOutputs settings from the base class decide whether anything runs, whether
 * a failure throws, and what gets tracked.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    /// <summary>
    /// These attributes only supply designer metadata: the toolbox path, icon resource, description
    /// and designer type used when the activity is placed on a workflow.
    /// </summary>
    [DisplayName("Add User Mail Account v4.8.4")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [CustomDescription("Creates a new user mail account. This activity can be executed only if the Lotus Domino is installed on machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed class AddUserMailAccountv484 : RALVIDORActivityBase
    {
        /// <summary>
        /// A freshly dropped activity gets the string form of YesNo.No here, so the required
        /// CreateMailDB property is never empty when the designer first shows it.
        /// </summary>
        public AddUserMailAccountv484()
        {
            CreateMailDB = YesNoEditor.YesNo.No.ToString();
        }

        /// <summary>
        /// Execute casts this value to DominoConnection, so a bound value of any other type throws
        /// an InvalidCastException, which the inner catch handles like any other failure.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection.The Output from Connect to IBM Notes activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Required arguments are still passed through a null-to-empty step when the command line
        /// is built, so a null value ends up as '' rather than failing.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Registration Server")]
        [Description("Enter the registration server name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RegistrationServer { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Organisation Unit")]
        [Description("Enter the organisation unit name e.g. Flowster")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OrganisationUnit { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Registration Log")]
        [Description("Enter the registration log e.g. log.nsf")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> RegistrationLog { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Last Name")]
        [Description("Enter the last name of the user")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LastName { get; set; }

        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Certifier ID File")]
        [Description("Enter the certifier ID file path e.g. C:\\\\Program File\\\\IBM\\\\Notes\\\\Data\\\\cert.id")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertifierIDFile { get; set; }

        /// <summary>
        /// Despite the property name, this holds the path of the user ID file to create, and it is
        /// sent as the seventh positional argument.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("User File Path")]
        [Description("Enter the user file path where will be created e.g. C:\\\\Lotus Notes\\\\FilePath.id")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PLDFile { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Mail Server")]
        [Description("Enter the mail server")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailServer { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("First Name")]
        [Description("Enter the first name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FirstName { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Middle Initial")]
        [Description("Enter the middle initial of the new user e.g. J.D. ")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MiddleInitial { get; set; }

        /// <summary>
        /// Execute passes this plain string through Decrypt.TripleDES, so it must hold the
        /// encrypted form that the password editor stores. It is used only when CertPasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the IBM Notes certifier provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certifier Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string CertPassword { get; set; }

        /// <summary>
        /// When this binding yields any non-null value, including an empty string, it is used
        /// instead of CertPassword and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBM Notes certifier provided. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certifier Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertPasswordBinding { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the value for the location field in the Domino Directory record")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the value for the comment field in the Domino Directory record")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Comment { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Mail DB Path")]
        [Description("Enter the path of the user's mail file to the mail directory e.g. C:\\\\mail\\\\jones.nsf")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MailDB { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Forward")]
        [Description("Enter the forwarding domain for the user's mail file")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Forward { get; set; }

        /// <summary>
        /// Like CertPassword, this is stored encrypted and is used only when UserPasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the IBM Notes user ID file provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("User Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string UserPassword { get; set; }

        [Description("Bind to a variable containing the encrypted password for the IBM Notes user ID file provided. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("User Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserPasswordBinding { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Alternate Name")]
        [Description("Enter an alternate user name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AltName { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("E-Mail-Address")]
        [Description("Enter E-Mail-Address")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Mailaddress { get; set; }

        /// <summary>
        /// The value is the name of a YesNo enum member stored as a string, which matches how the
        /// other yes/no settings are compared.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("Choose if the user will have a new mail database")]
        [Category("Parameters")]
        [DisplayName("Create Mail DB")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string CreateMailDB { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Alternate Name Language")]
        [Description("Enter an alternate language for the user name e.g. de-DE")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AltNameLang { get; set; }

        [Browsable(true)]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Category("Parameters")]
        [DisplayName("Note Mailtemplate")]
        [Description("Add the Notes Mailtemplate Name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Mailtemplate { get; set; }

        /// <summary>
        /// The output is a string, not a bool, so downstream steps compare against the literal text
        /// "true" or "false".
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the operation result: true or false")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Operation { get; set; }

        /// <summary>
        /// The console's outcome is read back from a fixed log file under the common application
        /// data folder. Any failure to read it, such as a missing file, returns an empty string,
        /// and Execute treats that the same as success.
        /// </summary>
        private static string GetError()
        {
            try
            {
                // This fixed one-second pause runs before every read, so each execution takes at
                // least a second longer than the external process itself.
                Thread.Sleep(1000);
                return File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "LotusLog.txt"));
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Nothing is set or tracked unless Enabled is "Yes". Two nested try blocks both take part
        /// in error handling, so an exception rethrown by the inner catch is caught, wrapped and
        /// tracked again by the outer one.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The comparison is an exact string match against the enum name, so a disabled
            // activity leaves Operation unset rather than setting it to "false".
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Failures here, including the deliberate throw on a non-empty log, set
                    // Operation to "false" before they reach the outer handler.
                    try
                    {
                        // A null connection casts without error, because the cast only fails on a
                        // value of the wrong type.
                        var dc = (DominoConnection)IBMNotesConnection.Get(context);
                        var pwd = "";
                        var usrpwd = "";

                        // The decryption key comes from Globals and is the same for both
                        // passwords, so the certifier and user secrets must be encrypted with that
                        // one key.
                        if (CertPasswordBinding.Get(context) == null)
                            pwd = Decrypt.TripleDES(CertPassword, Globals.GetString(Globals.lsb));
                        else
                            pwd = Decrypt.TripleDES(CertPasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                        if (UserPasswordBinding.Get(context) == null)
                            usrpwd = Decrypt.TripleDES(UserPassword, Globals.GetString(Globals.lsb));
                        else
                            usrpwd = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    
                        // The child process is set up to run in a normal window without the shell.
                        // Its output is not redirected, so results can only come back through the
                        // log file.
                        Process p = new Process();
                        p.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        p.StartInfo.UseShellExecute = false;
                        p.StartInfo.Verb = "runas";

                        // The executable is found relative to the parent of the folder holding
                        // this assembly. For example, an assembly in X\Activities leads to
                        // X\LotusDomino\LotusDominoConsole.exe.
                        FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
                        DirectoryInfo flowsterFilder = Directory.GetParent(fi.DirectoryName);
                        p.StartInfo.FileName = Path.Combine(flowsterFilder.FullName, "LotusDomino", "LotusDominoConsole.exe");
                        // There are twenty positional values, each wrapped in single quotes and
                        // separated by spaces, with nulls turned into empty strings. The fixed
                        // literals are at positions one, seventeen and eighteen. Because the
                        // values are positional, inserting one anywhere but the end moves every
                        // later value.
                        p.StartInfo.Arguments = $"'{"0"}' '{RegistrationServer.Get(context) ?? ""}' "
                            + $"'{CertifierIDFile.Get(context) ?? ""}' '{OrganisationUnit.Get(context) ?? ""}' '{RegistrationLog.Get(context) ?? ""}' "
                            + $"'{LastName.Get(context) ?? ""}' '{PLDFile.Get(context) ?? ""}' '{MailServer.Get(context) ?? ""}' "
                            + $"'{FirstName.Get(context) ?? ""}' '{MiddleInitial.Get(context) ?? ""}' "
                            + $"'{pwd}' '{Location.Get(context) ?? ""}' '{Comment.Get(context) ?? ""}' '{MailDB.Get(context) ?? ""}' '{Forward.Get(context) ?? ""}' "
                            + $"'{usrpwd}' '{"NI"}' '{"de-DE"}' '{Mailaddress.Get(context) ?? ""}' '{Mailtemplate.Get(context) ?? ""}'";
                        // WaitForExit has no timeout, so the workflow thread blocks until the
                        // console exits. The exit code is never examined, and success is decided
                        // only from the log file.
                        p.Start();
                        p.WaitForExit();

                        // GetError must run after WaitForExit, otherwise the log could be read
                        // before the console has written it.
                        var error = GetError();
                        if (!String.IsNullOrEmpty(error))
                        {
                            // The full log text is tracked under the "Error" key before deciding
                            // whether to throw. This way the details are recorded even when
                            // execution goes on.
                            TrackData("Error", error, context);
                            Operation.Set(context, "false");
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                // This exception carries the log text as its message. The inner
                                // catch below sets Operation to "false" again and rethrows it, and
                                // the outer catch then wraps it a second time.
                                throw new Exception(error);
                            }
                            else
                            {
                                // When StopOnError is not "Yes", the failure is reported only
                                // through the Operation output and, optionally, this tracking
                                // entry.
                                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                    TrackData("Operation", "Operation failed", context);
                            }
                        }
                        else
                        {
                            // Success here only means the log was empty or could not be read after
                            // the process exited.
                            Operation.Set(context,"true");
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                TrackData("Operation", "Operation executed", context);
                        }
                    }
                    catch (Exception ex1)
                    {
                        // Every exception from the steps above, whether from the cast, decryption,
                        // process start or the deliberate throw, ends up with Operation set to
                        // "false".
                        Operation.Set(context, "false");
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Tracking happens only when TrackOutputs is "Yes", but both branches
                            // rethrow under the same StopOnError rule, so tracking never changes
                            // whether execution stops.
                            TrackData(ex1.Message, "Error", context);
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                throw ex1;
                        }
                        else
                        {
                            if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                                throw ex1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // For example, a message of "Access denied" becomes: An error has occurred.
                    // The error is "Access denied".
                    string text = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full ToString text is appended, including its type and
                    // stack trace, and not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        text += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // This entry is tracked regardless of TrackOutputs and under an empty key, so
                    // even a failure that does not stop execution leaves a record.
                    TrackData("", text, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new exception is thrown, so the caller sees the formatted text as the
                        // message and no InnerException.
                        throw new Exception(text);
                    }
                }
            }
        }
    }
}
