/*
 * Creates a VMware cluster inside a named datacenter as a workflow activity and returns the new
 * cluster's identifier. Execute resolves a live connection from the connection argument, finds the
 * datacenter by inventory path and reads its host folder. It then builds a ClusterConfigSpec from
 * three string-valued designer choices plus fixed DRS and HA defaults, and asks the service to
 * create the cluster in that folder. The identifier written to Output is the same kind of value
 * EditClusterProperties takes as ClusterID. Errors are tracked through TrackData and rethrown only
 * when StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Cluster")]
    [CustomDescription("Creates a new Cluster")]
    [Designer(typeof(Designers.CreateClusterDesigner))]
    [ShowInToolbox(false)]
    public sealed class CreateCluster : RALVIDORActivityBase
    {
        public CreateCluster()
            : base()
        {
            // Starts DRS off: the stored text is the name of the False member, so an untouched
            // activity creates a cluster without DRS.
            this.DRSEnabled = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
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
        [DisplayName("Cluster Name")]
        [Description("Enter the name for the new Cluster")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<string> ClusterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Datacenter Name")]
        [Description("Enter the name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true)]
        public InArgument<String> DatacenterName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [DisplayName("DRSEnabled")]
        [Description("Enable DRS property of cluster")]
        [Browsable(true)]
        public string DRSEnabled { get; set; }

        /// <summary>
        /// Holds the name of a DRSAutomationLevelEnum member; any other text, including empty,
        /// makes Execute fall back to fully automated.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(DRSAutomationLevel), typeof(PropertyValueEditor))]
        [DisplayName("DRSAutomationLevel")]
        [Description("Set DRS automation level of cluster")]
        [Browsable(true)]
        public string DRSManual { get; set; }

        /// <summary>
        /// Only the exact name of the True member turns HA on; empty or any other text leaves it
        /// off.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [DisplayName("EnableHA")]
        [Description("Enable HA property of cluster")]
        [Browsable(true)]
        public string HAEnabled { get; set; }

        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Output")]
        [Description("Outputs the resulting Cluster ID")]
        [ShowDropDown(true)]
        public OutArgument<string> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes, Execute returns without touching the connection, the
            // outputs or the tracking.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime StartExecutionTime = DateTime.Now;
                    // The same argument value is passed to CloseConnection at the end, together
                    // with this Connect object.
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    VimApi25.ManagedObjectReference mor_search_index = new VimApi25.ManagedObjectReference();
                    // FindByInventoryPath resolves the datacenter name against this search index.
                    mor_search_index = conn.sic.searchIndex;

                    String datacenterName = DatacenterName.Get(context);
                    String clusterName = ClusterName.Get(context);

                    // These checks sit outside the inner try, so their messages reach the outer
                    // catch without the "could not be created" prefix.
                    if (string.IsNullOrEmpty(datacenterName))
                        throw new Exception("The specified Datacenter Name is invalid");

                    if (string.IsNullOrEmpty(clusterName))
                        throw new Exception("The specified Cluster Name is invalid");

                    VimApi25.ManagedObjectReference result = null;
                    try
                    {
                        // The datacenter name is treated as an inventory path, and the cluster is
                        // created under that datacenter's hostFolder rather than under the
                        // datacenter itself.
                        VimApi25.ManagedObjectReference _mor_dc = conn.service.FindByInventoryPath(mor_search_index, datacenterName);
                        VimApi25.ManagedObjectReference _mor_host_folder = (VimApi25.ManagedObjectReference)VMwareSVC.getObjectProperty(conn, _mor_dc, "hostFolder");

                        // In these generated proxy types an optional field is only serialized when
                        // its matching ...Specified flag is true, which is why most values below
                        // are paired with such a flag.
                        VimApi25.ClusterConfigSpec clusterSpec = new VimApi25.ClusterConfigSpec();
                        clusterSpec.dasConfig = new VimApi25.ClusterDasConfigInfo();
                        clusterSpec.drsConfig = new VimApi25.ClusterDrsConfigInfo();
                        if (DRSEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            clusterSpec.drsConfig.enabled = true;
                        else
                            clusterSpec.drsConfig.enabled = false;
                        clusterSpec.drsConfig.enabledSpecified = true;
                        clusterSpec.drsConfig.enableVmBehaviorOverrides = true;
                        clusterSpec.drsConfig.enableVmBehaviorOverridesSpecified = true;

                        // Maps the stored level name to a DrsBehavior; e.g. "PartiallyAutomated"
                        // gives partiallyAutomated, while an empty or unknown string takes the
                        // last branch and gives fullyAutomated, the same as choosing
                        // FullyAutomated.
                        if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.Manual.ToString())
                            clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.manual;
                        else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.FullyAutomated.ToString())
                            clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.fullyAutomated;
                        else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.PartiallyAutomated.ToString())
                            clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.partiallyAutomated;
                        else
                            clusterSpec.drsConfig.defaultVmBehavior = VimApi25.DrsBehavior.fullyAutomated;

                        clusterSpec.drsConfig.defaultVmBehaviorSpecified = true;
                        // The vmotionRate is fixed at 3 for every created cluster, whatever
                        // automation level is chosen.
                        clusterSpec.drsConfig.vmotionRate = 3;
                        clusterSpec.drsConfig.vmotionRateSpecified = true;

                        clusterSpec.dasConfig.enabled = (HAEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString());
                        clusterSpec.dasConfig.enabledSpecified = true;
                        // Admission control is always on with a failover level of 1, set both in
                        // the policy object and in the failoverLevel field further down.
                        clusterSpec.dasConfig.admissionControlEnabled = true;
                        clusterSpec.dasConfig.admissionControlEnabledSpecified = true;
                        clusterSpec.dasConfig.admissionControlPolicy = new VimApi25.ClusterFailoverLevelAdmissionControlPolicy() { failoverLevel = 1 };
                        // Default per-VM HA settings: no isolation response, medium restart
                        // priority, and VM tools monitoring that follows the cluster settings.
                        clusterSpec.dasConfig.defaultVmSettings = new VimApi25.ClusterDasVmSettings();
                        clusterSpec.dasConfig.defaultVmSettings.isolationResponse = "none";
                        clusterSpec.dasConfig.defaultVmSettings.restartPriority = "medium";
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings = new VimApi25.ClusterVmToolsMonitoringSettings();
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.clusterSettings = true;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.clusterSettingsSpecified = true;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.enabled = false;
                        // Because this flag is false, the enabled value on the line above is left
                        // out of the request.
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.enabledSpecified = false;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.failureInterval = 30;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.failureIntervalSpecified = true;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.maxFailures = 3;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.maxFailuresSpecified = true;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.maxFailureWindow = -1;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.maxFailureWindowSpecified = true;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.minUpTime = 120;
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.minUpTimeSpecified = true;
                        // VM monitoring is disabled both here and at cluster level, while host
                        // monitoring is enabled.
                        clusterSpec.dasConfig.defaultVmSettings.vmToolsMonitoringSettings.vmMonitoring = "vmMonitoringDisabled";
                        clusterSpec.dasConfig.failoverLevel = 1;
                        clusterSpec.dasConfig.failoverLevelSpecified = true;
                        clusterSpec.dasConfig.hostMonitoring = "enabled";
                        clusterSpec.dasConfig.vmMonitoring = "vmMonitoringDisabled";

                        // Returns the reference of the new cluster; its Value is the identifier
                        // placed in Output.
                        result = conn.service.CreateCluster(_mor_host_folder, clusterName, clusterSpec);

                        Output.Set(context, result.Value);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Output", result.Value, context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Re-wraps any failure in the lookup, spec building or creation with a
                        // fixed prefix; the original exception is not attached as InnerException,
                        // so the outer catch reports only this combined message.
                        throw new Exception("The cluster could not be created. " + ex.Message);
                    }

                    DateTime StopExecutionTime = DateTime.Now;
                    // Adds the Milliseconds and Seconds components of the elapsed span; e.g. 2 s
                    // 345 ms gives 345 / 1000.0 + 2 = 2.345.
                    double BenchmarkTime = ((((StopExecutionTime - StartExecutionTime).Milliseconds / 1000.0) + ((StopExecutionTime - StartExecutionTime).Seconds)));
                    TrackData("", "benchmark: " + BenchmarkTime + " seconds", context);

                    // Hands the original argument value and the Connect object back to
                    // CloseConnection once the work has finished.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception Exc)
                {
                    // Builds one message from the exception text and, when one exists, the full
                    // text of its inner exception.
                    String ErrorMessage = "An error has occurred. The error is \"" + Exc.Message.ToString() + "\"";
                    if ((Exc.InnerException != null) && (Exc.InnerException.ToString().Length > 0))
                        ErrorMessage += "\nAdditional error info: \"" + Exc.InnerException.ToString() + "\"";
                    TrackData("", ErrorMessage, context);
                    // With StopOnError set to anything but Yes, the failure is only tracked and
                    // the activity completes normally, leaving Output unset if creation failed.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(ErrorMessage);
                }
            }
        }
    }
}
