/*
 * Deletes one SCCM collection as a workflow activity and reports the outcome together with the
 * number of collections left. The collection can be chosen by id or, when the id is blank, by
 * name. In that case a name query supplies the id of its first matching row. Execute resolves the
 * connection manager and passes it to RunQuery. RunQuery selects the collection by id and deletes
 * it through DeleteCollectionById, and CollectionsCount then counts the remaining collections.
 * Every value placed inside a WQL literal goes through EscapeWql, and failures become exceptions
 * that Execute tracks and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using YesNo = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{

    /// <summary>
    /// Workflow activity in the SCCM deployment branch of the toolbox, sharing the DeleteSCCM
    /// designer; Enabled, TrackOutputs and StopOnError are base-class flags compared with the Yes
    /// value as strings.
    /// </summary>
    [DisplayName("Delete Collection")]
    [CustomDescription("Deletes a collection by Collection ID")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class DeleteCollection : RALVIDORActivityBase
    {


        public DeleteCollection()
        {

        }


        #region INARGUMENT PROPERTIES/PARAMETERS

        /// <summary>
        /// Holds the object from the connect activity; Execute converts it with
        /// Utils.PersistanceConnectionCheck and passes it back to Utils.CloseConnection when done.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }



        /// <summary>
        /// When this holds text, CollectionName is ignored; only a null, empty or whitespace id
        /// falls back to the name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Id")]
        [Description("Enter the collection Id (In order to get a list of collection Ids, use 'List Collections' activity). E.g. 'FMP20001'. This parameter takes precedence over the 'Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }


        /// <summary>
        /// Used only when the id is blank; when several collections share the name, the first row
        /// the query returns supplies the id.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (In order to get collection names, use 'List Collections' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        private static string EscapeWql(string value)
        {
            // Backslashes are doubled first so that the backslash put before a quote is not
            // doubled again; a'b\c becomes a\'b\\c. Null is passed through unchanged.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Deletes through the instance key path and reports true when the fetch and delete finish.
        /// An SmsException turns into false, while any other exception propagates to RunQuery.
        /// </summary>
        public bool DeleteCollectionById(WqlConnectionManager connection, string collectionID)
        {
            bool r = false;
            try
            {
                connection.GetInstance("SMS_Collection.CollectionID='" + EscapeWql(collectionID) + "'").Delete();
                r = true;
            }
            catch (SmsException)
            {
                r = false;
            }

            return r;
        }

        /// <summary>
        ///
        ///  QUERY METHODS
        ///
        /// </summary>

        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            // Returns the id of the first row matching the name, or an empty string when nothing
            // matches, which RunQuery treats as not found.
            var Collections = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject collection in Collections)
            {
                return (collection["CollectionId"].StringValue);
            }
            return string.Empty;
        }

        /// <summary>
        ///     Counts the collections in the SCCM DB
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>Number of collections</returns>
        private int CollectionsCount(WqlConnectionManager connection)
        {
            // Counts by enumerating every row of an unfiltered select; if IsQueryValid rejects the
            // query the count is 0.
            var query = "select * from SMS_Collection";
            int numberOfCollections = 0;
            if (connection.IsQueryValid(query))
            {
                var c = connection.QueryProcessor.ExecuteQuery(query);
                foreach (IResultObject result in c)
                {
                    numberOfCollections++;
                }
            }

            return numberOfCollections;
        }





        /// <summary>
        /// Resolves the id, reselects the collection by it and returns the DeleteCollectionById
        /// result for the first row that does not throw. It throws when both inputs are blank, when
        /// the name finds nothing, when the select by id returns no rows, or when every row throws.
        /// It returns false without throwing only when IsQueryValid rejects the select.
        /// </summary>
        private bool RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            bool r = false;
            try
            {
                ////   First we check if all needed parameters are filled in correctly
                string value = CollectionId.Get(context);
                string name = CollectionName.Get(context);
                //
                // if collection id is not set, try using collection name
                //
                if (String.IsNullOrWhiteSpace(value))
                {
                    // With both inputs blank there is nothing to look up, so the activity fails
                    // here.
                    if (String.IsNullOrWhiteSpace(name))
                    {
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }
                    // For example, with Collection Id empty and Collection Name set to All
                    // Systems, the id comes from the first All Systems row and is then selected
                    // again by id below.
                    value = GetCollectionIdByName(connection, name);
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        throw new Exception("The collection could not be found");
                    }
                }
                ////  Then we execute the actual query
                var query = "Select CollectionID from SMS_Collection where CollectionID = '" + EscapeWql(value) + "'";
                // A rejected select skips the delete entirely and leaves r false.
                if (connection.IsQueryValid(query))
                {
                    var service = connection.QueryProcessor.ExecuteQuery(query);
                    bool success = false;
                    foreach (IResultObject x in service)
                    {
                        try
                        {
                            // The id deleted is the one read back from the row, not the raw
                            // argument.
                            string collectionId = x["CollectionID"].StringValue;
                            //
                            // perform delete
                            //
                            r = DeleteCollectionById(connection, collectionId);
                            // Set once a row is handled, whatever the delete returned. Even a
                            // false result ends the loop here, and only an exception lets it try
                            // the next row.
                            success = true;
                            return r;
                        }
                        catch 
                        {
                            ////Ignore the deleted notification interaction
                        }
                    }
                    // check if deleted at all
                    if (!success)
                    {
                        // Covers both an empty result and a result whose every row threw inside
                        // the loop.
                        throw new Exception("No collection was found");
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return r;
        }


        /// <remarks>
        /// This parameter is used as output. The parameter will be filled in after the activity is executed
        /// </remarks>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Filled with the collection count taken after the delete attempt.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of collections")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion


        /// <summary>
        /// Runs only when Enabled is Yes; otherwise no output is assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager connectionManager =
                        Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    bool result = RunQuery(context, connectionManager);
                    // Counting follows the delete on the same manager, so a deleted collection is
                    // no longer counted.
                    int count = CollectionsCount(connectionManager);
                    Output.Set(context, result);
                    OutputCount.Set(context, count);

                    #region TRACKING PARTICIPANT

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        if (result)
                        {
                            TrackData("Output", "The collection was deleted", context);
                        }
                        else
                        {
                            TrackData("Output", "Delete failed", context);
                        }
                        // The count is tracked as its decimal text, next to the deletion message.
                        TrackData("Advertisements Count", count.ToString() ?? "", context);
                    }

                    #endregion TRACKING PARTICIPANT

                    // Closing happens after outputs and tracking, on the path where nothing threw.
                    Classes.Utils.CloseConnection(connection.Get(context), connectionManager);
                }
                catch (Exception ex)
                {
                    // The outer message is combined with the full inner exception text when
                    // present. The result is tracked under an empty name and rethrown as a new
                    // exception only when StopOnError is Yes. Otherwise the activity ends quietly,
                    // and any output not assigned before the failure stays unset.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        output = output + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", output, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(output);
                    }
                }
            }
        }
    }
}
