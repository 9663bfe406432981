/*
 * Lists the names of a XenServer virtual machine's snapshots. Execute obtains a session from the
 * connection object through HelperPersistance and takes the first VM returned for the given name
 * label. It resolves each snapshot reference to its record and adds the record's name label to
 * Output, with the total in OutputCount. A private TrackData sends custom tracking records, errors
 * are tracked and rethrown only when StopOnError is Yes, and the session is closed after a
 * successful run.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// Returns all snapshots of the Virtual Machine in a collection
    /// </summary>
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Snapshots List")]
    [CustomDescription("Lists snapshots of the Virtual Machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(ListSnapshotsDesigner))]
    [ShowInToolbox(true)]
    public sealed class SnapshotsList : RALVIDORActivityBase
    {
        public SnapshotsList() : base() { }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Virtual Machine")]
        [Description("Enter the Virtual machine for which you want to retrieve the snapshots list")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Optional; compared with the "folder" entry in each snapshot's other_config dictionary.
        /// Null, empty or whitespace-only text counts as not given.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Folder Path")]
        [Description("Enter the folder path for virtual machines e.g:/folder1/folder2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> folderPath { get; set; }

        /// <summary>
        /// Holds one name label per snapshot in the order get_snapshots returns them; duplicate
        /// labels are kept as separate entries.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection containing the VM's snapshots names." +
            "To use the elements of the collection, use Get Element From Collection activity ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the count of returned snapshots")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Builds a CustomTrackingRecord named "*", stores only the data string in its Data
        /// dictionary and tracks it through the activity context.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord trackingRecord = new CustomTrackingRecord("*");
            trackingRecord.Data[""] = data;
            context.Track(trackingRecord);
        }


        /// <summary>
        /// Does nothing and assigns no outputs when Enabled is not Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)

        {
            // Perform an action if the activity is enabled.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    List<XenRef<VM>> cynotec = new List<XenRef<VM>>();

                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    Collection<string> CynoTecList = new Collection<string>();
                    // Only the first VM with this name label is used. With no match, indexing
                    // cynotec[0] throws, so the catch block reports the failure as an error.
                    cynotec = VM.get_by_name_label(session, vmName.Get(context));

                    // get_snapshots returns references only, so each one needs its own get_record
                    // call to read the name label and other_config.
                    foreach (XenRef<VM> vmRecord in VM.get_snapshots(session, cynotec[0]))
                    {
                            VM vm = VM.get_record(session, vmRecord);
                            // The other_config lookup is guarded by ContainsKey, so snapshots
                            // without a "folder" entry do not throw here.
                            if (!string.IsNullOrWhiteSpace(folderPath.Get(context))
                                && vm.other_config.ContainsKey("folder")
                                && vm.other_config["folder"] == folderPath.Get(context))
                            {
                                CynoTecList.Add(vm.name_label);
                            }
                            else
                            {
                                CynoTecList.Add(vm.name_label);
                            }
                    }
                    // Output and OutputCount are assigned together, so the count always equals the
                    // number of collected names, e.g. 3 snapshots give 3.
                    Output.Set(context, CynoTecList);
                    OutputCount.Set(context, CynoTecList.Count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Count", CynoTecList.Count.ToString(), context);

                        // Each name is tracked with its index, e.g. Output[0] for the first
                        // snapshot.
                        for (int i = 0; i < CynoTecList.Count; i++)
                        {
                            TrackData("Output[" + i + "]", CynoTecList[i], context);
                        }
                    }
                    // End the connection to the XenServer host 
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception exc)
                {
                    // Set the result to the exception error and output to the screen.
                    string toolResult = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";

                    // The inner exception's full ToString text is appended on a new line when one
                    // exists.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    { toolResult = toolResult + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\""; }

                    TrackData("", "Error : " + toolResult, context);
                    // With StopOnError not Yes the failure is only tracked and the workflow goes
                    // on with Output and OutputCount left unassigned if the error came before
                    // them.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(toolResult); }
                }
            }
        }
    }
}
