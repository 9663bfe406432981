/*
 * Resets one Hyper-V virtual machine found by its display name. Execute turns the connection input
 * into a WMI scope, lists every Msvm_ComputerSystem instance, and for the first whose ElementName
 * equals VM Name sends the "reset" action. Unlike the other activities in this group, it uses
 * RequestStateChangeClass rather than RequestStateChangeClassV2. The result is tracked, the scope
 * is closed through Helper.CloseConnection, and exceptions are rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V2 V3")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("Reset VM on Hyper-V")]
    [CustomDescription("Resets a virtual machine on a Hyper-V Host")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.HyperVResetDesigner))]
    
    public sealed class HyperVResetV2 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        public HyperVResetV2()
        {
        }

        // Input properties
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Required; compared case-sensitively with ElementName, and the first equal instance is
        /// the one reset.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of virtual machine to reset")]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> vmName { get; set; }

        // Execution
        protected override void Execute(System.Activities.NativeActivityContext context)
        {
            // Enabled is tested against the literal "Yes"; any other value makes Execute a no-op.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection virtualMachines = searcher.Get();
                    Boolean foundAndSet = false;
                    foreach (ManagementObject virtualMachine in virtualMachines)
                    {
                        // ToString on the input turns a null VM Name into a NullReferenceException
                        // on the first instance, which ends in the error path below. If the query
                        // returns no instances, the loop is skipped and "VM not found" is tracked
                        // instead.
                        if (virtualMachine["ElementName"].ToString() == vmName.Get(context).ToString())
                        {
                            // The reset goes through RequestStateChangeClass with the "reset"
                            // action text, not through the V2 helper used by the sibling
                            // activities.
                            RequestStateChangeClass.RequestStateChange(scope, virtualMachine["ElementName"].ToString(), "reset");
                            TrackData("", "VM Reset: " + virtualMachine["ElementName"].ToString(), context);
                            foundAndSet = true;
                            break;
                        }
                    }

                    // A VM that is not found is tracked but does not fail the step.
                    if (!foundAndSet)
                    {
                        TrackData("", "VM not found", context);
                    }

                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception e)
                {
                    TrackData("", "Error reseting requested VM", context);
                    String eText = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        eText += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + eText, context);

                    // With StopOnError not Yes, the exception stops here, so a failed reset still
                    // lets the workflow continue.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(eText);
                    }
                }
            }
        }
    }
}
