/*
 * Lists clusters either in one named datacenter or across every datacenter directly under the root
 * folder. Execute gathers datacenter references, then reads each datacenter's host folder and that
 * folder's direct children. It records every child of type ClusterComputeResource as a name in
 * Output and as an [id, name] pair in OutputDetails. The ids are the same values
 * EditClusterProperties takes as ClusterID, and finding no cluster is treated as an error.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cluster")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get All Clusters")]
    [CustomDescription("Returns all the Clusters")]
    [Designer(typeof(Designers.VMGetClusterDesigner))]
    [ShowInToolbox(false)]
    public sealed class GetClusters : RALVIDORActivityBase
    {
        public GetClusters()
            : base()
        {
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Optional: blank or whitespace means every datacenter that is a direct child of the root
        /// folder.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<String> DatacenterName { get; set; }

        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output")]
        [Description("Outputs the resulting Clusters.")]
        [ShowDropDown(true)]
        public OutArgument<List<String>> Output { get; set; }

        /// <summary>
        /// Each inner collection holds two entries, the cluster's reference Value at index 0 and
        /// its name at index 1, in the same order as Output.
        /// </summary>
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output Details")]
        [Description("Outputs a collection containing the resulting Cluster names and ids.")]
        [ShowDropDown(true)]
        public OutArgument<Collection<Collection<String>>> OutputDetails { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime StartExecutionTime = DateTime.Now;
                    List<string> Clusters = new List<string>();
                    Collection<Collection<String>> ClustersDetails = new Collection<Collection<String>>();

                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    VimApi25.ManagedObjectReference mor_search_index = new VimApi25.ManagedObjectReference();
                    mor_search_index = conn.sic.searchIndex;

                    String datacenterName = DatacenterName.Get(context);

                    VimApi25.ManagedObjectReference[] mor_datacenters;
                    if (String.IsNullOrWhiteSpace(datacenterName))
                        mor_datacenters = (VimApi25.ManagedObjectReference[])VMwareSVC.getObjectProperty(conn, conn.sic.rootFolder, "childEntity");
                    else
                        mor_datacenters = new VimApi25.ManagedObjectReference[] { conn.service.FindByInventoryPath(mor_search_index, datacenterName) };

                    foreach (VimApi25.ManagedObjectReference mor_dc in mor_datacenters)
                    {
                        // An exception for one datacenter, such as a failed property read, is
                        // swallowed so the remaining datacenters are still scanned; clusters added
                        // before the failure stay in the lists.
                        try
                        {
                            if (mor_dc.type == "Datacenter")
                            {
                                VimApi25.ManagedObjectReference mor_host_folder = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(conn, mor_dc, "hostFolder");
                                // Only the host folder's direct children are checked, so clusters
                                // inside nested folders are not found.
                                VimApi25.ManagedObjectReference[] hosts = (VimApi25.ManagedObjectReference[])VMwareSVC.getObjectProperty(conn, mor_host_folder, "childEntity");
                                foreach (VimApi25.ManagedObjectReference host in hosts)
                                {
                                    if (host.type.Equals("ClusterComputeResource"))
                                    {
                                        // Each cluster costs one extra property read to fetch its
                                        // display name.
                                        string _clusterName = (string)VMwareSVC.getObjectProperty(conn, host, "name");
                                        Clusters.Add(_clusterName);
                                        ClustersDetails.Add(new Collection<String>() { host.Value, _clusterName });
                                    }
                                }
                            }
                        }
                        catch { } //Ignore datacenters which produce errors
                    }
                    // An empty result is tracked and then thrown, so the outer catch tracks it
                    // again inside its error message and rethrows only if StopOnError is Yes; both
                    // outputs stay unset.
                    if (Clusters.Count == 0)
                    {
                        TrackData("", "No Clusters were found", context);
                        throw new Exception("No Clusters were found");
                    }
                    else
                    {
                        Output.Set(context, Clusters);
                        OutputDetails.Set(context, ClustersDetails);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            foreach (string cluster in Clusters)
                            {
                                TrackData("Output", cluster, context);
                            }
                            // Each pair is logged under indexed labels after a separator line;
                            // e.g. the second cluster's id is tracked as Output[1][0] and its name
                            // as Output[1][1].
                            for (int i = 0; i < ClustersDetails.Count; i++)
                            {
                                TrackData("", "***************************************", context);
                                for (int j = 0; j < ClustersDetails[i].Count; j++)
                                {
                                    TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", ClustersDetails[i][j], context);
                                }
                            }
                        }
                    }
                    DateTime StopExecutionTime = DateTime.Now;
                    // Same elapsed-time sum of the Milliseconds and Seconds components as in the
                    // other cluster activities.
                    double BenchmarkTime = ((((StopExecutionTime - StartExecutionTime).Milliseconds / 1000.0) + ((StopExecutionTime - StartExecutionTime).Seconds)));
                    TrackData("", "benchmark: " + BenchmarkTime + " seconds", context);
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception Exc)
                {
                    String ErrorMessage = "An error has occurred. The error is \"" + Exc.Message.ToString() + "\"";
                    if ((Exc.InnerException != null) && (Exc.InnerException.ToString().Length > 0))
                        ErrorMessage += "\nAdditional error info: \"" + Exc.InnerException.ToString() + "\"";
                    TrackData("", ErrorMessage, context);
                    // With StopOnError not Yes, the error is only tracked and the activity
                    // completes without outputs.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrorMessage);
                }
            }

        }

    }
}
