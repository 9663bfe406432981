/*
 * Lists program names from SMS_Program whose package id and program name contain the given filter
 * texts. Execute gets a WqlConnectionManager from the connection input through Utils. RunQuery
 * reads both filters from the context and runs a single LIKE query. Execute then writes the names
 * and their count to Output and OutputCount, tracks each name when TrackOutputs is Yes, and closes
 * the connection through Utils. An empty match is returned as an empty list with count 0, not as
 * an error.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Gets a list of programs")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Program")]
    [Designer(typeof(InfoDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class GetProgram : RALVIDORActivityBase
    {
        private Dictionary<string, int> _folderTypes = new Dictionary<string, int>();

        public GetProgram()
        {
        }

        [DefaultValue("")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [DisplayName("Connection")]
        [Category("Parameters")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [DisplayName("Filter Package Id")]
        [Description("Enter the package Id or use a filter if you want to output multiple packages with a name pattern. E.g input 'Package' if multiple packages exist with this pattern, like 'Package1', 'Package2'. If both parameters are empty it will return all package(s)")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageID { get; set; }

        [DefaultValue("")]
        [DisplayName("Filter Program Name")]
        [Description("Enter the name of the Program or use a filter if you want to output multiple programs with a name pattern. E.g input 'Program' if multiple programs exist with this pattern, like 'ProgramName'. When used together with 'Filter Package Id' parameter, it will only return programs filtered for the specified package(s)")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ProgramName { get; set; }

        /// <summary>
        /// Prepares a filter for a single-quoted WQL literal: backslashes are doubled first, then
        /// quotes are prefixed, so Bob's becomes Bob\'s. The LIKE wildcards % and _ are left as
        /// typed and still act as patterns.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Reads the filter inputs from the context itself rather than from parameters, so it needs
        /// the same context that Execute was given.
        /// </summary>
        private List<string> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<string> resultList = new List<string>();
            try
            {
                // A null filter passes through EscapeWql as null, and string concatenation turns
                // null into nothing, so a blank filter becomes like '%%' and matches all. For
                // example, PackageID ABC with no program name gives "PackageID like '%ABC%' and
                // programname like '%%'".
                string query = @"Select programname from SMS_Program where PackageID like '%" + EscapeWql(PackageID.Get(context)) + "%' and programname like '%" + EscapeWql(ProgramName.Get(context)) + "%'";
                // When the query fails IsQueryValid, nothing runs and the empty list is returned.
                if (connection.IsQueryValid(query))
                {
                    IResultObject resObjects = connection.QueryProcessor.ExecuteQuery(query);

                    foreach (IResultObject resObject in resObjects)
                    {
                        try
                        {
                            // A row whose programname cannot be read is skipped, and the remaining
                            // rows are still added.
                            string name = resObject["programname"].StringValue;

                            resultList.Add(name);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in building or running the query goes on to Execute's catch, which
                // formats and tracks it.
                throw ex;
            }

            return resultList;
        }

        #region Outputs
        [DisplayName("Output Result")]
        [Description("Outputs a list of program names")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        [DisplayName("Output Count")]
        [Description("Outputs the number of programs")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    List<string> resultList = RunQuery(context, connection);

                    Output.Set(context, resultList);
                    // OutputCount equals the number of names placed in Output.
                    OutputCount.Set(context, resultList.Count);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (string item in resultList)
                        {
                            TrackData("Output", "Program: " + item, context);
                        }
                    }

                    //Close the connection per user context
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Any failure above lands here. Output and OutputCount are then left unset,
                    // and the CloseConnection call is not reached.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    // With StopOnError set to Yes, a new Exception carrying only this message text
                    // goes to the workflow.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errorMessage);
                }
            }
        }
    }
}
