/*
 * Looks up one SCCM collection through a WQL query and returns its properties as a flat list of
 * name/value text pairs. Execute turns the connection argument into a WqlConnectionManager and
 * passes it to RunQuery. RunQuery builds a query from CollectionId, or from CollectionName if no
 * id is given, and gathers each matching row's fields into the list. Execute then writes that list
 * to Output, optionally tracks each pair, and closes the connection. Any exception ends up in
 * Execute's catch, which tracks a message and rethrows it only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Collection Info")]
    [CustomDescription("Retrieves Collection Info")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetCollectionInfo : RALVIDORActivityBase
    {
        public GetCollectionInfo()
        {
        }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Collection Id"), Description("Enter the collection id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters"), DisplayName("Collection Name"), Description("Enter the Collection name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters"), DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// Doubles backslashes first and then escapes single quotes, so the backslashes added for
        /// quotes are not doubled again. For example, O'Brien becomes O\'Brien and A\B becomes
        /// A\\B, so the value stays inside the quoted WQL literal.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Builds the WQL query, runs it on the given connection and flattens every returned
        /// collection into one list. When several rows match, their pairs are appended one after
        /// another, so key names repeat once per collection.
        /// </summary>
        List<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            List<KeyValuePair<string, string>> res = new List<KeyValuePair<string, string>>();
            try
            {
                var collectionId = CollectionId.Get(context);
                var collectionName = CollectionName.Get(context);
                var query = "";
                // CollectionId wins when both are filled. Whitespace-only values count as absent.
                // If both are blank, the query stays an empty string and IsQueryValid decides
                // whether anything runs.
                if (!string.IsNullOrWhiteSpace(collectionId))
                {
                    query = "select * from sms_collection where CollectionID ='" + EscapeWql(collectionId) + "'";
                }
                else if (!string.IsNullOrWhiteSpace(collectionName))
                {
                    query = "select * from sms_collection where Name ='" + EscapeWql(collectionName) + "'";
                }

                // If the provider reports the query as invalid, nothing is executed and the method
                // falls through to the final return with an empty list.
                if (connection.IsQueryValid(query))
                {
                    foreach (var collection in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        try
                        {
                            // Each property is read by its provider name and converted to text:
                            // integers and booleans through ToString, and strings as they are. Any
                            // failure of a single lookup aborts the whole result rather than
                            // skipping that field.
                            var p = new KeyValuePair<string, string>("CollectionType", collection["CollectionType"].IntegerValue.ToString());
                            res.Add(p);
                            var p1 = new KeyValuePair<string, string>("CollectionVariablesCount", collection["CollectionVariablesCount"].IntegerValue.ToString());
                            res.Add(p1);
                            var p2 = new KeyValuePair<string, string>("Comment", collection["Comment"].StringValue);
                            res.Add(p2);
                            var p3 = new KeyValuePair<string, string>("CurrentStatus", collection["CurrentStatus"].IntegerValue.ToString());
                            res.Add(p3);
                            var p4 = new KeyValuePair<string, string>("IncludeExcludeCollectionsCount", collection["IncludeExcludeCollectionsCount"].IntegerValue.ToString());
                            res.Add(p4);
                            var p5 = new KeyValuePair<string, string>("HasProvisionedMember", collection["HasProvisionedMember"].BooleanValue.ToString());
                            res.Add(p5);
                            var p6 = new KeyValuePair<string, string>("IsBuiltIn", collection["IsBuiltIn"].BooleanValue.ToString());
                            res.Add(p6);
                            var p7 = new KeyValuePair<string, string>("IsReferenceCollection", collection["IsReferenceCollection"].BooleanValue.ToString());
                            res.Add(p7);

                            // Date values are formatted with DateTime.ToString and no format
                            // argument, so the text follows the current culture of the running
                            // process.
                            var p8 = new KeyValuePair<string, string>("LastChangeTime", collection["LastChangeTime"].DateTimeValue.ToString());
                            res.Add(p8);
                            var p9 = new KeyValuePair<string, string>("LastMemberChangeTime", collection["LastMemberChangeTime"].DateTimeValue.ToString());
                            res.Add(p9);
                            var p10 = new KeyValuePair<string, string>("LastRefreshTime", collection["LastRefreshTime"].DateTimeValue.ToString());
                            res.Add(p10);
                            var p11 = new KeyValuePair<string, string>("LocalMemberCount", collection["LocalMemberCount"].IntegerValue.ToString());
                            res.Add(p11);
                            var p12 = new KeyValuePair<string, string>("MemberClassName", collection["MemberClassName"].StringValue);
                            res.Add(p12);
                            var p13 = new KeyValuePair<string, string>("ISVDataSize", collection["ISVDataSize"].IntegerValue.ToString());
                            res.Add(p13);
                            var p14 = new KeyValuePair<string, string>("ISVDataSize", collection["ISVDataSize"].IntegerValue.ToString());
                            res.Add(p14);
                            var p15 = new KeyValuePair<string, string>("LimitToCollectionID", collection["LimitToCollectionID"].StringValue);
                            res.Add(p15);
                            var p16 = new KeyValuePair<string, string>("LimitToCollectionName", collection["LimitToCollectionName"].StringValue);
                            res.Add(p16);
                            var p17 = new KeyValuePair<string, string>("MemberCount", collection["MemberCount"].IntegerValue.ToString());
                            res.Add(p17);
                            var p18 = new KeyValuePair<string, string>("MonitoringFlags", collection["MonitoringFlags"].IntegerValue.ToString());
                            res.Add(p18);
                            var p19 = new KeyValuePair<string, string>("OwnedByThisSite", collection["OwnedByThisSite"].BooleanValue.ToString());
                            res.Add(p19);
                            var p20 = new KeyValuePair<string, string>("PowerConfigsCount", collection["PowerConfigsCount"].IntegerValue.ToString());
                            res.Add(p20);
                            var p21 = new KeyValuePair<string, string>("RefreshType", collection["RefreshType"].IntegerValue.ToString());
                            res.Add(p21);
                            var p22 = new KeyValuePair<string, string>("ReplicateToSubSites", collection["ReplicateToSubSites"].BooleanValue.ToString());
                            res.Add(p22);
                            var p23 = new KeyValuePair<string, string>("ServiceWindowsCount", collection["ServiceWindowsCount"].IntegerValue.ToString());
                            res.Add(p23);

                        }

                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    return res;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached only when the validity check fails. The list is then still empty, which
            // Execute reports as "no collection found".
            return res;
        }

        /// <summary>
        /// Holds the flat pair list from RunQuery, for example ("MemberCount", "12") followed by
        /// the other properties of each matched collection.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Result"), Description("Outputs the result  - list of Key Value pairs (Name,Value) containing all the collection information.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Does nothing at all unless the inherited Enabled setting equals the text of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Resolves the raw connection argument, as produced by the connect activity,
                    // into the manager that RunQuery queries.
                    var conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    var res = RunQuery(context, conn);

                    // The output is set before tracking, so later activities receive the list even
                    // when TrackOutputs is off.
                    Output.Set(context, res);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // An empty list produces one tracked notice. The loop below then has
                        // nothing to add.
                        if (res.Count == 0)
                        {
                            TrackData("", "No collection was found for the specified ID or Name", context);
                        }

                        foreach (var kvp in res)
                        {
                            // Each pair is tracked as key and value joined by a space, for example
                            // "MemberCount 12".
                            TrackData("Output", kvp.Key + " " + kvp.Value, context);
                        }


                    }

                    // Receives both the original argument and the resolved manager. It is called
                    // only after the query and output steps finished without throwing.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    // Combines the exception message with the full text of any inner exception, so
                    // the tracked entry keeps the underlying provider error.
                    var msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        msg += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", msg, context);

                    // With StopOnError not set to Yes, the error is only tracked and the activity
                    // completes normally without setting Output.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
    }
}
