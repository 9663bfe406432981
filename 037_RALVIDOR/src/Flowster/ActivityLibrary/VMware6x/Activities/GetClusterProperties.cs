/*
 * Reads a vSphere cluster through the VMware.Vim client held by the shared connection and exposes
 * selected summary and configuration values. Execute builds a managed object reference from the
 * cluster id and fetches its view. It writes thirteen summary entries and three configuration
 * entries into Output as "name:value" strings. DRS, HA and the automation level are also published
 * as separate typed arguments. On success, the run tracks the outputs and the elapsed seconds and
 * closes the connection. Any exception becomes a tracked message, which is rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Cluster Properties")]
    [CustomDescription("Returns the properties of the specified Cluster")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Cluster")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMGetClusterPropertiesDesigner))]
    public sealed class GetClusterProperties : RALVIDORActivityBase
    {
        public GetClusterProperties() : base() { }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Cluster ID")]
        [Description("The ID of the cluster whose properties are being retrieved")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClusterID { get; set; }

        /// <summary>
        /// Filled from DrsConfig.Enabled of the cluster configuration.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output DRS")]
        [Description("Output true / false if DRS is enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputDRS { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output HA")]
        [Description("Output true / false if HA is enabled")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputHA { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Automation Level")]
        [Description("Output the state of the automation level")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputAutomationLevel { get; set; }

        /// <summary>
        /// Entries are "name:value" strings in a fixed order, for example "numHosts:3", followed by
        /// the DRS, HA and automation level entries.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bound to this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //Some timer for benchmarking purposes
                DateTime startTime = System.DateTime.Now;

                // The benchmark covers everything in this block up to tracking, including
                // connection setup.
                try
                {
                    VMwareSVC.Connect myconn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //get the object of the cluster
                    ManagedObjectReference _myClusterMOR = new ManagedObjectReference
                    {
                        Type = "ClusterComputeResource",
                        Value = ClusterID.Get(context)
                    };
                    // GetView is given no property list, and its result is cast to
                    // ClusterComputeResource. An id that does not resolve to a cluster surfaces as
                    // an exception handled below.
                    ClusterComputeResource _myCluster = (ClusterComputeResource)myconn.client.GetView(_myClusterMOR, null);
                    // The as-cast yields null if the summary is another subtype, and the next
                    // property access then throws into the catch block.
                    ClusterComputeResourceSummary _mySummary = _myCluster.Summary as ClusterComputeResourceSummary;

                    Collection<string> _myStringCollection = new Collection<string>();

                    _myStringCollection.Add("currentBalance:"+ _mySummary.CurrentBalance.ToString());
                    // The EVC mode key is a string and is appended directly. A null key gives
                    // "currentEVCModeKey:".
                    _myStringCollection.Add("currentEVCModeKey:"+ _mySummary.CurrentEVCModeKey);
                    _myStringCollection.Add("currentFailoverLevel:" + _mySummary.CurrentFailoverLevel.ToString());
                    _myStringCollection.Add("effectiveCpu:" + _mySummary.EffectiveCpu.ToString());
                    _myStringCollection.Add("numCpuCores:" + _mySummary.NumCpuCores.ToString());
                    _myStringCollection.Add("numCpuThreads:" + _mySummary.NumCpuThreads.ToString());
                    _myStringCollection.Add("numEffectiveHosts:" + _mySummary.NumEffectiveHosts.ToString());
                    _myStringCollection.Add("numHosts:" + _mySummary.NumHosts.ToString());
                    _myStringCollection.Add("numVmotions:" + _mySummary.NumVmotions.ToString());
                    _myStringCollection.Add("overallStatus:" + _mySummary.OverallStatus.ToString());
                    _myStringCollection.Add("targetBalance:" + _mySummary.TargetBalance.ToString());
                    _myStringCollection.Add("totalCpu:" + _mySummary.TotalCpu.ToString());
                    // TotalMemory is in bytes. Integer division by 1048576 (1024 × 1024) reports
                    // whole MiB, dropping any remainder: 17179869184 becomes 16384.
                    _myStringCollection.Add("totalMemory:" + (_mySummary.TotalMemory / 1048576).ToString());

                    ClusterConfigInfo _myClusterConfigInfo = _myCluster.Configuration;
                    // DefaultVmBehavior is nullable, so .Value throws when it is unset, which
                    // sends the run to the catch block.
                    String _myAutomationLevel = _myClusterConfigInfo.DrsConfig.DefaultVmBehavior.Value.ToString();
                    bool? _myHAEnabled = _myClusterConfigInfo.DasConfig.Enabled;

                    _myStringCollection.Add("drsEnabled:" + _myClusterConfigInfo.DrsConfig.Enabled.ToString());
                    // Enabled is a bool?, and a null value prints as an empty string here, giving
                    // "HAEnabled:".
                    _myStringCollection.Add("HAEnabled:" + _myClusterConfigInfo.DasConfig.Enabled.ToString());
                    _myStringCollection.Add("Automation Level:" + _myAutomationLevel);

                    // Boxing to object selects the untyped Set overload, because the source values
                    // are bool? while OutputHA and OutputDRS are bool.
                    OutputHA.Set(context, (object)_myHAEnabled);
                    OutputDRS.Set(context, (object)_myClusterConfigInfo.DrsConfig.Enabled);
                    OutputAutomationLevel.Set(context, _myAutomationLevel);
                    Output.Set(context, _myStringCollection);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Output is read back from the context on each pass. Each entry is
                        // preceded by a separator line and tracked under the label Output[i].
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            TrackData("Output[" + i.ToString() + "]", Output.Get(context)[i], context);
                        }
                    }

                    DateTime endTime = System.DateTime.Now;
                    TimeSpan span = endTime - startTime;
                    double actualtime = span.TotalSeconds;
                    // The benchmark line is tracked on every successful run, whether or not
                    // TrackOutputs is Yes.
                    TrackData("", "benchmark: " + actualtime.ToString() + " seconds", context);

                    // Reached only when no exception was thrown.
                    Classes.Utils.CloseConnection(connection.Get(context), myconn);

                }
                catch (Exception e)
                {
                    string _errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        _errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", _errorMessage, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(_errorMessage);
                    }
                }
            }
        }
    }
}
