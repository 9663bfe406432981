/*
 * Removes an IBM Notes user by running the external DominoConsoleX.exe and judging the result from
 * a log file. It reads the server name from the DominoConnection made by the connect activity and
 * decrypts the server password from the binding or the property. Every value is quoted into one
 * command line. After the program exits, GetError reads the log: any text there counts as failure,
 * and empty or unreadable text counts as success. The result is the string true or false in
 * Operation, and StopOnError decides whether a failure faults the workflow.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Remove Mailbox")]
    [CustomDescription("Removes user mailbox")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.DeleteContactDesigner))]
    public sealed class RemoveUserMailbox : RALVIDORActivityBase
    {
        public RemoveUserMailbox()
        {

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
        /// Gets or sets the Remove User parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Remove User")]
        [Description("Enter the user name which you want to delete. The hierarchical name of the user in canonical or abbreviated form. The username might be composed by: First name, Middle Name, Last name / Organization / Vault ID Name. e.g. Joe John DOE/Flowster/ExampleOrgNE")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }


        /// <summary>
        /// Gets or sets the DenyGroup parameter
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deny Group")]
        [Description("Enter the deny group name. The name of an existing group of type 'Deny List Only' to which the name of the deleted user is added. The empty string means do not add the user name to any group")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DenyGroup { get; set; }

        /// <summary>
        /// Gets or sets the ServerPassword parameter
        /// </summary>
        [Description("Enter the password for the IBM Server provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Server Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string ServerPassword { get; set; }

        /// <summary>
        /// Gets or sets the Password Binding parameter
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IBM Server provided. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Server Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServerPasswordBinding { get; set; }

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
        /// Waits one second after the tool exits, then returns the whole text of LotusLog.txt from
        /// a fixed folder under CommonApplicationData. Any exception, such as a missing file,
        /// yields an empty string, which Execute treats as success.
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
        /// Wraps a value in double quotes so the child process reads it as a single argument even
        /// when it holds spaces, using Windows command-line escaping. Null and empty return an
        /// empty string without quotes, so they add no text between the separating spaces.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value ?? "";

            // Each double quote gets a backslash, and the backslashes just before it are doubled.
            // For example, a"b becomes a\"b, and x\"y becomes x\\\"y.
            string escaped = System.Text.RegularExpressions.Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so that they cannot escape the closing quote added
            // next. For example, C:\dir\ becomes "C:\dir\\".
            escaped = System.Text.RegularExpressions.Regex.Replace(escaped, @"(\\+)$", @"$1$1");
            return "\"" + escaped + "\"";
        }

        protected override void Execute(NativeActivityContext context)
        {

            // The activity only runs when Enabled is exactly Yes; otherwise Operation stays unset.
            if (Enabled == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
            {
                String error;

                try
                {
                    try
                    {

                        // A value of another type fails on this cast, and a null input fails on
                        // the ServerName read below. Both land in the inner handler, which sets
                        // Operation to false.
                        DominoConnection dominoConnection = (DominoConnection)(this.IBMNotesConnection.Get(context));

                        String host = dominoConnection.ServerName;
                        String passwd = "";

                        // The binding wins whenever it evaluates to non-null. Both sources go
                        // through Decrypt.TripleDES with the same key taken from Globals, so
                        // either one has to hold text that call accepts.
                        if (ServerPasswordBinding.Get(context) == null)
                        {
                            passwd = Decrypt.TripleDES(ServerPassword, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            passwd = Decrypt.TripleDES(ServerPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        Process n = new Process();
                        n.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                        string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                        // The tool is looked up in a LotusDomino folder next to the folder holding
                        // this assembly. For example, an assembly in C:\App\Activities resolves to
                        // C:\App\LotusDomino\DominoConsoleX.exe.
                        n.StartInfo.FileName = System.IO.Path.Combine(System.IO.Directory.GetParent(path).FullName, "LotusDomino", "DominoConsoleX.exe");
                        // The arguments are, in order: the literal 1, the password, the host, the
                        // user and the deny group; the rights activity uses 2 and a different
                        // order. Spaces in the user become $space$, so Ann Lee Roe/Org is passed
                        // as "Ann$space$Lee$space$Roe/Org". A null deny group becomes an empty
                        // string.
                        n.StartInfo.Arguments = string.Format("{0} {1} {2} {3} {4}", "1", QuoteArgument(passwd), QuoteArgument(host), QuoteArgument(User.Get(context).Replace(" ", "$space$")), QuoteArgument(DenyGroup.Get(context) ?? ""));
                        // With the shell launch that Process uses by default on .NET Framework,
                        // the runas verb asks Windows to start the tool elevated.
                        n.StartInfo.Verb = "runas";
                        n.Start();
                        // This blocks the workflow thread until the tool exits, with no timeout.
                        // The exit code is never read, so only the log text decides the outcome.
                        n.WaitForExit();
                        error = GetError();
                        // Any non-empty log text counts as failure, whatever it says.
                        if (!string.IsNullOrEmpty(error))
                        {

                            // The log text goes into the second TrackData argument, and the word
                            // Error into the first.
                            this.TrackData("Error", error, context);
                            Operation.Set(context, "false");
                            if (TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                this.TrackData("Operation", "Operation failed", context);

                            // This throw happens inside the inner try, so the inner handler tracks
                            // it again and rethrows it, and the outer handler then wraps it in a
                            // new message.
                            if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                throw new Exception(error);
                        }
                        else
                        {
                            // Operation holds the strings true or false, not a boolean, so
                            // downstream comparisons have to use text.
                            Operation.Set(context, "true");
                            if (TrackOutputs == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                                this.TrackData("Operation", "Operation executed succesfully", context);

                        }
                    }
                    catch (Exception ex)
                    {
                        // Every exception is logged as a connection failure, whatever its source,
                        // including the throw from the log check above.
                        this.TrackData(ex.Message, "Connection could not be established", context);
                        Operation.Set(context, "false");
                        // This rethrow passes the exception on to the outer handler, which tracks
                        // it once more and builds the final message.
                        if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                            throw ex;
                    }
                }
                catch (Exception exception)
                {
                    // For example, an exception Boom with no inner exception gives: An error has
                    // occurred. The error is "Boom".
                    string message = "An error has occurred. The error is \"" + exception.Message + "\"";
                    if (exception.InnerException != null && exception.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + exception.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", message, context);
                    if (this.StopOnError == Enum.GetName(typeof(YesNoEditor.YesNo), YesNoEditor.YesNo.Yes))
                        throw new Exception(message);
                }
            }
        }

    }
}
