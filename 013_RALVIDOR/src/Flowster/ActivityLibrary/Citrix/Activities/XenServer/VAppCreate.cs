/*
 * Creates an empty XenServer VM appliance from a name and an optional description, and reports its
 * host-assigned UUID plus a success flag. Execute resolves the session from the Connection
 * argument and builds a local VM_appliance record. It submits the record with VM_appliance.create,
 * then reads the stored record back to learn the UUID. On success both outputs are set and
 * optionally tracked. On failure the UUID output is set to an empty string and the status to
 * false, then the error is tracked and, when StopOnError is Yes, rethrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to create a VApp (VM Appliance)
    /// </summary>
    [Designer(typeof(CreateVAppDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Creates a VApp (VM Appliance)")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [DisplayName("VApp Create")]
    public sealed class VAppCreate : RALVIDORActivityBase
    {
        public VAppCreate()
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
        [DisplayName("VApp Name")]
        [Description("Enter the Name of the new VApp")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }


        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Description")]
        [Description("Enter the description of the new VApp")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output UUID")]
        [Description("Outputs a string containing the vApp's uuid")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public OutArgument<string> OutputUUID { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the command")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public OutArgument<bool> OutputStatus { get; set; }


        /// <summary>
        /// Creates an appliance with the given name and description and no CynoTec, then outputs the
        /// UUID the host reports. Name labels are not checked for uniqueness, so repeated runs
        /// create separate appliances with the same name.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as text against the name of YesNo.Yes; any other value skips the
            // activity and leaves both outputs unassigned.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    string name = Name.Get(context);
                    // Description carries no RequiredArgument, so it may be unset; its value is
                    // passed into the record exactly as read.
                    string description = Description.Get(context);

                    //just to be sure to have default values;
                    Dictionary<string, XenAPI.vm_appliance_operation> dicValues = new Dictionary<string, XenAPI.vm_appliance_operation>();
                    // The two empty operation collections and the empty VM list fill the record's
                    // remaining fields, so the new appliance starts with no members.
                    List<XenAPI.vm_appliance_operation> lstValues = new List<XenAPI.vm_appliance_operation>();

                    // The uuid field is left empty because the host assigns one on create; this
                    // local record only carries the name, description and empty collections into
                    // the create call.
                    XenAPI.VM_appliance vApp = new XenAPI.VM_appliance("", name, description, lstValues, dicValues, new List<XenAPI.XenRef<XenAPI.VM>>());

                    XenAPI.XenRef<XenAPI.VM_appliance> vAppReference = XenAPI.VM_appliance.create(session, vApp);
                    // create returns only an opaque reference, so the record is fetched again to
                    // read the UUID the host assigned.
                    XenAPI.VM_appliance vAppReturned = XenAPI.VM_appliance.get_record(session, vAppReference);

                    OutputUUID.Set(context, vAppReturned.uuid);
                    OutputStatus.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Tracking reads the values back from the outputs just set, so it reports
                        // exactly what the workflow receives.
                        TrackData("UUID", OutputUUID.Get(context).ToString(), context);
                        TrackData("Status", OutputStatus.Get(context).ToString(), context);
                    }
                    // CloseConnection gets both the original Connection value and the session
                    // derived from it.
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
                   
                    // Resetting the outputs on failure means a later step sees an empty UUID and
                    // false rather than a value left over from an earlier run.
                    OutputUUID.Set(context, "");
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
