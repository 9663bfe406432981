/*
 * Workflow activity that reports the storage multipathing policy a given host uses for the disk
 * behind a named VMFS datastore. Execute gets the host either directly from HostID or from HostIP
 * through findByIp, finds datastores with the requested name, and keeps the first one mounted on
 * that host. It reads the disk name of that datastore's first VMFS extent, scans the host's
 * multipath LUN list for a path whose key contains that name, and writes that LUN's policy to
 * Output. Each step that finds nothing throws, and the catch tracks the message and rethrows only
 * when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Properties;
using System.Activities;
using System.Net.Http;
using VMware.Vim;
using System.Collections.Specialized;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    #region class GetPathPolicyForDatastore
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Path Policy for Datastore")]
    [CustomDescription("Gets and returns the path policy for the desired Datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPathPolicyForDatastoreDesigner))]

    public sealed class GetPathPolicyForDatastore : RALVIDORActivityBase
    {
        #region Constructors
        public GetPathPolicyForDatastore()
        {

        }
        
        #endregion
        
        #region Properties
        #region Input
        
        /// <summary>
        /// Connection object from an earlier connect activity. It is given to
        /// PersistanceConnectionCheck for the session and to CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Host IP address passed to findByIp. It is read only when LocationID is null or empty,
        /// and in that branch an empty value throws.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostIP")]
        [Description("Enter the Host IP")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> Location { get; set; }

        /// <summary>
        /// When non-empty, it is used unchanged as the value of a HostSystem reference, with no
        /// search to confirm that such a host exists.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HostID")]
        [Description("Specify the ID of the host. If you enter a value for this parameter, the 'Host IP' parameter is ignored")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> LocationID { get; set; }

        /// <summary>
        /// Sent to FindEntityViews as a filter on the name property. Null or empty throws before
        /// the host is resolved.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datastore Name")]
        [Description("Specify the Name of the Datastore for which you want the path policy")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public InArgument<string> DatastoreName { get; set; }
        #endregion
        #region Output
        /// <summary>
        /// Holds the matching LUN's Policy.Policy string. Execute also reads it back to decide
        /// whether any LUN matched.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description(@"Outputs the desired multipath policy")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]

        public OutArgument<string> Output { get; set; }
        #endregion
        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect svc = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference rootRef = new ManagedObjectReference();
                    ManagedObjectReference locationRef = new ManagedObjectReference();
                    rootRef = svc.sic.SearchIndex;
                    string dataStore = DatastoreName.Get(context);

                    

                    // Checked before the host input, so an empty datastore name is reported first.
                    if (string.IsNullOrEmpty(dataStore))
                    {
                        throw new Exception("Please enter a valid Datastore Name");
                    }
                    // Equivalent to !string.IsNullOrEmpty. A non-empty HostID takes precedence
                    // over HostIP.
                    if (LocationID.Get(context) != null && LocationID.Get(context) != string.Empty)
                    {
                        locationRef.Type = "HostSystem";
                        locationRef.Value = LocationID.Get(context);
                    }
                    else
                    {
                        if (Location.Get(context) == null || Location.Get(context) == string.Empty)
                        {
                            throw new Exception("The specified location is invalid or it was not found.");
                        }
                        locationRef = VMwareSVC.findByIp(svc.client, null, Location.Get(context), false);
                    }
                    // Only findByIp can produce null here. The HostID branch always leaves the
                    // reference that was created above, with its type and value filled in.
                    if (locationRef == null)
                    {
                        TrackData(CommonStrings.EMPTYSTRING, "The specified location was not found", context);
                        throw new Exception("The specified location is invalid or it was not found."); ;
                    }

                    // Start action
                    Datastore dataStoreView = null;
                    NameValueCollection nvc = new NameValueCollection();
                    nvc.Add("name", DatastoreName.Get(context));
                    // The name filter can return several datastores, for example when hosts each
                    // have a local datastore with the same name. The host check below picks among
                    // them.
                    List<EntityViewBase> entityList = svc.client.FindEntityViews(typeof(Datastore), null, nvc, null);
                    if (!entityList.Any())
                    {
                        throw new Exception("The specified datastore could not be found.");
                    }

                    bool found = false;
                    // Fetches each candidate's full view and stops at the first whose Host mount
                    // list has a key equal to the host reference value. Only the value is
                    // compared, not the reference type.
                    foreach (EntityViewBase ds in entityList)
                    {
                        dataStoreView = (Datastore)svc.client.GetView(ds.MoRef, null);
                        if (dataStoreView.Host.Any(x => x.Key.Value == locationRef.Value))
                        {
                            found = true;
                            break;
                        }
                    }

                    // The flag is needed because dataStoreView still holds the last candidate
                    // checked even when none matched.
                    if (!found)
                    {
                        throw new Exception("The specified datastore could not be found.");
                    }
                    
                    // The as cast yields null when Info is not a VmfsDatastoreInfo, and the
                    // dereference on the next line then throws into the catch. Only the first
                    // extent's disk name is used, even when the datastore spans several extents.
                    VmfsDatastoreInfo vmfsInfo = dataStoreView.Info as VmfsDatastoreInfo;
                    string datastoreDiskName = vmfsInfo.Vmfs.Extent[0].DiskName;

                    // The host view comes from the same reference that filtered the mounts. Its
                    // storage device config supplies the LUN list.
                    HostSystem hostView = (HostSystem)svc.client.GetView(locationRef, null);
                    foreach (HostMultipathInfoLogicalUnit item in hostView.Config.StorageDevice.MultipathInfo.Lun)
                    {
                        // A LUN matches when any of its path keys contains the disk name as a
                        // substring. The first matching LUN wins and later ones are not checked.
                        if (item.Path.Any(x => x.Key.Contains(datastoreDiskName)))
                        {
                            Output.Set(context, item.Policy.Policy);
                            break;
                        }
                    }

                    // Output is read back because the loop sets it only on a match. Both a scan
                    // with no match and a matching LUN with an empty policy string end here.
                    if (string.IsNullOrEmpty(Output.Get(context)))
                    {
                        throw new Exception("No path could be found for the selected Datastore");
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The policy is tracked with an empty label, unlike GetDatastore, which
                        // labels its output "Output".
                        TrackData(CommonStrings.EMPTYSTRING, Output.Get(context), context);
                    }
                    // Reached only when a policy was found and every earlier step succeeded.
                    Classes.Utils.CloseConnection(connection.Get(context), svc);
                }
                catch (Exception e)
                {
                    // Same error text as the other datastore activities: the message, plus the
                    // inner exception's full text when present.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData(CommonStrings.EMPTYSTRING, message, context);

                    // When StopOnError is not Yes, the error is only tracked. Output keeps any
                    // policy that was set before a later failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
        #endregion
    }
    #endregion class GetPathPolicyForDatastore
}
