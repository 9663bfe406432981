/*
 * Creates an Azure affinity group as a workflow step, using the credentials object passed in
 * through the session argument. When the activity is enabled, Execute copies the name, label,
 * description and location inputs into create parameters and sends them through a
 * ManagementClient. It writes the returned request ID to Output only on HTTP 201 Created, and an
 * empty string for any other status. Tracking of the outcome then reads Output back, so it has to
 * run after Output is set. Any exception becomes a single message that is tracked and, when
 * StopOnError is Yes, thrown again.
 */
using System;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using Microsoft.WindowsAzure.Management;
using Microsoft.WindowsAzure.Management.Models;
using Microsoft.WindowsAzure;
using System.Net;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    #region Attributes
    // ShowInToolbox is false, so the activity keeps its designer and tree path but is not offered
    // in the toolbox.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Affinity Group")]
    [CustomDescriptionAttribute("Creates a new affinity group for the specified subscription")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.CreateAffinityGroupDesigner))]
    #endregion
    public sealed class CreateAffinityGroup : RALVIDORActivityBase
    {
        #region Constructor
        public CreateAffinityGroup()
            : base()
        {
        }
        #endregion

        #region Properties
        #region Parameters

        /// <summary>
        /// Typed as object so any earlier activity's output can be bound. At run time it is cast to
        /// SubscriptionCloudCredentials with as, so a value of another type reaches the
        /// ManagementClient constructor as null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Affinity Group Name")]
        [Description("Specify the name for the affinity group that is unique to the subscription")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> AffinityGroupName
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("Specify the friendly name for the affinity group")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Label
        { get; set; }

        /// <summary>
        /// Description is the only input here without RequiredArgument, so the workflow validator
        /// does not demand a binding for it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Specify the description for the affinity group")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Description
        { get; set; }

        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Specify the data center location where the affinity group will be created")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location
        { get; set; }

        #endregion Parameters

        #region Output

        /// <summary>
        /// Holds the request ID from a 201 response, or an empty string for any other status. It is
        /// left unset when the activity is disabled or when an exception occurs before it is set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the affinity group was added successfully, otherwise it will be empty.")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output
        { get; set; }

        #endregion Output

        #endregion Properties

        #region Execute
        /// <summary>
        /// When overridden runs the activity's execution logic.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Do the actual work here
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The using block disposes the client before tracking runs. Tracking only
                    // needs Output, which is already stored in the context by then.
                    using (ManagementClient managementClient = new ManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {

                        // Each field is read from its argument in the current context and passed
                        // on unchanged, with no trimming or validation here.
                        AffinityGroupCreateParameters parameters = new AffinityGroupCreateParameters();
                        parameters.Name = AffinityGroupName.Get(context);
                        parameters.Label = Label.Get(context);
                        parameters.Description = Description.Get(context);
                        parameters.Location = Location.Get(context);

                        // This is a synchronous call. A failure raised as an exception goes to the
                        // catch below rather than to the status check.
                        OperationResponse response = managementClient.AffinityGroups.Create(parameters);

                        // Only 201 Created counts as success; any other status, such as 200 or
                        // 202, produces an empty Output.
                        if (response.StatusCode == HttpStatusCode.Created)
                        {
                            Output.Set(context, response.RequestId);
                        }
                        else
                        {
                            Output.Set(context, string.Empty);
                        }

                    }
                    // Runs only after a response arrives. If Create throws, none of this tracking
                    // happens and the catch reports instead.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Success is judged from Output itself, so a 201 response whose RequestId
                        // is null or whitespace is reported as a failure.
                        if (!string.IsNullOrWhiteSpace(Output.Get(context)))
                        {
                            this.TrackData("", "Affinity group created successfully", context);
                            this.TrackData("Output ID", Output.Get(context), context);
                        }
                        else
                        {
                            this.TrackData("", "Affinity group could not be added", context);

                        }

                    }

                }
                catch (Exception ex)
                {
                    // Example: an exception with message Conflict and no inner exception yields:
                    // An error has occurred. The error is "Conflict".
                    string checkError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // When an inner exception is present, its full ToString, including its stack
                    // trace, is appended on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        checkError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", checkError, context);
                    // The new exception carries only the message text, not the original exception
                    // object. When StopOnError is not Yes, the activity completes normally and
                    // Output may be unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(checkError);
                    }
                }
            }
        }
        #endregion Execute
    }
}
