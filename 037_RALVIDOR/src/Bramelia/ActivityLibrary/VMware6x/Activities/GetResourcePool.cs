/*
 * Defines a workflow activity that turns a datacenter name, a cluster name and an optional
 * sub-path into the managed-object ID of a vSphere resource pool. Execute validates the two names
 * and builds an inventory path under the cluster's Resources folder. It resolves that path with
 * VMwareSVC.findManagedObjectReferenceByPath. The reference's Value is written to Output, which is
 * the form that EditResourcePool's ResourcePoolID expects, and a timing line is tracked. Failures
 * are tracked through TrackData and rethrown only when StopOnError is Yes.
 */
#region

using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using VMware.Vim;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [CustomDescription("Returns the specified Resource Pool ID")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Resource Pool")]
    [DisplayName("Get Resource Pool")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetResourcePoolDesigner))]
    public sealed class GetResourcePool : RALVIDORActivityBase
    {
        public GetResourcePool()
        {
        }

        #region Activity Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Relative to the cluster's Resources folder. The slash-separated segments are appended to
        /// the path exactly as entered.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("Specify the path where the desired Resource Pool is. If left empty it will return the Parent Resource Pool. For example: ResourcePoolName1/ResourcePoolName2/DesiredResourcePool")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Path { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        #region Output

        /// <summary>
        /// Receives the Value of the found reference, meaning the server-side ID rather than the
        /// pool's display name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Resource Pool ID. ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion

        #endregion

        #region Activity Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;
            #region Activity Run-Time Logic
            try
            {
                #region Implementation
                DateTime t1 = DateTime.Now;
                VMwareSVC.Connect connex = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                ManagedObjectReference rootRP = new ManagedObjectReference();
                ManagedObjectReference srcMor = connex.sic.SearchIndex;
                var datacenterName = DatacenterName.Get(context);

                var clusterName = ClusterName.Get(context);
                // Both names are required because they form the fixed prefix of the inventory
                // path. Empty strings are rejected as well as nulls.
                if (string.IsNullOrEmpty(datacenterName))
                {
                    throw new Exception("The specified Datacenter Name is invalid");
                }
                if (string.IsNullOrEmpty(clusterName))
                {
                    throw new Exception("The specified Cluster Name is invalid");
                }

                ManagedObjectReference resp = new ManagedObjectReference();
                // Example: datacenter DC1, cluster C1 and Path A/B give DC1/host/C1/Resources/A/B.
                // An empty Path gives DC1/host/C1/Resources, the cluster's root pool.
                if (Path.Get(context)!= null && 
                    Path.Get(context)!=string.Empty)
                {
                    resp = VMwareSVC.findManagedObjectReferenceByPath(connex.client, 
                        datacenterName + "/host/" + clusterName + "/Resources/" + Path.Get(context));
                }
                else
                {
                    resp = VMwareSVC.findManagedObjectReferenceByPath(connex.client,
                        datacenterName + "/host/" + clusterName + "/Resources");
                }
  
                // A null result means no inventory object matched the path. The note is tracked
                // here, and the catch block then tracks the wrapped message as well.
                if (resp == null)
                {
                    TrackData("", "The specified Path was not found.", context);
                    throw new Exception(
                        "The specified Path is invalid or it was not found.");
                }

                Output.Set(context, resp.Value);
                // Output is always set on success. Only its tracking depends on TrackOutputs.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("Output", resp.Value, context);
                DateTime t2 = DateTime.Now;
                double elapsedMs = (t2 - t1).Milliseconds / 1000.0;
                int elapsedSec = (t2 - t1).Seconds;
                // Sums the Seconds and Milliseconds components of the span. A run of 2.345 seconds
                // gives 2 + 0.345 and is logged as "benchmark: 2.345 seconds".
                TrackData("", "benchmark: " + ((elapsedMs + elapsedSec).ToString()) + " seconds", context);
                Classes.Utils.CloseConnection(connection.Get(context), connex);
                #endregion
            }
            #endregion
            catch (Exception ex)
            {
                #region exception handling
                // The outer Message and the full text of any inner exception are combined,
                // tracked, and rethrown as a new exception only when StopOnError is Yes.
                var message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
                #endregion
            }
        }
        #endregion
    }
}
