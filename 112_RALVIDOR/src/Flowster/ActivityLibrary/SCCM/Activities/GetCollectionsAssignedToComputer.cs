/*
 * Workflow activity that asks SCCM which collections one computer belongs to, picking the computer
 * either by name or by resource id. Execute turns the connection argument into a
 * WqlConnectionManager and passes it to RunQuery. RunQuery joins SMS_FullCollectionMembership with
 * SMS_Collection and formats each hit as "CollectionID:Name". Execute then publishes the list as
 * Output, can track each entry, and closes the connection. Failures are reported through TrackData
 * and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Gets collections assigned to computer")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    [DisplayName("Get Computer Collections")]
    public sealed class GetCollectionsAssignedToComputer : RALVIDORActivityBase
    {
        public GetCollectionsAssignedToComputer()
        {
        }

        #region "Input Parameters"

        /// <summary>
        /// The object produced by the connect activity goes here; it is handed to
        /// Utils.PersistanceConnectionCheck and later again to Utils.CloseConnection.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// This value is compared with f.ResourceID, not with a name, and is used only when
        /// MachineName evaluates to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer Id")]
        [Description("Enter the computer resource id e.g.1985471")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> ServerName { get; set; }


        /// <summary>
        /// Compared with f.Name; when it is non-null it takes precedence, so setting both arguments
        /// filters by name alone.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the computer name e.g. MyMachine")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> MachineName { get; set; }


        #endregion "Input Parameters"

        /// <summary>
        /// Prepares a value to sit inside a single-quoted WQL literal. Backslashes are doubled
        /// first and quotes escaped second, so the backslash added before a quote is not doubled
        /// again: O'Neil\PC becomes O\'Neil\\PC.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the membership rows for the chosen computer, in the order the query processor
        /// yields them. Every exception raised in here, including the missing-parameter one, is
        /// absorbed by the outer catch, so the caller always receives a list, empty when nothing
        /// could be read.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> rows = new List<string>();

           
            try
            {

                string strWhere = "";
                // Only null is rejected; an empty string passes this check and goes into the
                // filter as ''.
                if (MachineName.Get(context) == null && ServerName.Get(context) == null)
                {
                    // This is caught by the catch at the end of this method, so it surfaces as an
                    // empty result rather than reaching Execute.
                    throw new Exception("Please set machine name or server name parameters");
                }

                if (MachineName.Get(context) != null)
                {
                    strWhere += "f.Name='" + EscapeWql(MachineName.Get(context)) + "'";
                }
                else if (ServerName.Get(context) != null)
                {
                    strWhere += "f.ResourceID='" + EscapeWql(ServerName.Get(context)) + "'";
                }

                // The filter follows a fixed join condition; for MachineName PC01 the clause ends
                // "where f.CollectionID=C.CollectionID and f.Name='PC01'".
                string wqlQuery = "select  CollectionID, Name  from  SMS_FullCollectionMembership as f, SMS_Collection as C"
                + "  where f.CollectionID=C.CollectionID and " +  strWhere;
                
                // When the query is judged invalid nothing runs and the empty list reaches the
                // final return.
                if (connection.IsQueryValid(wqlQuery))
                {
                    foreach (var ujDevice in connection.QueryProcessor.ExecuteQuery(wqlQuery))
                    {
                        // A row whose CollectionID or Name throws on reading is skipped alone; the
                        // remaining rows are still collected.
                        try { 

                        string row = ujDevice["CollectionID"].StringValue + ":" +  ujDevice["Name"].StringValue;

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

        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Output Result")]
        [Description("Outputs the results  - list of SCCM collection ids and names. Format ID:NAME")]

        public OutArgument<List<string>> Output
        { get; set; }

        #endregion "Output Parameters"

        /// <summary>
        /// Does nothing unless Enabled holds the text of YesNo.Yes; Output is then left unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                // The returned manager serves the query, while the raw argument object is kept for
                // CloseConnection below.
                WqlConnectionManager conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                List<string> results = RunQuery(context, conn);

                Output.Set(context, results);
                // With TrackOutputs set to Yes, each ID:Name entry becomes its own tracking record
                // under the key Output.
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    foreach (var result in results)
                    {
                        TrackData("Output", result, context);
                    }

                }

                // Reached only when every earlier step succeeded; an exception above jumps to the
                // catch and skips this call.
                Classes.Utils.CloseConnection(connection.Get(context), conn);





            }

            catch (Exception ex)
            {
                // The text quotes the exception message and, when present, the inner exception's
                // full ToString, stack trace included.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // The message is tracked with an empty key; unless StopOnError is Yes the activity
                // then completes without an error.
                this.TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);

                }
            }
        }
    }
}
