/*
 * Reads the variables defined on a Configuration Manager collection and hands them to the workflow
 * as name/value pairs. Execute turns the untyped connection input into a WqlConnectionManager and
 * passes it with the id and name inputs to RunQuery. RunQuery resolves a collection id, falling
 * back to a name lookup when the id is blank, then queries SMS_CollectionSettings and flattens the
 * CollectionVariables entries of every returned row into one list. Execute publishes that list and
 * its count, optionally tracks each pair, and closes the connection. Any exception becomes a
 * tracked error message, and it stops the workflow only when StopOnError is Yes.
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
    [DisplayName("Get Collection Variables")]
    [CustomDescriptionAttribute("Gets a list of collection variables")]
    [ActivityTreePathAttribute("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetCollectionVariables : RALVIDORActivityBase
    {
        public GetCollectionVariables()
            : base()
        {
        }

        Dictionary<string, int> _folderTypes = new Dictionary<string, int>();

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
        [DisplayName("Collection Id")]
        [Description("Enter the collection id (in order to get collection ids, use 'List Collections' activity) e.g. 'FMP00019'. This parameter takes precedence over the 'Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Collection Name")]
        [Description("Enter the collection name (in order to get collection names, use 'List Collection' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of variables where key represents the Variable Name and Value represents the Variable Value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of variables")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        #endregion

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added in front of a
        /// quote is not doubled again; for example a\b'c becomes a\\b\'c, and null comes back as
        /// null.
        /// </summary>
        static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the CollectionId of the first row the name query yields, leaving the loop on its
        /// first pass. With no match it returns an empty string, which RunQuery treats as not
        /// found.
        /// </summary>
        string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            IResultObject results = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject resObj in results)
            {
                return resObj["CollectionId"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// The caller's id is used as given, with no check that it exists; the name lookup runs
        /// only when the id is blank. A blank id together with a blank name is an error.
        /// </summary>
        Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string collectionId, string collectionName)
        {
            Collection<KeyValuePair<string, string>> _outputFinal = new Collection<KeyValuePair<string, string>>();
            try
            {
                if (string.IsNullOrWhiteSpace(collectionId))
                {
                    if (string.IsNullOrWhiteSpace(collectionName))
                    {
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }

                    collectionId = GetCollectionIdByName(connection, collectionName);
                    if (string.IsNullOrWhiteSpace(collectionId))
                    {
                        throw new Exception("The collection could not be found");
                    }
                }

                // The id, whether given directly or found by name, is escaped before it is placed
                // inside the quoted WQL literal.
                string query = "select * from SMS_CollectionSettings where collectionID='" + EscapeWql(collectionId) + "'";

                // If the connection rejects the query, nothing runs and the empty list is
                // returned, so the outputs get zero items rather than an error.
                if (connection.IsQueryValid(query))
                {
                    IResultObject results = connection.QueryProcessor.ExecuteQuery(query);
                    foreach (IResultObject item in results)
                    {
                        try
                        {
                            // Reloads the settings row from the provider before its
                            // CollectionVariables array is read. If loading or reading throws, the
                            // rest of that row is skipped, but any variables already added from it
                            // stay in the list.
                            item.Get();
                            foreach (IResultObject item2 in item.GetArrayItems("CollectionVariables"))
                            {
                                string name = item2["Name"].StringValue;
                                string value = item2["Value"].StringValue;

                                _outputFinal.Add(new KeyValuePair<string, string>(name, value));
                            }
                        }
                        catch
                        { }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return _outputFinal;
        }

        /// <summary>
        /// Does nothing when Enabled is not Yes, so the outputs are left unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The same untyped connection input is passed to CloseConnection at the end,
                    // together with the manager obtained here.
                    WqlConnectionManager _connection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    Collection<KeyValuePair<string, string>> _result = RunQuery(context, _connection, CollectionId.Get(context), CollectionName.Get(context));

                    // Both outputs come from the same list, so OutputCount always equals the
                    // number of pairs in Output.
                    OutputCount.Set(context, _result.Count);
                    Output.Set(context, _result);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> item in _result)
                        {
                            // Writes one tracking entry per variable, for example "Variable
                            // Name:OSDVar, Value:1" for a variable named OSDVar with value 1.
                            TrackData("Output", "Variable Name:" + item.Key + ", Value:" + item.Value, context);
                        }
                    }

                    // Runs only after the outputs are set and tracked, so the connection stays
                    // open for the whole query.
                    Classes.Utils.CloseConnection(connection.Get(context), _connection);
                }
                catch (Exception ex)
                {

                    // The message holds ex.Message, plus the inner exception's full ToString text
                    // when there is one. It is tracked under an empty key. When StopOnError is not
                    // Yes, the activity ends normally and any output not yet set keeps no value.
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
