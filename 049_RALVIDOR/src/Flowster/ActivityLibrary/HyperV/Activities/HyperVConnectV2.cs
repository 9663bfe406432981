/*
 * Opens or prepares a WMI connection to a Hyper-V host and publishes it as Output, which other
 * Hyper-V activities take as their connection argument. Execute first decrypts the password with
 * Decrypt.TripleDES and a key from Globals. It reads that password from PasswordBinding when the
 * binding yields a value, and otherwise from the Password property. With Persistable blank or
 * False, it connects a ManagementScope at once and outputs the scope, or null if it ends up
 * unconnected. Any other Persistable value connects nothing. It outputs a PersistanceConnection
 * instead, which holds the host, authority, username and the password encrypted again.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Windows.Data;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;

using System.Activities.Presentation;

using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Hyper-V")]
    [CustomDescription("Connects to a Hyper-V Host.The Output of this activity should be used as Input for all Connection parameters used for all activities found under this category")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [Designer(typeof(HyperVConnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVConnectV2 : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// A new activity defaults to the ntlmdomain: authority prefix and a non-persistent
        /// connection, so it takes the direct ManagementScope branch unless the designer changes
        /// it.
        /// </summary>
        public HyperVConnectV2()
        {
            this.authority = "ntlmdomain:";
            this.Persistable = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }
        #endregion

        #region Parameters

        /// <summary>
        /// The value is passed whole to ManagementScope as its path, so it must include the
        /// namespace as in the examples, not just the machine name or address.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Hostname or IP"), Description("Hostname or IP address of target machine - example: \"\\\\10.10.10.10\\root\\virtualization\\v2\" or \"\\\\ServerName\\root\\virtualization\\v2\"")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> hostName { get; set; }
        
        [DefaultValue(""), Category("Parameters"), DisplayName("Persistance"), RequiredArgument, Description("Enable this parameter in order to serialize activities for persistance"), Browsable(true)]
        [ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string Persistable { get; set; }

        /// <summary>
        /// Handed unchanged to ConnectionOptions.Authority in the direct branch and copied into
        /// PersistanceConnection in the other; a blank value is allowed.
        /// </summary>
        [DefaultValue("ntlmdomain:"), Category("Parameters"), DisplayName("Authority"), Description("Leave the default value for this parameter or blank if no authority is required")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> authority { get; set; }
        
        [DefaultValue(""), Category("Parameters"), DisplayName("Username"), Description("Enter Username for the user to query to the remote computer")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }
        
        /// <summary>
        /// Stored in encrypted form; Execute decrypts it with the same Globals key that is used for
        /// PasswordBinding.
        /// </summary>
        [Description("Enter the password for the username provided"), Category("Parameters"), Browsable(true), DisplayName("Password"), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }
        
        [Description("Bind to a variable containing the encrypted password for the HyperV. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"), Category("Parameters"), Browsable(true), DisplayName("Password Binding"), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> PasswordBinding { get; set; }
        
        [Category("Read-Only Output"), DisplayName("Connection"), Description("Outputs a Hyper-V connection. The Output parameter should be used as Input for all Connection parameters of the activities found under HyperV category")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }
        
        #endregion

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string dpass = "";

                    // PasswordBinding wins whenever it yields a non-null string, even an empty
                    // one; only a null value falls back to the Password property.
                    if (PasswordBinding.Get(context) == null)
                    {
                        dpass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        dpass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // For example, Persistable set to True, or to any text other than blank or the
                    // False value, goes to the PersistanceConnection branch below.
                    if (string.IsNullOrWhiteSpace(this.Persistable) || this.Persistable == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString())
                    {
                        ConnectionOptions connection = new ConnectionOptions();
                        connection.Username = username.Get(context);
                        connection.Authority = authority.Get(context);
                        connection.Password = dpass.ToString();

                        ManagementScope scope = new ManagementScope(hostName.Get(context), connection);
                        // Connect reports failures such as a wrong namespace path or bad
                        // credentials by throwing, which sends control to the catch block instead
                        // of the null-output branch below.
                        scope.Connect();


                        if (scope.IsConnected)
                        {
                            TrackData("", "Connected to HyperV ...", context);
                            // The output is the live ManagementScope object itself; later
                            // activities pass it to Helper.PersistanceConnectionCheck to get a
                            // scope back.
                            Output.Set(context, scope);
                        }
                        else
                        {
                            Output.Set(context, null);
                        }

                        // Tracking repeats the IsConnected check so that the tracked text matches
                        // which of the two Output values was set above.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            if (scope.IsConnected)
                                TrackData("Output", "Connection established", context);
                            else
                                TrackData("Output", "Connection could not be established", context);
                        }
                    }
                    else
                    {
                        PersistanceConnection pc = new PersistanceConnection();
                        pc.Authority = authority.Get(context);
                        pc.HostName = hostName.Get(context);
                        // The decrypted password is encrypted again with the same Globals key, so
                        // the output object never holds it in plain text.
                        pc.Password = Encrypt.TripleDES(dpass, Globals.GetString(Globals.lsb));
                        pc.Username = username.Get(context);

                        // No connection is tried on this branch, so wrong host or login data
                        // cannot fail here and only shows up when a later activity uses this
                        // object.
                        Output.Set(context, pc);
                    }
                }
                catch (Exception ex)
                {
                    // The first tracked line holds the full exception text including the stack.
                    // The second builds the shorter message that is rethrown when StopOnError is
                    // Yes. When StopOnError is not Yes, Output stays unset.
                    TrackData("", "Error" + ex?.ToString() + " - check hostname & login data.", context);
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }
        #endregion
    }
}
