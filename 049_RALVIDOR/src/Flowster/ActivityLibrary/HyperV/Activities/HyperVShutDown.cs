/*
 * Shuts down one named virtual machine on a Hyper-V host as a workflow activity. It turns the
 * connection argument into a WMI scope, then scans the Msvm_ComputerSystem instances for an
 * ElementName equal to the VM Name argument and hands the first match to RequestStateChangeClass
 * with the "shutdown" request. A VM that is not found is reported through TrackData, not thrown,
 * and the connection is closed only on the normal path. Any exception becomes a tracked message
 * and is rethrown only when StopOnError is Yes.
 */
#region

using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.Management;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    /// <summary>
    /// Toolbox activity with two inputs, the host connection object and the VM name, and no output
    /// arguments.
    /// </summary>
    [ShowInToolbox(true)]
    [DisplayName("Shutdown VM on Hyper-V")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]
    [CustomDescription("Shutdown the guest operating system of a specified virtual machine on an Hyper-V Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(HyperVShutDownDesigner))]
    public sealed class HyperVShutDown : RALVIDORActivityBase
    {
        #region Activity Arguments

        /// <summary>
        /// Representing the Hayper-V host connection
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Hayper-V host virtual machine name
        /// </summary>
        [CategoryAttribute("Parameters"), DisplayName("VM Name")]
        [Description("Enter the name of virtual machine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public InArgument<string> vmName { get; set; }

        #endregion

        #region Constructor
        public HyperVShutDown()
        { }

        #endregion

        #region Executions

        /// <summary>
        /// Shutting down the VM
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than the Yes string, the activity does nothing and
            // tracks nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Getting the connection parameters and testing it
                    ManagementScope scope = Helper.PersistanceConnectionCheck(connection.Get(context));

                    // The query returns every Msvm_ComputerSystem instance in the scope without a
                    // filter, so the name match happens in the loop below.
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                    ManagementObjectCollection vmCollection = searcher.Get();
                    bool vmFound = false;

                    foreach (ManagementObject vm in vmCollection)
                    {
                        // This local vmName shadows the vmName argument, which is why the
                        // comparison below reaches the argument through this.
                        string vmName = vm["ElementName"].ToString();

                        // The match is exact and case-sensitive; a null ElementName or a null
                        // argument value throws and ends up in the catch block.
                        if (vmName == this.vmName.Get(context).ToString())
                        {
                            // The VM is passed on by its ElementName string, not as the found
                            // object; the break stops at the first match, so when names are
                            // duplicated only one machine gets the shutdown request.
                            RequestStateChangeClass.RequestStateChange(scope, vm["ElementName"].ToString(), "shutdown");
                            TrackData("", "VM Shutdown: " + vm["ElementName"].ToString(), context);
                            vmFound = true;
                            break;
                        }
                    }

                    // vmFound is still false when no instance matched, including when the query
                    // returned none.
                    if (!vmFound)
                    {
                        TrackData("", "VM not found", context);
                    }

                    //Close the connection
                    Helper.CloseConnection(connection.Get(context), scope);
                }
                catch (Exception ex)
                {
                    TrackData("", "Error shutting down requested VM", context);
                    // The message holds ex.Message and, when there is one, the inner exception's
                    // full ToString text with its stack trace; with StopOnError set to Yes it is
                    // rethrown as a plain Exception that carries only this text, otherwise the
                    // workflow goes on.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    TrackData("", "Error : " + err, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(err);
                }
            }
        }

        #endregion
    }
}
