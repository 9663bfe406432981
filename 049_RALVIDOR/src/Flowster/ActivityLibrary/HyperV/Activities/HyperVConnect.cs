/*
 * Builds the connection object that the other Hyper-V activities take as their connection input.
 * Execute first recovers the plain password by decrypting either the bound PasswordBinding value
 * or the designer-set Password. It then branches on Persistable. When that is "True", it outputs a
 * PersistanceConnection carrying host, authority, username and a re-encrypted password, without
 * contacting the host. Otherwise it opens a WMI ManagementScope to the given namespace path and
 * outputs that connected scope. Failures are always tracked, and rethrown only when StopOnError is
 * "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management;
using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Hyper-V")]
    [CustomDescription("Connects to a Hyper-V Host." +
        "The Output of this activity should be used as Input for all Connection parameters used for all activities found under this category")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(HyperVConnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVConnect : RALVIDORActivityBase
    {

        /// <summary>
        /// Sets defaults that the designer or a loaded workflow can override. The authority starts
        /// as the NTLM prefix and Persistable as "True", so a new instance takes the persistable
        /// branch in Execute unless that is changed.
        /// </summary>
        public HyperVConnect()
        {
            #region defaultvalueassignment
            // A string assigned to an InArgument<string> becomes a literal argument through the
            // implicit conversion.
            this.authority = "ntlmdomain:";
            // Stored as the enum member's name, which is the exact string Execute compares
            // against.
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            #endregion
        }

        #region Activity properties

        #region Parameters

        /// <summary>
        /// In the live branch this is used as-is as the ManagementScope path, so it has to be a
        /// full WMI namespace path as shown in the description, not a bare host name.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hostname or IP")]
        [Description("Hostname or IP address of target machine - example: \"\\\\10.10.10.10\\root\\virtualization\\\" or \"\\\\ServerName\\root\\virtualization\"")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> hostName { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so it is fixed at design time. Only the exact
        /// text "True" selects the persistable branch; any other text, including empty, opens a
        /// live connection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Persistance")]
        [Description("Enable this parameter in order to serialize activities for persistance")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.PropertyValueEditor, System.Activities.Presentation")]
        public string Persistable { get; set; }

        /// <summary>
        /// Goes to ConnectionOptions.Authority in the live branch and is copied into the
        /// PersistanceConnection otherwise. Blank means no authority is specified.
        /// </summary>
        [DefaultValue("ntlmdomain:")]
        [Category("Parameters")]
        [DisplayName("Authority")]
        [Description("Leave the default value for this parameter or blank if no authority is required")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> authority { get; set; }

        /// <summary>
        /// Passed through unchanged, including null. With no username, WMI connects as the identity
        /// of the running process.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter Username for the user to query to the remote computer")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> username { get; set; }


        /// <summary>
        /// Holds TripleDES ciphertext, not plain text. It is decrypted and used only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to any non-null value, even an
        /// empty string. It must be ciphertext under the same key.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the HyperV. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<string> PasswordBinding { get; set; }

        #endregion

        #region Output



        /// <summary>
        /// Typed as object because it carries either a PersistanceConnection or a connected
        /// ManagementScope, depending on Persistable. It stays unset when Enabled is not "Yes" or
        /// when an error is swallowed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Hyper-V connection. The Output parameter should be used as Input for all Connection parameters of the activities found under HyperV category")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public OutArgument<object> Output { get; set; }

        #endregion

        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the enum name. Any other value skips the whole activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    String sPass = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        // Both branches decrypt with the same key taken from Globals. Malformed
                        // ciphertext throws and lands in the catch block with Output unset.
                        sPass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        sPass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Nothing on this branch contacts the host, so a wrong host name or password
                    // is not detected by this activity.
                    if (!string.IsNullOrWhiteSpace(Persistable) && Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                    {
                        PersistanceConnection c = new PersistanceConnection();
                        c.Authority = authority.Get(context);
                        c.HostName = hostName.Get(context);
                        // The password is encrypted again rather than stored decrypted, so the
                        // object that may be serialized for persistence holds only ciphertext.
                        c.Password = Encrypt.TripleDES(sPass, Globals.GetString(Globals.lsb));
                        c.Username = username.Get(context);
                        Output.Set(context, c);
                    }
                    else
                    {
                        // The decrypted password is handed to WMI through ConnectionOptions
                        // together with username and authority.
                        ConnectionOptions myOptions = new ConnectionOptions();
                        myOptions.Username = username.Get(context);
                        myOptions.Authority = authority.Get(context);
                        myOptions.Password = sPass.ToString();
                        ManagementScope host = null;
                        host = new ManagementScope(hostName.Get(context), myOptions);
                        // Connect throws on an unreachable host, a bad namespace path or rejected
                        // credentials. Control then goes to the catch block before Output is set.
                        host.Connect();
                        if (host != null)
                        {
                            TrackData("", "Connected to HyperV ...", context);
                            Output.Set(context, host);
                            // The connection state is recorded under the "Output" key only when
                            // TrackOutputs is "Yes".
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (host.IsConnected)
                                {
                                    TrackData("Output", "Connected", context);
                                }
                                else
                                {
                                    TrackData("Output", "Connection could not be established", context);
                                }
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    // This first entry includes the full exception text with its stack trace. The
                    // entry below repeats the shorter message that may be thrown.
                    TrackData("", "Error" + ex.ToString() + " - check hostname & login data.", context);
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full text, not just its message, is appended on a new
                    // line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + msg, context);
                    // When StopOnError is not "Yes", the error is swallowed and the workflow
                    // continues with Output unset. Otherwise a new Exception carrying only the
                    // composed message is thrown, and the original exception type is lost.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                    
                }

            }

        }

        #endregion
    }
}
