/*
 * Finds the VMs on a XenServer connection whose name label equals VMName, leaving out templates.
 * Execute fetches each matching record and gathers the records and UUIDs into two parallel
 * collections. It sets the count, the collections and the first UUID when at least one VM is
 * found. With no match, only the count is set, to 0. When TrackOutputs is Yes it logs the first
 * UUID, each UUID by index, and the count. Errors are logged, the count is reset to 0, and the
 * error is rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("VM Get")]
    [CustomDescriptionAttribute("Retrieves the CynoTec matching the Name Label parameter from a given XenServer connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(XenServerGetVMDesigner))]
    public sealed class VMGet : RALVIDORActivityBase
    {
        public VMGet()
            : base()
        {

        }

        #region Parameters

        /// <summary>
        /// Must be the session object produced by the connect activity; it is resolved through
        /// HelperPersistance.
        /// </summary>
        [RequiredArgument]
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession { get; set; }     
        
        [DefaultValueAttribute("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be retrieved")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName { get; set; }
        
        #endregion 

        #region Output

        /// <summary>
        /// Set only when at least one non-template VM matches; otherwise it keeps whatever value it
        /// had.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("VM")]
        [Description("An object of type Collection<XenApi.VM> object")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<XenAPI.VM>> OutputVM { get; set; }

        /// <summary>
        /// The only output set on every path: the match count on success, and 0 when nothing is
        /// found or an error occurs.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("Count")]
        [Description("Number of cynotec found")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> VMCount { get; set; }

        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("VM UUIDs Collection")]
        [Description("Outputs a collection of strings representing the found cynotec' uuid")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<String>> OutputVMUUID { get; set; }

        /// <summary>
        /// Taken from index 0, so it depends on the order in which get_by_name_label returns the
        /// references.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Read-Only Output")]
        [DisplayName("First VM UUID found")]
        [Description("Outputs a the uuid string of the first found vm")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> FirstUUID { get; set; }

        #endregion

        #region Actions

        /// <summary>
        /// Outputs are written only after the whole list has been built, so an error during the
        /// loop leaves the collection outputs unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(this.xenSession.Get(context));

                // Exact name-label match; it can return any number of references, including none.
                List<XenAPI.XenRef<XenAPI.VM>> vm = XenAPI.VM.get_by_name_label(session, this.VMName.Get(context));

                Collection<XenAPI.VM> vmList = new Collection<XenAPI.VM>();
                Collection<String> uuidList = new Collection<string>();
                foreach (XenAPI.XenRef<XenAPI.VM> vmRef in vm)
                {
                    XenAPI.VM vmRec = XenAPI.VM.get_record(session, vmRef);
                    // Templates share the VM class, so they are filtered out here. For example,
                    // three matches of which one is a template give a count of 2 and two UUIDs.
                    if(!vmRec.is_a_template)
                    {
                        vmList.Add(vmRec);
                        uuidList.Add(vmRec.uuid);
                    }
                }

                // vmList and uuidList grow together, so uuidList[0] belongs to vmList[0] and the
                // index exists whenever vmList is non-empty.
                if (vmList.Count > 0)
                {
                    this.OutputVM.Set(context, vmList);
                    this.VMCount.Set(context, vmList.Count);
                    this.OutputVMUUID.Set(context, uuidList);
                    this.FirstUUID.Set(context, uuidList[0]);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        base.TrackData("First VM UUID found", uuidList[0], context);
                    // Each UUID is tracked under its index, e.g. "Output VM UUID[0]" and "Output
                    // VM UUID[1]" for two matches.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        for (int i = 0; i < uuidList.Count; i++ )
                            base.TrackData("Output VM UUID[" + i.ToString() +"]", uuidList[i], context);
                }
                else
                {
                    // Only the count is written here; OutputVM, OutputVMUUID and FirstUUID are not
                    // set.
                    this.VMCount.Set(context, 0);
                }

                // Reads back the count set just above on either branch, so it logs 0 when nothing
                // was found.
                if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    base.TrackData("VMCount", this.VMCount.Get(context).ToString(), context);

                // Not reached when an exception is thrown above.
                HelperPersistance.CloseConnection(this.xenSession.Get(context), session);

            }
            catch (Exception ex)
            {
                // Builds the log text from the exception message, adding the inner exception when
                // it has text.
                string logMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    logMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                base.TrackData("", logMessage, context);
                // The count is reset to 0 on failure, so a later step that reads VMCount sees no
                // CynoTec rather than a stale value.
                this.VMCount.Set(context, 0);
                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(logMessage);
                }
            }
        }
        #endregion
    }
}
