/*
 * Deletes a vSphere cluster, as a workflow activity, either by its managed object ID or by
 * datacenter name plus cluster name. A non-blank ClusterID takes precedence: a
 * ClusterComputeResource reference is built straight from it and destroyed. Otherwise the
 * datacenter is resolved by name, and the cluster is looked up within it and then destroyed.
 * Output becomes true after a successful delete and false when the delete step throws; errors are
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using static RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Delete Cluster")]
    [CustomDescriptionAttribute("Deletes the specified Cluster")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DeleteClusterDesigner))]
    public sealed class DeleteCluster : RALVIDORActivityBase
    {
        public DeleteCluster()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Not marked RequiredArgument, because Execute requires it only when ClusterID is blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name of the Cluster")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClusterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatacenterName { get; set; }

        /// <summary>
        /// Any non-whitespace value wins over the two name arguments, which are then neither
        /// validated nor used.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Cluster ID")]
        [Description("Enter the ID of the Cluster. If this parameter is specified the 'DatacenterName' and the 'ClusterName' are not needed")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClusterID { get; set; }

        /// <summary>
        /// Set false only when the delete step itself fails; validation failures and disabled runs
        /// leave it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result of the deleting operation. 'True' if it was deleted, otherwise 'False'")]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Variables

                    //Stopwatch to calculate the time the activity executes
                    DateTime startTime = System.DateTime.Now;

                    //Manged object reference for Cluster to return
                    ManagedObjectReference output = null;

                    //VMware credentials
                    Connect vSphereConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //Get activity arguments values
                    String datacenterName = DatacenterName.Get(context);
                    String clusterName = ClusterName.Get(context);

                    // Names are validated only in the name path. The ID check treats whitespace as
                    // absent, while the name checks accept whitespace-only names.
                    if (String.IsNullOrWhiteSpace(ClusterID.Get(context)))
                    {
                        if (String.IsNullOrEmpty(datacenterName)) throw new Exception("The specified Datacenter Name is invalid");
                        if (String.IsNullOrEmpty(clusterName)) throw new Exception("The specified Cluster Name is invalid");
                    }
                    #endregion
                    #region Execute
                    try
                    {
                        //Delete Cluster using ID
                        if (!String.IsNullOrWhiteSpace(ClusterID.Get(context)))
                        {
                            // No lookup is done: the reference is built from the ID text and a
                            // fixed type name, so an unknown ID first shows up as a failure in
                            // GetView or Destroy and lands in the catch below.
                            output = new ManagedObjectReference() { Type = "ClusterComputeResource", Value = ClusterID.Get(context) };
                            ClusterComputeResource p = (ClusterComputeResource)vSphereConnection.client.GetView(output, null);
                            p.Destroy();
                        }
                        //Delete Cluster using DatacenterName + ClusterName
                        else
                        {
                            ManagedObjectReference rootObject = VMwareSVC.findManagedObjectReferenceByPath(vSphereConnection.client, datacenterName);

                            // Reads ClusterName from the context again, which gives the same value
                            // as clusterName above; the search is scoped to the resolved
                            // datacenter.
                            ClusterComputeResource cluster = VMWareRepo.getClusterComputeResourceFromName(vSphereConnection, ClusterName.Get(context), rootObject);
                            cluster.Destroy();
                        }
                    }
                    catch (Exception e)
                    {
                        // Output is set before rethrowing, so when StopOnError is not Yes and the
                        // outer catch swallows the error, the workflow still sees false.
                        Output.Set(context, false);
                        throw new Exception("The specified Cluster could not be deleted. " + e.Message);
                    }
                    //Set output as 'True'
                    Output.Set(context, true);
                    // The tracked text is a fixed sentence rather than the Boolean output value.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", "The specified Cluster has been deleted", context); }
                    //Calculate the sequence Duration time and track it to the workflow console
                    DateTime endTime = System.DateTime.Now;
                    double executionTime = (endTime - startTime).TotalSeconds;
                   
                    TrackData("", "benchmark: " + executionTime + " seconds", context);
                    #endregion
                    // Skipped whenever an exception reaches the outer catch.
                    Classes.Utils.CloseConnection(connection.Get(context), vSphereConnection);
                }
                catch (Exception e)
                {
                    String exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Exceptions rethrown by the delete step's catch are built from a message
                    // only, so for them this branch adds nothing.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    // With StopOnError set to anything but Yes, Execute returns normally after
                    // tracking the error.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
