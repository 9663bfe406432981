/*
 * Removes a named synthetic network adapter from a Hyper-V VM through WMI. It walks the VM's
 * synthetic Ethernet ports and looks for a settings object whose ElementName equals the requested
 * adapter name. It serializes that object and passes it to RemoveVirtualSystemResources on
 * Msvm_VirtualSystemManagementService. It reads the return code as either a job to wait for, an
 * immediate success, or an error. Every outcome is reported only through TrackData; the activity
 * has no output arguments.
 */
#region Using directives

using System;
using System.Linq;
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
    /// This activity Removes the specified Network Adapter of the specified VM
    /// </summary>
     
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("Remove Network Adapter")]
    [CustomDescription("Removes the specified Network Adapter of the specified VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [ShowInToolbox(true)]
    [Designer(typeof(RemoveNetworkAdapterDesigner))]
    
    public sealed class RemoveNetworkAdapter : RALVIDORActivityBase
    {   
        #region Constructors
            public RemoveNetworkAdapter()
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

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")] 
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> vmName
        {get; set;}

        /// <summary>
        /// Compared exactly against each adapter's ElementName, so case and spacing must match.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Network Adapter Name")]
        [Description("The Network Adapter Name")] 
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NetworkAdapterName
        { get; set; }

        #endregion		

		#region Execute		
        /// <summary>
		/// This activity Removes the specified Network Adapter of the specified VM
		/// </summary>
        
		protected override void Execute(NativeActivityContext context)
        {
            //Execute activity only if Enabled=True
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {               
                try
                {
                    // Despite the name, this holds the matched settings object, and it stays null
                    // when no adapter matches.
                    ManagementBaseObject outParams=null;
                    // connect to the management scope
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    ManagementObject service = Utility.GetServiceObject(scope, "Msvm_VirtualSystemManagementService");                

                    ManagementObject vm = Utility.GetTargetComputer(vmName.Get(context), scope);			
                
                    // The break below ends only the scan of one port's settings, so if several
                    // ports have matching settings, the last match found is the one removed.
                    foreach (ManagementObject currentEthernetPort in vm.GetRelated("Msvm_SyntheticEthernetPort"))
                    {
                        foreach (ManagementObject currentEthernetSettingsData in currentEthernetPort.GetRelated("Msvm_SyntheticEthernetPortSettingData"))
                        {
                            // String.Equals is case-sensitive here; an adapter whose ElementName
                            // is null makes the cast call throw, which lands in the catch block.
                            if (((string)currentEthernetSettingsData.GetPropertyValue("ElementName")).Equals(NetworkAdapterName.Get(context)))
                            {
                                outParams = currentEthernetSettingsData;
                                break;
                            }					
                        }	
                    }
                    // Fetched before the match check, so it is created even when nothing is
                    // removed.
                    ManagementBaseObject inParams = service.GetMethodParameters("RemoveVirtualSystemResources");                

                    // A missing adapter is reported as a log line, not an exception, so
                    // StopOnError does not stop the workflow in this case.
                    if (outParams == null)
                        this.TrackData("", "No Network Adapter named " + NetworkAdapterName.Get(context) + " was found.", context);
                    else
                    {
                        // The method expects the resource as embedded CIM DTD 2.0 text inside a
                        // string array, one element per resource to remove.
                        inParams["ResourceSettingData"] = new string[] { outParams.GetText(TextFormat.CimDtd20) };

                        ManagementBaseObject removeresult = service.InvokeMethod("RemoveVirtualSystemResources", inParams, null);
                        // 4096 is handled as a started job whose result Utility.JobCompleted
                        // decides; 0 is taken as finished at once; any other code is logged as an
                        // error number.
                        if ((uint)removeresult["ReturnValue"] == 4096)
                        {
                            if (Utility.JobCompleted(removeresult, scope))
                            {
                                this.TrackData("", "Network Adapter was removed successfully.", context);
                            }
                            else
                            {
                                this.TrackData("", "Failed to remove Network Adapter from VM", context);
                            }
                        }
                        else if ((uint)removeresult["ReturnValue"] == 0)
                        {
                            this.TrackData("", "Network Adapter was removed successfully.", context);
                        }
                        else
                        {
                            this.TrackData("", String.Format("Remove virtual system Network Adapter failed with error {0}", removeresult["ReturnValue"]), context);
                        }

                        // The WMI objects are released, and the connection is closed, only in this
                        // branch, after an adapter was found and the removal was attempted.
                        inParams.Dispose();
                        removeresult.Dispose();
                        vm.Dispose();
                        service.Dispose();
                        //Close PersistanceConnection
                        Helper.CloseConnection(connection.Get(context), scope);
                    }
                }
                catch (Exception e)
                {
                    // Builds one message from the outer and inner exception texts, logs it, and
                    // rethrows it as a new Exception only when StopOnError is Yes.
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
