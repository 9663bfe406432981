/*
 * Asks the SCCM provider to refresh one collection, chosen by CollectionId or, when that is blank,
 * by the first collection whose Name matches. Execute checks Enabled, gets a WqlConnectionManager
 * from the connection argument and calls RequestRefreshCollection, which runs RequestRefresh on
 * the SMS_Collection instance and returns its ReturnValue. Execute then counts all collections.
 * The Output argument receives that count, not the refresh code; the code only decides which
 * tracking message is written. Errors are logged and then rethrown or swallowed according to
 * StopOnError.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes; 

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Refresh Collection")]
    [CustomDescription("Refreshes the specified collection")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class RefreshCollection 
    : RALVIDORActivityBase
    {
        #region Parameters

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Takes precedence over CollectionName whenever it holds non-whitespace text.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id. In order to get the collection Id, use 'List Collections' activity e.g. 'SMS0001'. This parameter takes precedence over the 'Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        /// <summary>
        /// Resolved through GetCollectionIdByName only when CollectionId is blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (in order to get collection names, use 'List Collection' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        #endregion

        /// <summary>
        /// Holds the total number of SMS_Collection instances after a refresh request. It holds -1
        /// when the refresh or the count fails after the connection has been obtained.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of collections")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }

        public RefreshCollection()
        {

        }

        /// <summary>
        /// Doubles backslashes before escaping quotes, so the backslash added before a quote is not
        /// itself doubled; null is returned as is.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the CollectionId of the first enumerated match, or an empty string if none
        /// matches. RequestRefreshCollection treats the empty string as not found.
        /// </summary>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            var iResults = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject iResult in iResults)
            {
                return iResult["CollectionId"].StringValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// Resolves the id (Id first, then Name) and fetches the instance by WMI object path. It
        /// then invokes RequestRefresh on it with no parameters and returns the integer ReturnValue
        /// from the method's output. Any exception, including the two raised here for missing or
        /// unknown input, is rethrown to Execute.
        /// </summary>
        private int RequestRefreshCollection(WqlConnectionManager connection, string collectionId, string collectionName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(collectionId))
                {
                    if (string.IsNullOrWhiteSpace(collectionName))
                    {
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }
                    else
                    {
                        collectionId = GetCollectionIdByName(connection, collectionName);
                        if (string.IsNullOrWhiteSpace(collectionId))
                        {
                            throw new Exception("The collection could not be found");
                        }
                    }
                }
                var colItem = connection.GetInstance(string.Format("SMS_Collection.CollectionID='{0}'", EscapeWql(collectionId)));
                var ret = colItem.ExecuteMethod("RequestRefresh", null)["ReturnValue"].IntegerValue;
                return ret;
            }
            catch (Exception ee)
            {
                throw ee;
            }
        }

        /// <summary>
        /// Enumerates and counts every SMS_Collection instance; returns 0 if IsQueryValid rejects
        /// the query.
        /// </summary>
        private int CountCollections(WqlConnectionManager connection)
        {
            var queryString = "select * from SMS_Collection";
            var count = 0;

            if (connection.IsQueryValid(queryString))
            {
                var iResults = connection.QueryProcessor.ExecuteQuery(queryString);
                foreach (IResultObject iResult in iResults)
                {
                    count = count + 1;
                }
            }

            return count;
        }
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                return;

            #region Gather parameters

            try
            {
                WqlConnectionManager mgr = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                // Preset to -1 so that, if the refresh or the count throws, the output holds -1
                // instead of a count.
                Output.Set(context, -1);
                int ret = RequestRefreshCollection(mgr, this.CollectionId.Get(context), this.CollectionName.Get(context));
                // The count comes after the refresh request, so an exception from the refresh
                // skips it.
                int count = CountCollections(mgr);
                Output.Set(context, count);

                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    // A ReturnValue of 0 is tracked as success. Any other value is tracked with
                    // its code, for example "Failed to refresh with code:5", and raises no error.
                    if(ret == 0)
                    {
                        TrackData("Output", "Succesfully refreshed!", context);
                    }
                    else
                    {
                        TrackData("Output", "Failed to refresh with code:" + ret.ToString(), context);
                    }                    
                }

                Classes.Utils.CloseConnection(connection.Get(context), mgr);
            }
            catch (Exception e)
            {
                // Same handling as the other activities: the message always goes to tracking, and
                // StopOnError decides whether it is rethrown.
                string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                //Get any additional details of the exception
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                //Log the error
                TrackData("", message, context);

                //Throw exception or just return
                if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
                else
                    return;
            }

            #endregion
        }     
    }
}
