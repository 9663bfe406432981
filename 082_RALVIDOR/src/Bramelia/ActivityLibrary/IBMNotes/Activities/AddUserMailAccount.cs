/*
 * Registers a new Domino user with mail by launching an external console program with the
 * activity's arguments, then reading a shared log file to decide whether it failed. The designer
 * sets the properties, and both passwords are stored encrypted and decrypted only inside Execute.
 * Execute builds a quoted argument string, starts the program, and blocks until it exits. It then
 * calls GetError, which reads the log file. Non-empty log text means failure, and an empty or
 * unreadable log means success. The outcome goes to the Operation output as the string "true" or
 * "false". StopOnError and TrackOutputs from the base class decide whether failures are rethrown
 * and whether outcomes are tracked.
 */
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Activities.Presentation.PropertyEditing;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Class of type RALVIDORActivityBase that runs the Domino console tool for creating a user mail account
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add User Mail Account")]
    [CustomDescription("Creates a new user mail account. This activity can be executed only if the Lotus Domino is installed on machine")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed class AddUserMailAccount : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Gives the Create Mail DB choice a starting value, because the property is a plain string
        /// marked RequiredArgument and is not an InArgument with a default.
        /// </summary>
        public AddUserMailAccount()
        {
            // Stores the enum name as text, "No", which matches how the YesNoEditor values are
            // compared elsewhere in this class.
            CreateMailDB = YesNoEditor.YesNo.No.ToString();
        }
        #endregion

        #region Input Properties
        /// <summary>
        /// Typed as Object so the designer can bind the output of another activity. Execute casts
        /// the value to DominoConnection, and a value of any other type raises an
        /// InvalidCastException that the inner catch handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection.The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> IBMNotesConnection { get; set; }

        [Category("Parameters")]
        [DisplayName("Registration Server")]
        [Description("Enter the registration server name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RegistrationServer { get; set; }

        [Category("Parameters")]
        [DisplayName("Organisation Unit")]
        [Description("Enter the organisation unit name e.g. Flowster")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> OrganisationUnit { get; set; }

        [Category("Parameters")]
        [DisplayName("Registration Log")]
        [Description("Enter the registration log e.g. log.nsf")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> RegistrationLog { get; set; }

        [Category("Parameters")]
        [DisplayName("Last Name")]
        [Description("Enter the last name of the user")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LastName { get; set; }

        [Category("Parameters")]
        [DisplayName("Certifier ID File")]
        [Description("Enter the certifier ID file path e.g. C:\\\\Program File\\\\IBM\\\\Notes\\\\Data\\\\cert.id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CertifierIDFile { get; set; }

        /// <summary>
        /// Despite the name PLDFile, this is the user file path, and its value goes into the
        /// console argument at position {6}.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User File Path")]
        [Description("Enter the user file path where will be created e.g. C:\\\\Lotus Notes\\\\FilePath.id")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PLDFile { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail Server")]
        [Description("Enter the mail server")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MailServer { get; set; }

        [Category("Parameters")]
        [DisplayName("First Name")]
        [Description("Enter the first name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> FirstName { get; set; }

        [Category("Parameters")]
        [DisplayName("Middle Initial")]
        [Description("Enter the middle initial of the new user e.g. J.D. ")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MiddleInitial { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it holds the encrypted text written by the
        /// PasswordEditor at design time. It is used only when CertPasswordBinding evaluates to
        /// null.
        /// </summary>
        [Description("Enter the password for the IBM Notes certifier provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certifier Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string CertPassword { get; set; }

        /// <summary>
        /// When this binding yields any non-null value, even an empty string, that value is
        /// decrypted in place of CertPassword.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBM Notes certifier provided. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Certifier Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CertPasswordBinding { get; set; }

        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the value for the location field in the Domino Directory record")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the value for the comment field in the Domino Directory record")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Comment { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail DB Path")]
        [Description("Enter the path of the user's mail file to the mail directory e.g. C:\\\\mail\\\\jones.nsf")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> MailDB { get; set; }

        [Category("Parameters")]
        [DisplayName("Forward")]
        [Description("Enter the forwarding domain for the user's mail file")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Forward { get; set; }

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

        [Category("Parameters")]
        [DisplayName("Alternate Name")]
        [Description("Enter an alternate user name")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AltName { get; set; }

        /// <summary>
        /// Holds "Yes" or "No" as text through the YesNoEditor.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Description("Choose if the user will have a new mail database")]
        [Category("Parameters")]
        [DisplayName("Create Mail DB")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string CreateMailDB { get; set; }

        [Category("Parameters")]
        [DisplayName("Alternate Name Language")]
        [Description("Enter an alternate language for the user name e.g. de-DE")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AltNameLang { get; set; }

        #endregion

        #region Output Properties

        /// <summary>
        /// A string, not a bool: it is set to "true" on success and "false" on every failure path.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Result")]
        [Description("Outputs the operation result: true or false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Operation { get; set; }

        /// <summary>
        /// Reads the log text back as the error message. An empty string means no error was found.
        /// </summary>
        private static string GetError()
        {
            try
            {
                // Waits one second after the console program exits before reading, which gives the
                // log file time to be written.
                System.Threading.Thread.Sleep(1000);
                // Example path: with CommonApplicationData at C:\ProgramData, this reads
                // C:\ProgramData\Flowster Solutions\Flowster Studio\Designer\LotusLog.txt.
                return File.ReadAllText(Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                "Flowster Solutions",
                "Flowster Studio",
                "Designer",
                "LotusLog.txt"));
            }
            catch
            {
                // A missing or locked log file is swallowed and treated as no error, so the run
                // counts as a success.
                return "";
            }
        }
        #endregion

        #region Main function

        /// <summary>
        /// Runs the Domino console tool for adding a user mail account 
        /// </summary>
        /// <param name="context">The current context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than "Yes" skips the whole activity, and Operation is left unset.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                try
                {
                    // The inner try turns a failure here, such as a bad cast or a missing required
                    // argument, into Operation "false" and optional tracking.
                    DominoConnection connection = (DominoConnection)IBMNotesConnection.Get(context);

                    string certifierPassword = "";

                    // A bound password, such as one sent from a portal, takes precedence.
                    // Otherwise the design-time CertPassword value is used.
                    if (CertPasswordBinding.Get(context) == null)
                    {
                        // The TripleDES key comes from Globals.GetString(Globals.lsb), the same
                        // key used for the user password below.
                        certifierPassword = Decrypt.TripleDES(CertPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        certifierPassword = Decrypt.TripleDES(CertPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string userPassword = "";

                    // Same precedence as the certifier password: the binding wins whenever it is
                    // not null.
                    if (UserPasswordBinding.Get(context) == null)
                    {
                        userPassword = Decrypt.TripleDES(UserPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        userPassword = Decrypt.TripleDES(UserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // The console program is a separate executable, so the activity learns the
                    // outcome only through the log file, not through output streams or the exit
                    // code.
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    // Setting UseShellExecute to false starts the executable directly by its full
                    // path instead of through the shell.
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.Verb = "runas";
                    string assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    // The executable is found relative to this assembly's parent folder. Example:
                    // an assembly at C:\App\Activities\x.dll resolves to
                    // C:\App\LotusDomino\DominoConsoleX.exe.
                    process.StartInfo.FileName = Path.Combine(Directory.GetParent(assemblyFolder).FullName, "LotusDomino", "DominoConsoleX.exe");
                    // Each placeholder is wrapped in single quotes, so every slot is always
                    // present. A null optional value becomes '' and keeps later positions aligned.
                    // Slot {0} is the literal "0", {10} is the decrypted certifier password and
                    // {15} is the decrypted user password.
                    process.StartInfo.Arguments =
                        string.Format(
                            "'{0}' '{1}' '{2}' '{3}' '{4}' '{5}' '{6}' '{7}' '{8}' '{9}' '{10}' '{11}' '{12}' '{13}' '{14}' '{15}'",
                            "0", RegistrationServer.Get(context) ?? "", CertifierIDFile.Get(context) ?? "", OrganisationUnit.Get(context) ?? "",
                            RegistrationLog.Get(context) ?? "", LastName.Get(context) ?? "", PLDFile.Get(context) ?? "", MailServer.Get(context) ?? "", FirstName.Get(context) ?? "",
                            MiddleInitial.Get(context) ?? "", certifierPassword, Location.Get(context) ?? "", Comment.Get(context) ?? "", MailDB.Get(context) ?? "", Forward.Get(context) ?? "",
                            userPassword, "NI", "de-DE");
                    // WaitForExit has no timeout, so the workflow thread blocks for as long as the
                    // console program runs.
                    process.Start();
                    process.WaitForExit();
                    // The log file is read only after the process has exited, which is why Start,
                    // WaitForExit and GetError must stay in this order.
                    string error = GetError();
                    // Any text at all in the log counts as failure, whatever the text says.
                    if (!string.IsNullOrEmpty(error))
                    {
                        TrackData("Error", error, context);
                        Operation.Set(context, "false");
                        // With StopOnError set to "Yes", the exception thrown below is caught by
                        // the inner catch and then by the outer catch. The error is therefore
                        // tracked, rethrown and finally wrapped as "An error has occurred...".
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Carries the log text as the message, so the outer catch reports the
                            // console's own error wording.
                            throw new Exception(error);
                        }
                        else
                        {
                            // The error itself was already tracked above whatever TrackOutputs
                            // says. This only adds a summary entry.
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Operation", "Operation failed", context);
                            }
                        }
                    }
                    else
                    {
                        // Success is reported only when the log was empty or could not be read.
                        Operation.Set(context, "true");
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Operation", "Operation executed", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Sets Operation to "false" for any exception raised inside the inner try,
                    // including the one thrown for log errors.
                    Operation.Set(context, "false");
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(ex.Message, "Error", context);
                        // With TrackOutputs on, the exception message is tracked first and then
                        // rethrown. The outer catch then tracks it a second time in wrapped form.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        // With TrackOutputs off, nothing is tracked here, and rethrowing hands
                        // reporting over to the outer catch.
                        if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds a message for the user. Example: a message "Access denied" becomes: An
                // error has occurred. The error is "Access denied".
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                // Adds the full inner exception text, including its type and stack, only when an
                // inner exception exists and renders to non-empty text.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                // This step always runs in the outer catch, so any exception that reaches it is
                // tracked even when TrackOutputs is "No".
                TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    // Throws a new exception that carries the wrapped message. With StopOnError
                    // set to anything other than "Yes", the failure ends here, and Operation is
                    // left at "false" from the inner catch.
                    throw new Exception(message);
                }
            }
        }
        #endregion
    }
}
