/*
 * Workflow activity that lists every SMS_DriverPackage known to SCCM. Execute resolves the
 * connection argument to a WqlConnectionManager, and RunQuery reads all driver packages as
 * "packageId:Name" strings. Execute then stores the list in Output, can track each entry, and
 * closes the connection. Errors that reach Execute are tracked and rethrown only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Activities.Presentation.PropertyEditing;


namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Lists all software driver packages")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("List Software Driver Packages")]
    public sealed class ListPackages : RALVIDORActivityBase
    {
        public ListPackages()
        {
        }

        #region "Input Parameters"

        /// <summary>
        /// Expects the object produced by the connect activity; it is used both to obtain the
        /// manager and to close it afterwards.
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
        /// The query has no filter, so the list holds one entry per driver package the provider
        /// returns. Any exception in here is swallowed, so the caller gets a list, empty if the
        /// query failed or was rejected.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> rows = new List<string>();


            try
            {
                string wqlQuery = "select * from SMS_DriverPackage";

                // If validation fails, no query runs and the empty list reaches the final return.
                if (connection.IsQueryValid(wqlQuery))
                {
                    foreach (var ujDevice in connection.QueryProcessor.ExecuteQuery(wqlQuery))
                    {
                        // A package whose packageId or Name throws on reading is dropped by
                        // itself; the loop continues with the next one.
                        try
                        {

                            string row = ujDevice["packageId"].StringValue + ":" + ujDevice["Name"].StringValue;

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
        /// Entries use the form packageId:Name; a name that itself contains a colon makes splitting
        /// on the first colon the only reliable way to separate the two parts.
        /// </summary>
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Output Result")]
        [Description("Outputs the results  - list of packages resource ids and names. Format ID:Name")]

        public OutArgument<List<string>> Output
        { get; set; }

        #endregion "Output Parameters"

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the text of YesNo.Yes, the activity returns at once and sets no
            // output.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                WqlConnectionManager conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                List<string> results = RunQuery(context, conn);

                Output.Set(context, results);
                // Each entry is tracked as a separate record under the key Output, so a long list
                // yields many records.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (var result in results)
                    {
                        TrackData("Output", result, context);
                    }

                }

                // Skipped whenever an earlier step throws, because control then jumps to the
                // catch.
                Classes.Utils.CloseConnection(connection.Get(context), conn);





            }

            catch (Exception ex)
            {
                // Adds the inner exception's full ToString, when one is present, after the outer
                // message.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // The error is tracked with an empty key; it stops the workflow only when
                // StopOnError is Yes.
                this.TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);

                }
            }
        }
    }
}
