/*
 * Opens an SSH session to a Galdalor server and passes it on to later activities in the workflow.
 * Execute reads the server, port and username arguments. It takes the encrypted password from the
 * bound argument, or from the Password property if that argument is null, and decrypts it. It then
 * connects an SshClient with a ten-second timeout. The connected client and the decrypted password
 * are wrapped in a GaldalorConnection and written to the session output, which the disconnect and
 * LUN activities cast back and use to run their commands. Failures are recorded through TrackData
 * instead of stopping the workflow.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Net;
using Renci.SshNet;
using Cryptography = RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To GaldaLor")]
    [CustomDescription("Connects to the specified Galdalor account and outputs a Galdalor client connection")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers.ConnectionDesigner))]
    public sealed class GaldaLorConnection : RALVIDORActivityBase
    {
        public GaldaLorConnection() : base()
        {
        }

        [Category("Parameters")]
        [DisplayName("Server")]
        [RequiredArgument]
        [Description("Enter the Galdalor Server Ip or name")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IPAddress
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [RequiredArgument]
        [Description("Enter the Galdalor Username")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Port")]
        [RequiredArgument]
        [Description("Enter the Galdalor Port. e.g. 9080")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> Port
        { get; set; }

        /// <summary>
        /// Stored as a plain string rather than a workflow argument, so its value is fixed in the
        /// designer. Execute reads it only when PasswordBinding yields null, and then decrypts it
        /// the same way as a bound value.
        /// </summary>
        [Category("Parameters")]
        [System.ComponentModel.DisplayName("Password")]
        [System.ComponentModel.Description("Enter the password for the Galdalor account")]
        [System.ComponentModel.Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [System.ComponentModel.Browsable(true)]
        public string Password
        { get; set; }

        /// <summary>
        /// Checked first at run time: any non-null value, even an empty string, takes precedence
        /// over the Password property.
        /// </summary>
        [Category("Parameters")]
        [System.ComponentModel.DisplayName("Password Binding")]
        [System.ComponentModel.Description("Bind to a variable containing the encrypted password for the Galdalor. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [System.ComponentModel.Browsable(true)]
        public InArgument<String> PasswordBinding
        { get; set; }

        //
        //--Outputs
        //
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a Galdalor connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under Galdalor category.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> session
        { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other switches are compared with the text of YesNoEditor.YesNo.Yes,
            // so any other value skips the activity and leaves session unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Every exception from reading arguments, decrypting or connecting lands in
                    // the inner catch, where it is only tracked; the workflow continues and
                    // session gets no new value.
                    try
                    {
                        String strPassword = "";

                        string sIp = IPAddress.Get(context);

                        if (PasswordBinding.Get(context) == null)
                        {
                            strPassword = Password;
                        }
                        else {
                            strPassword = PasswordBinding.Get(context);
                        }

                        // Both password sources pass through TripleDES decryption, with the second
                        // argument taken from Classes.Globals.GetString, so the Password property
                        // must also hold encrypted text.
                        strPassword = Cryptography.Decrypt.TripleDES(strPassword, Classes.Globals.GetString(Classes.Globals.lsb));

                        var serverSshClient = new SshClient(IPAddress.Get(context), Port.Get(context), Username.Get(context), strPassword);
                        // The ten-second limit is set before Connect, so it bounds how long an
                        // unreachable host can hold up the activity.
                        serverSshClient.ConnectionInfo.Timeout = new TimeSpan(0, 0, 10);
                        serverSshClient.Connect();

                        // The wrapper is built only after Connect returns, so session is written
                        // only for a connected client; the wrapper also carries the decrypted
                        // password next to the client.
                        Classes.GaldalorConnection galdalorConnection = new Classes.GaldalorConnection();

                        galdalorConnection.SshClient = serverSshClient;
                        galdalorConnection.Password = strPassword;
                        session.Set(context, galdalorConnection);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Connection to the specified Galdalor account has been completed successfully", "done", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception message goes in the first TrackData argument and a fixed
                        // status text in the second; StopOnError is not consulted here.
                        TrackData(ex.Message, "Connection could not be established", context);
                    }
                }
                catch (Exception ex)
                {
                    // Reached only if code in the inner catch itself throws, such as TrackData. It
                    // formats the message, appends the inner exception's full ToString text when
                    // present, tracks it, and rethrows it as a new Exception when StopOnError is
                    // Yes.
                    string sErrorMessage = @"An error has occurred. The error is ""{0}""";
                    string sInnerErrorMessage = @"Additional error info: ""{0}""";

                    string error = string.Format(sErrorMessage, ex.Message.ToString());
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\n" + string.Format(sInnerErrorMessage, ex.InnerException.ToString());
                    }

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
