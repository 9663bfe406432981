namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    using System;
	using System.Diagnostics;
	using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Activities.Tracking;
    using System.ComponentModel;
    using System.Activities.Statements;
    using System.Collections.Generic;
    using System.Linq;

    using XenAPI;

    using hConnection = XenAPI.Session;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
    using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

    using Microsoft.Win32;
	/// <summary>
	/// Activity that lists every non-template VM on the connection and outputs both the list and
	/// its count. The class is named CynoTecGet, not after its file.
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [DisplayName("CynoTec Get")]
    [CustomDescriptionAttribute("Retrieves all cynotec from a given XenServer connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(XenServerGetCynoTecDesigner))]
	public sealed class CynoTecGet : RALVIDORActivityBase
	{

		public CynoTecGet()
		{
		}

		#region Parameters

        /// <summary>
        /// Host connection to use
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        #endregion


        #region Output

        /// <summary>
        /// List of VM objects retrieved
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [Description("List of objects of type 'XenApi.VM' retrieved from the given Connection")]
        [DisplayName("VM List")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<VM>> OutputVMList { get; set; }
        
        /// <summary>
        /// Number of vm objects retrieved
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [Description("Number of objects in VM List")]
        [DisplayName("VM List count")]
        [ShowDropDown(true)][Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputVMListCount { get; set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Tracks value into Activity Tracking output
        /// </summary>
        /// <param name="title">Title of value to track (the value is recorded under an empty key)</param>
        /// <param name="data">Value to track</param>
        /// <param name="context">Activity context being executed</param>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            // The title argument is not recorded. Every entry goes under an empty key inside a
            // record named "*", so tracked values are told apart only by order.
            CustomTrackingRecord record = new CustomTrackingRecord("*");
            record.Data.Add("", data);

            context.Track(record);
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// Executes the activity
        /// </summary>
        /// <param name="context">Execution context</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Check if activity is enabled (we don't need to raise a cancel event because the activity didn't functionally start yet)
            if (base.Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // Get host connection for use
                hConnection connection = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                // A single call fetches every record, templates included; templates are filtered
                // out below.
                Dictionary<XenRef<VM>, VM> cynotec = VM.get_all_records(connection);
                List<VM> result = new List<VM>();
                foreach (XenRef<VM> vmRef in cynotec.Keys)
                {
                    // Only is_a_template is checked. Every other VM record returned by the call is
                    // kept.
                    if (!cynotec[vmRef].is_a_template)
                    {
                        result.Add(cynotec[vmRef]);
                    }
                }
                // Set outputs
                OutputVMList.Set(context, result);
                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // One tracking entry per VM name, in dictionary enumeration order. Entry i
                    // matches position i in OutputVMList.
                    for (int i = 0; i < result.Count; i++)
                        TrackData("VM Names[" + i.ToString() + "]", result[i].name_label, context);
                }
                // The count is taken from the filtered list, so with no non-template CynoTec the list
                // is empty and the count is 0.
                OutputVMListCount.Set(context, result.Count);
                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    TrackData("VM count", result.Count.ToString(), context);
                
                // Close connection (clean up)
                HelperPersistance.CloseConnection(xenSession.Get(context), connection);
            }
            catch (Exception e)
            {
                string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                // Check for inner exception, which might carry useful info
                if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                    errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                // If any exception is raised, handle according to the StopOnError parameter and inform the caller
                TrackData("", errorMessage, context);

                // Without StopOnError set to Yes, the outputs stay unset after a failure and the
                // workflow continues.
                if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMessage);
                }
                // If no exception is raised, mark the activity as successful (already completed)
            }
        }
        #endregion
    }
}
