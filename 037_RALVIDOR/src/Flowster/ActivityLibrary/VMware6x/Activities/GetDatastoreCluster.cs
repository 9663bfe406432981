/*
 * Workflow activity that lists the datastores attached to a compute cluster found by name inside a
 * named datacenter. Execute validates all three inputs before contacting the server. It resolves
 * the datacenter and then the cluster under that datacenter's MoRef through VMWareRepo, and
 * fetches one Datastore view for each reference in cluster.Datastore. Each datastore becomes a
 * small collection of Name, ID, Size and FreeSpace pairs, and the list of these is written to
 * Datastores after the connection is closed. Failures are tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Properties;
using System.Activities;
using System.ComponentModel;
using VMware.Vim;
using System.Collections.ObjectModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{

    #region class GetDatastoreCluster
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Datastore Cluster")]
    [CustomDescription("Creates a new Datastore")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Datastore")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetDatastoreClusterDesigner))]

    public sealed class GetDatastoreCluster : RALVIDORActivityBase
    {
        #region Constructors
        public GetDatastoreCluster()
        {

        }

        #endregion

        #region Properties
        /// <summary>
        /// This property is named Connection, with a capital C, unlike the lower-case connection in
        /// the other datastore activities. Execute rejects a null value before opening anything.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        #region Input
        /// <summary>
        /// Not marked RequiredArgument, but Execute throws when it is null or empty.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Datacenter Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }


        /// <summary>
        /// Resolved with getClusterComputeResourceFromName, so it has to name a
        /// ClusterComputeResource under the datacenter. Null or empty throws.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datastore Cluster Name")]
        [Description("Enter the Datastorecluster Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatastoreClusterName { get; set; }
        #endregion
        #region Output
        /// <summary>
        /// One inner collection per datastore, each holding four pairs in the order Name, ID, Size,
        /// FreeSpace. Sizes are GB strings with two decimals. A cluster with no datastores yields
        /// an empty outer collection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Datastores")]
        [Description(@"Datastores_text")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<KeyValuePair<string, string>>>> Datastores { get; set; }
        #endregion

        #endregion
        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs, and Datastores stays unset, unless Enabled is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Do error checking first

                    if (Connection.Get(context) == null)
                    {
                        throw new Exception("Please specify a valid connection");
                    }

                    if (string.IsNullOrEmpty(DatacenterName.Get(context)))
                    {
                        throw new Exception("Please specify a valid Datacenter Name");
                    }
                    if (string.IsNullOrEmpty(DatastoreClusterName.Get(context)))
                    {
                        throw new Exception("Please specify a valid Datastore Cluster Name");
                    }


                    // Start action
                    VMwareSVC.Connect svc = Classes.Utils.PersistanceConnectionCheck(Connection.Get(context));

                    Datacenter dataCenter;
                    // A null return, rather than an exception, signals a missing datacenter here.
                    // It is turned into an explicit error.
                    dataCenter = VMWareRepo.getDatacenterFromName(svc, DatacenterName.Get(context), null);
                    if (dataCenter == null)
                    {
                        throw new Exception("Could not find Datacenter Name");
                    }
                    // The lookup is scoped by the datacenter's MoRef. A null result raises its own
                    // error.
                    ClusterComputeResource cluster = VMWareRepo.getClusterComputeResourceFromName(svc, DatastoreClusterName.Get(context), dataCenter.MoRef);
                    if (cluster == null)
                    {
                        throw new Exception("Could not find Datastore Cluster Name");
                    }
                    Collection<Collection<KeyValuePair<string, string>>> tempCollection;
                    tempCollection = new Collection<Collection<KeyValuePair<string, string>>>();
                    // Each reference in the cluster's Datastore list is fetched as a full view,
                    // one GetView call per datastore.
                    foreach (ManagedObjectReference ds in cluster.Datastore)
                    {
                        Datastore dataStore = (Datastore)svc.client.GetView(ds, null);
                        Collection<KeyValuePair<string, string>> valCollection = new Collection<KeyValuePair<string, string>>();
                        // Capacity comes from Summary and free space from Info. Both are cast to
                        // double before dividing, so fractions survive: 536,870,912,000 bytes /
                        // 1024 / 1024 / 1024 = 500.00.
                        double gbSize = ((double)dataStore.Summary.Capacity / 1024 / 1024 / 1024);
                        double gbFreeSpace = ((double)dataStore.Info.FreeSpace / 1024 / 1024 / 1024);
                        valCollection.Add(new KeyValuePair<string, string>("Name", dataStore.Name));
                        // The ID is taken from dataStore.Browser, the datastore's browser
                        // reference, rather than from dataStore.MoRef, which is what GetDatastore
                        // outputs.
                        valCollection.Add(new KeyValuePair<string, string>("ID", dataStore.Browser.Value));
                        valCollection.Add(new KeyValuePair<string, string>("Size", gbSize.ToString("0.00")));
                        valCollection.Add(new KeyValuePair<string, string>("FreeSpace", gbFreeSpace.ToString("0.00")));

                        // Each field is tracked per datastore as optional data. The size entries
                        // carry a GB suffix that the output values do not.
                        TrackOptionalData("Name", dataStore.Name, context);
                        TrackOptionalData("ID", dataStore.Browser.Value, context);
                        TrackOptionalData("Size", gbSize.ToString("0.00") + " GB", context);
                        TrackOptionalData("FreeSpace", gbFreeSpace.ToString("0.00") + " GB", context);
                        tempCollection.Add(valCollection);
                    }
                    // The connection is closed before the output is set. An exception anywhere
                    // above skips both steps, so Datastores is not written.
                    Classes.Utils.CloseConnection(Connection.Get(context), svc);
                    Datastores.Set(context, tempCollection);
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

                    // When StopOnError is not Yes, the error is only tracked and Datastores
                    // remains unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
        #endregion
    }
    #endregion class GetDatastoreCluster
}
