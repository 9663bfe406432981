/*
 * Logs in to a VMware host's SDK endpoint and publishes the result as the connection object that
 * the other VMware activities take through their Connection argument. Execute turns the host name
 * into a full endpoint URL, decrypts the password, constructs VMwareSVC.Connect and calls Login;
 * only after that is Output set. With Persistable off, Output wraps the logged-in Connect object.
 * With it on, Output carries the URL, user name and a re-encrypted password instead. Errors follow
 * the shared pattern: tracked, and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using ComponentModel = System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [CustomDescription("Connects to a VMware Host.The Output of this activity should be used as Input for all Connection parameters used for all activities found under VMware directory")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ShowInToolbox(false)]
    [ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMwareConnectDesigner))]
    [ComponentModel.DisplayName("Connect to host")]
    public sealed class VMwareConnect : RALVIDORActivityBase
    {
        public VMwareConnect()
        {
            // New instances default to UseSecure "True", meaning https when the host has no
            // scheme, and Persistable "False", meaning a live-connection output. Both are enum
            // ToString values, which Boolean.Parse and the comparison in Execute accept.
            this.UseSecure = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Host Name")]
        [ComponentModel.Description("Enter Host name or IP address of target machine")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> hostName { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time. Null, blank or
        /// exactly "False" selects the live-connection output. Because the comparison is
        /// case-sensitive, any other value, even "false", selects the stored-details output.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Persistance")]
        [ComponentModel.Description("Enable this parameter in order to serialize activities for persistance")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String Persistable { get; set; }

        /// <summary>
        /// Read only when hostName carries no scheme. Boolean.Parse accepts true or false in any
        /// letter case; any other text throws FormatException, which the catch block reports.
        /// </summary>
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Use Secure")]
        [ComponentModel.Description("Choose whether to use secure communication ('https') or standard ('http')")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String UseSecure { get; set; }

        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Username")]
        [ComponentModel.Description("Enter the Username for the user to query to the remote computer")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// Holds ciphertext rather than clear text, since Execute always passes it through
        /// Decrypt.TripleDES. It is used only when PasswordBinding evaluates to null.
        /// </summary>
        [ComponentModel.Description("Enter the password for the user to query to the remote computer. If querying the local computer this property is ignored")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.Browsable(true)]
        [ComponentModel.DisplayName("Password")]
        [ComponentModel.Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever its value is non-null, even if empty. Its value
        /// must also be encrypted, because it goes through the same Decrypt.TripleDES call.
        /// </summary>
        [ComponentModel.Description("Bind to a variable containing the encrypted password for the remote computer. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.Browsable(true)]
        [ComponentModel.DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Holds either a Connection wrapping the logged-in VMwareSVC.Connect or a
        /// PersistanceConnection, depending on Persistable. The other VMware activities hand this
        /// object to Utils.PersistanceConnectionCheck.
        /// </summary>
        [ComponentModel.Category("Read-Only Output")]
        [ComponentModel.DisplayName("Connection")]
        [ComponentModel.Description("Outputs a VMware connection. The Output of this activity should be used as Input for all Connection parameters used for all activities found under VMware directory")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Output { get; set; }

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Check to see if this Activity is disabled
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string myURL = hostName.Get(context);

                    if (!myURL.StartsWith("https://"))
                        if (!myURL.StartsWith("http://"))
                        {
                            if (Boolean.Parse(this.UseSecure))
                                myURL = "https://" + myURL;
                            else
                                myURL = "http://" + myURL;
                        }
                    // Runs after the scheme step, so it checks the final string. A URL that
                    // already ends in /sdk is left as is.
                    if (!myURL.EndsWith("/sdk"))
                        myURL = myURL + "/sdk";

                    string password = "";
                    // Only a null binding falls back to Password. The key comes from
                    // Globals.GetString, and the same key re-encrypts the password for the
                    // persisted output below.
                    if (PasswordBinding.Get(context) == null)
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

                    // Login is a separate call after construction. If it throws, Output is never
                    // set and the error goes to the catch block.
                    var conn = new VMwareSVC.Connect(myURL, username.Get(context), password);

                    // Both progress messages around Login are tracked only when TrackOutputs is
                    // "Yes".
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("", "Connection initialized", context);

                    conn.Login();

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("", "Login successful", context);

                    string fullAddress = myURL;
                    string address = myURL.Substring(myURL.IndexOf("//") + 2).Replace("/sdk", "");

                    int httpsPosition = myURL.IndexOf("https");

                    // IsNullOrWhiteSpace makes a null or blank Persistable take the
                    // live-connection branch, just as "False" does.
                    if (String.IsNullOrWhiteSpace(this.Persistable) || this.Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {  // Normal execution if persistance is not enabled
                        var parentConnection = new Connection(conn);

                        Output.Set(context, parentConnection);
                    }
                    else
                    {   // If sequence is persistable, store the connection details instead of the actual connection
                        // This output holds no reference to the Connect object logged in above.
                        // Later activities receive only the URL, user name and encrypted password.
                        var parentConnection = new PersistanceConnection();
                        parentConnection.Address = myURL;
                        parentConnection.Username = username.Get(context);
                        // The decrypted password is encrypted again with the same Globals key, so
                        // the stored value is in the same form Decrypt.TripleDES accepted.
                        parentConnection.Password = Encrypt.TripleDES(password, Globals.GetString(Globals.lsb));

                        Output.Set(context, parentConnection);
                    }

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("Output", Output.Get(context).ToString(), context);
                }
                catch (Exception errorException)
                {
                    // Combines the outer Message with any non-empty inner exception text, tracks
                    // it, and rethrows a new Exception only when StopOnError is "Yes".
                    string errorMessage = "An error has occurred. The error is \"" + errorException.Message.ToString() + "\"";

                    if (errorException.InnerException != null)
                        if (errorException.InnerException.ToString().Length > 0)
                            errorMessage += "\nAdditional error info: \"" + errorException.InnerException.ToString() + "\"";

                    base.TrackData("", errorMessage, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion
    }
}
