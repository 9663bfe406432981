/*
 * Finds the collections that one Configuration Manager resource belongs to and returns them as
 * collection-id/name pairs. Execute gets a WqlConnectionManager from the connection input through
 * Utils and passes the Resource Id and Machine Name inputs to RunQuery. RunQuery joins
 * SMS_FullCollectionMembership with SMS_Collection and filters by resource id when one is given,
 * otherwise by name. Execute then writes the pairs to Output, tracks each pair when TrackOutputs
 * is Yes, and closes the connection through Utils. Failures reach Execute's catch, which tracks a
 * message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Gets parent collection for the specified resource")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Parent Collection")]
    [Designer(typeof(InfoDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [ShowInToolbox(true)]
    public sealed class GetParentCollection: RALVIDORActivityBase
    {
        public GetParentCollection()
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
        [DisplayName("Resource Id")]
        [Description("Enter the Resource Id (In order to get a list of all resource Ids, please use 'Get Collection Members' activity). E.g. '16777221'. This parameter takes precedence over the 'Machine Name'")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceId { get; set; }

        [DefaultValue("")]
        [DisplayName("Machine Name")]
        [Description("Enter the machine name (In order to get a list of all machine names, please use 'Get Collection Members' activity) e.g. 'VPLTEST'. In case of multiple machines with the same name, the first will be retrieved")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceName { get; set; }

        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<String,String>> where keys are represented by ColectionId and Values by CollectionName")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Makes a value fit inside a single-quoted WQL literal: O'Brien becomes O\'Brien and a\b
        /// becomes a\\b. Backslashes must be doubled before quotes get their backslash, or the
        /// backslash just added before a quote would be doubled too. Null stays null.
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
        /// Returns an empty list when the query fails IsQueryValid. An SmsException is only
        /// tracked, and the caller gets the pairs gathered so far. Other exceptions, including the
        /// blank-input and no-rows ones, propagate to Execute.
        /// </summary>
        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string resourceId, string resourceName)
        {
            Collection<KeyValuePair<string, string>> resultList = new Collection<KeyValuePair<string, string>>();
            try
            {
                // {0} is filled with a single condition. For example, Resource Id 16777221 ends
                // the query with "and resourceid = '16777221'".
                string query = "select c.collectionId, c.name from  SMS_FullCollectionMembership as f, SMS_Collection as C where f.CollectionID=C.CollectionID and {0}";
                if (!string.IsNullOrWhiteSpace(resourceId))
                {
                    query = string.Format(query,"resourceid = '"+ EscapeWql(resourceId)+"'");
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(resourceName))
                    {
                        throw new Exception("Please set the 'Resource Id' or the 'Machine Name'");
                    }
                    query = string.Format(query,"name = '"+ EscapeWql(resourceName)+"'");
                }
                if (connection.IsQueryValid(query))
                {
                    IResultObject resObjects = connection.QueryProcessor.ExecuteQuery(query);
                    int count = 0;
                    // A row whose CollectionId or Name cannot be read is skipped and not counted.
                    foreach (IResultObject resObject in resObjects)
                    {
                        try
                        {
                            string collId = resObject["CollectionId"].StringValue;
                            string collName = resObject["Name"].StringValue;
                            KeyValuePair<string, string> res = new KeyValuePair<string, string>(collId, collName);
                            resultList.Add(res);
                            count++;
                        }
                        catch
                        {
                        }
                    }
                    // count only counts rows that were added, so rows that returned but could not
                    // be read also end up here.
                    if (count == 0)
                    {
                        throw new Exception("No parent collections available");
                    }
                }
               
            }
            catch (SmsException sex)
            {
                // Execute still sets whatever was collected before the failure, possibly nothing,
                // as Output.
                TrackData("Error", sex.ToString(), context);
            }
            return resultList;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // The connection is resolved on each run from the bound input. The same input
                    // value is handed back to CloseConnection after Output is set.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    Collection<KeyValuePair<string, string>> resultList = RunQuery(context, connection, ResourceId.Get(context), ResourceName.Get(context));


                    Output.Set(context, resultList);


                    // Enabled and TrackOutputs are string settings compared with the text of
                    // YesNo.Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in resultList)
                        {
                            var collId = item.Key;
                            var name = item.Value;
                            TrackData("Output", "Collection Id:" + collId + " Name:" + name, context);

                        }
                    }

                    //Close the connection per user context
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Reached by any failure above, including RunQuery's blank-input and
                    // no-collections exceptions. In that case Output is not set and the
                    // CloseConnection call is not reached.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorMessage, context);
                    // With StopOnError set to Yes, the workflow receives a new Exception that
                    // carries only the built message text. Otherwise the activity finishes after
                    // tracking the error.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errorMessage);
                }
            }
        }
    }
}
