/*
 * Downloads a XenServer VM object, such as a snapshot, given by UUID, to a local file. It gets a
 * session from the Connection input through HelperPersistance, builds an HTTP URL to the /export
 * handler on the address of the session's host with the session id and object UUID as query
 * values, and saves the response with WebClient.DownloadFile. Progress and errors are written
 * through TrackData, and the connection is passed to CloseConnection after a successful download.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Net;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [DisplayName("VMObject Export")]
    [CustomDescription("Exports a Virtual Machine Object (snapshot)")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(ExportVMObjectDesigner))]
    [ShowInToolbox(true)]
    public sealed class VMObjectExport : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Object UUID")]
        [Description("Enter Object UUID that will be exported")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> objectUUID { get; set; }

        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Path")]
        [Description("Enter full path name including file extension where you want the VM Object to be exported")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> fileFullPath { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>> cynotec = new System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>>();
                    System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>> all = new System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>>();
                    // The session must stay valid for the whole download, because the export
                    // handler authenticates using the session id placed in the URL below.
                    XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    String uriString = "http://" + XenAPI.Host.get_address(session, session.this_host) + "/export?session_id=" +
                                         session.uuid.ToString() + "&uuid=" + (objectUUID.Get(context)).ToString();
                    // The session id is replaced with *** before logging so the tracked text does
                    // not expose the live session identifier.
                    TrackData("", "executed url: " + uriString.Replace(session.uuid.ToString(), "***"), context);

                    TrackData("", "sending request to download..", context);

                    // The using block disposes the WebClient even if the download throws.
                    using (WebClient webClient = new WebClient())
                    {
                        Uri locationUri = new Uri(uriString);

                        // DownloadFile blocks until the whole export has been written to the given
                        // path, so Execute does not return during the transfer; network or file
                        // errors surface as exceptions in the catch.
                        webClient.DownloadFile(uriString, fileFullPath.Get(context));
                    }

                    // Only reached after the file has been fully written; a failed download skips
                    // this call.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (System.Exception exc)
                {
                    // The inner exception's full ToString, including its stack trace, is appended
                    // when present, as in the other Citrix activities.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + strError, context);

                    // The error was already logged above, so with StopOnError not "Yes" the
                    // failure leaves only a log entry and possibly a partial or missing file.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strError);
                    }
                }
            }
        }
    }
}
