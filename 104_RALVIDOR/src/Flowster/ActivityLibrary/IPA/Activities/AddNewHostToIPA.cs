/*
 * Adds a host to IPA by running an external program whose command line carries a JSON-RPC host_add
 * request. Execute decrypts the password, taking the bound PasswordBinding value when it is
 * non-null and the Password property otherwise. It passes the password and the user values through
 * EscapeArgumentValue, then formats them with the connection's Hostname and the CookieIPA path
 * into one argument string. The program to run is the FilePath of the IPAConnection given in
 * Connection, and its exit code, standard output and standard error become the three outputs.
 * DisconnectFromIPA deletes the same cookie file.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Diagnostics;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

using RALVIDOR.Flowster.ActivityLibrary.Windows.Classes;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.IPA.Classes;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.IPA.Designers;
using System.Text;

namespace RALVIDOR.Flowster.ActivityLibrary.IPA.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add new host To IPA")]
    [CustomDescriptionAttribute("Adds a new host to IPA")]
    [ActivityTreePathAttribute("Flowster Solutions/IPA")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(AddIPAObject))]
    public sealed class AddNewHostToIPA : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts the wait at 20 seconds; Execute turns this into milliseconds for WaitForExit.
        /// </summary>
        public AddNewHostToIPA()
        {
            Timeout = 20;
        }

        /// <summary>
        /// Holds the password in encrypted form; Execute decrypts it only when PasswordBinding
        /// evaluates to null.
        /// </summary>
        [Description("Enter the password for the new host created")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Must evaluate to an IPAConnection. Execute casts it to read Hostname, used for the
        /// referer header and the request URL, and FilePath, the program to run. A null or any
        /// other type throws inside the try and is handled by the catch.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Input connection from ConnectToIPA activity")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Connection { get; set; }

        /// <summary>
        /// A non-null value here takes precedence over Password and is decrypted with the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the IPA new host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Sent as ip_address in the request options after escaping.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("IPAddress")]
        [Description("Enter the IPAddress for the host")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPAddress { get; set; }

        /// <summary>
        /// Becomes the only item of the first params list, e.g. myIpaHost gives params
        /// [["myIpaHost"], {...}].
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host name")]
        [Description("Enter the new host name for IPA host e.g. myIpaHost")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [DefaultValue(2)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Enter the number of seconds to wait for the Command to execute.")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> Timeout { get; set; }

        /// <summary>
        /// Receives the program's exit code as text; it is set only when no exception occurs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the IPA ExitCode as a String")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the IPA Output Result ")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputResult { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Error")]
        [Description("Outputs the IPA Output Error as a String")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputError { get; set; }

        /// <summary>
        /// Returns the path of IPACookie.cookie in Flowster Solutions\Flowster Studio\Designer
        /// under the common application data folder, or an empty string if building it throws. The
        /// same path is passed to both -c and -b.
        /// </summary>
        private static string CookieIPA()
        {
            try
            {
                string _pathIPA = Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", @"Flowster Studio", "Designer", "IPACookie.cookie" });
                return _pathIPA;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Makes a value fit to sit inside a JSON string that is itself inside a double-quoted
        /// command-line argument. Null and empty come back unchanged, and string.Format then writes
        /// null as nothing.
        /// </summary>
        private static string EscapeArgumentValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            StringBuilder json = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '\\' || c == '"')
                {
                    json.Append('\\').Append(c);
                }
                else if (c < ' ')
                {
                    json.Append("\\u").Append(((int)c).ToString("x4"));
                }
                else
                {
                    json.Append(c);
                }
            }
            // The second pass applies the Windows command-line quoting rule, where backslashes
            // only matter when a quote follows them. Runs of backslashes are therefore counted and
            // written out once the next character is known.
            StringBuilder result = new StringBuilder();
            int backslashes = 0;
            foreach (char c in json.ToString())
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (c == '"')
                {
                    // A quote after n backslashes needs 2n+1 of them so the parser yields n
                    // backslashes and a literal quote. For example, a"b is a\"b after the first
                    // pass and a\\\"b here, which the program receives as a\"b, the JSON form of
                    // a"b.
                    result.Append('\\', backslashes * 2 + 1).Append('"');
                }
                else
                {
                    result.Append('\\', backslashes).Append(c);
                }
                backslashes = 0;
            }
            // Trailing backslashes are doubled because the format string puts \" right after the
            // value. n trailing backslashes become 2n, and that extra one makes 2n+1 before the
            // quote, which parses back to n backslashes and a literal quote.
            result.Append('\\', backslashes * 2);
            return result.ToString();
        }

        /// <summary>
        /// Does nothing unless Enabled is Yes; every failure inside is routed to the catch below.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string _strOutput = string.Empty;
                    string _strOutputError = string.Empty;
                    string _decryptpassword = "";
                    // An unbound or null PasswordBinding falls back to the Password property.
                    if (PasswordBinding.Get(context) == null)
                    {
                        _decryptpassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else 
                    {
                        _decryptpassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                  
                    // Doubled braces in the format give literal JSON braces. {0} fills both the
                    // referer header and the start of the URL, which is Hostname followed by
                    // /session/json, and {1} is the cookie file for both -c and -b. The body's
                    // version is fixed at 2.112.
                    string _Arguments = string.Format("-v -H referer:\"{0}\" -H \"Content-Type:application/json\" -H \"Accept:application/json\" -c \"{1}\" -b \"{1}\" -d \"{{\\\"id\\\": 0, \\\"method\\\": \\\"host_add\\\", \\\"params\\\": [[\\\"{2}\\\"],{{\\\"all\\\": false, \\\"force\\\": false, \\\"ip_address\\\": \\\"{3}\\\", \\\"no_members\\\": false, \\\"no_reverse\\\": false, \\\"random\\\": false, \\\"raw\\\": false, \\\"userpassword\\\": \\\"{4}\\\", \\\"version\\\": \\\"2.112\\\"}}]}}\" \"{0}/session/json\""
                        , ((IPAConnection)Connection.Get(context)).Hostname,CookieIPA(),EscapeArgumentValue(Hostname.Get(context)),EscapeArgumentValue(IPAddress.Get(context)),EscapeArgumentValue(_decryptpassword));
                    
                    // Converts seconds to milliseconds, e.g. 20 becomes 20000.
                    int _intTimeout = Timeout.Get(context);
                    _intTimeout = _intTimeout * 1000;
                    // proc0 only carries the StartInfo; Process.Start creates the separate Process
                    // object that is read and closed below.
                    Process proc0 = new Process();
                    proc0.EnableRaisingEvents=false;
                    proc0.StartInfo.FileName = ((IPAConnection)Connection.Get(context)).FilePath;
                    proc0.StartInfo.CreateNoWindow = true;
                    // Shell execution must be off for Process to redirect the output streams.
                    proc0.StartInfo.UseShellExecute = false;
                    proc0.StartInfo.RedirectStandardError = true;
                    proc0.StartInfo.RedirectStandardOutput = true;
                    proc0.StartInfo.Arguments = _Arguments;


                    Process proc = Process.Start(proc0.StartInfo);

                    _strOutput = proc.StandardOutput.ReadToEnd();
                    _strOutputError = proc.StandardError.ReadToEnd();

                    proc.WaitForExit(_intTimeout);
                    // If the program is still running when the wait ends, reading ExitCode throws
                    // and the catch reports it.
                    int _intExitCode = proc.ExitCode;
                    proc.Close();

                    Output.Set(context, _intExitCode.ToString());
                    OutputResult.Set(context, _strOutput);
                    OutputError.Set(context, _strOutputError);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("OutputExitCode", _intExitCode.ToString(), context);
                        TrackData("Output", _strOutput, context);
                        TrackData("OutputError", _strOutputError, context);
                    }
                }
                catch (Exception ex)
                {
                    // Tracks the bare message, then a longer one that adds the inner exception's
                    // text when there is one.
                    TrackData("", "Error: " + ex.Message, context);
                    string _strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            _strError = _strError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    TrackData("", _strError, context);
                    // When StopOnError is not Yes, the failure is only tracked and the outputs
                    // stay unset, so the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_strError);
                    }
                }
            }
        }
    }
}
