/*
 * Reconfigures one vSphere cluster's DRS on/off flag, default DRS automation level and HA on/off
 * flag. Execute turns the connection argument into a live connection and builds a
 * ClusterConfigSpec from three string settings. It then loads the cluster view by its managed
 * object ID, submits the reconfiguration and sets Output to true. The three settings are plain
 * properties rather than workflow arguments, so they are fixed on the activity instance, while the
 * connection and cluster ID are read from the context on each run. Failures are logged through
 * TrackData and rethrown only when StopOnError is Yes.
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
    [DisplayName("Edit Cluster Properties")]
    [CustomDescriptionAttribute("Edit cluster properties such as HA (enabled/disabled), DRS (enabled/disabled) and DRSAutomationLevel")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMGetClusterDesigner))]
    public sealed class EditClusterProperties : RALVIDORActivityBase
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
        [DisplayName("Cluster ID")]
        [Description("The ID of the cluster whose properties are being retrieved")]
        [Browsable(true), RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClusterID { get; set; }

        /// <summary>
        /// Backing value for DRSEnabled; it starts empty, which Execute treats as "not Yes" and so
        /// turns DRS off.
        /// </summary>
        private string _drsEnabled = "";
        [Category("Parameters")]
        [DisplayName("DRSEnabled")]
        [Description("Enable DRS property of cluster")]
        [Browsable(true), RequiredArgument]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DRSEnabled
        {
            get { return _drsEnabled; }
            // Each assignment raises OnPropertyChanged with the exposed property name, not the
            // field name.
            set
            {
                _drsEnabled = value;
                OnPropertyChanged("DRSEnabled");
            }
        }

        /// <summary>
        /// Holds the name of a DRSAutomationLevelEnum member; empty or any other text matches none
        /// of the three branches in Execute.
        /// </summary>
        private string _drsManual = "";
        [Category("Parameters")]
        [DisplayName("DRSAutomationLevel")]
        [Description("Set DRS automation level of cluster")]
        [Browsable(true), RequiredArgument]
        [Editor(typeof(DRSAutomationLevel), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string DRSManual
        {
            get { return _drsManual; }
            set
            {
                _drsManual = value;
                OnPropertyChanged("DRSManual");
            }
        }

        /// <summary>
        /// Backing value for HAEnabled; as with DRS, an empty value turns HA off.
        /// </summary>
        private string _haEnabled = "";
        [Category("Parameters")]
        [DisplayName("EnableHA")]
        [Description("Enable HA property of cluster")]
        [Browsable(true), RequiredArgument]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string HAEnabled
        {
            get { return _haEnabled; }
            set
            {
                _haEnabled = value;
                OnPropertyChanged("HAEnabled");
            }
        }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result of the execution status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // The activity runs unless Enabled is exactly the No name, so an empty or unexpected
            // Enabled value still executes.
            if (!Enabled.Equals(YesNoEditor.YesNo.No.ToString()))
            {
                try
                {
                    DateTime dtStart = System.DateTime.Now;
                    // The same connection argument and the resolved connection are handed back to
                    // CloseConnection after the work succeeds.
                    vmware.Connect persistentVmwareConnect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The cluster is addressed only by its managed object ID, such as the Output
                    // of Get Cluster, with the type fixed to ClusterComputeResource; no lookup by
                    // name happens here.
                    ManagedObjectReference clusterId = new ManagedObjectReference { Type = "ClusterComputeResource", Value = ClusterID.Get(context) };

                    ClusterConfigSpec ccs = new ClusterConfigSpec();
                    ccs.DrsConfig = new ClusterDrsConfigInfo();
                    // Only the exact Yes name enables DRS; "No", empty or any other text disables
                    // it.
                    ccs.DrsConfig.Enabled = DRSEnabled == YesNoEditor.YesNo.Yes.ToString() ? true : false;
                    // Set to true on every run, regardless of the other settings.
                    ccs.DrsConfig.EnableVmBehaviorOverrides = true;
                    // When DRSManual matches none of the three names, DefaultVmBehavior stays
                    // unset in the spec.
                    if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.Manual.ToString())
                    {
                        ccs.DrsConfig.DefaultVmBehavior = DrsBehavior.manual;
                    }
                    else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.FullyAutomated.ToString())
                    {
                        ccs.DrsConfig.DefaultVmBehavior = DrsBehavior.fullyAutomated;
                    }
                    else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.PartiallyAutomated.ToString())
                    {
                        ccs.DrsConfig.DefaultVmBehavior = DrsBehavior.partiallyAutomated;
                    }
                    ccs.DasConfig = new ClusterDasConfigInfo();
                    // Same rule as DRS: anything other than the exact Yes name turns HA off.
                    ccs.DasConfig.Enabled = HAEnabled == YesNoEditor.YesNo.Yes.ToString() ? true : false;
                    // A null property list requests the view with all properties. The cast expects
                    // the ID to name a cluster, so any other object type fails here and lands in
                    // the catch block.
                    ClusterComputeResource clusterView = (ClusterComputeResource)persistentVmwareConnect.client.GetView(clusterId, null);
                    // Passing false for modify submits the spec as a complete configuration rather
                    // than as an incremental change.
                    clusterView.ReconfigureCluster_Task(ccs, false);
                    // True here means the reconfigure request was submitted without throwing.
                    Output.Set(context, true);

                    if (TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        TrackData("", DRSEnabled == YesNoEditor.YesNo.Yes.ToString() ? "DRS enabled" : "DRS disabled", context);
                        TrackData("", HAEnabled == YesNoEditor.YesNo.Yes.ToString() ? "HA enabled" : "HA disabled", context);
                        // The automation level is logged exactly as stored, so an empty setting
                        // logs "AutomationLevel:" with nothing after it.
                        TrackData("", "AutomationLevel:" + DRSManual.ToString(), context);
                    }
                    DateTime dtEnd = DateTime.Now;
                    // Elapsed time is the Seconds part plus the Milliseconds part divided by 1000.
                    // For example, 2 s 345 ms gives 2 + 0.345 = 2.345.
                    Double bench = ((dtEnd - dtStart).Milliseconds / 1000.0) + (dtEnd - dtStart).Seconds;
                    TrackData("", "benchmark: " + bench + " seconds", context);
                    // This call is reached only when every step above succeeded; the catch block
                    // does not call it.
                    Classes.Utils.CloseConnection(connection.Get(context), persistentVmwareConnect);
                }
                catch (System.Exception ex)
                {
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's ToString output, which includes its type and stack
                    // text, is appended after the outer message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", msg, context);
                    // Otherwise the error is only tracked and the activity completes normally,
                    // with Output left at whatever was set before the failure.
                    if (StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        throw new System.Exception(msg);
                }
            }
        }
        #endregion
    }
}
