/*
 * Lists the multipath paths behind a named VMFS datastore as seen from one ESXi host. Execute
 * resolves the host from HostID or HostIP, finds datastores by name, and keeps the first one
 * mounted on that host. It takes the disk name of the datastore's first extent, scans the host's
 * multipath LUNs for the first LUN with a path key containing that name, and returns each path of
 * that LUN as three labelled strings. An empty result is set on Output and then raised as an
 * error, which goes through the same catch-and-track handling as every other failure.
 */
using System;
using System.Activities;
using VMware.Vim;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Gets and returns all the paths for the desired Datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetAllStorageAdaptorPathsForDatastoreDesigner))]
    [DisplayName("Get All Paths for Datastore")]
    public sealed class GetAllStorageAdaptorPathsForDatastore : RALVIDORActivityBase
    {

        public GetAllStorageAdaptorPathsForDatastore()
            : base()
        {
        }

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
        /// Used only when LocationID is empty; looked up through findByIp, which may return null.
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
        /// Taken directly as the HostSystem reference value, and also compared against the
        /// datastore's host mount keys, so it must be the host's managed-object id.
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
        [Description("Specify the Name of the Datastore for which you want the paths")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatastoreName { get; set; }

        /// <summary>
        /// Each inner collection holds exactly three strings for one path: its name, its PathState
        /// and its State, each prefixed with a label.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs all the multipath paths for the desired Datastore")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Created up front so that Output can be set to an empty collection before the
                    // no-path error is raised.
                    Collection<Collection<string>> pathCollection = new Collection<Collection<string>>();
                    VMwareSVC.Connect powerCLI = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference locationRef = new ManagedObjectReference();
                    if (string.IsNullOrEmpty(DatastoreName.Get(context)))
                    {
                        throw new Exception("Please enter a valid Datastore Name");
                    }

                    // Same precedence as the other host-based activities: a non-empty HostID makes
                    // HostIP irrelevant.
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

                    if (locationRef == null)
                    {
                        base.TrackData("", "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found.");
                    }

                    Datastore datastore = null;
                    // The lookup filters on the datastore's "name" property; several datastores on
                    // different hosts may match.
                    NameValueCollection keyValCollection = new NameValueCollection();
                    keyValCollection.Add("name", DatastoreName.Get(context));
                    // These are search results; each one is re-fetched with GetView below to read
                    // its Host mounts and Info.
                    List<EntityViewBase> datastoreEntity = powerCLI.client.FindEntityViews(typeof(Datastore), null, keyValCollection ,null);
                    if (!datastoreEntity.Any())
                    {
                        throw new Exception("The specified datastore could not be found.");
                    }
                    bool datastorehosted = false;
                    // Scans matches in returned order and keeps the first whose Host list has a
                    // mount key equal to the selected host's id; when none does, the datastore
                    // variable still points at the last match, so the datastorehosted flag, not
                    // the variable, decides success.
                    foreach (EntityViewBase tempEntityView in datastoreEntity)
                    {
                        datastore = (Datastore)powerCLI.client.GetView(tempEntityView.MoRef,null);
                        if(datastore.Host.Any(x => x.Key.Value == locationRef.Value)) 
                        {
                            datastorehosted = true;
                            break;
                        }
                    }
                    if (!datastorehosted)
                    {
                        throw new Exception("The specified datastore could not be found.");
                    }

                    // Only a VMFS datastore carries extents; the first extent's disk name is the
                    // sole key used to find the matching LUN.
                    VmfsDatastoreInfo VmfsDatastore = datastore.Info as VmfsDatastoreInfo;
                    String datastoreDiskName = VmfsDatastore.Vmfs.Extent[0].DiskName;
                    HostSystem hostSys = (HostSystem)powerCLI.client.GetView(locationRef, null);
                    // Uses the chosen host's own multipath view, so paths are reported as that
                    // host sees them.
                    foreach (HostMultipathInfoLogicalUnit lun in hostSys.Config.StorageDevice.MultipathInfo.Lun)
                    {
                        // A substring match on the path key: a LUN qualifies if any of its path
                        // keys contains the disk name.
                        if (lun.Path.Any(x => x.Key.Contains(datastoreDiskName)))
                        {
                            foreach (HostMultipathInfoPath path in lun.Path)
                            {
                                pathCollection.Add(new Collection<string>() { "Path Name: " + path.Name, "Current State: " + path.PathState, "System Reported State: " + path.State });
                            }
                            // Stops after the first matching LUN, so paths from any later LUN that
                            // also matches are not included.
                            break;
                        }
                    }

                    // Output is set before the empty check, so on the no-path error a workflow
                    // that continues (StopOnError not "Yes") sees an empty collection rather than
                    // an unset value.
                    Output.Set(context, pathCollection);
                    if (pathCollection.Count == 0)
                    {
                        throw new Exception("No path could be found for the selected Datastore");
                    }
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A separator line is tracked before each path, then entries labelled
                        // Output[i][j]; for two paths this produces two separators and six
                        // entries, Output[0][0] to Output[1][2].
                        for (int i = 0; i < pathCollection.Count; i++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int j = 0; j < pathCollection[i].Count; j++)
                            {
                                base.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", pathCollection[i][j].ToString(), context);
                            }
                        }
                        
                    }
                    // Reached only when no exception was thrown above.
                    Classes.Utils.CloseConnection(connection.Get(context), powerCLI);
                }
                catch (Exception ex)
                {
                    // Same message shape as the other activities: the outer message in quotes,
                    // then the inner exception's text on a new line if it exists.
                    string strException = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strException += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", strException, context);
                    // When StopOnError is not "Yes", the activity ends normally after tracking the
                    // error.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strException);
                    }
                }
            }
        }

    }
}
