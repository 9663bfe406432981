/*
 * Reads the synthetic network adapter settings of a named Hyper-V virtual machine through WMI and
 * exposes them as workflow outputs. Execute resolves a scope from the connection, finds the
 * machine by name, and walks each related Msvm_VirtualSystemSettingData object to its
 * Msvm_SyntheticEthernetPortSettingData objects. For each setting object, only the first adapter
 * is read: seven properties are appended as name/value pairs to one flat collection. The Address
 * value last read also becomes OutputMacAddress. Both outputs are tracked when TrackOutputs is
 * "Yes". Exceptions are tracked and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Validation;
using System.Collections.ObjectModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    // Activities should have [Designer] attributes to specify a particular
    // activity designer.  It is the Xaml file with the same as the Activity.
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [System.ComponentModel.DisplayName("VM Get Network Adapter")]
    [CustomDescription("Retrieve an existing Virtual Network Adapter based on the filters you specify")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [System.ComponentModel.Designer(
        typeof (Designers.GetNetworkAdapterDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetNetworkAdapterV2 : RALVIDORActivityBase
    {
        /// <summary>
        /// Parameterless constructor; the connection and VM name come from the argument properties.
        /// </summary>
        public GetNetworkAdapterV2()
	    {
	    }

        /// <summary>
        /// Connect to Hyper-V.
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("Connection")]
        [System.ComponentModel.Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

	    /// <summary>
	    /// The name of the virtual machine 
	    /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [RequiredArgument]
        [System.ComponentModel.Category("Parameters")]
        [System.ComponentModel.DisplayName("VM Name")]
        [System.ComponentModel.Description("Enter the name of virtual machine")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        /// <summary>
        /// Holds the Address of the last adapter read, or an empty string when no adapter is found.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output Mac Address")]
        [System.ComponentModel.Description("Outputs the address of the resource. For example, the MAC address of a Ethernet port")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputMacAddress { get; set; }

        /// <summary>
        /// A flat list of two-element collections, each holding a property name then its value,
        /// with seven pairs per adapter read.
        /// </summary>
        [System.ComponentModel.Category("Read-Only Output")]
        [System.ComponentModel.DisplayName("Output")]
        [System.ComponentModel.Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(
        typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }
                               
        /// <summary>
        /// Outputs are set only after the full walk over setting data, so a failure partway leaves
        /// both outputs unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // The activity does nothing unless Enabled is exactly the string "Yes".
            if (base.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Turns the opaque connection object into a ManagementScope; the same object
                    // is later passed to CloseConnection.
                    ManagementScope vmScope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    // Retrieve the virtual machine
                    ManagementObject vsManagementService = Utility.GetServiceObject(vmScope, "Msvm_ComputerSystem");
                    // The machine is looked up by its name inside the resolved scope.
                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), vmScope);
                    // A machine can have more than one related setting data object, and each one
                    // is visited by the loop below.
                    ManagementObjectCollection vmsettings = vm.GetRelated("Msvm_VirtualSystemSettingData");
                    // Starts empty so OutputMacAddress is "" when no adapter exists.
                    string networkAddress = string.Empty;
                    Collection<Collection<string>> listOfAllProperties = new Collection<Collection<string>>();
                    foreach (ManagementObject vmsetting in vmsettings)
                    {
                        // Follows the association from this setting data object to its synthetic
                        // Ethernet port settings.
                        ManagementObjectCollection nics = (ManagementObjectCollection)vmsetting.GetRelated("Msvm_SyntheticEthernetPortSettingData");
                        foreach (ManagementObject nic in nics)
                        {
                            // Overwritten per setting object, so with two setting objects that
                            // each have an adapter, the second Address wins and Output holds 14
                            // pairs.
                            networkAddress = (string)(nic.GetPropertyValue("Address"));
                            listOfAllProperties.Add(new Collection<string>() { "Address", networkAddress });
                            listOfAllProperties.Add(new Collection<string>() { "ElementName", (string)(nic.GetPropertyValue("ElementName")) });
                            listOfAllProperties.Add(new Collection<string>() { "InstanceID", (string)(nic.GetPropertyValue("InstanceID")) });
                            listOfAllProperties.Add(new Collection<string>() { "Description", (string)(nic.GetPropertyValue("Description")) });
                            listOfAllProperties.Add(new Collection<string>() { "Parent", (string)(nic.GetPropertyValue("Parent")) });
                            listOfAllProperties.Add(new Collection<string>() { "PoolID", (string)(nic.GetPropertyValue("PoolID")) });
                            // Unlike the casts above, this calls ToString, so a null
                            // StaticMacAddress raises NullReferenceException and goes to the catch
                            // block.
                            listOfAllProperties.Add(new Collection<string>() { "StaticMacAddress", (nic.GetPropertyValue("StaticMacAddress")).ToString() });
                            // Stops after the first adapter of each setting object; further
                            // adapters on the same setting object are not read.
                            break;
                        }
                    }
                    // Set even when nothing was found, giving an empty string and an empty
                    // collection.
                    OutputMacAddress.Set(context, networkAddress);
                    Output.Set(context, listOfAllProperties);
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { base.TrackData("Output Address", networkAddress, context); }
                    if (base.TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the collection just set; each pair is tracked after a
                        // separator line, with j = 0 for the name and j = 1 for the value.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int j = 0; j < Output.Get(context)[i].Count; j++)
                            {
                                base.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", Output.Get(context)[i][j], context);
                            }
                        }
                    }
                    // Runs only if no exception occurred above.
                    Helper.CloseConnection(connection.Get(context), vmScope);
                }
                catch (Exception ex1)
                {
                    // Builds the error text from the exception and the full text of any inner
                    // exception.
                    string ErrorText = "An error has occurred. The error is \"" + ex1.Message.ToString() + "\"";
                    if (ex1.InnerException != null && ex1.InnerException.ToString().Length > 0)
                    {
                        ErrorText = ErrorText + "\nAdditional error info: \"" + ex1.InnerException.ToString() + "\"";
                    }
                    // Errors are tracked even when TrackOutputs is not "Yes".
                    base.TrackData("", ErrorText, context);
                    // Without StopOnError set to "Yes", the error is only recorded and execution
                    // continues.
                    if (base.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(ErrorText); }
                }
            }
        }
    }
}
