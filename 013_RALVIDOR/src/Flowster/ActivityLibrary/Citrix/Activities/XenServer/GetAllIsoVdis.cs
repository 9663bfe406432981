/*
 * Collects the name labels of all VDIs held in XenServer storage repositories of type "iso" and
 * hands them to the workflow as a string collection. When Enabled is Yes, Execute opens the
 * session through HelperPersistance and loads every SR record in one call. For each iso SR it
 * fetches each VDI record to read its name label. The collection is set on OutputISOVDI and traced
 * item by item when TrackOutputs is Yes, and the session is passed to CloseConnection. Errors are
 * tracked and rethrown only when StopOnError is Yes.
 */
using System;
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Tracking;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("Get all Iso Vdis")]
    [CustomDescription("Outputs a collection of vdi's whose names end in .iso")]
    [ActivityTreePath(@"Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(GetAllIsoVdisDesigner))]

    public sealed class GetAllIsoVdis : RALVIDORActivityBase
    {
        public GetAllIsoVdis()
            : base()
        { }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("ISO Collection")]
        [Description("This is an object of type Collection<string> representing the list of all Iso on the given host session")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputISOVDI { get; set; }

        /// <summary>
        /// Every TrackData call in this class, including the one on the error path, resolves to
        /// this method. It emits a custom tracking record named "*" that carries only the data
        /// text. The title argument is never written into the record, so the indexed labels built
        /// in Execute do not appear in the tracking output.
        /// </summary>
        void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord customRecord = new CustomTrackingRecord("*")
            {
                Data = { { "", data } }
            };
            context.Track(customRecord);
        }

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

                    // Filled in SR order, then VDI order within each SR. Names are added as they
                    // are, so a label present in two repositories appears twice.
                    Collection<string> availableISOVdis = new Collection<string>();

                    // A single call returns every SR record. The per-VDI record lookups below each
                    // cost one further call.
                    foreach(SR sr in SR.get_all_records(s).Values)
                    {
                        // An exact, case-sensitive comparison with "iso". SRs of any other type
                        // contribute nothing, whatever their VDIs are named.
                        if(sr.type == "iso")
                        {
                            foreach(XenRef<VDI> vdiRef in sr.VDIs)
                            {
                                availableISOVdis.Add(VDI.get_record(s, vdiRef).name_label);
                            }
                        }
                    }

                    // Set even when the collection is empty, so a host without iso SRs yields an
                    // empty collection rather than null.
                    OutputISOVDI.Set(context,availableISOVdis);

                    if(this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // With three names collected, three records are tracked in index order 0,
                        // 1, 2.
                        for(int i = 0; i < availableISOVdis.Count;++i)
                            TrackData("ISO Collection[" + i.ToString() + "]", availableISOVdis[i], context);
                    }

                    // Skipped whenever an exception is thrown above, because only the success path
                    // reaches this line.
                    HelperPersistance.CloseConnection(xenSession.Get(context), s);
                }
                catch (Exception e)
                {
                    // Tracked through this class's own TrackData. It is rethrown as a new plain
                    // Exception only when StopOnError is Yes.
                    string errMsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    //Check if there is any additional information
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        //Output the error along with the Additional Information that the Base Exception might have
                        errMsg = errMsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    //Track the error
                    this.TrackData("", errMsg, context);

                    // With StopOnError not Yes, the activity ends normally and OutputISOVDI keeps
                    // whatever it had before.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
