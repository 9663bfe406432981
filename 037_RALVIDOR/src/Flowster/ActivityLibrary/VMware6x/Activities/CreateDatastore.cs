/*
 * Creates a VMFS datastore on one ESXi host and returns its managed-object id through Output.
 * Execute resolves the connection, picks the host from the HostID or HostIP argument, and asks the
 * host's datastore system for disks that can hold VMFS. It then walks those disks in order and
 * creates the datastore from the first create option offered for the first disk that has any.
 * Every failure is caught in one place, tracked as text, and rethrown only when StopOnError is
 * "Yes".
 */
using System;
using System.Activities;
using VMware.Vim;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescription("Creates a new Datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDatastoreDesigner))]
    [DisplayName("Create Datastore")]
    public sealed class CreateDatastore : RALVIDORActivityBase
    {

        public CreateDatastore()
            : base()
        {
        }

        /// <summary>
        /// The raw connection object is passed both to PersistanceConnectionCheck at the start and
        /// to CloseConnection at the end, so the same value must reach both calls.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Read only when LocationID is null or empty, and then resolved to a host reference
        /// through findByIp.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        /// <summary>
        /// A non-empty value is used as-is as the Value of a HostSystem reference, with no lookup,
        /// so a wrong id is only detected when GetView is called on it.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> LocationID { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description("Specify the Name of the new Datastore")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Receives the Value string of the reference returned by CreateVmfsDatastore.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new Datastore id")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but "Yes", the whole body is skipped and Output is never
            // set.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect powerCLI = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference locationRef = new ManagedObjectReference();
                    if (string.IsNullOrEmpty(Name.Get(context)))
                    {
                        throw new Exception("Please enter a valid Datastore Name");
                    }

                    // LocationID wins over Location, so when both are filled the IP is ignored
                    // entirely.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        locationRef.Type = "HostSystem";
                        locationRef.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != string.Empty)
                    {
                        locationRef = VMwareSVC.findByIp(powerCLI.client, null, Location.Get(context), false);
                    }
                    else
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    // Only the findByIp branch can produce null here; a reference built from
                    // LocationID is never null.
                    if (locationRef == null)
                    {
                        base.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // The host view is needed only for its ConfigManager, whose DatastoreSystem
                    // reference is then turned into a second view that does the disk queries and
                    // creation.
                    HostConfigManager hostConfigManager = ((HostSystem)powerCLI.client.GetView(locationRef, null)).ConfigManager;
                    HostDatastoreSystem hostDataSys = (HostDatastoreSystem)powerCLI.client.GetView(hostConfigManager.DatastoreSystem, null);

                    // Lists only disks the host reports as usable for a new VMFS volume; an empty
                    // array stops the activity before any create option is queried.
                    HostScsiDisk[] hostDiskSys = hostDataSys.QueryAvailableDisksForVmfs(null);
                    if (hostDiskSys.Count() == 0)
                    {
                        throw new Exception("There are no available host SCSI Disks to contain the new vmfs Datastore");
                    }
                    // Each disk is queried for create options in array order; the loop ends after
                    // the first disk that returns at least one option, so at most one datastore is
                    // created per run.
                    for (int i = 0; i < hostDiskSys.Length; i++)
                    {
                        VmfsDatastoreOption[] datastoreOptions = hostDataSys.QueryVmfsDatastoreCreateOptions(hostDiskSys[i].DevicePath, null);

                        if(datastoreOptions!= null && datastoreOptions.Length >0)
                        {
                            //Select the first available create option
                            VmfsDatastoreCreateSpec createSpec = datastoreOptions[0].Spec as VmfsDatastoreCreateSpec;
                            // The spec returned by the host carries its own volume name, which is
                            // overwritten with the user's Datastore Name before creation.
                            createSpec.Vmfs.VolumeName = Name.Get(context);
                            ManagedObjectReference datastoreRef = hostDataSys.CreateVmfsDatastore(createSpec);
                            // The break right after this means later disks are never queried once
                            // a datastore exists.
                            Output.Set(context, datastoreRef.Value);
                            break;
                        }
                    }
                    // Output is read back here, so tracking depends on the loop having set it.
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", Output.Get(context).ToString(), context);
                    }
                    Classes.Utils.CloseConnection(connection.Get(context), powerCLI );
                }
                catch (Exception ex)
                {
                    // For a message "x" this yields: An error has occurred. The error is "x"; the
                    // inner exception's full ToString text is appended on a new line when present.
                    string strException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", strException, context);
                    // With StopOnError not "Yes", the error is only tracked and the activity
                    // completes normally without setting Output.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strException);
                    }
                }
            }
        }

    }
}
