/*
 * Deletes one XenServer virtual machine together with the virtual disks behind its block devices.
 * The VM is chosen by UUID when that input is not null, and otherwise by name label. For each
 * block device the disk it points to is destroyed first, with per-disk failures ignored, and then
 * the VM itself is destroyed. OutputStatus reports whether a VM was deleted. A VM that is not
 * found is tracked as a message rather than thrown, and the session comes from and goes back to
 * HelperPersistance.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.delete_16x16.png")]
    [DisplayName("VM Delete")]
    [CustomDescription("Deletes the VM matching the Name Label parameter from a given XenServer connection")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [Designer(typeof(XenServerDeleteVMDesigner))]
    public sealed class VMDelete : RALVIDORActivityBase
    {
        //Parameters//
        #region Parameters

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }
                
        /// <summary>
        /// VMName is used for the lookup when VMUUID is null, and it is also the name shown in both
        /// not-found messages.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be deleted")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// Takes precedence over VMName whenever its value is not null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        /// <summary>
        /// True only after VM.destroy has returned without throwing.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if the operation succeeded otherwise False")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }
        #endregion

        #region Execute

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context">The execution context under which the activity executes.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is disabled nothing is deleted and OutputStatus is not assigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    
                    Session vSession = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // Starts false, so every not-found path reports False.
                    var oStatus = false;

                    // The test is for null only, so an empty string still takes the UUID path and
                    // is passed to get_by_uuid.
                    if (VMUUID.Get(context) != null)
                    {
                        XenRef<VM> vm = VM.get_by_uuid(vSession, VMUUID.Get(context));
                        if (vm != null)
                        {
                            // Each block device is resolved to its VDI so that the disk is deleted
                            // along with the VM.
                            foreach (XenRef<VBD> vbdRef in VM.get_VBDs(vSession, vm))
                            {
                                if (vbdRef != null)
                                {
                                    XenAPI.XenRef<VDI> vdiRef = VBD.get_VDI(vSession, vbdRef);
                                    // An error destroying one disk is ignored, so the remaining
                                    // disks and the VM itself are still processed. A disk left
                                    // behind this way is neither tracked nor reflected in
                                    // OutputStatus.
                                    try
                                    {
                                        if (vdiRef != null)
                                            XenAPI.VDI.destroy(vSession, vdiRef);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                            // Errors here are not caught locally. They go to the outer handler,
                            // and OutputStatus is then never set.
                            VM.destroy(vSession, vm);
                            oStatus = true;
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                    else
                    {                       
                        // By name, only the first VM with that label is deleted. Other CynoTec sharing
                        // the label are left untouched.
                        var lvm = VM.get_by_name_label(vSession, VMName.Get(context));                        
                        // get_by_name_label returns every VM carrying the label, and an empty list
                        // means no match.
                        if (lvm.Count != 0)
                        {
                            foreach (XenRef<VBD> vbdRef in VM.get_VBDs(vSession, lvm[0]))
                            {
                                if (vbdRef != null)
                                {
                                    XenAPI.XenRef<VDI> vdiRef = VBD.get_VDI(vSession, vbdRef);
                                    try
                                    {
                                        if(vdiRef != null)                                        
                                        XenAPI.VDI.destroy(vSession, vdiRef);
                                    }
                                    catch
                                    {

                                    }
                                }
                            }                           
                            VM.destroy(vSession, lvm[0]);
                            oStatus = true;
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }
                    }
                   
                    // Set on both the found and not-found paths, but not when an exception reaches
                    // the catch block.
                    OutputStatus.Set(context, oStatus);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output Status", oStatus.ToString(), context);                       
                    }

                    // This line is reached only when nothing above has thrown.
                    HelperPersistance.CloseConnection(xenSession.Get(context), vSession);

                }
                catch (Exception ex)
                {
                    // The message joins the exception's Message with the inner exception's full
                    // ToString, which includes its stack trace.
                    var strError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // The error is tracked under an empty name, whether or not TrackOutputs is on.
                    TrackData("", strError, context);

                    // With StopOnError off the failure is swallowed and the workflow continues
                    // with OutputStatus unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strError);
                    }
                }

            }


        }
        #endregion
    }
}
