/*
 * Ejects the media from every CD-type virtual block device of one XenServer VM as a workflow
 * activity. Execute does anything only when Enabled is Yes. It turns the xenSession input into a
 * Session through HelperPersistance and finds the VM by UUID or by name label. It then walks the
 * VM's VBD references, calls VBD.eject on each CD drive and hands the session to
 * HelperPersistance.CloseConnection. A VM that is not found is only reported through TrackData.
 * Any other exception becomes a tracked error message, which is rethrown only when StopOnError is
 * Yes.
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Tracking;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("Eject Mounted Image")]
    [CustomDescription("Ejects a mounted image from a specified VM")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(EjectMountedIsoDesigner))]

    public sealed class EjectMountedIso : RALVIDORActivityBase
    {
        public EjectMountedIso()
            : base()
        { }

        /// <summary>
        /// Typed as object and handed unchanged to HelperPersistance, which yields the Session. The
        /// same value is passed again to CloseConnection at the end of Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm from which you wish to eject the iso")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }
        /// <summary>
        /// When this evaluates to anything non-null, the UUID lookup is used. VMName is then read
        /// only for the not-found message.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        /// <summary>
        /// Execute method
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Session s = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    VM vm = null;
                    // A non-null UUID wins over the name, so the name-label lookup runs only when
                    // VMUUID evaluates to null.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> v = VM.get_by_uuid(s, VMUUID.Get(context));
                        if (v != null)
                            vm = VM.get_record(s, v);
                        else
                            this.TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                    }
                    else
                    {
                        // When several CynoTec share the name, only the first one returned is used.
                        List<XenRef<VM>> cynotec = VM.get_by_name_label(s, VMName.Get(context));
                        // An empty list leaves vm null, so the ejection loop below is skipped and
                        // only a tracking message records the miss.
                        if (cynotec.Count > 0)
                            vm = VM.get_record(s, cynotec[0]);
                        else
                            this.TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                    }
                    if (vm != null)
                    {
                        // Each reference is loaded as a full record just to read its type. Non-CD
                        // devices are passed over, so disks are never ejected.
                        foreach (XenRef<VBD> vbdRef in vm.VBDs)
                        {
                            VBD vbd = VBD.get_record(s, vbdRef);
                            if (vbd.type == vbd_type.CD)
                            {
                                    // An exception from one eject is discarded, so the loop still
                                    // goes on to the VM's remaining CD drives.
                                    try
                                    {
                                                            VBD.eject(s, vbdRef);
                                    }
                                    catch (Exception ex)
                                    { }
                            }

                        }
                    }


                    // Reached only on the success path; when anything above throws, control jumps
                    // to the catch block and this call is skipped.
                    HelperPersistance.CloseConnection(xenSession.Get(context), s);
                }
                catch (Exception e)
                {
                    // Builds the text that is tracked and, with StopOnError Yes, rethrown inside a
                    // new plain Exception. Callers therefore see the message but not the original
                    // exception type.
                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    //Check if there is any additional information
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        //Output the error along with the Additional Information that the Base Exception might have
                        errMsg = errMsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track the error
                    this.TrackData("", errMsg, context);

                    // When StopOnError is anything other than Yes, the activity completes normally
                    // after only tracking the error.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
