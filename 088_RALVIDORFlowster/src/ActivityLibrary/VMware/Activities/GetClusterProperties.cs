/*
 * Workflow activity that reads a cluster's summary and extended configuration by cluster ID. It
 * returns them in two forms: a list of "name:value" strings, and three typed outputs for DRS, HA
 * and the DRS default automation level. Execute builds a ClusterComputeResource reference from
 * ClusterID, reads the "summary" property, then reads "configurationEx" for the DRS and HA
 * settings. All four outputs are set together only after both reads succeed. When TrackOutputs is
 * Yes, each list entry is logged with its index. A benchmark line is logged on every successful
 * run, and failures are rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    ///     VMwareGetClusterProperties activity. Returns the Cluster's properties
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Cluster Properties")]
    [CustomDescriptionAttribute(@"Returns the properties of the specified Cluster")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/VMware/VMware5x/Cluster")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMGetClusterPropertiesDesigner))]
    public sealed class GetClusterProperties : RALVIDORActivityBase
    {
        public GetClusterProperties()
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
        ///     ID (Reference) of the Cluster
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName(@"Cluster ID")]
        [Description("The ID of the cluster whose properties are being retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ClusterID { get; set; }
        

        /// <summary>
        ///     The output is a boolean value that shows whether DRS is enabled on the Cluster. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output DRS")]
        [Description("Output true / false if DRS is enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputDRS { get; set; }


        /// <summary>
        ///     The output is a boolean value that shows whether HA is enabled on the Cluster. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output HA")]
        [Description("Output true / false if HA is enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputHA { get; set; }

        /// <summary>
        ///     The output is the DRS automation level of the Cluster. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output Automation Level")]
        [Description("Output the state of the automation level")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputAutomationLevel { get; set; }


        /// <summary>
        ///     The output is a Collection that contains the properties of the Cluster. 
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName(@"Output")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        /// <summary>
        ///     The main method for the GetClusterProperties activity; creates connection and executes command
        /// </summary>
        /// <param name="context">The context of the activity</param>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does no work and leaves all four outputs unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DateTime dtStart = DateTime.Now;


                    VMwareSVC.Connect newClient = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));            

                    // No name lookup happens here; the ID becomes the reference value as given. If
                    // the summary read fails or yields a non-summary object, the "as" cast gives
                    // null. The first summary access below then throws into the outer catch.
                    var clusRef = new ManagedObjectReference{type="ClusterComputeResource",Value=ClusterID.Get(context)};
                    var summary = VMwareSVC.getObjectProperty(newClient, clusRef, "summary") as ClusterComputeResourceSummary;
                    // Entries are kept in the order they are added below. That order is the index
                    // used when they are tracked.
                    var outputProperties = new Collection<string>();

                    // Each value is concatenated through its string form after a fixed label and a
                    // colon, so a reader can split on the first colon.
                    outputProperties.Add("currentBalance:" + summary.currentBalance);
                    // A null value concatenates as empty text, giving just "currentEVCModeKey:".
                    outputProperties.Add("currentEVCModeKey:" + summary.currentEVCModeKey);
                    outputProperties.Add("currentFailoverLevel:" + summary.currentFailoverLevel);
                    outputProperties.Add("effectiveCpu:" + summary.effectiveCpu);
                    outputProperties.Add("numCpuCores:" + summary.numCpuCores);
                    outputProperties.Add("numCpuThreads:" + summary.numCpuThreads);
                    outputProperties.Add("numEffectiveHosts:" + summary.numEffectiveHosts);
                    outputProperties.Add("numHosts:" + summary.numHosts);
                    outputProperties.Add("numVmotions:" + summary.numVmotions);
                    outputProperties.Add("overallStatus:" + summary.overallStatus);
                    outputProperties.Add("targetBalance:" + summary.targetBalance);
                    outputProperties.Add("totalCpu:" + summary.totalCpu);
                    // Integer division by 1024 twice converts bytes to MiB and drops any
                    // remainder. For example, 68719476736 becomes 65536.
                    outputProperties.Add("totalMemory:" + summary.totalMemory / 1024 / 1024);


                    // This second reference has the same type and value as clusRef and is used for
                    // the configuration read.
                    var computeRef = new ManagedObjectReference
                    {
                        type = "ClusterComputeResource",
                        Value = ClusterID.Get(context)
                    };

                    // If the cast yields null, or drsConfig or dasConfig is null, the member
                    // access throws. The outer catch handles it before any output has been set.
                    var clusterConfig = VMwareSVC.getObjectProperty(newClient, computeRef, "configurationEx") as ClusterConfigInfoEx;
                    // The automation level is the enum name from ToString, for example
                    // fullyAutomated. The same string goes into the list and into
                    // OutputAutomationLevel.
                    var automationLevel = clusterConfig.drsConfig.defaultVmBehavior.ToString();
                    outputProperties.Add("drsEnabled:" + clusterConfig.drsConfig.enabled);
                    // HA state is dasConfig.enabled. It feeds both the list entry and OutputHA.
                    var HAEnabled = clusterConfig.dasConfig.enabled;
                    outputProperties.Add("HAEnabled:" + clusterConfig.dasConfig.enabled);
                    outputProperties.Add("Automation Level:"+automationLevel);
                    // All outputs are assigned only here, after every server read has succeeded. A
                    // failure anywhere earlier therefore leaves none of them set.
                    OutputHA.Set(context, HAEnabled);
                    OutputDRS.Set(context, clusterConfig.drsConfig.enabled);
                    OutputAutomationLevel.Set(context, automationLevel);
                    Output.Set(context, outputProperties);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The list is read back through the Output argument. Each entry is logged
                        // under "Output[i]" after a separator line: 16 entries, for example
                        // Output[12] for totalMemory and Output[15] for the automation level.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData(@"", @"***************************************", context);
                            TrackData(@"Output[" + i + "]", Output.Get(context)[i], context);                            
                        }
                    }

                    var dtEnd = DateTime.Now;
                    // The benchmark uses the same Seconds-plus-Milliseconds formula as the other
                    // activities, so time beyond a whole minute is not counted.
                    var executionTime = (double)(dtEnd - dtStart).Milliseconds / 1000 + (dtEnd - dtStart).Seconds;
                    TrackData(@"", @"benchmark: " + executionTime + @" seconds", context);

                    //close connection if is not persistant
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), newClient);
                }
                catch (Exception e)
                {
                    // The error text quotes the exception message and adds the inner exception on
                    // a new line when one exists.
                    var s = @"An error has occurred. The error is """ + e.Message + @"""";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        s += "\nAdditional error info: \"" + e.InnerException + "\"";
                    TrackData(@"", s, context);
                    // With StopOnError off, the error is only tracked and the workflow goes on
                    // with no outputs set.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(s);
                }
            }
        }
    }
}
