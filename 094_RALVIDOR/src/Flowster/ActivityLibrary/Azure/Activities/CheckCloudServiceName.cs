/*
 * Workflow activity, hidden from the toolbox, that asks the classic Azure Service Management API
 * whether a cloud service DNS prefix is free. Execute casts the session to
 * SubscriptionCloudCredentials, queries HostedServices.CheckNameAvailability through a
 * ComputeManagementClient that is disposed right after the call, and writes the answer to Output.
 * Errors are always tracked, and they are rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Microsoft.WindowsAzure;
using Microsoft.WindowsAzure.Management.Compute;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.CheckCloudServiceNameDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Check Cloud Service Name Availability")]
    [CustomDescription("Checks to see if the specified cloud service name is available, or if it has already been taken")]

    [ShowInToolbox(false)]
    public sealed class CheckCloudServiceName : RALVIDORActivityBase
	{
        #region Constructor for CheckCloudServiceName

        public CheckCloudServiceName()
            : base()
        {
        }
        #endregion

		/// <summary>
		/// Read as SubscriptionCloudCredentials, unlike the activities above, which expect an
		/// AzureConnectionToken. Any other value becomes null in the cast.
		/// </summary>
		[Category("Parameters")]
		[DisplayName("Connection")]
		[Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)] // can be used if ComboEndArgs editor is used
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<object> session { get; set; }

		[Category("Parameters")]
		[DisplayName("Service Name")]
		[Description("The DNS prefix name for the Windows Azure cloud service.")]
		[DefaultValue("")]
		[RequiredArgument]
		[Browsable(true)]
		[ShowDropDown(true)] // can be used if ComboEndArgs editor is used
		[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> ServiceName { get; set; }

		[Category("Read-Only Output")]
		[DisplayName("Output")]
		[Description("Outputs 'True' if the name is available, otherwise 'False'")]
        [ShowDropDown(true)] // can be used if ComboEndArgs editor is used
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }



        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var creds = session.Get(context) as SubscriptionCloudCredentials;

                    bool result;
                    // The using block disposes the client straight after the single availability
                    // call. Only the boolean is kept.
                    using (var computeClient = new ComputeManagementClient(creds))
                    {
                        var response = computeClient.HostedServices.CheckNameAvailability(ServiceName.Get(context));
                        result = (response.IsAvailable) ? true : false;
                    }

                    // Output is set before tracking, so it holds the answer even when TrackOutputs
                    // is not "Yes".
                    Output.Set(context, result);

                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (result)
                            TrackData(string.Empty, "Cloud Service is available", context);
                        else
                            TrackData(string.Empty, "Cloud Service is not available", context);
                    }
                }
                catch (Exception ex)
                {
                    // The message wraps ex.Message in quotes. When an inner exception exists, its
                    // full ToString text is added on a second line as "Additional error info".
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    // Unlike the success messages, the error is tracked regardless of
                    // TrackOutputs.
                    TrackData(string.Empty, error, context);

                    // When StopOnError is not "Yes", the error is swallowed and Output is not set
                    // on this path.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
