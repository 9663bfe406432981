/*
 * Appends one tag to a XenServer VM's tag list and reports through VMFound whether the VM was
 * located. The VM is chosen by VMUUID when that argument has a value, otherwise by the first VM
 * whose name label equals VMName. Both branches follow the same steps: fetch the VM record, copy
 * its current tags, add the new tag and write the whole array back with set_tags. The session
 * comes from the Connection input through HelperPersistance and is passed back to CloseConnection
 * after either branch. Errors are logged and are rethrown only when StopOnError is "Yes".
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

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.postit_16x16.png")]
    [DisplayName("VMAddTag")]
    [CustomDescription("Adds a tag to a given VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMAddTagDesigner))]
    public sealed class VMAddTag : RALVIDORActivityBase
    {
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to which you wish to add a tag")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMUUID { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Tags")]
        [Description("The tag you wish to add")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Tag { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Found")]
        [Description("True if the specified vm was found, false otherwise")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> VMFound { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Converts the object-typed Connection input into the XenAPI.Session used by
                    // every call below.
                    XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    XenAPI.VM vm = null;
                    // The test is for null only, so an empty string UUID still takes this branch
                    // and is passed to get_by_uuid.
                    if (VMUUID.Get(context) != null)
                    {
                        // A UUID that matches nothing may raise an exception from the API rather
                        // than return null; in that case the catch handles it and VMFound is not
                        // set.
                        XenAPI.XenRef<XenAPI.VM> thevm = XenAPI.VM.get_by_uuid(session, VMUUID.Get(context));
                        if (thevm != null)
                        {
                            vm = XenAPI.VM.get_record(session, thevm);
                        }
                        else
                        {
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }

                        // The tags are read from the fetched record and then replaced as a whole
                        // array, so any tag added by someone else between get_record and set_tags
                        // would be overwritten.
                        if (vm != null)
                        {
                            // The code does not check whether the tag is already present; for
                            // example, tags ["web"] plus "web" are written as ["web", "web"]
                            // unless the server merges them.
                            var list = vm.tags.ToList();
                            list.Add(Tag.Get(context));
                            // The reference, not the record, identifies the VM for set_tags; thevm
                            // is the value returned by get_by_uuid.
                            XenAPI.VM.set_tags(session, thevm, list.ToArray());
                            VMFound.Set(context, true);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Vm found", (true).ToString(), context); }
                        }
                        else
                        {
                            VMFound.Set(context, false);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Vm Found", (false).ToString(), context); }
                        }
                    }
                    else
                    {
                        // Used only when VMUUID is null; an empty or missing VMName simply yields
                        // whatever references the server returns for that label.
                        System.Collections.Generic.List<XenAPI.XenRef<XenAPI.VM>> cynotec = XenAPI.VM.get_by_name_label(session, VMName.Get(context));
                        // When several CynoTec share the name label, only the first reference returned
                        // is tagged.
                        if (cynotec.Count > 0)
                        {
                            // Taking index 0 is guarded by the Count check above, so an unmatched
                            // name leaves vm null and leads to VMFound false instead of an
                            // exception.
                            vm = XenAPI.VM.get_record(session, cynotec[0]);
                        }
                        else
                        {
                            // A name that matches nothing is always logged, regardless of the
                            // TrackOutputs setting.
                            TrackData("", "VM " + VMName.Get(context) + " was not found.", context);
                        }

                        if (vm != null)
                        {
                            var list = vm.tags.ToList();
                            list.Add(Tag.Get(context));
                            // cynotec[0] is safe to use here because vm is non-null only when the
                            // list had at least one entry.
                            XenAPI.VM.set_tags(session, cynotec[0], list.ToArray());
                            VMFound.Set(context, true);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Vm found", (true).ToString(), context); }
                        }
                        else
                        {
                            VMFound.Set(context, false);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("Vm Found", (false).ToString(), context); }
                        }

                    }
                    // Both branches reach this call; an exception in either one skips it, since
                    // the catch does not close the connection.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (System.Exception exc)
                {
                    // The message quotes the exception text and adds the inner exception's full
                    // ToString, including its stack trace, when that text is not empty.
                    string strError = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                    {
                        strError += "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";
                    }
                    // The error is always logged, even when StopOnError is not "Yes" and the
                    // workflow goes on with VMFound unset.
                    TrackData("", strError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(strError);
                    }
                }
            }
        }
    }
}
