/*
 * Logs in to a web host from a workflow activity by running curl as a child process that POSTs the
 * username and a decrypted password, form-encoded, to the host's session/login_password path.
 * Session cookies are written to and read from one fixed file under the common application data
 * folder. The exit code, standard output and standard error come back through out arguments, along
 * with a connection object holding the host and curl path for later activities. Nothing runs
 * unless Enabled is Yes, and errors are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Diagnostics;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Windows.Data;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel.Design;

namespace RALVIDOR.Flowster.ActivityLibrary.IPA.Activities
{
    /// <summary>
    /// These attributes attach the designer, toolbox icon, display name and tree path under which
    /// the activity is offered in the workflow designer.
    /// </summary>
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.IPA.Designers.ConnectToIPA))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To IPA")]
    [CustomDescriptionAttribute("Connects to IPA")]
    [ActivityTreePath("Flowster Solutions/IPA")]
    [ShowInToolbox(true)]

    public sealed class ConnectToIPA : RALVIDORActivityBase
    {

        public ConnectToIPA() : base()
        {

        }

        #region Properties
        //Input Properties Below

        /// <summary>
        /// A string Password
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// An argument that defines the Password
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// An argument that defines the Username
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the  username for IPA host e.g MyIPAUser")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// An Argument that defines the curl.exe File Path
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Curl Path")]
        [Description("Enter the path of the curl.exe")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> CurlFilePath { get; set; }

        /// <summary>
        /// An argument that defines the IPA hostname
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host URL")]
        [Description("Enter the host url for IPA host e.g. https://myIpaHost.local/ipa")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// An argument that defines the connections timeout
        /// </summary>
        [DefaultValue(2)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Enter the number of seconds to wait for the Command to execute.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> Timeout { get; set; }

        //Output Properties Below (Note that all properties should have a Category attribute as well)

        /// <summary>
        /// An argument that defines the ExitCode
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the IPA ExitCode as a String")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// An argument that defines the output informatino
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Connection")]
        [Description("Outputs the IPA connection object")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> OutputConnection { get; set; }

        /// <summary>
        /// An argument that defines the output resulr 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the IPA Output Result ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputResult { get; set; }

        /// <summary>
        /// An argument that defines the output error
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Error")]
        [Description("Outputs the IPA Output Error as a String")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputError { get; set; }


        #endregion

        #region Methods

        //Methods Below

        private static string CookieIPA()
        {
            // If the common application data folder can't be resolved, an empty path is returned,
            // and curl then receives an empty cookie file name for both -c and -b.
            try
            {
                // Every run uses this same file for writing cookies (-c) and sending them back
                // (-b), so cookies persist between runs on the same machine.
                return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "IPACookie.cookie");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Runs synchronously on the workflow thread and blocks until curl's output streams close.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled holds the enum name as a string, so it is compared against "Yes". Any other
            // value skips the whole body and leaves every out argument unset.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    System.DateTime StartDate = DateTime.Now;

                    string outputMessage = string.Empty;
                    string outputErrorMessage = string.Empty;
                    string _Password="";

                    // A bound value takes priority; only when it evaluates to null is the
                    // designer-entered Password used. Both values are decrypted with the same key.
                    if (PasswordBinding.Get(context) == null)
                    {
                        _Password = Decrypt.TripleDES(Password,RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb)); 
                    }
                    else
                    {
                        _Password = Decrypt.TripleDES(PasswordBinding.Get(context),RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.Windows.Classes.Globals.lsb));
                    }

                    // The host is placed inside double quotes in the curl command line, so
                    // embedded quotes are backslash-escaped (a"b becomes a\"b). A null host
                    // becomes empty.
                    string _Hostname = (Hostname.Get(context) ?? string.Empty).Replace("\"", "\\\"");
                    string _Arguments = string.Format("-v -H referer:\"{0}\" -H \"Content-Type:application/x-www-form-urlencoded\" -H \"Accept:text/plain\" -c \"{1}\" -b \"{1}\" --data \"user={2}&password={3}\" -X POST \"{0}/session/login_password\"", _Hostname, CookieIPA(), Uri.EscapeDataString(Username.Get(context) ?? string.Empty), Uri.EscapeDataString(_Password ?? string.Empty));

                    // Timeout is given in seconds and WaitForExit takes milliseconds, so the
                    // default of 2 becomes 2000.
                    int Timeout100ms = Timeout.Get(context) * 1000;

                    // UseShellExecute must be false for the output streams to be redirected.
                    Process P = Process.Start(new ProcessStartInfo(CurlFilePath.Get(context), _Arguments)
                    {
                        CreateNoWindow = true,
                        UseShellExecute = false,
                        RedirectStandardError = true,
                        RedirectStandardOutput = true,
                    });

                    //get terminal results
                    var errorReader = P.StandardError.ReadToEndAsync();
                    // Standard error is drained asynchronously while standard output is read to
                    // its end. If both were read one after another, curl could block on a full
                    // error pipe while this code waited on standard output.
                    outputMessage = P.StandardOutput.ReadToEnd();
                    outputErrorMessage = errorReader.Result;

                    // By this point both streams have closed. If curl still hasn't exited within
                    // the timeout, reading ExitCode throws InvalidOperationException, which the
                    // catch below handles.
                    P.WaitForExit(Timeout100ms);
                    int ExitCode = P.ExitCode;
                    P.Close();

                    // This is curl's own exit status, not the login outcome. A server that rejects
                    // the credentials can still give 0, and its reply appears in OutputResult.
                    Output.Set(context, ExitCode.ToString());
                    OutputResult.Set(context, outputMessage);
                    OutputError.Set(context, outputErrorMessage);
                    // Carries the raw host value as bound, not the quote-escaped copy used on the
                    // command line.
                    OutputConnection.Set(context, new Classes.IPAConnection()
                    {
                        Hostname = Hostname.Get(context),
                        FilePath = CurlFilePath.Get(context)
                    });
                    //track any outputs
                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        // The exit code, standard output and standard error are recorded only when
                        // output tracking is switched on.
                        TrackData("OutputExitCode", ExitCode.ToString(), context);
                        TrackData("Output", outputMessage, context);
                        TrackData("OutputError", outputErrorMessage, context);
                    }

                    System.DateTime EndDate = DateTime.Now;

                    // Each line takes a single component of the TimeSpan, not its total. An
                    // elapsed time of 1.25 s gives 0.25 here and 1 on the next line.
                    double IntervalMilliseconds = (EndDate - StartDate).Milliseconds / 1000.0;
                    double IntervalSeconds = (EndDate - StartDate).Seconds;
                }
                catch (Exception ex)
                {
                    // The bare message is tracked first, then a fuller message that adds the inner
                    // exception's text when there is one.
                    TrackData("", "Error: " + ex.Message, context);
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        errorMessage += "\nAdditional error info: \""
                            + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMessage, context);

                    // Otherwise the exception is swallowed and the workflow goes on, with the out
                    // arguments left unset from the point where the failure occurred.
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

        #endregion
    }
}
