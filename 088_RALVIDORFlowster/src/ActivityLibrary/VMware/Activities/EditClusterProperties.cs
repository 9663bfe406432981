/*
 * Changes the DRS and HA switches and the DRS automation level of an existing cluster identified
 * by its ID. Execute builds a reference to the cluster from ClusterID and reads the cluster's
 * current configurationEx. It fills a ClusterConfigSpec whose DRS level and HA flag keep the
 * current values unless a recognised choice overrides them, then submits it through
 * ReconfigureCluster_Task. Output reports true once that call returns without throwing, and errors
 * follow the same track-then-maybe-rethrow pattern as the other cluster activities.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cluster")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Edit Cluster Properties")]
    [CustomDescription("Edit cluster properties such as HA (enabled/disabled), DRS (enabled/disabled) and DRSAutomationLevel")]
    [Designer(typeof(Designers.VMGetClusterDesigner))]
    [ShowInToolbox(false)]
    public sealed class EditClusterProperties : RALVIDORActivityBase
    {
        /// <summary>
        /// Backing fields for the three designer choices; they start empty, which Execute treats as
        /// "keep current" for the automation level and HA but as "off" for DRS.
        /// </summary>
        private string _drsEnabled = "";
        private string _drsManual = "";
        private string _haEnabled = "";

        public EditClusterProperties()
            : base()
        {
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Cluster ID")]
        [Description("The ID of the cluster whose properties are being retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> ClusterID { get; set; }

        /// <summary>
        /// Compared against the Yes member of YesNoEditor, whereas CreateCluster stores the same
        /// setting as TrueFalseWithoutTextBoxEditor names.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        [DisplayName("DRSEnabled")]
        [Description("Enable DRS property of cluster")]
        [Browsable(true)]
        public string DRSEnabled
        {
            get
            {
                return _drsEnabled;
            }
            set
            {
                _drsEnabled = value;
                OnPropertyChanged("DRSEnabled");
            }
        }

        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(DRSAutomationLevel), typeof(PropertyValueEditor))]
        [DisplayName("DRSAutomationLevel")]
        [Description("Set DRS automation level of cluster")]
        [Browsable(true)]
        public string DRSManual
        {
            get
            {
                return _drsManual;
            }
            set
            {
                _drsManual = value;
                OnPropertyChanged("DRSManual");
            }
        }

        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        [DisplayName("EnableHA")]
        [Description("Enable HA property of cluster")]
        [Browsable(true)]
        public string HAEnabled
        {
            get
            {
                return _haEnabled;
            }
            set
            {
                _haEnabled = value;
                OnPropertyChanged("HAEnabled");
            }
        }

        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output")]
        [Description("Outputs the result of the execution status")]
        [ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime StartExecutionTime = DateTime.Now;
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The reference is built locally with the ClusterComputeResource type, so
                    // ClusterID must be the Value of a cluster's managed object reference, such as
                    // CreateCluster's Output or the first entry of each GetClusters detail pair.
                    VimApi25.ManagedObjectReference mor_cluster = new VimApi25.ManagedObjectReference { type = "ClusterComputeResource", Value = ClusterID.Get(context) };
                    // The current configuration supplies the DRS behavior and HA flag that are
                    // kept when no recognised choice is given; if the property read returns some
                    // other type, the as-cast yields null and the next dereference throws into the
                    // catch.
                    VimApi25.ClusterConfigInfoEx clusterEx = VMwareSVC.getObjectProperty(conn, mor_cluster, "configurationEx") as VimApi25.ClusterConfigInfoEx;
                    VimApi25.ClusterConfigSpec clusterSpec = new VimApi25.ClusterConfigSpec();

                    clusterSpec.drsConfig = new VimApi25.ClusterDrsConfigInfo();
                    clusterSpec.drsConfig.enabled = clusterEx.drsConfig.enabled;
                    // Any value other than Yes, including empty, turns DRS off.
                    if (DRSEnabled == YesNoEditor.YesNo.Yes.ToString())
                        clusterSpec.drsConfig.enabled = true;
                    else
                        clusterSpec.drsConfig.enabled = false;
                    clusterSpec.drsConfig.enabledSpecified = true;
                    // Per-VM behavior overrides are switched on by every edit, the same as in
                    // CreateCluster.
                    clusterSpec.drsConfig.enableVmBehaviorOverrides = true;
                    clusterSpec.drsConfig.enableVmBehaviorOverridesSpecified = true;
                    clusterSpec.drsConfig.defaultVmBehaviorSpecified = true;
                    clusterSpec.drsConfig.defaultVmBehavior = clusterEx.drsConfig.defaultVmBehavior;
                    // With no match, the behavior copied from the current configuration stays;
                    // e.g. an empty DRSManual leaves a partiallyAutomated cluster partially
                    // automated.
                    if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.Manual.ToString())
                        clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.manual;
                    else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.FullyAutomated.ToString())
                        clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.fullyAutomated;
                    else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.PartiallyAutomated.ToString())
                        clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.partiallyAutomated;

                    clusterSpec.dasConfig = new VimApi25.ClusterDasConfigInfo();
                    clusterSpec.dasConfig.enabled = clusterEx.dasConfig.enabled;
                    // Only Yes or No change HA; e.g. an empty HAEnabled sends the cluster's
                    // current HA flag back unchanged, since enabledSpecified is still set to true.
                    if (HAEnabled == YesNoEditor.YesNo.Yes.ToString())
                        clusterSpec.dasConfig.enabled = true;
                    else if (HAEnabled == YesNoEditor.YesNo.No.ToString())
                        clusterSpec.dasConfig.enabled = false;
                    clusterSpec.dasConfig.enabledSpecified = true;

                    // Starts the reconfiguration; the returned task reference is not kept, so
                    // Output reflects only that the request call returned.
                    conn.service.ReconfigureCluster_Task(mor_cluster, clusterSpec, false);

                    Output.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Empty choices are not reported, and any non-empty DRS value other than
                        // Yes is logged as "DRS disabled", matching how the spec treated it.
                        if (DRSEnabled != "")
                        {
                            TrackData("", (DRSEnabled == YesNoEditor.YesNo.Yes.ToString() ? "DRS enabled" : "DRS disabled"), context);
                        }
                        if (HAEnabled != "")
                        {
                            TrackData("", (HAEnabled == YesNoEditor.YesNo.Yes.ToString() ? "HA enabled" : "HA disabled"), context);
                        }
                        // The automation level is tracked even when empty, which logs the bare
                        // "AutomationLevel:" label.
                        TrackData("", "AutomationLevel:" + DRSManual.ToString(), context);
                    }
                    DateTime StopExecutionTime = DateTime.Now;
                    // Same elapsed-time sum of the Milliseconds and Seconds components as in
                    // CreateCluster.
                    double BenchmarkTime = ((((StopExecutionTime - StartExecutionTime).Milliseconds / 1000.0) + ((StopExecutionTime - StartExecutionTime).Seconds)));
                    TrackData("", "benchmark: " + BenchmarkTime + " seconds", context);
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception Exc)
                {
                    String ErrorMessage = "An error has occurred. The error is \"" + Exc.Message.ToString() + "\"";
                    if ((Exc.InnerException != null) && (Exc.InnerException.ToString().Length > 0))
                        ErrorMessage += "\nAdditional error info: \"" + Exc.InnerException.ToString() + "\"";
                    TrackData("", ErrorMessage, context);
                    // With StopOnError not Yes, the error is only tracked and Output stays unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrorMessage);
                }
            }

        }
    }
}
