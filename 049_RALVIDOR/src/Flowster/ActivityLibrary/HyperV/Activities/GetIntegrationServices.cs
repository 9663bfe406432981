/*
 * Reads the enabled state of five Hyper-V integration components for one virtual machine over a
 * WMI connection made by the connect activity. Execute first gets a VM GUID. It takes it straight
 * from the VM ID argument, or looks it up in Msvm_ComputerSystem by display name. It then runs one
 * WQL query per component class, matching settings whose InstanceID begins with "Microsoft:" plus
 * that GUID. Each component found adds a name/bool pair to a local list, and that list is written
 * only to tracking output. EscapeWql prepares every value placed inside a quoted WQL literal.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    using System;
    using System.Activities;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Management;
    using RALVIDOR.Helpers.Cryptography;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

    // Use the first "ActivityTreePath" attribute to show the created activity in different activtiy groups in Visual Studio.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")] // The icon represented in the Visual Studio toolbox tree
    [DisplayName("Get Integration Services")] // The name that is displayed under the Visual Studio Activities toolbox node.
    [CustomDescription("Gets Integration Services for a specified vm")] // The description that is displayed under the Visual Studio Activities toolbox node.
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")] // Defines where the activity appears in the Flowster Toolbox
    [ShowInToolbox(true)]
    [Designer(typeof(GetUserRoleDesigner))]
    public sealed class GetIntegrationServices : RALVIDORActivityBase
    {
        public GetIntegrationServices()
        {
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM ID")]
        [Description("Name of the virtual machine ID. This parameter takes precedence over VM Name e.g. 294AC417-3B69-4D99-AA3B-97E768678DF0")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM name")]
        [Description("Name of the vm")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Integration Services")]
        [Description("Outputs the Integration Services values. The output has the following format List<KeyValuePair<string,string>>, can be accessed using the following keys:heartbeat,kvpexchange, shutdown, timesync, vss with the value true/false for enabled state")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputIntegrationServices { get; set; }

        /// <summary>
        /// Set to true as soon as a shutdown component record is found for the VM; when no record
        /// is found, this run does not set it.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Shutdown State")]
        [Description("Outputs the Shutdown state true/false")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputShutdownEnabled { get; set; }

        /// <summary>
        /// Escapes a value for a single-quoted WQL string: backslashes are doubled first, then each
        /// single quote gets a backslash. The order matters, since escaping quotes first would
        /// leave their new backslashes to be doubled again. Example: a\b's becomes a\\b\'s. Null
        /// passes through as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        #region chk
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips the whole activity, so no output is set in this run.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope connectionscope;

                    // Turns the connection argument, normally the Output of the connect activity,
                    // into the ManagementScope that every query below runs against.
                    connectionscope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // Holds at most one entry per component, in the fixed order heartbeat,
                    // kvpexchange, shutdown, timesync, vss; a component with no matching record is
                    // simply absent.
                    List<KeyValuePair<string, bool>> lstIntegrationServices = new List<KeyValuePair<string, bool>>();
                    string vmName = String.Empty;
                    // Stays false only when the name lookup returns no rows, which leads to the
                    // "Cannot find specified VM" error below.
                    bool found = false;

                    // A non-null ID takes precedence and is used as the GUID without a lookup, so
                    // found is set even if no VM has that ID.
                    if (vmId.Get(context) != null)
                    {
                        vmName = EscapeWql(vmId.Get(context) ?? String.Empty);
                        found = true;
                    }
                    else
                    {
                        // The "Please fill" error fires only when both the ID and the name are
                        // null; the handler below catches it like any other exception.
                        if (VMName.Get(context) != null)
                        {
                            // Matches on ElementName, the display name; the Name property of the
                            // first returned row is the GUID used by the component queries. With
                            // duplicate display names, whichever row WMI returns first wins.
                            ObjectQuery _query = new ObjectQuery(string.Format("select * from Msvm_ComputerSystem Where ElementName = '{0}'", EscapeWql(VMName.Get(context))));
                            ManagementObjectSearcher _searcher = new ManagementObjectSearcher(connectionscope, _query);

                            foreach (ManagementObject _VM in _searcher.Get())
                            {
                                // The GUID is escaped because it is pasted inside the quoted LIKE
                                // patterns below.
                                vmName = EscapeWql(_VM["Name"].ToString());
                                found = true;
                                break;
                            }
                        }
                        else
                        {
                            throw new Exception("Please fill VM ID or VM Name");
                        }
                    }

                    if (!found)
                    {
                        throw new Exception("Cannot find specified VM");
                    }

                    // In WQL LIKE, % matches any run of characters, so this selects settings whose
                    // InstanceID begins with the prefix, for example
                    // Microsoft:294AC417-3B69-4D99-AA3B-97E768678DF0 for the sample ID.
                    ObjectQuery query = new ObjectQuery($"SELECT * FROM Msvm_HeartbeatComponentSettingData where instanceid like 'Microsoft:{vmName}%'");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(connectionscope, query);
                    foreach (ManagementObject vmIntegration in searcher.Get())
                    {
                        // EnabledState is unboxed as UInt16 and compared with 2, the CIM value for
                        // Enabled, so any other state gives false. A null or differently typed
                        // value makes the cast throw, which ends in the catch block. Only the
                        // first matching row counts.
                        KeyValuePair<string, bool> pair = new KeyValuePair<string, bool>("heartbeat", ((UInt16)vmIntegration["EnabledState"]) == 2);
                        lstIntegrationServices.Add(pair);
                        break;
                    }

                    // The remaining four queries repeat the heartbeat pattern with other component
                    // classes, and each adds at most one pair.
                    ObjectQuery query1 = new ObjectQuery($"SELECT * FROM Msvm_KvpExchangeComponentSettingData where instanceid like 'Microsoft:{vmName}%'");
                    ManagementObjectSearcher searcher1 = new ManagementObjectSearcher(connectionscope, query1);
                    foreach (ManagementObject vmIntegration in searcher1.Get())
                    {
                        KeyValuePair<string, bool> pair = new KeyValuePair<string, bool>("kvpexchange", ((UInt16)vmIntegration["EnabledState"]) == 2);
                        lstIntegrationServices.Add(pair);
                        break;
                    }

                    ObjectQuery query2 = new ObjectQuery($"SELECT * FROM Msvm_ShutdownComponentSettingData where instanceid like 'Microsoft:{vmName}%'");
                    ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(connectionscope, query2);
                    foreach (ManagementObject vmIntegration in searcher2.Get())
                    {
                        KeyValuePair<string, bool> pair = new KeyValuePair<string, bool>("shutdown", ((UInt16)vmIntegration["EnabledState"]) == 2);
                        lstIntegrationServices.Add(pair);
                        // Sets the output whenever a shutdown record exists, whatever EnabledState
                        // value went into the pair.
                        this.OutputShutdownEnabled.Set(context, true);
                        break;
                    }

                    ObjectQuery query3 = new ObjectQuery($"SELECT * FROM Msvm_TimeSyncComponentSettingData where instanceid like 'Microsoft:{vmName}%'");
                    ManagementObjectSearcher searcher3 = new ManagementObjectSearcher(connectionscope, query3);
                    foreach (ManagementObject vmIntegration in searcher3.Get())
                    {
                        KeyValuePair<string, bool> pair = new KeyValuePair<string, bool>("timesync", ((UInt16)vmIntegration["EnabledState"]) == 2);
                        lstIntegrationServices.Add(pair);
                        break;
                    }

                    ObjectQuery query4 = new ObjectQuery($"SELECT * FROM Msvm_VssComponentSettingData where instanceid like 'Microsoft:{vmName}%'");
                    ManagementObjectSearcher searcher4 = new ManagementObjectSearcher(connectionscope, query4);
                    foreach (ManagementObject vmIntegration in searcher4.Get())
                    {
                        KeyValuePair<string, bool> pair = new KeyValuePair<string, bool>("vss", ((UInt16)vmIntegration["EnabledState"]) == 2);
                        lstIntegrationServices.Add(pair);
                        break;
                    }

                    // The list reaches the workflow only through tracking: each entry is tracked
                    // under the key Service as, for example, heartbeat->True, followed by a
                    // separator line.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, bool> keyvalue in lstIntegrationServices)
                        {
                            TrackData("Service", keyvalue.Key + "->" + keyvalue.Value.ToString(), context);
                            TrackData("", "____________________________________________________", context);
                        }
                    }

                    // Passes both the original connection argument and the scope derived from it.
                    Helper.CloseConnection(connection.Get(context), connectionscope);
                }
                catch (Exception ex)
                {
                    string outputMessage;

                    // Builds one message from the exception text and, when present, the inner
                    // exception's full ToString, which includes its type and stack trace.
                    outputMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                        outputMessage = outputMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", outputMessage, context);
                    // With StopOnError set to Yes, a new exception carrying only this message is
                    // thrown and faults the workflow; otherwise the activity completes normally
                    // and the error shows only in tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(outputMessage);
                    }
                }
            }
        }
        #endregion
    }
}
