/*
 * Creates an SCCM collection from a workflow activity. Execute resolves the connection and calls
 * CreateNewCollection. That method checks the collection type against a lowercase map filled in
 * the constructor, and takes the limiting collection from its id argument or else from a name
 * lookup. It then saves a new SMS_Collection and publishes its id, after which CountCollections
 * counts all collections. An SmsException during creation becomes a false result and the activity
 * still completes. Other exceptions reach Execute's handler, which tracks them and rethrows only
 * when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Create Collection")]
    [CustomDescription("Creates a new collection")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]

    public sealed class CreateCollection : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps the lowercase collection-type names to the integers written to CollectionType. Each
        /// instance fills its own map in the constructor.
        /// </summary>
        private Dictionary<string, int> _collectionType = new Dictionary<string, int>();

        public CreateCollection()
            : base()
        {
            // "DEVICE" is lowered to "device" at run time and maps to 2.
            this.CollectionType = "DEVICE";

            // setting collection type
            _collectionType.Add("other", 0);
            _collectionType.Add("user", 1);
            _collectionType.Add("device", 2);

        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the collection name e.g. 'MyCollection'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CollectionName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the collection comment e.g. 'This is my collection description'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CollectionComment { get; set; }


        /// <summary>
        /// After lowercasing, a value other than other, user or device throws a plain Exception. It
        /// is not an SmsException, so it bypasses CreateNewCollection's catch and reaches Execute.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Collection Type")]
        [Description("Specify whether to use 'OTHER', 'USER', or 'DEVICE' collection type. When creating or modifying collections, the collection type must be the same for all included, excluded, and LimitTo collections. Mismatched collection types are not allowed")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(SCCMCOllectionEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> CollectionType { get; set; }
  

        /// <summary>
        /// A non-blank id is used as given; LimitCollectionName is consulted only when this is
        /// null, empty or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Limiting Collection Id")]
        [Description("Enter the limiting collection Id (In order to get a list of all collections names and ids, use 'List Collections' activity). E.g. 'RALVIDOR0001'. This parameter takes precedence over the 'Limiting Collection Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LimitCollection { get; set; }

        /// <summary>
        /// The lookup takes the first SMS_Collection with this name; no match throws "Cannot find
        /// the limiting collection".
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Limiting Collection Name")]
        [Description("Enter the limiting collection name (In order to get collection names, use 'List Collections' activity) e.g. 'All Systems'. In case of multiple collections with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LimitCollectionName{ get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Collection Id")]
        [Description("Outputs the new created collection Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputCollectionId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of collections")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// Backslashes are doubled before quotes get a backslash, so the backslash added for a
        /// quote is not itself doubled.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null) { return value; }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the CollectionId of the first row, because the loop body returns at once;
        /// String.Empty means no collection has that name.
        /// </summary>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            String queryCollection = "Select * from SMS_Collection where Name='" + EscapeWql(name) + "'";
            System.Collections.IEnumerator enumerator = connection.QueryProcessor.ExecuteQuery(queryCollection);
            while (enumerator.MoveNext())
            {
                return ((Microsoft.ConfigurationManagement.ManagementProvider.IResultObject)(enumerator.Current))["CollectionId"].StringValue;
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns true once the collection is saved and its id published. An SmsException gives
        /// false and leaves OutputCollectionId unset. Type and limiting-collection errors are
        /// thrown as plain exceptions to the caller.
        /// </summary>
        public bool CreateNewCollection(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                // Lowercased so that any casing, such as "User", matches the map keys.
                string type_key = CollectionType.Get(context).ToLower();
                if (!_collectionType.ContainsKey(type_key))
                {
                    throw new Exception("The selected collection type is not available");
                }

                // Nothing is written to the provider before Put, so the checks below can still
                // throw without leaving a half-made collection.
                Microsoft.ConfigurationManagement.ManagementProvider.IResultObject collection = connection.CreateInstance("SMS_Collection");

                string name_collection = CollectionName.Get(context);
                string limit_collection = LimitCollection.Get(context);
                string limit_collection_name = LimitCollectionName.Get(context);

                // limit collection
                if (string.IsNullOrWhiteSpace(limit_collection))
                {
                    if (string.IsNullOrWhiteSpace(limit_collection_name))
                    {
                        throw new Exception("Please set 'Limit Collection Id' or 'Limit Collection Name'");
                    }
                    limit_collection = GetCollectionIdByName(connection, limit_collection_name);
                    if (string.IsNullOrWhiteSpace(limit_collection))
                    {
                        throw new Exception("Cannot find the limiting collection");
                    }
                }

                collection["Name"].StringValue = CollectionName.Get(context);
                collection["Comment"].StringValue = CollectionComment.Get(context);
                collection["LimitToCollectionID"].StringValue = limit_collection;
                // The type was checked above, so this indexer lookup cannot miss.
                collection["CollectionType"].IntegerValue = _collectionType[type_key]; 
                
                collection.Put();
                // Get reloads the saved object so the CollectionId filled in on save can be read.
                collection.Get();
                OutputCollectionId.Set(context, collection["CollectionId"].StringValue);
                return true;
            }
            catch (Microsoft.ConfigurationManagement.ManagementProvider.SmsException)
            {
                // The SmsException is swallowed; Execute sees false and tracks "Collection failed
                // to be created" instead of an error.
                return false;
            }
        }



        /// <summary>
        /// Counts by going through every returned row; it yields 0 if IsQueryValid rejects the
        /// query.
        /// </summary>
        private int CountCollections(WqlConnectionManager connection)
        {
            String queryCollection = "select * from SMS_Collection";
            int count = 0;
            if (connection.IsQueryValid(queryCollection))
            {
                System.Collections.IEnumerator queryResults = connection.QueryProcessor.ExecuteQuery(queryCollection);
                while (queryResults.MoveNext())
                {
                    Microsoft.ConfigurationManagement.ManagementProvider.IResultObject wObj = (Microsoft.ConfigurationManagement.ManagementProvider.IResultObject)queryResults.Current;
                    count++;
                }
            }
            return count;
        }



        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager SCCMConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    bool output = CreateNewCollection(SCCMConnection, context);
                    // This runs even when creation returned false, so OutputCount is set in both
                    // cases; after a success the total includes the new collection.
                    int count = CountCollections(SCCMConnection);
                    Output.Set(context, output);
                    OutputCount.Set(context, count);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {                    
                        TrackData("Output", "Collections Count: " + count.ToString(), context);                        
                        if (output)
                        {
                            TrackData("Output", "The new Collection id:"+OutputCollectionId.Get(context), context);
                        }
                        else
                        {
                            TrackData("Output", "Collection failed to be created", context);
                        }
                    }
                    // Skipped when an exception jumps to the catch block below.
                    Classes.Utils.CloseConnection(connection.Get(context), SCCMConnection);
                }
                catch (Exception ex)
                {
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is added through ToString, so its type and stack trace
                    // appear with its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", errorMsg, context);
                    // Without StopOnError "Yes" the activity completes after tracking the message,
                    // and Output and OutputCount stay unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(errorMsg); }
                }
            }
        }
    }
}
