/*
 * Reports one status word for an application deployment to a Configuration Manager collection.
 * Execute turns the connection input into a WqlConnectionManager and calls RunQuery. RunQuery
 * filters SMS_DeploymentSummary by application name and by collection id, or by collection name
 * when the id is blank. It then reduces the returned count columns to a single string. Execute
 * sets that string as Output, tracks it when asked, and closes the connection. Failures are
 * tracked as a message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Deployment Status")]
    [CustomDescriptionAttribute("Gets the deployment status")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetDeploymentStatus : RALVIDORActivityBase
    {
        public GetDeploymentStatus()
            : base()
        {
        }

        #region properties

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Application Name")]
        [Description("Enter the application name e.g. 'win10_install'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ApplicationName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name. e.g. 'All Systems'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. This parameter takes precedence over 'Collection Name' parameter (In order to get a list of collection names and ids, use 'List Collections' activity). e.g. 'SMS0001'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }
        #endregion

        /// <summary>
        /// Backslashes are doubled before single quotes are escaped, so a\b'c becomes a\\b\'c, and
        /// null returns null.
        /// </summary>
        static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        string RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            // A null application name escapes to null, and null concatenates as nothing, so the
            // filter becomes ApplicationName=''.
            string query = "select numberinprogress, NumberSuccess, NumberErrors, NumberOther,NumberUnknown from SMS_DeploymentSummary where ApplicationName='" + EscapeWql(ApplicationName.Get(context)) + "'";

            // Null inputs become empty strings, so the blank checks below behave the same for
            // unset and empty arguments.
            string collName = CollectionName.Get(context) ?? "";
            string collId = CollectionId.Get(context) ?? "";
            string collUsed = "";
            string status = "";

            // An id that is not blank wins even when a name is also given; a blank id and a blank
            // name together are an error.
            if (!string.IsNullOrWhiteSpace(collId))
            {
                // The {0} placeholder is filled by the string.Format call below with the escaped
                // id or name.
                query += " and collectionId='{0}'";
                collUsed = collId;
            }
            else if (!string.IsNullOrWhiteSpace(collName))
            {
                query += " and collectionname='{0}'";
                collUsed = collName;
            }
            else
            {
                throw new Exception("You must specify collection id or collection name");
            }

            query = string.Format(query, EscapeWql(collUsed));

            // When the query is rejected as invalid, no rows are read and no error is raised, so
            // an empty status is returned.
            if (connection.IsQueryValid(query))
            {
                IResultObject results = connection.QueryProcessor.ExecuteQuery(query);
               
                int count = 0;

                // The checks run in a fixed order, and each nonzero count overwrites status. The
                // last nonzero column therefore wins, and across several rows the last row with
                // any nonzero count decides. For example, a row with 3 in progress and 2 errors
                // yields "Errors". A row whose counts are all zero leaves status unchanged, so
                // all-zero results return an empty string.
                foreach (IResultObject item in results)
                {
                    // Each column is read in its own try, so a missing or unreadable value skips
                    // only that check and the remaining columns are still tested.
                    try
                    {
                        if (item["numberinprogress"].IntegerValue > 0)
                        {
                            status = "Progress";
                        }
                    }
                    catch
                    { }

                    try
                    {
                        if (item["NumberSuccess"].IntegerValue > 0)
                        {
                            status = "Success";
                        }
                    }
                    catch
                    { }

                    try
                    {
                        if (item["NumberErrors"].IntegerValue > 0)
                        {
                            status = "Errors";
                        }
                    }
                    catch
                    { }

                    try
                    {
                        if (item["NumberOther"].IntegerValue > 0)
                        {
                            status = "ReqNotMet";
                        }
                    }
                    catch
                    { }

                    try
                    {
                        if (item["NumberUnknown"].IntegerValue > 0)
                        {
                            status = "NumberUnknown ";
                        }
                    }
                    catch
                    { }

                    // Counts rows, not nonzero values, so a row of all zeros still avoids the
                    // exception below.
                    count++;
                }

                // Thrown only when a valid query returns no rows at all.
                if (count == 0)
                {
                    throw new Exception("No deployment status available");
                }             
            }
            

            return status;
        }


        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the deployment status. E.g. 'Target', 'Success', 'Progress', 'Errors', 'ReqNotMet', 'Unknown'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        

        /// <summary>
        /// Runs only when Enabled is Yes; otherwise Output is left unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager _connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    string _result = RunQuery(context, _connection);

                    Output.Set(context, _result);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                       // Tracks the single status string under the key "Output Status", which may
                       // be empty.
                       TrackData("Output Status", _result, context);
                            
                    }

                    // Receives both the original connection input and the manager obtained from
                    // it, after the output has been set.
                    Classes.Utils.CloseConnection(connection.Get(context), _connection);
                }
                catch (Exception ex)
                {

                    // The message holds ex.Message plus the inner exception's full text when there
                    // is one. It is tracked under an empty key, and the workflow stops only when
                    // StopOnError is Yes.
                    string dataRetTemp = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    //if error has inner exception, add it to track info
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        dataRetTemp = dataRetTemp + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    //Track Error
                    TrackData("", dataRetTemp, context);

                    //if stop on error is true, stop workflow and throw exception
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(dataRetTemp);
                }
            }
        }
    }
}
