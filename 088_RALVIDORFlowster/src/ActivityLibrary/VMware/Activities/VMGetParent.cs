/*
 * Reports where a virtual machine sits in the inventory: its parent folder, its host, the host's
 * cluster when there is one, and the folder path from the top down. Execute builds a
 * VirtualMachine reference from the VM ID and reads properties one at a time through
 * VMwareSVC.getObjectProperty, over the connection passed in from an earlier connect activity. The
 * parent folder is required, and failing to read it fails the activity. The host and cluster
 * lookups are optional and are skipped quietly when they fail. Outputs are set on the context and
 * optionally tracked, and errors follow the same Enabled, TrackOutputs and StopOnError switches as
 * the other activities.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Expressions;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{           
    /// <summary>
    /// Placed under the Virtual Machine branch of the activity tree but kept out of the toolbox.
    /// </summary>
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Parent")]
    [ShowInToolboxAttribute(false)]
    [Designer(typeof(VMGetParentDesigner))]
    [CustomDescription("Returns the specified vm's parents")]        
    public sealed class VMGetParent : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets no defaults; every input is bound by the workflow.
        /// </summary>
        public VMGetParent()
            : base()
        {

        }

        /// <summary>
        /// Turned into the live connection by PersistanceConnectionCheck and passed back to
        /// CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Used verbatim as the value of a VirtualMachine reference, so an unknown ID shows up only
        /// when the first property read fails.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("VM ID")]
        [Description("Enter the ID of the VM")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMID { get; set; }

        /// <summary>
        /// Set from the VM's parent property; this same folder is the last segment of
        /// OutputFullPath.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Parent Folder ID")]
        [Description("Outputs the ID of the vm's parent folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputParentFolderID { get; set; }

        /// <summary>
        /// Left unset when the runtime.host lookup fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Host ID")]
        [Description("Outputs the ID of the vm's parent host")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputHostID { get; set; }

        /// <summary>
        /// Set only when the host's parent is a ClusterComputeResource, so it stays unset for a
        /// host that is not in a cluster.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Cluster ID")]
        [Description("Outputs the ID of the vm's parent cluster")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputClusterID { get; set; }

        /// <summary>
        /// Folder names from the top of the walk down to the parent folder, joined with
        /// backslashes; the VM's own name is not part of it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output FullPath")]
        [Description("Outputs the FullPath of the parent folder")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputFullPath { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {                    
                    DateTime start = DateTime.Now;
                    
                    VMwareSVC.Connect ic = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference searchIndex = new ManagedObjectReference();                    

                    searchIndex = ic.sic.searchIndex;
                    ManagedObjectReference vm = new ManagedObjectReference();
                    vm.type = "VirtualMachine";
                    // No lookup happens here; the reference holds only the type and the ID as
                    // entered.
                    vm.Value = VMID.Get(context);

                    ManagedObjectReference parentFldr;
                    try
                    {
                        // Any failure here, including a null parent that makes the Value read
                        // throw, is replaced by the not-found message.
                        parentFldr = (ManagedObjectReference)VMwareSVC.getObjectProperty(ic, vm, "parent");
                        OutputParentFolderID.Set(context, parentFldr.Value);                                                                      
                    }
                    catch
                    {
                        throw new Exception("The specified vm could not be found");
                    }

                    // Both start as null so that the tracking step can tell which of the optional
                    // lookups succeeded.
                    ManagedObjectReference host = null;
                    ManagedObjectReference hostParent = null;
                    // Host and cluster are best effort: the empty catch keeps whatever outputs
                    // were set before a failure and carries on.
                    try
                    {
                        host = (ManagedObjectReference)VMwareSVC.getObjectProperty(ic, vm, "runtime.host");
                        OutputHostID.Set(context, host.Value);
                        // The host's parent tells a clustered host from one that is not in a
                        // cluster.
                        hostParent = (ManagedObjectReference)VMwareSVC.getObjectProperty(ic, host, "parent");
                        if (hostParent.type == "ClusterComputeResource")
                        {
                            OutputClusterID.Set(context, hostParent.Value);
                        }
                        else
                        {
                            // Cleared for any parent that is not a cluster, so the tracking step
                            // skips the cluster line.
                            hostParent = null;
                        }
                    }
                    catch { }
                    
                    // Names are collected from the parent folder upward, with one
                    // getObjectProperty call for each name and one for each parent.
                    List<String> nameList = new List<String>();

                    // The walk ends once a parent read yields null.
                    while (parentFldr != null)
                    {
                        try
                        {
                            String fldrName = (String)VMwareSVC.getObjectProperty(ic, parentFldr, "name");
                            nameList.Add(fldrName);
                            parentFldr = (ManagedObjectReference)VMwareSVC.getObjectProperty(ic, parentFldr, "parent");
                        }
                        catch
                        { }
                    }
                    // Reversing turns child-to-top order into top-to-child order: collected C, B,
                    // A becomes A, B, C and is joined as A\B\C.
                    nameList.Reverse();

                    OutputFullPath.Set(context, String.Join(@"\", nameList));

                    // Host and cluster lines are tracked only when their lookups succeeded, while
                    // the folder ID and path lines are always tracked when TrackOutputs is Yes.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (host != null)
                        {
                            TrackData("Output Host", OutputHostID.Get(context), context);
                        }
                        if (hostParent != null)
                        {
                            TrackData("Output Cluster", OutputClusterID.Get(context), context);
                        }

                        TrackData("Output Parent Folder", OutputParentFolderID.Get(context), context);
                        TrackData("Output Parent Folder FullPath", OutputFullPath.Get(context), context);
                    }

                    DateTime end = DateTime.Now;
                    // Same seconds-plus-milliseconds arithmetic as the other activities: 1 s and
                    // 50 ms give 1.05.
                    double elapsedTimeMilliseconds = ((end - start).Milliseconds / 1000.0);
                    double elapsedTimeSeconds = (end - start).Seconds;
                    double totalElapsedTimeSeconds = elapsedTimeMilliseconds + elapsedTimeSeconds;
                    TrackData("", "benchmark: " + totalElapsedTimeSeconds.ToString() + " seconds", context);

                    // Skipped when anything above threw, because control then goes straight to the
                    // catch block.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), ic);                                    
                }
                catch (Exception e)
                {
                    // The quoted message gets the inner exception text appended; it is tracked,
                    // and rethrown only when StopOnError is Yes.
                    string error = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", error, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
