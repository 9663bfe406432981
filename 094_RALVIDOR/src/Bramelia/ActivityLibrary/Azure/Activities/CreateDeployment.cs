/*
 * Creates a cloud service deployment through the classic Azure compute management client when the
 * activity runs in a workflow. Execute reads the connection, slot, deployment name, label,
 * configuration, package URL and start flag. It builds one create request, sends it synchronously,
 * and writes the request ID to Output only when the returned status is Succeeded. Output also
 * serves as the success signal, because the tracking step reads it back and reports success only
 * when it is non-blank. Any exception becomes a tracked message, and it is rethrown as a new
 * Exception only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure.Management.Compute;
using Microsoft.WindowsAzure.Management.Compute.Models;
using Microsoft.WindowsAzure;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Workflow activity kept out of the toolbox but listed under the Azure tree path; the
    /// attributes on each parameter below drive how the property grid shows and edits it.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Deployment")]
    [CustomDescription("Uploads a new service package and creates a new deployment on staging or production.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateDeploymentDesigner))]
    public sealed class CreateDeployment : RALVIDORActivityBase
    {
        #region Constructor
        /// <summary>
        /// Seeds the two plain string parameters with the text of their editor enum values, so an
        /// untouched activity targets production and starts the deployment right away.
        /// </summary>
        public CreateDeployment()
        {
           
            //Sets default values for the Yes/No style parameters
            StartDeploymentImmediately = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
            deploymentSlot=DeploymentSlotEditor.DeploymentSlot.Production.ToString();
        }
        #endregion

        #region Parameters

        #region Connection

        /// <summary>
        /// At run time this must hold a SubscriptionCloudCredentials object; the as cast in Execute
        /// turns any other type into null before the client is built.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        #endregion Connection

        [Category("Parameters")]
        [DisplayName("Service DNS Prefix")]
        [Description("The DNS prefix name of the Windows Azure cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceNm { get; set; } 

        /// <summary>
        /// Stored as plain text and compared with the Production enum name; any other text,
        /// including a differently cased spelling, selects Staging.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Deployment Slot")]
        [Description("The deployment slot for the deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(DeploymentSlotEditor), typeof(PropertyValueEditor))]
        public string deploymentSlot { get; set; }

        [Category("Parameters")]
        [DisplayName("Deployment Name")]
        [Description("The name for the deployment. The deployment name must be unique among other deployments for the cloud service.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DeploymentNm { get; set; } 

        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("A friendly name for the new deployment")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Label { get; set; }
        
        [Category("Parameters")]
        [DisplayName("Service Configuration File Path")]
        [Description("The path to the service configuration file for the deployment.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ConfigurationPath { get; set; } 

        [Category("Parameters")]
        [DisplayName("Service Package URL")]
        [Description("A URL that refers to the location of the service package in the Blob service. The service package can be located either in a storage account beneath the same subscription or a Shared Access Signature (SAS) URI from any storage account.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServicePackageURL { get; set; }
        
        /// <summary>
        /// Must parse with bool.Parse, so only a case-insensitive True or False is accepted; other
        /// text throws FormatException, which ends up in the catch in Execute.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Start Deployment Immediately")]
        [Description("Indicates whether to start the deployment immediately after it is created.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string StartDeploymentImmediately { get; set; } 
        #endregion Parameters

        #region Read-Only Output
            
	    /// <summary>
	    /// Holds an empty string when the operation finishes with any status other than Succeeded;
	    /// when an exception occurs before assignment, Execute never sets it.
	    /// </summary>
	    [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the Deployment was added successfully, otherwise it will be empty.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }
        #endregion
        //================================================Execute========================================================//
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, the activity does nothing and leaves Output
            // unassigned.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // The client is disposed when the using block ends, after the response has
                    // been read and Output set.
                    using (ComputeManagementClient cmc = new ComputeManagementClient(session.Get(context) as SubscriptionCloudCredentials))
                    {

                        // Example: "Production" maps to DeploymentSlot.Production, while "Staging"
                        // or an empty string maps to DeploymentSlot.Staging.
                        DeploymentSlot deploymentslot = deploymentSlot.Equals(DeploymentSlotEditor.DeploymentSlot.Production.ToString()) ? DeploymentSlot.Production : DeploymentSlot.Staging;

                        // ConfigurationPath is handed to Configuration unchanged; the Uri
                        // constructor throws UriFormatException for a relative or malformed
                        // package URL before any request is sent.
                        DeploymentCreateParameters deploymentParameters = new DeploymentCreateParameters()
                        {
                            Configuration = ConfigurationPath.Get(context),
                            Label = Label.Get(context),
                            PackageUri = new Uri(ServicePackageURL.Get(context)),
                            StartDeployment = bool.Parse(StartDeploymentImmediately),
                            Name = DeploymentNm.Get(context),
                        };


                        // The synchronous Create call returns an OperationStatusResponse, and its
                        // Status and RequestId decide what Output receives.
                        OperationStatusResponse operationResult = cmc.Deployments.Create(

                            ServiceNm.Get(context),
                            deploymentslot,
                            deploymentParameters
                        );

                        if (operationResult.Status == OperationStatus.Succeeded)
                        {
                            Output.Set(context, operationResult.RequestId);
                        }
                        else
                        {
                            Output.Set(context, string.Empty);
                        }
                    }
                    
                    //Track Output
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        // Reads Output back, so a Succeeded response carrying an empty RequestId
                        // is still reported as a failure.
                        if (!string.IsNullOrWhiteSpace(Output.Get(context)))
                        {
                            TrackData("", "Deployment created successfully", context);
                            TrackData("Output ID", Output.Get(context), context);
                        }
                        else
                        {
                            TrackData("", "Deployment could not be created", context);
                        }
                    }
                }
                //Finally send an error if there is one
                catch (Exception ex)
                {
                    // Example: a message "Bad Request" with no inner exception yields An error has
                    // occurred. The error is "Bad Request"; an inner exception appends its full
                    // ToString text on a new line.
                    string strException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strException += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", strException, context);

                    // Otherwise the error is only tracked, and the workflow continues with Output
                    // holding whatever was assigned before the failure.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(strException);
                    }
                }
            }
        }
    }
}
