/*
 * Lists the clusters in a datacenter, or in the whole inventory when the datacenter is not found.
 * It outputs two results: a list of cluster names, and a collection of [ID, name] pairs. Execute
 * resolves the connection, tries to find the datacenter by path, and then asks VMWareRepo for
 * cluster resources under that datacenter, or under null when the lookup returned null. Both
 * outputs are built from the same list of cluster resources. An empty result is reported as an
 * error. Errors are tracked and rethrown only when StopOnError is Yes.
 */
using System;

using VMware.Vim;
using System.Linq;
using System.Net.Http;
using System.Activities;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Activities.Statements;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using vmware = RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get All Clusters")]
    [CustomDescriptionAttribute("Returns all the Clusters")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMGetClusterDesigner))]
    public sealed class GetClusters : RALVIDORActivityBase
    {
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true), RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Clusters.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Details")]
        [Description("Outputs a collection containing the resulting Cluster names and ids.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputDetails { get; set; }

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime dtStart = System.DateTime.Now;
                    // Each inner collection holds exactly two strings: the cluster's managed
                    // object ID at index 0 and its name at index 1.
                    Collection<Collection<string>> detailedCusters = new Collection<Collection<string>>();
                    vmware.Connect persistentVmwareConnect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    String datacenterName = DatacenterName.Get(context);

                    // This empty list is always replaced by one of the two branches below.
                    IEnumerable<string> clusters = new List<string>();
                    // DatacenterName is optional on this activity; the lookup result decides
                    // whether the search is scoped to one datacenter or covers everything.
                    ManagedObjectReference dataCenterMOR = vmware.findManagedObjectReferenceByPath(persistentVmwareConnect.client, datacenterName);

                    if (dataCenterMOR == null)
                    {
                        TrackData("GetAllClusters", "Datacenter not found, searching in all locations", context);
                        // Passing null instead of a datacenter reference asks the repository for
                        // clusters across all locations.
                        var clusterList = VMWareRepo.getAllClusterComputeResources(persistentVmwareConnect, null);
                        // Select is deferred, so Any, ToList and the tracking loop each read names
                        // from clusterList again rather than from a stored copy.
                        clusters = clusterList.Select(o => o.Name);
                        // ToList takes a snapshot so ForEach can add one [ID, name] row per
                        // cluster, in the order the repository returned them.
                        clusterList.ToList().ForEach(o => detailedCusters.Add(new Collection<string>
                        {
                            o.MoRef.Value,
                            o.Name
                        }));
                    }
                    else
                    {
                        // Same handling as the branch above, but the search is limited to the
                        // found datacenter.
                        var clusterList = VMWareRepo.getAllClusterComputeResources(persistentVmwareConnect, dataCenterMOR);
                        clusters = clusterList.Select(o => o.Name);
                        clusterList.ToList().ForEach(o => detailedCusters.Add(new Collection<string>
                        {
                            o.MoRef.Value,
                            o.Name
                        }));
                    }
                    
                    // No clusters counts as a failure: the exception goes to the outer catch, and
                    // both outputs stay unset unless StopOnError rethrows it.
                    if (!clusters.Any())
                    {
                        TrackData("", "No Clusters were found", context);
                        throw new Exception("No Clusters were found");
                    }

                    // ToList materialises the names so that Output holds a concrete List rather
                    // than the deferred query.
                    Output.Set(context, clusters.ToList());
                    OutputDetails.Set(context, detailedCusters);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string cluster in clusters)
                        {
                            TrackData("Output", cluster, context);
                        }

                        // The pair rows are logged with index labels. With two clusters, the
                        // labels are Output[0][0] (first ID), Output[0][1] (first name),
                        // Output[1][0] and Output[1][1], and each row is preceded by a separator
                        // line.
                        for (int i = 0; i < detailedCusters.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            for (int j = 0; j < detailedCusters[i].Count; j++)
                            {
                                TrackData("Output[" + i + "][" + j + "]", detailedCusters[i][j], context);
                            }
                        }
                    }

                    DateTime dtEnd = System.DateTime.Now;
                    // Worked example: 3 s 200 ms elapsed gives 3 + 0.2 = 3.2 seconds.
                    double bench = ((dtEnd - dtStart).Milliseconds / 1000.0) + (dtEnd - dtStart).Seconds;
                    TrackData("", "benchmark: " + bench + " seconds", context);
                    // The connection is closed only after everything above succeeds; the catch
                    // block leaves it open.
                    Classes.Utils.CloseConnection(connection.Get(context), persistentVmwareConnect);
                }
                catch (System.Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);

                    // When StopOnError is not Yes, the error message is only tracked and execution
                    // continues without setting the outputs.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(msg);
                }
            }
        }
        #endregion
    }
}
