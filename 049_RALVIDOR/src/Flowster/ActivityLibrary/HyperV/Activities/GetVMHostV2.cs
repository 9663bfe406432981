/*
 * Reads one value for a Hyper-V virtual machine over WMI and passes it to the workflow as the
 * output host name. Execute gets a ManagementScope from the connection argument through
 * Helper.PersistanceConnectionCheck. It then finds the VM by name with Utility.GetTargetComputer
 * and reads DeviceId from the VM's single related Msvm_KvpExchangeComponent instance. The string
 * goes to OutputHost, and also to TrackData when output tracking is on. After that the VM object
 * is disposed and the connection is closed. Any exception becomes one tracked message, which is
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Model;
using System.Activities.Presentation.View;
using System.Activities.Presentation.Services;

using System.Activities.Presentation;

using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get VM Host")]
    [CustomDescription("Gets the host of a HyperV virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMHostDesigner))]
    public sealed class GetVMHostV2 : RALVIDORActivityBase
    {
        #region Constructor

        public GetVMHostV2()
        {
        }

        #endregion

        /// <summary>
        /// Expects the object output by the Connect to Hyper-V activity; Execute hands it to
        /// Helper.PersistanceConnectionCheck to obtain the ManagementScope used for every query
        /// below.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        
        [RequiredArgument, DefaultValue(""), Category("Parameters"), DisplayName("VM name"), Description("Name of the vm")]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }
        
        [DefaultValue(""), Category("Read-Only Output"), DisplayName("Output Host"), Description("Outputs the Host name")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputHost { get; set; }
     
        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing runs, no tracking happens and OutputHost
            // is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string host = string.Empty;
                    
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ManagementObject vm = Utility.GetTargetComputer(VMName.Get(context), scope);
                    ManagementObjectCollection collection = vm.GetRelated("Msvm_KvpExchangeComponent");
                    
                    // Zero related components throws, and so do two or more; only a count of
                    // exactly one reaches the loop below.
                    if(collection.Count != 1)
                    {
                        throw new Exception("No Host could be found for the specified virtual machine");
                    }
                    
                    // ManagementObjectCollection has no indexer, so the one item is read by
                    // starting the enumeration and breaking after the first element.
                    foreach(ManagementBaseObject b in collection)
                    {
                        host = (string)((ManagementObject)b)["DeviceId"];
                        break;
                    }
                    
                    OutputHost.Set(context, host);
                    
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Host", host, context);
                    }
                    
                    vm.Dispose();
                    // Runs after OutputHost has been set, so an error while closing still leaves
                    // the output written while the catch block tracks the failure.
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    // The message carries the exception text plus, when present, the full ToString
                    // of the inner exception; if StopOnError is not Yes the workflow goes on with
                    // OutputHost unset.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMsg);
                    }
                }
            }
        }
        #endregion
    }
}
