/*
 * Creates a vSphere cluster inside a named datacenter as a workflow activity. Execute reads the
 * connection, datacenter name and cluster name from the workflow context and resolves the
 * datacenter. It then builds a ClusterConfigSpecEx from the three designer-set string properties
 * plus a block of fixed HA and DRS settings, and calls CreateClusterEx on the datacenter's host
 * folder. The new cluster's reference value goes to Output and, when output tracking is on, to the
 * tracking log. Any failure becomes a tracked error message that is rethrown only when StopOnError
 * is Yes; otherwise the workflow continues with Output unset.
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
using static RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes.VMwareSVC;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Cluster")]
    [CustomDescriptionAttribute("Creates a new Cluster")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateClusterDesigner))]
    public sealed class CreateCluster : RALVIDORActivityBase
    {
        public CreateCluster()
        {
            // DRS starts as the string "False"; Execute enables DRS only when this equals the True
            // enum name exactly, so by default the cluster is created with DRS off.
            this.DRSEnabled = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Passed through Utils.PersistanceConnectionCheck to get the Connect whose client makes
        /// every vSphere call below; it is read again at the end to close the connection.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Cluster Name")]
        [Description("Enter the Name for the new Cluster")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ClusterName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Datacenter Name")]
        [Description("Enter the Name of the Datacenter")]
        [Browsable(true)]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DatacenterName { get; set; }

        /// <summary>
        /// Compared as a string against the TrueFalse enum name; any other text, including empty,
        /// leaves DRS disabled.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Description("Enable DRS property of cluster")]
        [Category("Parameters")]
        [DisplayName("DRSEnabled")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String DRSEnabled { get; set; }

        /// <summary>
        /// Matched against the DRSAutomationLevelEnum names Manual, FullyAutomated and
        /// PartiallyAutomated; null, empty or any other text falls through to fully automated.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Description("Set DRS automation level of cluster")]
        [Category("Parameters")]
        [DisplayName("DRSAutomationLevel")]
        [Editor(typeof(DRSAutomationLevel), typeof(PropertyValueEditor))]
        public String DRSManual { get; set; }

        /// <summary>
        /// Unlike DRSEnabled, this gets no constructor default, so it stays null until set, and HA
        /// is then created disabled.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Description("Enable HA property of cluster")]
        [Category("Parameters")]
        [DisplayName("EnableHA")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public String HAEnabled { get; set; }

        /// <summary>
        /// Receives the Value part of the managed object reference returned for the new cluster,
        /// not its name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Cluster ID")]
        [ShowDropDown(true),
        Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not Yes the activity does nothing at all, so Output is not set and
            // nothing is tracked.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Variables

                    //Stopwatch to calculate the time the activity executes
                    DateTime startTime = System.DateTime.Now;

                    //VMware credentials argument
                    Connect vSphereConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //Get activity arguments values
                    String datacenterName = DatacenterName.Get(context);
                    String clusterName = ClusterName.Get(context);

                    // Only null or empty names are rejected here; a whitespace-only name passes
                    // and is left to vSphere. These throws sit outside the inner try, so their
                    // message reaches the outer catch without the 'could not be created' prefix.
                    if (String.IsNullOrEmpty(datacenterName)) throw new Exception("The specified Datacenter Name is invalid");
                    if (String.IsNullOrEmpty(clusterName)) throw new Exception("The specified Cluster Name is invalid");
                    ManagedObjectReference resultObject = null;
                    #endregion
                    #region execute
                    try
                    {

                        // The lookup result is cast to Datacenter on a later line; if the name
                        // resolves to another kind of object, the cast throws
                        // InvalidCastException, which the inner catch reports as a creation
                        // failure.
                        ManagedObjectReference rootObject = VMwareSVC.findManagedObjectReferenceByPath(vSphereConnection.client, datacenterName);

                        Datacenter dcMor = (Datacenter)vSphereConnection.client.GetView(rootObject, null);
                        // Clusters are created in the datacenter's host folder, so the datacenter
                        // view is needed only to reach that folder.
                        Folder hostFolder = (Folder)vSphereConnection.client.GetView(dcMor.HostFolder, null);

                        // Both sub-configs must exist before the flags below are set on them, or
                        // those assignments would hit null.
                        ClusterConfigSpecEx ccspecEx = new ClusterConfigSpecEx();
                        ccspecEx.DasConfig = new ClusterDasConfigInfo();
                        ccspecEx.DrsConfig = new ClusterDrsConfigInfo();
                        //Enable or disable DRS
                        if (DRSEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        {
                            ccspecEx.DrsConfig.Enabled = true;
                        }
                        else
                        {
                            ccspecEx.DrsConfig.Enabled = false;
                        }
                        // Set regardless of the DRS flag, so per-VM DRS overrides are allowed even
                        // on a cluster created with DRS off.
                        ccspecEx.DrsConfig.EnableVmBehaviorOverrides = true;
                        //Check if settings is manual
                        if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.Manual.ToString())
                        {
                            ccspecEx.DrsConfig.DefaultVmBehavior = DrsBehavior.manual;
                        }
                        //Check if settings is full automation
                        else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.FullyAutomated.ToString())
                        {
                            ccspecEx.DrsConfig.DefaultVmBehavior = DrsBehavior.fullyAutomated;
                        }
                        //Check if settings is partial automation
                        else if (DRSManual == DRSAutomationLevel.DRSAutomationLevelEnum.PartiallyAutomated.ToString())
                        {
                            ccspecEx.DrsConfig.DefaultVmBehavior = DrsBehavior.partiallyAutomated;
                        }
                        //Default value
                        else
                        {
                            ccspecEx.DrsConfig.DefaultVmBehavior = DrsBehavior.fullyAutomated;
                        }
                        
                        // Fixed value, not taken from any activity property.
                        ccspecEx.DrsConfig.VmotionRate = 3;
                        //Enable or disable HA
                        ccspecEx.DasConfig.Enabled = HAEnabled == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
                        // Admission control is switched on with a failover-level policy of 1
                        // whether or not HA itself was enabled; FailoverLevel is also set to 1
                        // directly on the HA config further down.
                        ccspecEx.DasConfig.AdmissionControlEnabled = true;
                        ccspecEx.DasConfig.AdmissionControlPolicy = new ClusterFailoverLevelAdmissionControlPolicy() { FailoverLevel = 1 };
                        ccspecEx.DasConfig.DefaultVmSettings = new ClusterDasVmSettings();
                        // These SDK fields are plain strings, so the values must match the vSphere
                        // enumeration names exactly; a mismatch would only surface as a server
                        // error at CreateClusterEx.
                        ccspecEx.DasConfig.DefaultVmSettings.IsolationResponse = "none";
                        ccspecEx.DasConfig.DefaultVmSettings.RestartPriority = "medium";
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings = new ClusterVmComponentProtectionSettings();
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings.EnableAPDTimeoutForHosts = false;
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings.VmReactionOnAPDCleared = "none";
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings.VmStorageProtectionForAPD = "disabled";
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings.VmStorageProtectionForPDL = "disabled";
                        ccspecEx.DasConfig.DefaultVmSettings.VmComponentProtectionSettings.VmTerminateDelayForAPDSec = 180;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings = new ClusterVmToolsMonitoringSettings();
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.ClusterSettings = true;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.Enabled = false;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.FailureInterval = 30;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.MaxFailures = 3;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.MaxFailureWindow = -1;
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.MinUpTime = 120;
                        // VM monitoring is turned off both in the default VM settings and on the
                        // cluster HA config below, while the tools monitoring thresholds above are
                        // still filled in.
                        ccspecEx.DasConfig.DefaultVmSettings.VmToolsMonitoringSettings.VmMonitoring = "vmMonitoringDisabled";
                        ccspecEx.DasConfig.FailoverLevel = 1;
                        ccspecEx.DasConfig.HBDatastoreCandidatePolicy = "allFeasibleDsWithUserPreference";
                        ccspecEx.DasConfig.HostMonitoring = "enabled";
                        ccspecEx.DasConfig.VmComponentProtecting = "disabled";
                        ccspecEx.DasConfig.VmMonitoring = "vmMonitoringDisabled";
                        // The only call that changes vSphere state; everything before it only
                        // reads views or builds the spec in memory.
                        resultObject = hostFolder.CreateClusterEx(clusterName, ccspecEx);                  

                        Output.Set(context, resultObject.Value);
                        // Tracking uses the same reference value that was written to Output.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Output", resultObject.Value, context); }
                    }
                    catch (Exception e)
                    {
                        // The new Exception is built from the message text only, so the original
                        // exception is not kept and the outer catch sees no InnerException. For
                        // example, a failure with message M is tracked as: An error has occurred.
                        // The error is "The cluster could not be created. M".
                        throw new Exception("The cluster could not be created. " + e.Message);
                    }

                    //Create a stopwatch to calculate the time the activity executes and track it to the workflow console
                    DateTime endTime = System.DateTime.Now;
                    // Wall-clock seconds between the two DateTime.Now readings; a run ending 2.5
                    // seconds after it started is tracked as "benchmark: 2.5 seconds".
                    double executionTime = (endTime - startTime).TotalSeconds;
                    TrackData("", "benchmark: " + executionTime + " seconds", context);
                    #endregion
                    // Reached only after creation and tracking succeed; when an exception reaches
                    // the outer catch, this line is skipped.
                    Classes.Utils.CloseConnection(connection.Get(context), vSphereConnection);
                }
                catch (Exception e)
                {
                    String exceptionMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Inner exception text is appended only if there is one and it is non-empty;
                    // exceptions thrown by this method's own code carry none.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionMessage, context);

                    // With StopOnError set to anything but Yes, the error is only tracked and
                    // Execute returns normally.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }
            }
        }
    }
}
