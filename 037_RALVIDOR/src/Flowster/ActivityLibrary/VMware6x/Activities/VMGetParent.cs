/*
 * Looks up a virtual machine over an existing VMware connection and reports where it sits in the
 * inventory. It returns the managed-object ID of its parent folder, the ID of the host it runs on,
 * the ID of that host's cluster when there is one, and a backslash-joined path of folder names.
 * Execute resolves the connection first and then fetches the VM view; a failed VM lookup aborts
 * the run. Failed host, cluster and folder-path lookups are tolerated instead, leaving their
 * outputs unset or the path shorter. Results are traced only when TrackOutputs is Yes, and errors
 * are traced always but rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Workflow activity whose work all happens in Execute; it holds no state beyond its arguments.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Parent")]
    [CustomDescription("Returns the specified vm's parents")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMGetParentDesigner))]
    public sealed class VMGetParent : RALVIDORActivityBase
    {
        public VMGetParent()
        {

        }

        #region Parameters

        #region Required

        /// <summary>
        /// Handed to Utils.PersistanceConnectionCheck to obtain the live service connection, and
        /// passed again to Utils.CloseConnection at the end of a successful run.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used verbatim as the Value of a VirtualMachine managed object reference, so it must be
        /// the raw managed-object ID; unlike VMGetStatus and VMGetStorageUsage it is not passed
        /// through getVMidFromCustomString.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM ID")]
        [Description("Enter the ID of the VM")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMID { get; set; }

        #endregion

        #region Optional

        #endregion

        #endregion

        #region Output 

        /// <summary>
        /// Set from the VM's Parent reference, which is the folder directly holding the VM.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parent Folder ID")]
        [Description("Outputs the ID of the vm's parent folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputParentFolderID { get; set; }

        /// <summary>
        /// Left unset when the host lookup below fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Host ID")]
        [Description("Outputs the ID of the vm's parent host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputHostID { get; set; }

        /// <summary>
        /// Set only when the host's parent is of type ClusterComputeResource; otherwise left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Cluster ID")]
        [Description("Outputs the ID of the vm's parent cluster")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputClusterID { get; set; }

        /// <summary>
        /// Folder names from the top of the parent chain down to the VM's own folder, separated by
        /// backslashes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output FullPath")]
        [Description("Outputs the FullPath of the parent folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputFullPath { get; set; }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity returns without opening the connection, so every output stays
            // unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Moment of time when the process starts its execution  
                    DateTime startTime = DateTime.Now;

                    VMwareSVC.Connect serviceConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference SearchIdx = serviceConnection.sic.SearchIndex;

                    // Building the reference by hand lets GetView fetch the VM directly from its
                    // ID without a search.
                    ManagedObjectReference VMToSearchForMoRef = new ManagedObjectReference();
                    VMToSearchForMoRef.Type = "VirtualMachine";
                    VMToSearchForMoRef.Value = VMID.Get(context);

                    VMware.Vim.VirtualMachine VMObj = null;
                    ManagedObjectReference parentOfVMMoRef;
                    // Any failure here, including an unknown ID or a VM whose Parent is null, is
                    // replaced by one fixed message, so the original exception text is never
                    // traced. Because that catch always throws, VMObj and parentOfVMMoRef are
                    // assigned whenever execution continues past it.
                    try
                    {
                        VMObj = (VMware.Vim.VirtualMachine)serviceConnection.client.GetView(VMToSearchForMoRef, null);
                        parentOfVMMoRef = VMObj.Parent;
                        OutputParentFolderID.Set(context, parentOfVMMoRef.Value);
                    }
                    catch  {
                        throw new Exception("The specified vm could not be found");
                    }

                    HostSystem vmparentHost = null;
                    ManagedObjectReference clusterMoRef = null;

                    // Any exception from GetView for the host, or from the cluster step after it,
                    // is ignored here. If the host lookup itself fails, vmparentHost and
                    // clusterMoRef stay null, and the tracking block below uses those nulls to
                    // skip them.
                    try
                    {
                        vmparentHost = (HostSystem)serviceConnection.client.GetView(VMObj.Runtime.Host, null);
                        OutputHostID.Set(context, vmparentHost.MoRef.Value);

                        clusterMoRef = vmparentHost.Parent;
                        // Only a parent of type ClusterComputeResource counts as a cluster; any
                        // other type nulls clusterMoRef so it is neither output nor tracked.
                        if (clusterMoRef.Type == "ClusterComputeResource")
                        {
                            OutputClusterID.Set(context, clusterMoRef.Value);
                        } else
                        {
                            clusterMoRef = null;
                        }
                    }
                    catch
                    {

                    }

                    List<string> folderList = new List<string>();

                    // Climbs the inventory from the VM's parent folder, one GetView per level. The
                    // object is dynamic because each level may be a different managed type, and
                    // only Name and Parent are read from it. The loop ends at a null Parent or at
                    // the first failed lookup, so a mid-way failure yields a shorter path rather
                    // than an error.
                    while (parentOfVMMoRef != null)
                    {
                        try
                        {
                            dynamic folderObj = serviceConnection.client.GetView(parentOfVMMoRef, null);
                            folderList.Add(folderObj.Name);
                            parentOfVMMoRef = folderObj.Parent;
                        } catch
                        {
                            parentOfVMMoRef = null;
                        }
                    }

                    // Names were collected child first, and reversing puts the top-most first:
                    // collected ["Web", "vm", "DC1"] becomes "DC1\vm\Web".
                    folderList.Reverse();
                    OutputFullPath.Set(context, String.Join("\\", folderList));

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The null checks mirror the tolerated failures above, so missing host or
                        // cluster values are not traced as empty entries.
                        if (vmparentHost != null)
                        {
                            TrackData("Output Host", OutputHostID.Get(context), context);
                        }

                        if (clusterMoRef != null)
                        {
                            TrackData("Output Cluster", OutputClusterID.Get(context), context);
                        }

                        TrackData("Output Parent Folder", OutputParentFolderID.Get(context), context);
                        TrackData("Output Parent Folder FullPath", OutputFullPath.Get(context), context);
                    }

                    DateTime endTime = DateTime.Now;
                    // Elapsed seconds built from the Seconds and Milliseconds parts of the
                    // TimeSpan: 2 s 345 ms gives 0.345 + 2 = 2.345.
                    double diffTime = ((endTime - startTime).Milliseconds / 1000.0) + ((endTime - startTime).Seconds);

                    TrackData("", "benchmark: " + diffTime.ToString() + " seconds", context);
                    // Reached only when nothing above threw; the catch path below does not call
                    // it.
                    Classes.Utils.CloseConnection(connection.Get(context), serviceConnection);
                }
                catch (Exception ex)
                {
                    // The message combines the exception text with, when present, the inner
                    // exception's full ToString, which includes its stack trace.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)// The error could come from a different exception within our code. If this is the case, we will track that too
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);

                    //If we are in the situation of stoping the process whenever there is an error,then we throw new exception.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A new exception carrying the combined message fails the workflow. When
                        // StopOnError is not Yes, the error is only traced and the activity
                        // completes with whatever outputs were set before the failure.
                        throw new Exception(errMsg);
                    }


                }
            }
        }
    }
}
