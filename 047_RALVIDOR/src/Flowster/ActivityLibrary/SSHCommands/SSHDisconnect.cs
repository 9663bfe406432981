/*
 * Closes an SSH connection bundle for a server. The input is resolved through
 * Helper.CheckPersistanceConnection into a LinuxConnection. Unless IsBooted is true, the SSH and
 * SFTP clients are each disconnected and disposed when still connected, and then the input
 * argument is cleared. It differs from the storage disconnect only in that resolution step and in
 * reading SftpClient from the resolved object. Failures are tracked as "Cannot disconnect" and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands
{
    /// <summary>
    /// Toolbox entry under the server path, sharing the disconnect designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Linux disconnect")]
    [CustomDescriptionAttribute("Linux disconnect")]
    [ActivityTreePath("Flowster Solutions/UNIX Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.LinuxDisconnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class SSHDisconnect : RALVIDORActivityBase
    {
        public SSHDisconnect()
        { }

        /// <summary>
        /// Object-typed so it can bind to a connect activity's Output; its value goes through the
        /// helper before use.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SSH connection")]
        [Browsable(true)]
        [RequiredArgument()]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> InputConnection { get; set; }


        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolved once, and both clients are read from this same resolved object.
                    RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.LinuxConnection linuxConnection = RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));
                    SshClient sshClient = linuxConnection.SshClient;
                    // When IsBooted is true, the clients are left alone and "Connection already
                    // closed" is tracked regardless of TrackOutputs.
                    if (linuxConnection.IsBooted == false)
                    {
                        // Clients that are null or not connected are skipped.
                        if ((sshClient != null && sshClient.IsConnected))
                        {
                            sshClient.Disconnect();
                            sshClient.Dispose();
                        }

                        SftpClient sftpClient = linuxConnection.SftpClient;
                        if ((sftpClient != null && sftpClient.IsConnected))
                        {
                            sftpClient.Disconnect();
                            sftpClient.Dispose();
                        }

                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Output", "Disconnected", context);
                    }
                    else
                        this.TrackData("Output", "Connection already closed", context);

                    // The argument value is cleared after either branch, but only when it is not
                    // null.
                    if (InputConnection.Get(context) != null)
                        InputConnection.Set(context, null);

                }
                catch (Exception ex)
                {
                    // The exception text is not tracked. The exception is rethrown only when
                    // StopOnError is Yes.
                    this.TrackData("Output", "Cannot disconnect", context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw ex;
                }
            }
        }
    }
}
