/*
 * Lists the checkpoints of one Hyper-V virtual machine as a workflow activity. After turning the
 * connection into a WMI scope, it looks up the VM by name and follows the
 * Msvm_SnapshotOfVirtualSystem association to the VM's Msvm_VirtualSystemSettingData instances. It
 * publishes them both as objects and as their ElementName strings, in two parallel output
 * collections. The names are tracked one per index when TrackOutputs is Yes, and errors become a
 * tracked message that is rethrown only when StopOnError is Yes.
 */
#region

using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Collections.ObjectModel;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Toolbox activity that takes a connection and a VM name and returns OutputSnapshots and
    /// OutputSnapshotsNames.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("List VM Snapshots")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [CustomDescription("Retrieves all snapshots belonging to a specified VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(ListVMSnapshotsDesigner))]
    public sealed class ListVMSnapshots : RALVIDORActivityBase
    {
        #region Activity Arguments

        /// <summary>
        /// Representing the Hayper-V host connection
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Hayper-V host virtual machine name
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// The OutputSnapshots Property
        /// Output containing snapshots represented as System.Management.ManagementObjectcollection(collection of ManagementObject)
        /// </summary>
        [CategoryAttribute("Read-Only Output"), DisplayName("Snapshot List")]
        [Description("Output of type System.Management.ManagementObjectCollection(collection of ManagementObject) ")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public OutArgument<Collection<ManagementObject>> OutputSnapshots
        {
            get;
            set;
        }


        /// <summary>
        /// The OutputSnapshotsNames Property
        /// Output containing the names of the snapshots represented as string
        /// </summary>
        [CategoryAttribute("Read-Only Output"), DisplayName("Snapshot Names List")]
        [Description("Output of type Collection<string>. Represents the names of the snapshots contained in Snapshot List")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        public OutArgument<Collection<string>> OutputSnapshotsNames
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        public ListVMSnapshots()
        { }

        #endregion

        #region Snapshot Handling
        /// <summary>
        /// GetRelated puts the VM in the Antecedent role and the related settings objects in the
        /// Dependent role of Msvm_SnapshotOfVirtualSystem, and asks for instances rather than class
        /// definitions; OfType keeps only ManagementObject entries, and a VM with no snapshots
        /// gives an empty list.
        /// </summary>
        public static List<ManagementObject> GetSnapshots(ManagementObject virtualMachine)
        {
            // Bind to the Msvm_VirtualSystemSettingData 
            var relatedInstances = virtualMachine.GetRelated("Msvm_VirtualSystemSettingData",
                "Msvm_SnapshotOfVirtualSystem", null, null, "Dependent", "Antecedent", false, null);

            // Convert to a generic list for convenience. The list must be disposed by the caller.
            return relatedInstances.OfType<ManagementObject>().ToList();
        }

        #endregion

        #region Executions

        /// <summary>
        /// Listing all the Virtual Machine Snapshots
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, neither output is set and nothing is tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the connection parameters and testing it
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // get service
                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
                    // If null comes back here because no VM has this name, GetSnapshots throws on
                    // it and the catch block reports the error.
                    ManagementObject vmObj = Utility.GetTargetComputer(vmName.Get(context), scope);
                    // list snapshot for server 2012, via CIM

                    Collection<string> cynoTecShotNames = new Collection<string>();
                    // Both collections are filled in the same loop, so index i of the names
                    // matches index i of the objects; a snapshot whose ElementName is null throws
                    // in ToString.
                    Collection<ManagementObject> cynoTecShotObjs = new Collection<ManagementObject>();

                    foreach (ManagementObject snapshot in GetSnapshots(vmObj))
                    {
                        cynoTecShotObjs.Add(snapshot);
                        cynoTecShotNames.Add(snapshot["ElementName"].ToString());
                    }

                    // Both outputs are set even when they are empty, so a VM with no snapshots
                    // gives callers empty collections rather than unset values.
                    OutputSnapshots.Set(context, cynoTecShotObjs);
                    OutputSnapshotsNames.Set(context, cynoTecShotNames);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each name is tracked under its index; for example, snapshots named Base
                        // and Patched give Snapshot Names List[0] = Base and Snapshot Names
                        // List[1] = Patched.
                        for (int i = 0; i < cynoTecShotNames.Count; i++)
                        {
                            TrackData("Snapshot Names List[" + i.ToString() + "]", cynoTecShotNames[i].ToString(), context);
                        }
                    }

                    // Only the VM and service objects are disposed here; the snapshot objects are
                    // left alive because they are handed out through OutputSnapshots.
                    vmObj.Dispose();
                    service.Dispose();

                    //Close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // The message joins ex.Message with the inner exception's full ToString text
                    // and is always tracked; an exception thrown before the Set calls leaves both
                    // outputs unset, and with StopOnError set to Yes it is rethrown as a plain
                    // Exception.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    TrackData("", err, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }

        #endregion

    }
}
