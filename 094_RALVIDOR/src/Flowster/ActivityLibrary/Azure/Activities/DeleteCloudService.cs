/*
 * Deletes an Azure cloud service by name through the classic compute management client. Execute
 * sends one delete call, treats only an HTTP 200 response as success, and logs the outcome when
 * TrackOutputs is Yes; it has no output argument. Exceptions are logged through TrackData and
 * rethrown as a new exception only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Linq;
using System.Net;
using System.Web;
using Microsoft.WindowsAzure.Management.Compute;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Cloud Service")]
    [CustomDescription("Deletes a cloud service")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(DeleteCloudServiceDesigner))]
    public sealed class DeleteCloudService : RALVIDORActivityBase
    {
        public DeleteCloudService()
            : base()
        {
        }

        /// <summary>
        /// Cast with as to SubscriptionCloudCredentials in Execute, so an object of another type is
        /// passed to the client as null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [Category("Parameters")]
        [DisplayName("Service Name")]
        [Description("The DNS prefix name for the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceName { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the text of YesNo.Yes skips the delete entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool result;

                    using (var client =
                    new ComputeManagementClient(
                         session.Get<object>(context) as SubscriptionCloudCredentials))
                    {
                        // Only status 200 gives true; any other status returned without an
                        // exception, for example 202, gives false.
                        result = client.HostedServices.Delete(ServiceName.Get<string>(context)).StatusCode.Equals(System.Net.HttpStatusCode.OK) ? true : false;
                    }

                    // The client is already disposed here; tracking uses only the stored result.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result)
                            TrackData("", "Cloud Service deleted successfully", context);
                        else
                            TrackData("", "Cloud Service could not be deleted", context);
                    }
                }
                catch (Exception e)
                {
                    String errMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    // When there is an inner exception, its full ToString text, including its
                    // stack trace, is appended.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMessage, context);

                    // When StopOnError is not Yes, the error is only logged and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }
}
