/*
 * Creates an Azure cloud service (hosted service) through the classic compute management client,
 * turning the workflow arguments into one create request. Execute reads the connection, name and
 * label, plus either the affinity group or the location. It sends a single create call and writes
 * the request ID to Output only when the response status is Created. Output tracking then reads
 * that same Output back to choose which message to log. Any exception, including the
 * missing-location check, is logged through TrackData and rethrown only when StopOnError is Yes,
 * so by default a failed run leaves Output unset and the workflow continues.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.IO;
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
using Microsoft.WindowsAzure.Management.Compute.Models;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Cloud Service")]
    [CustomDescription("Creates a new cloud service")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateCloudServiceDesigner))]
    public sealed class CreateCloudService : RALVIDORActivityBase
    {
        public CreateCloudService()
            : base()
        {
        }

        /// <summary>
        /// Holds the connection object; Execute casts it with as to SubscriptionCloudCredentials,
        /// so an object of any other type reaches the client as null.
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

        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("The friendly name for the cloud service. ")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Label { get; set; }

        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("The description for the cloud service.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Specify the location where the cloud service will be created.  If this parameter is set, the 'Affinity Group Value' won't be needed")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// When both are non-empty, Affinity wins over Location, and Location is then not sent at
        /// all.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Affinity Group Value")]
        [Description("Specify the name of an existing affinity group associated with the subscription. If this parameter is set, the 'Location' will be skipped")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Affinity { get; set; }

        /// <summary>
        /// Set to the request ID on a Created response and to an empty string on any other status;
        /// left unset when an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the cloud service was added successfully, otherwise it will be empty.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared to the text of YesNo.Yes, so any other value skips the whole
            // activity without touching Output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The client is disposed at the end of this block, before tracking runs, so
                    // tracking works only from the stored Output.
                    using (var client =
                    new ComputeManagementClient(
                        session.Get<object>(context) as SubscriptionCloudCredentials))
                    {
                        HostedServiceCreateParameters udHostedCreateParams = new HostedServiceCreateParameters();
                        udHostedCreateParams.ServiceName = ServiceName.Get<string>(context);
                        udHostedCreateParams.Label = Label.Get<string>(context);

                        // Example: Affinity "ag1" with Location "westus" gives AffinityGroup "ag1"
                        // and no Location; an empty Affinity with Location "westus" gives Location
                        // "westus"; both empty reach the throw below.
                        if (!String.IsNullOrEmpty(Affinity.Get<string>(context)))
                        {
                            udHostedCreateParams.AffinityGroup = Affinity.Get<string>(context);
                        }
                        else
                            if (!String.IsNullOrEmpty(Location.Get<string>(context)))
                            {
                                udHostedCreateParams.Location = Location.Get<string>(context);
                            }
                            else
                            {
                                // Thrown inside the try, so it is handled by the catch at the end
                                // like any service error: it is logged, and rethrown only if
                                // StopOnError is Yes.
                                throw new Exception("Please specify a valid Location or Affinity Group");
                            }

                        // Description is optional; a null or empty value leaves the request's
                        // Description unset.
                        if (!String.IsNullOrEmpty(Description.Get<string>(context)))
                        {
                            udHostedCreateParams.Description = Description.Get<string>(context);
                        }

                        OperationResponse response = client.HostedServices.Create(udHostedCreateParams);

                        // Only HTTP 201 counts as success; any other status returned without an
                        // exception yields an empty Output.
                        if (response.StatusCode == System.Net.HttpStatusCode.Created)
                        {
                            Output.Set(context, response.RequestId);
                        }
                        else
                        {
                            Output.Set(context, String.Empty);
                        }
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Success is judged from the stored Output, so an empty RequestId on a
                        // Created response is logged as a failure.
                        if (!String.IsNullOrWhiteSpace(Output.Get<string>(context)))
                        {
                            TrackData("", "Cloud Service added successfully", context);
                            TrackData("Output ID", Output.Get<string>(context), context);
                        }
                        else
                        {
                            TrackData("", "Cloud Service could not be added", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message wraps the exception text in quotes and, when there is one,
                    // appends the inner exception's full ToString text.
                    String errMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errMessage = errMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errMessage, context);

                    // The rethrown exception carries only the composed message, not the original
                    // exception object or its type.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMessage);
                    }
                }
            }
        }
    }
}
