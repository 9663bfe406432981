/*
 * Deletes one XenServer VM appliance chosen by name label and reports whether the delete call
 * completed. Execute resolves the session, looks up all appliances with that name and destroys the
 * first reference returned. The status output is true on success and false when any step throws,
 * including when no appliance has that name. Errors are tracked and rethrown only when StopOnError
 * is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to delete a VApp (VM Appliance)
    /// </summary>
    [Designer(typeof(DestroyVAppDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Deletes a VApp (VM Appliance)")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [DisplayName("VApp Delete")]
    public sealed class VAppDelete : RALVIDORActivityBase
    {
        public VAppDelete()
        {
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Name")]
        [Description("Enter the name of the VApp to be deleted. If multiple vApps are found with the same name, the first vApp will be deleted.")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the command")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public OutArgument<bool> OutputStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as text against the name of YesNo.Yes; any other value skips the
            // activity and leaves OutputStatus unassigned.
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    string name = Name.Get(context);

                    // get_by_name_label returns every appliance with that exact label as a list of
                    // references, and the list may be empty.
                    var vApp = XenAPI.VM_appliance.get_by_name_label(session, name);
                    // First throws on an empty list, which lands in the catch with status false.
                    // When names repeat, only the first reference in the returned order is
                    // destroyed and the others remain.
                    XenAPI.VM_appliance.destroy(session, vApp.First());

                    // Status becomes true only after destroy returns without throwing.
                    OutputStatus.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", OutputStatus.Get(context).ToString(), context);
                    }
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
                   
                    // False is set before the optional rethrow, so the output holds false whether
                    // or not the workflow stops.
                    OutputStatus.Set(context, false);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }
        }

    }
}
