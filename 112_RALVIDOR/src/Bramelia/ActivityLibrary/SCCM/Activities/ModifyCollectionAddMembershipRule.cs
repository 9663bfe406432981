/*
 * Sets a collection's limiting collection and adds a WQL query membership rule to it over a WQL
 * connection manager. Execute gets a connection manager from the connection input, counts every
 * collection, and then calls AddNewMember. AddNewMember resolves the limiting and target
 * collection Ids, where an Id wins over a name. It writes LimitToCollectionId and saves the
 * collection, then checks the rule inputs. Finally it adds an SMS_CollectionRuleQuery built from
 * Rule and QueryExpression, requests a refresh and saves again. The limiting collection is saved
 * before the rule inputs are checked. Any exception becomes one tracked message, which is rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Modify Collection Add Membership"), CustomDescription("Modifies the specified collection by adding a membership rule"), ActivityTreePath("Flowster Solutions/Deployment/SCCM"), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png"), Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner)), ShowInToolbox(true)]
    public sealed class ModifyCollectionAddMembershipRule : RALVIDORActivityBase
    {
        private Dictionary<string, string> _resourceTypes = new Dictionary<string, string>();

        public ModifyCollectionAddMembershipRule()
            : base()
        {            
        }

        #region Properties

        [Category("Parameters")]
        [RequiredArgument]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [DisplayName("Connection")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [Description("Enter the collection Id where the membership rule will be added (In order to get a list of collection Ids, use 'List Collections' activity). E.g. 'FMP0001'. This parameter takes precedence over the 'Collection Name'")]
        [DisplayName("Collection Id")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionId { get; set; }

        [Category("Parameters")]
        [Description("Enter the collection name (In order to get collection names, use 'List Collections' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [DisplayName("Collection Name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionName { get; set; }

        [Category("Read-Only Output")]
        [Description("Outputs the number of collections")]
        [DisplayName("Output Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// When this is blank, AddNewMember looks up LimitCollectionName instead. Whichever value
        /// results is written to the collection's LimitToCollectionId.
        /// </summary>
        [Category("Parameters")]
        [Description("Change the limiting collection of the 'Collection Id' by entering a new limiting collection Id (In order to get a list of collection Ids, use 'List Collections' activity). E.g. 'FMP000A'. This parameter takes precedence over the 'Limiting Collection Name'")]
        [DisplayName("Limiting Collection Id")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LimitCollection { get; set; }

        [Category("Parameters")]
        [Description("Enter the limiting collection name (In order to get collection names, use 'List Collections' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [DisplayName("Limiting Collection Name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LimitCollectionName { get; set; }

        /// <summary>
        /// A non-blank rule name requires QueryExpression to be set, and the name is copied into
        /// the rule's RuleName.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter the descriptive name that identifies the rule. The default value is \"")]
        [DisplayName("Rule Name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Rule { get; set; }

        /// <summary>
        /// This is a plain string rather than an argument, so it is fixed at design time and read
        /// without the activity context.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [Description("Enter the rule query expression (WQL SELECT statement having results that are used to populate the collection. The statement must specify a resource class name. The default value is ''. The query can use the LimitToCollectionID property to further limit the results). E.g. 'Select * from SMS_R_User'")]
        [DisplayName("Rule Query")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        // 062's script types have no SQL/WQL entry: the query is edited as plain text.
        [ScriptType(ScriptTypeAttribute.ScriptTypes.Empty)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string QueryExpression { get; set; }

        [Category("Read-Only Output")]
        [Description("Outputs the result - true if operation succeeded")]
        [DisplayName("Output Result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }        

        #endregion

        /// <summary>
        /// Backslashes are doubled first, then quotes are escaped. For example, a\b'c becomes
        /// a\\b\'c. A null value is returned as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the CollectionId of the first row with an exactly matching Name, or String.Empty
        /// when no row matches.
        /// </summary>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            foreach (IResultObject obj in connection.QueryProcessor.ExecuteQuery(@"Select * from SMS_Collection where Name='" + EscapeWql(name) + "'"))
            {
                return obj["CollectionId"].StringValue;
            }
            return String.Empty;
        }

        /// <summary>
        /// There is no false return path: the method either returns true or throws. Only
        /// SmsException is translated; all other exceptions go to Execute unchanged.
        /// </summary>
        public bool AddNewMember(NativeActivityContext context, WqlConnectionManager connection)
        {
            try
            {
                string cId = CollectionId.Get(context);
                string collectionName = CollectionName.Get(context);
                string limitCollection = LimitCollection.Get(context);
                string limitColllectionName = LimitCollectionName.Get(context);

                // The name is tried whenever the Id is blank, even if the name is blank too. When
                // nothing matches, the result is String.Empty, and that is the value written to
                // LimitToCollectionId.
                if (string.IsNullOrWhiteSpace(limitCollection))
                {
                    //The limitcollection Id is empty. Trying to get it from limiting collection name
                    limitCollection = GetCollectionIdByName(connection, limitColllectionName);
                }

                // The name is used only when the Id is blank. A name with no match throws rather
                // than continuing with an empty Id.
                if (string.IsNullOrWhiteSpace(cId))
                {
                    if (string.IsNullOrWhiteSpace(collectionName))
                    {
                        throw new Exception("Please set the 'Collection Id' or the 'Collection Name'");
                    }
                    else
                    {
                        cId = GetCollectionIdByName(connection, collectionName);
                        if (string.IsNullOrWhiteSpace(cId)) { throw new Exception("The collection could not be found"); }
                    }
                }

                // The new limiting collection is saved with Put here, before any rule input is
                // validated, and Get then reloads the instance.
                IResultObject collection = connection.GetInstance("SMS_Collection.CollectionId='" + EscapeWql(cId) + "'");
                collection["LimitToCollectionId"].StringValue = limitCollection;
                collection.Put();
                collection.Get();

                string ruleName = Rule.Get(context);
                // These reread the raw arguments rather than the resolved limitCollection, so the
                // check below tests what was entered, not what the lookup produced.
                string limitToCollectionId = LimitCollection.Get(context);
                string limitToCollectionName = LimitCollectionName.Get(context);
                // At least one of the three must be non-blank. For example, all three blank
                // throws, while a limiting name on its own passes this check.
                if (string.IsNullOrWhiteSpace(ruleName) && string.IsNullOrWhiteSpace(limitToCollectionId) && string.IsNullOrWhiteSpace(limitToCollectionName))
                {
                    throw new Exception("Please enter a value for at least one of the parameters: 'Limiting Collection Id', 'Limiting Collection Name' or 'Rule Name'");
                }

                // A rule name without a query throws. The reverse case, a query with no rule name,
                // is not checked here.
                if (!string.IsNullOrWhiteSpace(ruleName) && string.IsNullOrWhiteSpace(QueryExpression))
                {
                    throw new Exception("Please enter a query for the specified rule");
                }

                // The collection is fetched a second time under the same Id for the rule method
                // calls.
                IResultObject collectionQuery = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(cId) + "'");
                // The embedded rule is built only locally and reaches the server as the
                // collectionRule argument of AddMembershipRule.
                IResultObject queryRule = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleQuery");
                queryRule["RuleName"].StringValue = Rule.Get(context);
                queryRule["QueryExpression"].StringValue = QueryExpression;
                Dictionary<string, object> argument = new Dictionary<string, object>();
                argument.Add("collectionRule", queryRule);
                collectionQuery.ExecuteMethod("AddMembershipRule", argument);

                // Call RequestRefresh to see changes immediately.
                Dictionary<string, object> refreshArgument = new Dictionary<string, object>();
                // Setting IncludeSubCollections to true extends the refresh to subcollections as
                // well.
                refreshArgument.Add("IncludeSubCollections", true);
                collectionQuery.ExecuteMethod("RequestRefresh", refreshArgument);

                //Save the updated settings in the Configuration Manager
                collectionQuery.Get();
                collectionQuery.Put();

                return true;
            }
            catch (SmsException ex)
            {
                // The SmsException is rethrown as a plain Exception whose message is ex.Details,
                // so Execute reports the provider's details instead of the generic message.
                throw new Exception(ex.Details);
            }
        }

        /// <summary>
        /// Counts every SMS_Collection row by enumerating the result. Returns 0 when IsQueryValid
        /// rejects the query.
        /// </summary>
        private int CountCollections(WqlConnectionManager connection)
        {
            string query = @"select * from sms_collection";
            int count = 0;
            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject o in connection.QueryProcessor.ExecuteQuery(query))
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Does nothing unless Enabled is Yes. The count runs before the modification, so an error
        /// while counting stops the change from happening.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The same raw connection value is passed to CloseConnection again at the end.
                    WqlConnectionManager connectionManager = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    int collectionCount = CountCollections(connectionManager);
                    bool addMemberSuccessful = AddNewMember(context, connectionManager);

                    // These are set only when AddNewMember returns, and in that case the result is
                    // always true.
                    Output.Set(context, addMemberSuccessful);
                    OutputCount.Set(context, collectionCount);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", @"Collections Count: " + collectionCount.ToString(), context);
                        if (addMemberSuccessful)
                        {
                            TrackData("Output", @"The collection was succesfully modified", context);
                        }
                        else
                        {
                            TrackData("Output", @"The collection failed to be modified", context);
                        }
                    }

                    #region Cleanup
                    // This is reached only when every step above succeeds. The catch block below
                    // does not call CloseConnection.
                    Classes.Utils.CloseConnection(connection.Get(context), connectionManager);
                    #endregion
                }
                catch (Exception ex)
                {
                    // The inner exception text is appended only when it exists. For example, a
                    // missing collection gives: An error has occurred. The error is "The
                    // collection could not be found".
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err = err + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", err, context);

                    // When StopOnError is not Yes, the error is only tracked and the outputs stay
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
