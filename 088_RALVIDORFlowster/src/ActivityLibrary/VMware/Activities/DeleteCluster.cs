/*
 * Workflow activity that deletes a VMware cluster over a connection produced by an earlier
 * activity, and reports the result as a boolean. Execute does work only when Enabled is Yes. It
 * finds the cluster in one of two ways: directly from ClusterID, or by scanning the named
 * datacenter's hostFolder for a ClusterComputeResource whose name matches ClusterName. It then
 * calls Destroy_Task on that reference. Output becomes true once Destroy_Task returns and false if
 * that call throws. Errors are tracked through TrackData and rethrown only when StopOnError is
 * Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    ///     DeleteCluster activity. Deletes the specified Cluster
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Delete Cluster")]
    [CustomDescriptionAttribute(@"Deletes the specified Cluster")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware5x/Cluster")]
    [ShowInToolbox(false)]
    [Designer(typeof(DeleteClusterDesigner))]
    public sealed class DeleteCluster : RALVIDORActivityBase
    {
        public DeleteCluster()
        { }

        /// <summary>
        ///     VMware Host connection; output from the connect to host activity should be connected here. Mandatory parameter
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        ///     Name of the cluster. Enter the name of the cluster
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Cluster Name")]
        [Description("Enter the name of the Cluster")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterName { get; set; }

        /// <summary>
        ///     Name of the Datacenter; enter the name of the datacenter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        /// <summary>
        ///     ID (Reference) of the Cluster
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName(@"Cluster ID")]
        [Description("Enter the ID of the Cluster. If this parameter is specified the 'DatacenterName' and the 'ClusterName' are not needed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterID { get; set; }

        /// <summary>
        ///     The output is a boolean value. This shows the result of the delete operation.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output")]
        [Description("Outputs the result of the deleting operation. 'True' if it was deleted, otherwise 'False'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        ///     The main method for the DeleteCluster activity; creates connection and executes command
        /// </summary>
        /// <param name="context">The context of the activity</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the string form of the Yes value, so any other setting
            // skips the whole run and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime dtStart = DateTime.Now;

                    // PersistanceConnectionCheck turns the untyped connection argument into a
                    // VMwareSVC.Connect client. The same argument goes to CloseConnection at the
                    // end of a successful run.
                    VMwareSVC.Connect newClient = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    var rootRef = new ManagedObjectReference();
                    // The service's search index is the root that FindByInventoryPath resolves the
                    // datacenter name against.
                    rootRef = newClient.sic.searchIndex;
                    ManagedObjectReference clusRef = null;

                    // ClusterID takes priority. When it holds any non-whitespace text,
                    // DatacenterName and ClusterName are never read.
                    if (!string.IsNullOrWhiteSpace(ClusterID.Get(context)))//if ClusterID is specified
                    {
                        // The reference is built straight from the ID without a lookup, so the
                        // server first sees an unknown ID in the Destroy_Task call.
                        clusRef = new ManagedObjectReference { type = "ClusterComputeResource", Value = ClusterID.Get(context) };
                    }
                    else
                    {
                        // The name pair is needed only on this branch. Null or empty values are
                        // rejected below before any server call.
                        var datacenterName = DatacenterName.Get(context);
                        var clusterName = ClusterName.Get(context);

                        //throw exceptions as Datacenter and/or ClusterName parameters are invalid
                        if (string.IsNullOrEmpty(datacenterName)) 
                            throw new Exception("The specified Datacenter Name is invalid");

                        // Whitespace-only names pass this check and then match no cluster in the
                        // scan.
                        if (string.IsNullOrEmpty(clusterName)) 
                            throw new Exception("The specified Cluster Name is invalid");


                        // Any exception during the lookup is caught and ignored. clusRef then
                        // stays null, and Destroy_Task is still called with it.
                        try
                        {
                            // The datacenter name is used as an inventory path. Only direct
                            // children of its hostFolder are scanned, so a cluster inside a
                            // subfolder is not found.
                            var dataRef = newClient.service.FindByInventoryPath(rootRef, datacenterName);
                            var hrts = (ManagedObjectReference)VMwareSVC.getObjectProperty(newClient, dataRef, "hostFolder");
                            var clusterList = (ManagedObjectReference[])VMwareSVC.getObjectProperty(newClient, hrts, "childEntity");

                            foreach (var cluster in clusterList)
                            {
                                // Entries of any other type are skipped before their name is
                                // fetched, so only clusters cost an extra property read.
                                if (!cluster.type.Equals("ClusterComputeResource")) continue;
                                // The comparison is an exact, case-sensitive Equals against
                                // ClusterName. The first match wins and ends the loop.
                                if (!((string) VMwareSVC.getObjectProperty(newClient, cluster, "name")).Equals(ClusterName.Get(context))) continue;
                                clusRef = cluster;
                                break;
                            }

                        }
                        catch
                        {
                        }
                    }

                    try
                    {                        
                        // Output turns true as soon as this call returns without an exception. The
                        // task it returns is not read.
                        newClient.service.Destroy_Task(clusRef);
                    }
                    catch (Exception y)
                    {
                        // Output is set false before rethrowing. The outer catch then wraps this
                        // message again in its generic error text.
                        Output.Set(context, false);
                        throw new Exception("The specified Cluster could not be deleted. "+y.Message);
                    }

                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData(@"Output", @"The specified Cluster has been deleted", context);

                    var dtEnd = DateTime.Now;
                    // Only the Seconds and Milliseconds parts of the elapsed time are combined.
                    // For example, 2 s 500 ms gives 500 / 1000 + 2 = 2.5. Whole minutes are not
                    // included.
                    var executionTime = (double)(dtEnd - dtStart).Milliseconds / 1000 + (dtEnd - dtStart).Seconds;
                    TrackData(@"", @"benchmark: " + executionTime + @" seconds", context);

                    //close connection if is not persistant
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), newClient);
                }
                catch (Exception e)
                {
                    // The message is quoted, and the inner exception's full ToString is appended
                    // on a new line when there is one.
                    var s = @"An error has occurred. The error is """ + e.Message + @"""";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        s += "\nAdditional error info: \"" + e.InnerException + "\"";
                    TrackData(@"", s, context);
                    // With StopOnError off, the error is only tracked and the workflow continues.
                    // Output is unset if the failure came before the Destroy_Task call.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(s);
                }
            }
        }
    }
}
