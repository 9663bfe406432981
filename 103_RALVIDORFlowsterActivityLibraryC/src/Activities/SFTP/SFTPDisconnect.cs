/*
 * Ends an SFTP session that an earlier connection activity produced. The workflow argument is
 * resolved to a LinuxConnection, its SSH and SFTP clients are disconnected and disposed when still
 * connected, and the argument is then cleared. Nothing runs unless the Enabled property reads Yes.
 * Failures are tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Xml.Serialization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Activities.SFTP
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("SFTP disconnect")]
    [CustomDescription("SFTP disconnect")]
    [ActivityTreePath("Flowster Solutions/Communication/SFTP")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Communication.Designers.DisconnectFromFTPServerDesigner))]
    [ShowInToolbox(true)]
    sealed public class SFTPDisconnect : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public SFTPDisconnect()
        {

        }

        [Category("Parameters")]
        [DisplayName("Input")]
        [Description("SFTP connection")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> InputConnection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Classes.LinuxConnection con = Classes.Helper.CheckPersistanceConnection(InputConnection.Get(context));

                    SshClient sClient = con.SshClient;
                    // When IsBooted is set, the clients are left untouched and the outcome is
                    // tracked even if TrackOutputs is not Yes.
                    if (!con.IsBooted)
                    {
                        // The two clients are checked and closed independently, so a connection
                        // holding only one of them, or with one already dropped, still gets the
                        // other shut down.
                        if (sClient != null && sClient.IsConnected)
                        {
                            sClient.Disconnect();
                            sClient.Dispose();
                        }

                        SftpClient sftpClient = con.SftpClient;

                        if (sftpClient != null && sftpClient.IsConnected)
                        {
                            sftpClient.Disconnect();
                            sftpClient.Dispose();
                        }
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Output", "Disconnected", context);
                        }
                    }
                    else
                    {
                        this.TrackData("Output", "Connection already closed", context);
                    }

                    // Clearing the argument's value runs on both branches of the IsBooted check.
                    if (InputConnection.Get(context) != null)
                    {
                        InputConnection.Set(context, null);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure, including one from resolving the connection, is tracked as
                    // Cannot disconnect. The activity completes normally unless StopOnError is
                    // Yes.
                    base.TrackData("Output", "Cannot disconnect", context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
