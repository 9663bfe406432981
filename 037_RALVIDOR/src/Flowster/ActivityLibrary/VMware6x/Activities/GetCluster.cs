/*
 * Finds a cluster by name inside a named datacenter and outputs the cluster's managed object ID
 * string. Execute resolves the connection, rejects an empty datacenter or cluster name, and then
 * looks up the datacenter reference and searches it for the cluster through VMWareRepo. Any
 * failure during that lookup is treated the same as the cluster not being found, and both cases
 * raise an error. All errors are wrapped into a single message, tracked, and rethrown only when
 * StopOnError is Yes. The ID this activity returns is what EditClusterProperties expects as its
 * Cluster ID.
 */
using System;

using VMware.Vim;
using System.Net.Http;
using System.Activities;
using Newtonsoft.Json.Linq;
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
    [DisplayName("Get Cluster")]
    [CustomDescriptionAttribute("Returns the specified Cluster ID")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMGetClusterDesigner))]
    public sealed class GetCluster : RALVIDORActivityBase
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
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster")]
        [Browsable(true), RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true), RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Cluster ID. If the Cluster is not found, value is empty")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // The activity runs only when Enabled is exactly the Yes name; empty or any other
            // value skips it entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime dtStart = System.DateTime.Now;
                    vmware.Connect persistentVmwareConnect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference sic = persistentVmwareConnect.sic.SearchIndex;

                    String datacenterName = DatacenterName.Get(context);
                    String clusterName = ClusterName.Get(context);

                    // These validation errors go to the outer catch, so when StopOnError is not
                    // Yes the activity only logs them and ends with Output unset.
                    if (String.IsNullOrEmpty(datacenterName))
                    {
                        throw new Exception("The specified Datacenter Name is invalid");
                    }

                    if (String.IsNullOrEmpty(clusterName))
                    {
                        throw new Exception("The specified Cluster Name is invalid");
                    }

                    ClusterComputeResource clusterComputeResource = null;

                    // Any exception from the datacenter lookup or the cluster search is discarded
                    // here, so lookup errors and a missing cluster both take the not-found path
                    // below.
                    try
                    {
                        ManagedObjectReference dataCenterMOR = vmware.findManagedObjectReferenceByPath(persistentVmwareConnect.client, datacenterName);
                        // ClusterName is read again from the context; it gives the same value that
                        // was already checked as clusterName.
                        clusterComputeResource = VMWareRepo.getClusterComputeResourceFromName(persistentVmwareConnect, ClusterName.Get(context), dataCenterMOR);
                    }
                    catch (Exception)
                    {
                    }

                    if (clusterComputeResource == null)
                    {
                        // The message is tracked here and tracked again by the outer catch inside
                        // the wrapped error text, so it appears twice in the log.
                        TrackData("", "The specified Cluster was not found.", context);
                        throw new Exception("The specified Cluster was not found.");
                    }

                    // The output is the managed object ID value, not the cluster name.
                    Output.Set(context, clusterComputeResource.MoRef.Value);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", clusterComputeResource.MoRef.Value, context);
                    }

                    DateTime dtEnd = System.DateTime.Now;
                    // Worked example: an elapsed time of 1 s 50 ms gives 1 + 0.05 = 1.05 seconds.
                    double bench = ((dtEnd - dtStart).Milliseconds / 1000.0) + (dtEnd - dtStart).Seconds;
                    TrackData("", "benchmark: " + bench + " seconds", context);
                    // The connection is closed only on this success path; the catch block does not
                    // close it.
                    Classes.Utils.CloseConnection(connection.Get(context), persistentVmwareConnect);
                }
                catch (System.Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Text from the inner exception is added only when one exists and its ToString
                    // output is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);

                    // When StopOnError is not Yes, the failure is only logged and the workflow
                    // continues with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new System.Exception(msg);
                }
            }
        }
        #endregion
    }
}
