/*
 * Registers a disk in Azure compute whose media sits in a blob, as a workflow activity that does
 * nothing unless Enabled is Yes. Execute copies Name, Label, MediaLink and the fixed OSType into
 * VirtualMachineDiskCreateParameters and calls CreateDisk through a ComputeManagementClient built
 * from the session argument. It outputs the request id only when the response status is Created.
 * Tracking then decides between the success and failure messages from whether that output is
 * blank. Exceptions are tracked and, when StopOnError is Yes, rethrown with the same message
 * composition as the other Azure activities.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using Microsoft.WindowsAzure;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Add VM Disk")]
    [CustomDescription("Adds a disk to the user image repository")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ShowInToolbox(false)]
    [Designer(typeof(AddVMDiskDesigner))]
    public sealed class AddVMDisk : RALVIDORActivityBase
    {
        public AddVMDisk()
        {
            // OSType is a plain string set at design time, not a workflow argument, so it is
            // preset here to the Windows enum name until the designer changes it.
            OSType = AzureOSTypeEditor.AzureOSType.Windows.ToString();
        }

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
        [DisplayName("Name")]
        [Description("Specify a name for the disk")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        [Category("Parameters")]
        [DisplayName("Label")]
        [Description("Specify the description of the disk")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Label { get; set; }

        [Category("Parameters")]
        [DisplayName("Media Link")]
        [Description("Specify the location of the blob in Windows Azure blob store where the media for the disk is located")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MediaLink { get; set; }

        /// <summary>
        /// Being a plain string, this value cannot be bound to a workflow variable. It is chosen
        /// through the OS type editor.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Operating System Type")]
        [Description("The operating system type for the disk")]
        [DefaultValue("")]
        [Browsable(true)]
        [RequiredArgument]
        [Editor(typeof(AzureOSTypeEditor), typeof(PropertyValueEditor))]
        public string OSType { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output RequestID")]
        [Description("Outputs the resulted RequestID,if the VM disk was created successfully, otherwise it will be empty.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    using (var client = new Microsoft.WindowsAzure.Management.Compute.ComputeManagementClient(this.session.Get(context) as SubscriptionCloudCredentials))
                    {
                        var param = new Microsoft.WindowsAzure.Management.Compute.Models.VirtualMachineDiskCreateParameters();
                        param.Label = this.Label.Get(context);
                        param.Name = this.Name.Get(context);
                        // ToString on a string returns the same string. A null OSType throws a
                        // NullReferenceException here, which the outer handler reports.
                        param.OperatingSystemType = this.OSType.ToString();
                        // A malformed or relative media link makes the Uri constructor throw
                        // UriFormatException, and a null link throws ArgumentNullException. Both
                        // happen before any call is sent and are handled by the outer catch.
                        param.MediaLinkUri = new Uri(this.MediaLink.Get(context));
                        var result = client.VirtualMachineDisks.CreateDisk(param);
                        // Only Created counts. For example, a response of 200 OK still sets Output
                        // to an empty string, which the tracking step below reports as a failure.
                        if (result.StatusCode == System.Net.HttpStatusCode.Created)
                            Output.Set(context, result.RequestId);
                        else
                            Output.Set(context, String.Empty);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A request id made only of whitespace is also treated as failure, since
                        // IsNullOrWhiteSpace is used rather than a plain empty check.
                        if (!String.IsNullOrWhiteSpace(Output.Get(context)))
                        {
                            TrackData("", "VM Disk added successfully", context);
                            TrackData("Output ID", Output.Get(context), context);
                        }
                        else
                            TrackData("", "VM Disk could not be added", context);
                    }
                }
                catch (Exception ex)
                {
                    string exceptionMesage = $"An error has occurred. The error is \"{ex.Message}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMesage += "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }

                    TrackData("", exceptionMesage, context);

                    // The rethrown exception keeps only the composed text, including any inner
                    // exception details appended above.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMesage);
                }
            }
        }
    }
}
