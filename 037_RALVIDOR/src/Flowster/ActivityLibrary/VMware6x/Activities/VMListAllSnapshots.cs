/*
 * Lists every snapshot of one virtual machine by flattening its snapshot tree into rows. Execute
 * builds a VirtualMachine reference from the VM input and reads the machine's snapshot info. It
 * hands that info, together with an empty collection, to RetrieveSnapshots, which walks the root
 * snapshots. getSnapSubChildren then recurses through each child list, appending one five-string
 * row per snapshot. The rows go to OutputID and their first column, the snapshot names, goes to
 * Output; when nothing is found, both outputs are set to empty collections. Errors are tracked in
 * the catch block and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [CustomDescription("Lists all the existing Snapshots from the existing virtual machine")]
    [Designer(typeof(VMListAllSnapshotsDesigner))]
    [DisplayName("VM List All Snapshots")]
    [ShowInToolbox(true)]
    public sealed class VMListAllSnapshots : RALVIDORActivityBase
    {
        //constructor
        public VMListAllSnapshots()
        {
        }

        //properties
        [Browsable(true)]
        [DefaultValue("")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Category("Parameters"), DisplayName("Connection")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Specify the virtual machine you want to remove all snapshots (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Category("Parameters"), DisplayName("VirtualMachine ID")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM
        {
            get;
            set;
        }

        /// <summary>
        /// Each entry is a snapshot name in the same order as the rows of OutputID, so index i in
        /// both refers to the same snapshot.
        /// </summary>
        [Description("Outputs a collection of Snapshots .To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [Category("Read-Only Output"), DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output
        {
            get;
            set;
        }

        [Description("Outputs a collection of collections containing the Snapshot Name [Index 0], Snapshot ID [Index 1], CreateTime [Index 2], Description [Index 3] and VM Name [Index 4] for each snapshot. To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [Category("Read-Only Output"), DisplayName("Output IDs")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> OutputID
        {
            get;
            set;
        }

        //execute function
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //Tracking
                try
                {
                    // The Connect instance supplies the client for GetView, and the original input
                    // is passed to CloseConnection once outputs are set.
                    Classes.VMwareSVC.Connect Connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // The VM input goes through getVMidFromCustomString to produce the reference
                    // Value, while the reference type is fixed to VirtualMachine.
                    var virtualMachine = new ManagedObjectReference
                    {
                        Type = "VirtualMachine",
                        Value = Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context))
                    };

                    // Null or empty VM input is rejected before the server call that would use the
                    // reference.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // Snapshot is null for a VM without snapshots; RetrieveSnapshots tolerates
                    // that and adds nothing, which leads to the empty-output branch.
                    var VirtualMachineSnapshotInfo = ((VirtualMachine)Connection.client.GetView(virtualMachine, null)).Snapshot;

                    Collection<Collection<string>> shortIDs = new Collection<Collection<string>>();

                    //Call function which parses out all snapshot information
                    RetrieveSnapshots(VirtualMachineSnapshotInfo, shortIDs);

                    // Names are taken from index 0 of each row, so Output and OutputID have the
                    // same count and order.
                    if (shortIDs.Count > 0)
                    {
                        Collection<string> names = new Collection<string>();
                        shortIDs.ToList().ForEach(x => names.Add(x[0]));
                        Output.Set(context, names);
                        OutputID.Set(context, shortIDs);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Every row yields five tracked entries under the same Snapshot[i]
                            // label, in row order: name, snapshot ID, create time, description and
                            // VM value.
                            for (int i = 0; i < shortIDs.Count; i++)
                            {
                                TrackData(string.Empty, "****************************", context);
                                TrackData($"Snapshot[{i.ToString()}]", shortIDs[i][0], context);
                                TrackData($"Snapshot[{i.ToString()}]", shortIDs[i][1], context);
                                TrackData($"Snapshot[{i.ToString()}]", shortIDs[i][2], context);
                                TrackData($"Snapshot[{i.ToString()}]", shortIDs[i][3], context);
                                TrackData($"Snapshot[{i.ToString()}]", shortIDs[i][4], context);
                            }
                        }
                    }
                    else
                    {
                        // Finding no snapshots is not an error: both outputs get empty
                        // collections, so later activities receive a non-null collection with a
                        // count of zero.
                        TrackData("No Snapshots were found for", VM.Get(context), context);
                        Output.Set(context, new Collection<string>());
                        OutputID.Set(context, new Collection<Collection<string>>());
                    }

                    // Hands both the original connection input and the resolved instance to
                    // CloseConnection after the outputs are set.
                    Classes.Utils.CloseConnection(connection.Get(context), Connection);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData(string.Empty, error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        //function to parse out all snapshot information
        private void RetrieveSnapshots(VirtualMachineSnapshotInfo snapshotInfo, Collection<Collection<string>> snapshotsList)
        {
            // Handles the top level of the tree: each root snapshot becomes a row, and its whole
            // subtree is appended before the next root, giving a depth-first pre-order listing.
            // For roots A and D, where A has child B and B has child C, the rows come out as A, B,
            // C, D. Null info leaves the list untouched.
            if (snapshotInfo != null)
            {
                var snapshotTree = snapshotInfo.RootSnapshotList;
                foreach (VirtualMachineSnapshotTree snap in snapshotTree)
                {
                    // The row layout matches the OutputID description: 0 name, 1 snapshot
                    // reference value, 2 CreateTime formatted in the current culture, 3
                    // description, 4 the owning VM's reference value.
                    Collection<string> snapTree = new Collection<string>();
                    snapTree.Add(snap.Name);
                    snapTree.Add(snap.Snapshot.Value);
                    snapTree.Add(snap.CreateTime.ToString());
                    snapTree.Add(snap.Description);
                    snapTree.Add(snap.Vm.Value);
                    snapshotsList.Add(snapTree);

                    getSnapSubChildren(snap.ChildSnapshotList, snapshotsList);
                }
            }
        }
        /// <summary>
        /// Recursively get each snapshot from a tree structure.
        /// </summary>
        /// <param name="virtualMachineSnapshotTree">Virtual machine Snapshots tree</param>
        /// <param name="snapshotsList">List to store Snapshots per VM</param>
        private void getSnapSubChildren(VirtualMachineSnapshotTree[] virtualMachineSnapshotTree, Collection<Collection<string>> snapshotsList)
        {
            // A null child list marks a leaf snapshot and ends the recursion, so the recursion
            // depth equals the depth of the snapshot chain.
            if (virtualMachineSnapshotTree != null)
            {
                foreach (VirtualMachineSnapshotTree virtualMachineSnap in virtualMachineSnapshotTree)
                {
                    Collection<string> snapTree = new Collection<string>();
                    snapTree.Add(virtualMachineSnap.Name);
                    snapTree.Add(virtualMachineSnap.Snapshot.Value);
                    snapTree.Add(virtualMachineSnap.CreateTime.ToString());
                    snapTree.Add(virtualMachineSnap.Description);
                    snapTree.Add(virtualMachineSnap.Vm.Value);
                    snapshotsList.Add(snapTree);
                    // The recursive call runs before the loop moves to the next sibling, so a
                    // snapshot's descendants appear directly after it in the list.
                    getSnapSubChildren(virtualMachineSnap.ChildSnapshotList, snapshotsList);
                }
            }
        }
    }
}
