/*
 * Links a named VM to a named VM appliance on a XenServer host when the activity is enabled. The
 * connection argument is turned into a XenAPI.Session by HelperPersistance. The VM and the
 * appliance are each looked up by name label, and the first match of each is used. OutputStatus is
 * true after set_appliance returns and false after any exception. The error is always tracked, and
 * it is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Linq;
using ComponentModel = System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ComponentModel.DisplayName("Assign VM to VApp")]
    [CustomDescriptionAttribute("Assigns a VM to a VApp (VM Appliance)")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [ComponentModel.Designer(typeof(AssignVMToVAppDesigner))]
    public sealed class AssignVMToVApp : RALVIDORActivityBase
    {

        /// <summary>
        /// Typed as object because the Connect to Citrix output can hold either a live
        /// SSLXenSession or a PersistanceConnection record, and HelperPersistance resolves
        /// whichever is passed.
        /// </summary>
        [RequiredArgument]
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Connection")]
        [ComponentModel.Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region Session
        public InArgument<object> xenSession { get; set; }
        #endregion

        /// <summary>
        /// Matched against the VM name label, which need not be unique. When several VMs share the
        /// label, only the first reference returned by the host is changed.
        /// </summary>
        [RequiredArgument]
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("VM Name")]
        [ComponentModel.Description("Enter the Name of the VM")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region InArgument<string>
        public InArgument<string> VMName { get; set; }
        #endregion

        [RequiredArgument]
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("VApp Name")]
        [ComponentModel.Description("Enter the Name of the VApp")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        #region InArgument<string>
        public InArgument<string> VAppName { get; set; }
        #endregion

        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Read-Only Output")]
        [ComponentModel.DisplayName("Output Status")]
        [ComponentModel.Description("Outputs the status of the command")]
        [ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        #region OutArgument<bool>
        public OutArgument<bool> OutputStatus { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with the enum name. Any other value skips the whole
            // body and leaves OutputStatus unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                   XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    #region  Variables
                    string _VMName = VMName.Get(context);
                    string _VAppName = VAppName.Get(context);
                    #endregion

                    var _session = session;
                    // First() throws InvalidOperationException when no VM carries that label; the
                    // catch below then tracks the error and sets OutputStatus to false. The same
                    // holds for a missing appliance on the next line.
                    XenAPI.XenRef<XenAPI.VM> _vmRef = XenAPI.VM.get_by_name_label(_session, _VMName).First();
                    XenAPI.XenRef<XenAPI.VM_appliance> _vAppRef = XenAPI.VM_appliance.get_by_name_label(_session, _VAppName).First();

                    XenAPI.VM.set_appliance(_session, _vmRef, _vAppRef);
                    OutputStatus.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", OutputStatus.Get(context).ToString(), context);
                    }
                    // Reached only when every earlier step returned without throwing.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception e)
                {
                    string exceptionMessage = "An error has occurred. The error is " + "\"" + e.Message.ToString() + "\"";
                    // The inner exception's full ToString, which includes its stack trace, is
                    // appended after a newline, and only when that text is non-empty.
                    if (e.InnerException != null)
                        if (e.InnerException.ToString().Length > 0)
                            exceptionMessage = exceptionMessage + "\n" + "Additional error info: " + "\"" + e.InnerException.ToString() + "\"";
                    TrackData("", exceptionMessage, context);
                    OutputStatus.Set(context, false);
                    // When StopOnError is not Yes, the workflow goes on with OutputStatus false
                    // and the error held only in tracking data.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(exceptionMessage);
                }
            }
        }
    }
}
