/*
 * Waits for a virtual machine to report that guest customization succeeded, as a workflow
 * activity. Execute checks the connection, VM name and timeout arguments and resolves the VM
 * through the shared connection helper. It then keeps asking the vCenter event manager for
 * CustomizationSucceeded events on that VM until one appears or the deadline passes. Status ends
 * true on a match and false when the window runs out. Failures become one tracked message, which
 * is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities.Cluster
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/CustomSpecification")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CustomSpecificationCheck")]
    [CustomDescription("Check If Custom Specification Was Applied")]
    [ShowInToolbox(true)]
    [Designer(typeof(CustomSpecificationCheckDesigner))]
    public sealed class CustomSpecificationCheck : RALVIDORActivityBase
    {
        /// <summary>
        /// Connection Input argument.
        /// </summary>
        [RequiredArgument]
        [DefaultValue(null)]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Connection _text")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(GenericInArgumentQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VMName")]
        [Description("VM Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(GenericInArgumentQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName { get; set; }

        /// <summary>
        /// Minutes to keep polling. Zero is rejected at run time. A negative value passes the check
        /// but gives a deadline already in the past, so no query runs and Status stays false.
        /// </summary>
        [DefaultValue(0)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Timeout")]
        [Description("Timeout in Minutes. This value defines how long the status should be checked. The status is queried 1x per minute.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(GenericInArgumentQuickBindingEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> Timeout { get; set; }

        [DefaultValue(null)]
        [RequiredArgument]
        [Category("Read - Only Output")]
        [DisplayName("Status")]
        [Description("Return true, if customization was successfully done. false if not.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Status { get; set; }

        protected override void Execute(NativeActivityContext context)
        {

            // Nothing runs, and Status is not assigned, unless Enabled holds the text of
            // YesNo.Yes.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    if (Connection.Get(context) == null)
                    {
                        throw new Exception("Please specify a valid connection");
                    }

                    if (String.IsNullOrEmpty(VMName.Get(context)))
                    {
                        throw new Exception("Please specify a valid VM Name");
                    }

                    if (Timeout.Get(context) == 0)
                    {
                        throw new Exception("Please specify a valid Timeout");
                    }

                    // The deadline uses local wall-clock time. With Timeout 5 and a start at
                    // 10:00, polling continues while the current time is before 10:05.
                    int minutes = Timeout.Get(context);
                    DateTime checkTime = DateTime.Now;
                    DateTime repeatTime = checkTime.AddMinutes(minutes);

                    // Turns the bound connection object into a working session through the shared
                    // helper; the same pair is later handed to CloseConnection.
                    Classes.VMwareSVC.Connect c = Classes.Utils.PersistanceConnectionCheck(Connection.Get(context));

                    VMware.Vim.VirtualMachine vm = Classes.VMWareRepo.getVirtualMachineFromName(c, VMName.Get(context));
                    if (vm == null)
                    {
                        throw new Exception("Could not find VM Name");
                    }

                    // The filter limits the query to events whose entity is this VM and whose type
                    // id is CustomizationSucceeded, so any returned event counts as success.
                    VMware.Vim.EventManager eventManager = (VMware.Vim.EventManager)c.client.GetView(c.client.ServiceContent.EventManager, null);
                    VMware.Vim.EventFilterSpecByEntity eventspbe = new VMware.Vim.EventFilterSpecByEntity();
                    eventspbe.Entity = vm.MoRef;

                    VMware.Vim.EventFilterSpec eventSpec = new VMware.Vim.EventFilterSpec();
                    eventSpec.EventTypeId = new string[] { "CustomizationSucceeded" };
                    eventSpec.Entity = eventspbe;

                    // Set to false first, so a window that runs out reports failure with no
                    // further assignment.
                    Status.Set(context, false);

                    while (repeatTime > DateTime.Now)
                    {
                        VMware.Vim.Event[] events = eventManager.QueryEvents(eventSpec);

                        // One or more matching events ends the wait at once with Status true. The
                        // filter sets no time range, so an event logged before this activity
                        // started also counts.
                        if (events.Count() > 0)
                        {
                            Status.Set(context, true);
                            break;
                        }                            

                        // Pauses 1000 ms between queries, so a 5-minute timeout allows roughly 300
                        // queries.
                        System.Threading.Thread.Sleep(1000);
                    }

                    // Reached whichever way the loop ended; the tracked line records the final
                    // Status.
                    Classes.Utils.CloseConnection(Connection.Get(context), c);
                    TrackOptionalData("Status: ", Status.Get(context).ToString(), context);
                }
                catch (Exception e)
                {
                    // Joins the exception message with the full inner exception text, if there is
                    // one. The result is always tracked, and it is rethrown as a new Exception
                    // only when StopOnError is Yes; otherwise the activity completes normally.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
