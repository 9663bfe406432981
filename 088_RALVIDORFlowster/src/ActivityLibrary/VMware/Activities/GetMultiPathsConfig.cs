/*
 * Reads a host's storage multipath configuration and returns one string collection per logical
 * unit, describing that unit's active path, ID and policies. The host is chosen either by
 * LocationID, which is used directly as a HostSystem managed object ID, or else by IP through the
 * search index. Each logical unit's first path in the "active" state is reported; units without
 * one get a different, four-entry layout. Errors follow the same catch, track and optional rethrow
 * pattern as the other VMware activities.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;
using System.Security.Principal;
using System.Windows.Controls;
using System.Linq;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// Shares the Host tree path with the other host activities and is edited through
    /// GetMultiPathsConfigDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Multipaths")]
    [CustomDescriptionAttribute("Gets and returns all the multipath names for a specified Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Host")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetMultiPathsConfigDesigner))]
    public sealed class GetMultiPathsConfig : RALVIDORActivityBase
    {

        //VMware Connection
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Not marked required because LocationID can replace it; at run time at least one of the
        /// two must be non-empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Location { get; set; }

        /// <summary>
        /// Takes precedence over Location whenever it is non-null and non-empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LocationID { get; set; }

        // Additional Outputs

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of sub-collections containing all the paths values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }





        public GetMultiPathsConfig()
            : base()
        {
        }


        /// <summary>
        /// Runs only when Enabled is Yes; the whole body is wrapped so that lookup and property
        /// failures become tracked messages.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Check if profile is enabled for this activity
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Handle Guid Persistance and override credentials
                    //First persistance gets higher prio.
                    VMwareSVC.Connect clientSessionObj = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // Each inner collection describes one logical unit, in the order the host
                    // reports them.
                    Collection<Collection<String>> output = new Collection<Collection<String>>();

                    ManagedObjectReference servInstance = new ManagedObjectReference();

                    ManagedObjectReference hostmor = new ManagedObjectReference();

                    servInstance = clientSessionObj.sic.searchIndex;

                    // A given ID is wrapped into a reference locally without asking the server, so
                    // an unknown ID only fails later at the property read, not at the null check
                    // below.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != String.Empty)
                    {
                        hostmor.type = "HostSystem";
                        hostmor.Value = LocationID.Get(context);
                    }
                    else if (Location.Get(context) != null && Location.Get(context) != String.Empty)
                    {
                        // A null datacenter makes FindByIp search the whole inventory, and false
                        // restricts the search to hosts rather than virtual machines.
                        hostmor = clientSessionObj.service.FindByIp(servInstance, null, Location.Get(context), false);
                    }
                    else
                        throw new Exception("The specified location is invalid or it was not found.");



                    // This catches an IP that matched no host; a reference built from LocationID
                    // is never null here.
                    if (hostmor == null)
                    {
                        TrackData(String.Empty, "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    //Obtain the storage device info
                    HostStorageDeviceInfo storageDevInfo = (HostStorageDeviceInfo)VMwareSVC.getObjectProperty(clientSessionObj, hostmor, "config.storageDevice");
                    // Each entry of the lun array is one multipathed logical unit with its own
                    // list of paths and policies.
                    HostMultipathInfoLogicalUnit[] luns = storageDevInfo.multipathInfo.lun;

                    foreach (HostMultipathInfoLogicalUnit lun in luns)
                    {
                        // Only the first active path is kept. For example, paths in the states
                        // standby, active and active yield the second path, and the third is not
                        // reported.
                        HostMultipathInfoPath path = lun.path.Where(x => x.pathState.Equals("active")).FirstOrDefault();

                        // The two layouts differ in length and order: five entries starting with
                        // "Path Name" versus four starting with "ID". Consumers should match on
                        // the prefixes rather than on positions.
                        if (path != null)
                            output.Add(new Collection<String>() {"Path Name: " + path.name, 
                                                                 "ID: " + lun.id,
                                                                 "Path State: " + path.pathState,
                                                                 "Policy: " + lun.policy.policy,
                                                                 "StorageArrayTypePolicy: " + lun.storageArrayTypePolicy.policy });
                        else
                            output.Add(new Collection<String>() { "ID: " + lun.id,
                                                                  "Policy: " + lun.policy.policy,
                                                                  "Path: No path with active path state",
                                                                  "StorageArrayTypePolicy: " + lun.storageArrayTypePolicy.policy});

                    }

                    // The collection is assigned as a whole after every unit has been processed,
                    // so a failure partway leaves Output unset.
                    Output.Set(context, output);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each unit's block is preceded by a separator line, and each entry is
                        // tracked under a label such as Output[1][2].
                        for (int i = 0; i < output.Count; i++)
                        {

                            //Extra line to break down the result when there are multiple rows
                            TrackData(String.Empty, "***************************************", context);

                            for (int j = 0; j < output[i].Count; j++)
                            {
                                TrackData("Output[" + i + "][" + j + "]", output[i][j].ToString(), context);
                            }

                        }

                    }

                    //Close the VMware Client connection
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), clientSessionObj);

                }
                catch (Exception e)
                {
                    // Builds the tracked error text from the message and, if present, the full
                    // inner exception.
                    String message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData(String.Empty, message, context);


                    // With StopOnError off, the workflow continues after a failure with only the
                    // tracked message.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }

            }

        }




    }

}
