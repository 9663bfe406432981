/*
 * Reads the settings of a Hyper-V VM's synthetic network adapters through WMI and returns them to
 * the workflow. It finds the VM by name and walks its related Msvm_SyntheticEthernetPort objects.
 * For each port it takes one Msvm_SyntheticEthernetPortSettingData object and flattens seven of
 * its properties into name/value pairs. It returns those pairs as a collection, along with one MAC
 * address string. When tracking is on, both outputs are written to the log.
 */
#region Using directives

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.PropertyEditing;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

using System.Management;

#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// This activity Retrieve an existing Virtual Network Adapter based on the filters you specify
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Get Network Adapter")]
    [CustomDescription("Retrieve an existing Virtual Network Adapter based on the filters you specify")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(GetNetworkAdapterDesigner))]
    [ShowInToolboxAttribute(true)]
    
    public sealed class GetNetworkAdapter : RALVIDORActivityBase
    {   
        #region Constructors
            public GetNetworkAdapter()
            {
            }
        #endregion

        #region GetInArgumentsEditorProperties
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")] 
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {get; set;}

        /// <summary>
        /// Passed to Utility.GetTargetComputer to find the VM whose adapters are read.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")] 
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName
        {get; set;}

        #endregion		

        #region GetOutArgumentsEditorProperties
        
        /// <summary>
        /// Holds the Address of the last port visited, or an empty string if the VM has no
        /// synthetic ports.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Mac Address")]
        [Description("Outputs the address of the resource. For example, the MAC address of a Ethernet port")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputMacAddress
        { get; set; }


        
        /// <summary>
        /// A flat list of two-element collections, each holding a property name and its value. Each
        /// port adds seven entries in a fixed order, so a VM with two ports yields fourteen
        /// entries.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Properties and their corresponding values.To use the elements of the collection, use Get Element From Collection activity where the Input Collection parameter should be bind with this parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output
        { get; set; }
        #endregion

		#region Execute		
        /// <summary>
		/// This activity Retrieve an existing Virtual Network Adapter based on the filters you specify
		/// </summary>
        
		protected override void Execute(NativeActivityContext context)
        {
            //Execute activity only if Enabled=True
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //connects to the management scope
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    //gets the service object
                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");
                    // Only synthetic Ethernet ports are followed, so adapters exposed through
                    // other WMI classes do not appear in the output.
                    ManagementObjectCollection port = Utility.GetTargetComputer(vmName.Get(context), scope).GetRelated("Msvm_SyntheticEthernetPort");
                    string address = String.Empty;
                    Collection<string> record = new Collection<string>();
                    Collection<Collection<string>> result = new Collection<Collection<string>>();

                    // With no ports, the loop body never runs; result stays empty and address
                    // stays empty.
                    foreach (ManagementObject p in port)
                    {
                        // The break at the end keeps only the first settings object returned for
                        // each port.
                        foreach (ManagementObject setting in p.GetRelated("Msvm_SyntheticEthernetPortSettingData"))
                        {
                            // Overwritten on every port, so with several ports the MAC output is
                            // the last port's address.
                            address = (string)setting.GetPropertyValue("Address");
                            // Every value is cast to string, so a property that is absent or null
                            // is stored as a null second element.
                            result.Add(new Collection<string> { "Address", address });
                            result.Add(new Collection<string> { "ElementName", (string)setting.GetPropertyValue("ElementName") });
                            result.Add(new Collection<string> { "InstanceID", (string)setting.GetPropertyValue("InstanceID") });
                            result.Add(new Collection<string> { "Description", (string)setting.GetPropertyValue("Description") });
                            result.Add(new Collection<string> { "Parent", (string)setting.GetPropertyValue("Parent") });
                            result.Add(new Collection<string> { "PoolID", (string)setting.GetPropertyValue("PoolID") });
                            result.Add(new Collection<string> { "StaticMacAddress", (string)setting.GetPropertyValue("StaticMacAddress") });
                            // Leaves only the inner loop; the outer loop goes on to the next port.
                            break;
                        }
                    }

                    // pass the network interface mac address back
                    OutputMacAddress.Set(context, address);
                    //pass the complete collection to the output argument
                    Output.Set(context, result);
                    //track the logs if selected
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output Address", address, context);
                    }
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads the output back from the context and logs each pair as
                        // Output[i][z] entries under a separator line, with z being 0 for the name
                        // and 1 for the value.
                        for (int i = 0; i < Output.Get(context).Count; i++)
                        {
                            this.TrackData("", "***************************************", context);
                            for (int z = 0; z < Output.Get(context)[i].Count; z++)
                            {
                                this.TrackData("Output[" + i.ToString() + "][" + z.ToString() + "]", Output.Get(context)[i][z], context);
                            }
                        }
                    }
                    //close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    // The message includes the inner exception text when there is one; with
                    // StopOnError off, the error is only logged and neither output is set.
                    String message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", message, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(message);
                }
            }
        }
        #endregion
	}
}
