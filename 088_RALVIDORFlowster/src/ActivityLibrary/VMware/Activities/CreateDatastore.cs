/*
 * Creates a VMFS datastore on an ESX host from inside a workflow. Execute does anything only when
 * Enabled equals the text "Yes". It first turns the connection input into a live connection. It
 * then identifies the host by ID or by IP and asks the host's datastore system for disks that VMFS
 * can use. It builds the datastore on the first disk that reports create options and names it from
 * the Name input. The new datastore's reference value goes to Output, and failures are tracked and
 * rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Debugger;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VimApi25;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Datastore")]
    [CustomDescription("Creates a new datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateDatastoreDesigner))]
    public sealed class CreateDatastore : RALVIDORActivityBase
    {
        #region Activity Parameters

        /// <summary>
        /// Typed as Object because it carries whatever the connect activity produced; it is passed
        /// to Utils.PersistanceConnectionCheck to get the live connection and to
        /// Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Host IP for the search index lookup; read only when LocationID is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// Host managed object ID; when non-empty it becomes a HostSystem reference directly, with
        /// no lookup on the server before the configManager property is read.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        /// <summary>
        /// Becomes the VMFS volume name of the new datastore; null or empty is rejected before the
        /// host is resolved.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore name")]
        [Description("Specify the name of the new datastore")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Name { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Receives the Value of the reference returned by CreateVmfsDatastore, the server-side
        /// datastore ID that GetDatastoreCapacity takes as its DatastoreID.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new datastore id")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        #endregion

        /// <summary>
        /// This is the main method that will be invoked at runtime.
        /// </summary>
        /// <param name="context">NativeActivityContext from which we can extract values and handles (for bookmarking)</param> 
        protected override void Execute(NativeActivityContext context)
        {
            //If the activity is enabled for execution
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                // Everything up to closing the connection sits in one try, so the validation
                // exceptions thrown below also end in the catch block's tracking and StopOnError
                // handling.
                try
                {
                    VMwareSVC.Connect cnh = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    ManagedObjectReference searchIndex = new ManagedObjectReference();
                    // Created up front so the HostID branch can fill in its type and value; the IP
                    // branch replaces it with the lookup result.
                    ManagedObjectReference MOR = new ManagedObjectReference();
                    searchIndex = cnh.sic.searchIndex;

                    //check datastorename exists 
                    if (string.IsNullOrEmpty(this.Name.Get(context)))
                    {
                        throw new Exception("Please enter a valid datastore name");
                    }

                    //get reference to the host
                    if ((this.LocationID.Get(context) != null) && this.LocationID.Get(context) != String.Empty)
                    {
                        // HostID wins: when both ID and IP are given, the IP is never read. The
                        // type must be "HostSystem" for the server to treat the value as a host.
                        MOR.type = "HostSystem";
                        MOR.Value = this.LocationID.Get(context);
                    }
                    else if (this.Location.Get(context) != null && this.Location.Get(context) != String.Empty)
                    {
                        // A null datacenter searches the whole inventory, and false asks for a
                        // host rather than a virtual machine; no match returns null.
                        MOR = cnh.service.FindByIp(searchIndex, null, this.Location.Get(context), false);
                    }
                    else
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the IP branch can leave MOR null; the ID branch always fills in a
                    // reference.
                    if (MOR == null)
                    {
                        this.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // found the host.
                    // get the datastore system
                    ManagedObjectReference dsmor = ((HostConfigManager)VMwareSVC.getObjectProperty(cnh, MOR, "configManager")).datastoreSystem;

                    // find all available disks
                    HostScsiDisk[] disks = cnh.service.QueryAvailableDisksForVmfs(dsmor, null);

                    // test if the host datastore system returned any disks
                    if (disks.Count() == 0)
                    {
                        // QueryAvailableDisksForVmfs was called with no existing datastore, so it
                        // lists disks free for a new one; with none there is nothing to loop over.
                        throw new Exception("There are no available host SCSI Disks to contain the new vmfs datastore");
                    }

                    // loop through the disks. find one that's can be used for a datastore.
                    for (int i = 0; i < disks.Length; i++)
                    {
                        // retrieves the datastore options for this disk
                        VmfsDatastoreOption[] dsOptions = cnh.service.QueryVmfsDatastoreCreateOptions(dsmor, disks[i].devicePath);

                        // Disks whose option query returns nothing are skipped; the first disk
                        // with at least one option is used.
                        if((dsOptions != null) && dsOptions.Length > 0)
                        {
                            //found a nice disk. create the datastore
                            VmfsDatastoreCreateSpec specs = dsOptions[0].spec as VimApi25.VmfsDatastoreCreateSpec;

                            // The first option's spec already carries the disk layout chosen by
                            // the host; only the volume name comes from the user.
                            specs.vmfs.volumeName = this.Name.Get(context);
                            ManagedObjectReference newdatastore = cnh.service.CreateVmfsDatastore(dsmor, specs);
                            // The loop breaks after this create, so one run makes at most one
                            // datastore.
                            this.Output.Set(context, newdatastore.Value);
                            break;
                        }
                    }

                    if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", this.Output.Get(context).ToString(), context);
                    }

                    // Reached only when every step above succeeded; an exception jumps to the
                    // catch block without this call.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), cnh);
                }
                catch (Exception ex)
                {
                    //This will grab the message from the exception that was thrown down above

                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // InnerException.ToString() includes type, message and stack trace, so the
                    // tracked text can be long.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked whether or not it is rethrown, so with StopOnError off the workflow
                    // carries on and this entry is the only record of the failure.
                    this.TrackData("", exceptionMessage, context);

                    //If this activity was told to stop on errors then the message will be re-thrown back 
                    //out to your application/program in the form of an exception.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception holds only the composed text; the caught exception is
                        // not attached as its inner exception.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
