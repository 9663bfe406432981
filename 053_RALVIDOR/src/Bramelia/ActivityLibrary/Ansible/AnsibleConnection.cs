/*
 * Builds a credentials object for reaching an Ansible host over SSH and publishes it as the
 * activity's output, without opening any connection itself. When the activity is enabled, Execute
 * decrypts the password and reads host, port, timeout and username from the workflow context. It
 * then sets Output to an AnsibleConnectionCredentials. The password comes from the bound argument
 * when that yields a value, else from the designer-set Password. Failures are written through
 * TrackData and rethrown only when StopOnError is Yes. Enabled, TrackOutputs and StopOnError are
 * compared as strings against the YesNo editor's Yes value.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.LinuxDisconnectDesigner))]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePath("Flowster Solutions/Ansible")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
    [DisplayName("Connect to Ansible")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescription("Connects to ansible host")]
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolbox(false)]
    public sealed class AnsibleConnection : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Port 22 and timeout 60 are assigned as literals converted to InArgument&lt;int&gt;, so a
        /// workflow that never sets them still gets these values at run time.
        /// </summary>
        public AnsibleConnection()
        {
            SSHPort = 22;
            SSHTimeout = 60;
        }
        [Description("Enter Username to connect to the SSH Ansible host")]
        [Category("Parameters")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DisplayName("Username")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Held as a plain string rather than an InArgument, so it is fixed at design time. Execute
        /// expects it to hold TripleDES-encrypted text and decrypts it with the same key used for
        /// PasswordBinding.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever its run-time value is non-null; an empty string
        /// still counts as bound and is passed to decryption.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Host name / IP address")]
        [Description("Enter DNS name or IP address of the SSH host")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SSH Port")]
        [Description("Enter the SSH port")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHPort { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("SSH Timeout")]
        [Description("Enter the SSH timeout (default 60 seconds)")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<int> SSHTimeout { get; set; }


        // Output Arguments
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Output of Ansible connection")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        /// <summary>
        /// Only reads arguments and builds an object; no network call happens here, so a wrong host
        /// or password is not detected by this activity.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
    {

        // When Enabled is anything other than Yes, the activity does nothing and Output is left
        // unset.
        if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
        {
            try
                {
                    string strPassword = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Any exception from decryption reaches the outer catch, because it
                        // happens before the inner try.
                        strPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        strPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    
                    try
                    {
                        // The password is stored here already decrypted, so whatever reads Output
                        // receives it as plain text. TimedOut receives the SSHTimeout value.
                        AnsibleConnectionCredentials outputCred = new AnsibleConnectionCredentials()
                        {
                            Host = Hostname.Get(context),
                            Port = SSHPort.Get(context),
                            TimedOut = SSHTimeout.Get(context),
                            Password = strPassword,
                            Username = Username.Get(context)
                        };

                        // Output is set before tracking, so if tracking then fails the credentials
                        // are still published even though the inner catch logs an error.
                        Output.Set(context, outputCred);

                        // Only the word Connected is tracked, never the credential values
                        // themselves.
                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Output", "Connected", context);

                    }
                    catch (Exception ex)
                    {
                        TrackData("", "Error: " + ex.Message, context);
                        String strErrorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                        // Inner exception text is appended only when present and non-empty; its
                        // ToString includes the stack trace.
                        if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                            strErrorInfo = strErrorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        TrackData("", strErrorInfo, context);
                        // When StopOnError is not Yes, the failure is only logged and the workflow
                        // continues, with Output possibly unset.
                        if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            throw new Exception(strErrorInfo);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Besides decryption failures, this also catches the exception thrown by the
                    // inner handler when StopOnError is Yes. Such an error is therefore tracked
                    // again and its message wrapped a second time.
                    TrackData("", "Error: " + ex.Message, context);
                    String strErrorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strErrorInfo = strErrorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", strErrorInfo, context);
                    // Rethrowing here ends the activity with a plain Exception carrying the
                    // composed message; the original exception is not attached as InnerException.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strErrorInfo);
                    }
                }
        }


        }
    }

}
