/*
 * Lists the multipath storage paths that lead to a named datastore on an ESX host. Execute gets a
 * live connection and identifies the host by ID or IP in the same way as CreateDatastore. It finds
 * the datastore through its inventory path under the given datacenter and takes the disk name of
 * the datastore's first extent. It then scans the host's multipath LUN list for the first LUN with
 * a path whose key contains that disk name, and each path of that LUN becomes a three-string entry
 * in Output. An empty result becomes an error that goes through the same TrackData and StopOnError
 * handling as any other failure.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Debugger;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get All Paths for Datastore")]
    [CustomDescription("Gets and returns all the paths for the desired datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Datastore")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetAllStorageAdaptorPathsForDatastoreDesigner))]
    public sealed class GetAllStorageAdaptorPathsForDatastore : RALVIDORActivityBase
    {
        #region Activity Parameters

        /// <summary>
        /// Passed to Utils.PersistanceConnectionCheck for the live connection and to
        /// Utils.CloseConnection after a successful run.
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
        /// Host IP, read only when LocationID is null or empty.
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
        /// When non-empty, used directly as a HostSystem reference and the IP is ignored.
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
        /// Joined with DatastoreName into the inventory path. It is not a required argument, and a
        /// null value concatenates as empty, giving "/datastore/" followed by the datastore name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter name")]
        [Description("Specify the name of the datacenter on which the host can be found")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatacenterName { get; set; }

        /// <summary>
        /// Must be non-empty; checked before the host is resolved.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore name")]
        [Description("Specify the name of the datastore for which you want the paths")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatastoreName { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// One inner collection per path of the matched LUN, each holding three labelled strings:
        /// path name, current state and system reported state. Two paths give Output[0][0..2] and
        /// Output[1][0..2].
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs all the multipath paths for the desired datastore")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<String>>> Output { get; set; }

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
                // All lookups and the empty-result check sit inside this try, so their exceptions
                // reach the shared catch handling.
                try
                {
                    // Created before any lookup so it can be assigned to Output even when nothing
                    // matches.
                    Collection<Collection<String>> returnData = new Collection<Collection<String>>();
                    VMwareSVC.Connect cnh = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    VimApi25.ManagedObjectReference searchIndex = new ManagedObjectReference();
                    // Starts as an empty reference that the HostID branch fills in; the IP branch
                    // replaces it.
                    VimApi25.ManagedObjectReference MOR = new ManagedObjectReference();
                    searchIndex = cnh.sic.searchIndex;

                    //check datastorename exists 

                    if (string.IsNullOrEmpty(this.DatastoreName.Get(context)))
                    {
                        throw new Exception("Please enter a valid datastore name");
                    }

                    //check host ID or host IP exists
                    if ((this.LocationID.Get(context) != null) && this.LocationID.Get(context) != String.Empty)
                    {
                        // "HostSystem" tells the server the value is a host ID; no server lookup
                        // happens on this branch.
                        MOR.type = "HostSystem";
                        MOR.Value = this.LocationID.Get(context);
                    }
                    else if (this.Location.Get(context) != null && this.Location.Get(context) != String.Empty)
                    {
                        // A null datacenter searches the whole inventory, and false asks for a
                        // host, not a VM; no match returns null.
                        MOR = cnh.service.FindByIp(searchIndex, null, this.Location.Get(context), false);
                    }
                    else
                    {
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    // Only the IP lookup can leave MOR null here.
                    if (MOR == null)
                    {
                        this.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }
                    else
                    {
                        

                        // Inventory path of the form datacenter/datastore/name, e.g. DC1 and ds01
                        // give "DC1/datastore/ds01"; FindByInventoryPath returns null when nothing
                        // sits at that path.
                        ManagedObjectReference MOR_ds_lst = cnh.service.FindByInventoryPath(searchIndex, this.DatacenterName.Get(context) + "/datastore/" + this.DatastoreName.Get(context));

                        // search for the given datastore.
                        if (MOR_ds_lst == null )
                        {
                            // The message names both inputs because a wrong datacenter and a wrong
                            // datastore name both produce a null result.
                            throw new Exception("The given datastore or datacenter name could not be found");
                        }
                        else
                        {
                            //found the datastore
                            //get the storage path
                            VmfsDatastoreInfo info = VMwareSVC.getObjectProperty(cnh, MOR_ds_lst, "info") as VmfsDatastoreInfo;

                            // Only the first extent's disk name is matched, so a datastore
                            // spanning several extents is traced through its first disk only.
                            String datastoreDiskName = info.vmfs.extent[0].diskName;

                            // The storage device info is read from the host reference, not the
                            // datastore, because multipath data belongs to the host's storage
                            // devices.
                            foreach (HostMultipathInfoLogicalUnit lun in ((HostStorageDeviceInfo)VMwareSVC.getObjectProperty(cnh, MOR, "config.storageDevice")).multipathInfo.lun)
                            {
                                // A LUN qualifies when any one of its path keys contains the disk
                                // name as a substring.
                                if(lun.path.Any(x => x.key.Contains(datastoreDiskName) == true))
                                {
                                    //found the host multipath storage path. now prints the path info
                                    foreach (HostMultipathInfoPath path in lun.path)
                                    {
                                        // All paths of the matching LUN are added, each as name,
                                        // pathState and state in that fixed order.
                                        returnData.Add(new Collection<string>() { "Path Name: " + path.name, "Current State: " + path.pathState, "System Reported State: " + path.state });
                                    }
                                    // Stops at the first matching LUN, so paths of later LUNs are
                                    // never added.
                                    break;
                                }
                            }
                        }
                    }

                    //if no output in collection, then error encountered. throw this info to log
                    this.Output.Set(context, returnData);
                    // Output has already been set, so an empty collection is assigned before this
                    // error is thrown.
                    if(returnData.Count  == 0)
                    {
                        throw new Exception("No path could be found for the selected datastore");
                    }
                    else
                    {
                        
                        //prints out represented as output[m][n] where m represents each path and n is each piece of info in the path
                        if (this.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Each path gets a separator line, then one entry per item keyed
                            // "Output[i][j]", e.g. "Output[1][2]" for the second path's system
                            // reported state.
                            for (var i = 0; i < returnData.Count; i++)
                            {
                                this.TrackData("", "***************************************", context);
                                
                                for (var j = 0; j < returnData[i].Count; j++)
                                {
                                    this.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", returnData[i][j].ToString(), context);
                                }
                            }
                        }
                    }

                    // Reached only after a successful run; an exception goes to the catch block
                    // without this call.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(this.connection.Get(context), cnh);
                }
                catch (Exception ex)
                {
                    //This will grab the message from the exception that was thrown down above

                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full text, including its stack trace, is appended to
                    // the message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked in every failure case, whether or not it is rethrown.
                    this.TrackData("", exceptionMessage, context);

                    //If this activity was told to stop on errors then the message will be re-thrown back 
                    //out to your application/program in the form of an exception.
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrown only as the composed text; the caught exception is not
                        // attached.
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
