/*
 * Workflow activity that lists every SMS_R_User record in SCCM. Execute resolves the connection
 * argument to a WqlConnectionManager, RunQuery reads all users as "ResourceID:Name" strings, and
 * Execute stores them in Output, can track each one, and closes the connection. Errors that escape
 * to Execute are tracked and rethrown only when StopOnError is Yes.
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
    [CustomDescription("Lists users")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("List Users")]
    public sealed class ListUsers : RALVIDORActivityBase
    {
        public ListUsers()
        {
        }

        #region "Input Parameters"

        /// <summary>
        /// The object created by the connect activity; it is resolved to a manager and later passed
        /// to CloseConnection along with that manager.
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
        /// Unfiltered query over all user resources. Any exception is absorbed here, so Execute
        /// always receives a list, possibly empty, and never learns whether the query itself
        /// failed.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> rows = new List<string>();

           
            try
            {
                string wqlQuery = "select * from SMS_R_User";
                
                // An invalid query means no rows are read and the empty list is returned at the
                // end.
                if (connection.IsQueryValid(wqlQuery))
                {
                    foreach (var ujDevice in connection.QueryProcessor.ExecuteQuery(wqlQuery))
                    {
                        // A user whose ResourceID or Name throws on reading is skipped; the other
                        // users are still added.
                        try { 

                        string row = ujDevice["ResourceID"].StringValue + ":" +  ujDevice["Name"].StringValue;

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
        /// Each entry has the form ResourceID:Name, with the id before the first colon.
        /// </summary>
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Output result")]
        [Description("Outputs the results  - list of users resource ids and names")]

        public OutArgument<List<string>> Output
        { get; set; }

        #endregion "Output Parameters"

        protected override void Execute(NativeActivityContext context)
        {
            // Returns at once, leaving Output unset, unless Enabled holds the text of YesNo.Yes.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                WqlConnectionManager conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                List<string> results = RunQuery(context, conn);

                Output.Set(context, results);
                // With TrackOutputs set to Yes, each user entry becomes its own tracking record
                // under the key Output.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (var result in results)
                    {
                        TrackData("Output", result, context);
                    }

                }

                // Runs only when all earlier steps succeeded; an exception above skips it.
                Classes.Utils.CloseConnection(connection.Get(context), conn);





            }

            catch (Exception ex)
            {
                // When present, the inner exception's full ToString is appended after the outer
                // message.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Tracked with an empty key; the workflow is stopped only when StopOnError is Yes.
                this.TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);

                }
            }
        }
    }
}
