/*
 * Workflow activity that lists every SMS_SoftwareUpdatesPackage in SCCM, the same class that
 * InstallSoftware creates. Execute resolves the connection argument to a WqlConnectionManager,
 * RunQuery turns each package into a "packageId:Name" string, and Execute stores the list in
 * Output, can track each entry, and closes the connection. Errors outside RunQuery are tracked and
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Collections.Generic;
using Microsoft.ConfigurationManagement.ManagementProvider;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Lists all software update deployment packages")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("List Software Update Deployment Packages")]
    public sealed class ListSoftwareUpdates : RALVIDORActivityBase
    {
        public ListSoftwareUpdates()
        {
        }

        #region "Input Parameters"

        /// <summary>
        /// The object from the connect activity; it is resolved to a manager first and passed to
        /// CloseConnection at the end.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        #endregion "Input Parameters"

        /// <summary>
        /// Reads all software update packages without a filter. Failures anywhere in here are
        /// swallowed, so the method always returns a list, which is empty when validation fails or
        /// the query throws before any row is read.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> rows = new List<string>();

           
            try
            {
                string wqlQuery = "select * from SMS_SoftwareUpdatesPackage";
                
                // A query judged invalid leaves the empty list to be returned at the end.
                if (connection.IsQueryValid(wqlQuery))
                {
                    foreach (var ujDevice in connection.QueryProcessor.ExecuteQuery(wqlQuery))
                    {
                        // Per-row guard: a package whose packageId or Name throws on reading is
                        // left out, and the loop goes on.
                        try { 

                        string row = ujDevice["packageId"].StringValue + ":" +  ujDevice["Name"].StringValue;

                        rows.Add(row);
                        }
                        catch { }
                    }

                    return rows;
                }


            }
            catch 
            {
            }
            return rows;
        }

        #region "Output Parameters"

        /// <summary>
        /// Entries look like packageId:Name; splitting on the first colon recovers both parts even
        /// if the name contains a colon.
        /// </summary>
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Output result")]
        [Description("Outputs the results  - list of packages resource ids and names. Format ID:Name")]

        public OutArgument<List<string>> Output
        { get; set; }

        #endregion "Output Parameters"

        protected override void Execute(NativeActivityContext context)
        {
            // Returns at once, with Output unset, unless Enabled holds the text of YesNo.Yes.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                WqlConnectionManager conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                List<string> results = RunQuery(context, conn);

                Output.Set(context, results);
                // When TrackOutputs is Yes, every entry is tracked as its own record under the key
                // Output.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (var result in results)
                    {
                        TrackData("Output", result, context);
                    }

                }

                // Not reached if an earlier step throws; the catch below does not close the
                // connection.
                Classes.Utils.CloseConnection(connection.Get(context), conn);





            }

            catch (Exception ex)
            {
                // The inner exception's full ToString, stack trace included, is appended when one
                // exists.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Always tracked with an empty key; rethrown only when StopOnError is Yes,
                // otherwise the activity completes normally.
                this.TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);

                }
            }
        }
    }
}
