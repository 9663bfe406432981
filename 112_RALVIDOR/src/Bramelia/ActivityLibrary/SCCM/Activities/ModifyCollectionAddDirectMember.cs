/*
 * Adds one resource as a direct member of a collection over a WQL connection manager and reports
 * the result as workflow outputs. Execute gets a connection manager from the connection input,
 * counts every collection, and then calls AddNewMember. AddNewMember resolves the collection Id
 * and the resource Id, either as given or by a name lookup, and checks the membership type against
 * _resourceTypes. It then adds an SMS_CollectionRuleDirect rule, requests a refresh and saves the
 * collection. Any exception is turned into one tracked message, which is rethrown only when
 * StopOnError is Yes.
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
    [DisplayName("Modify Collection Add Direct Member"), CustomDescription("Modifies the specified collection by adding a new member"), ActivityTreePath("Flowster Solutions/Deployment/SCCM"), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png"), Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner)), ShowInToolbox(true)]
    public sealed class ModifyCollectionAddDIrectMember : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps a lower-cased membership type to its resource class. That class name is used both
        /// in the existence query and as the rule's ResourceClassName. AddNewMember lower-cases its
        /// input before looking it up, so every key must stay lower case.
        /// </summary>
        private Dictionary<string, string> _resourceTypes = new Dictionary<string, string>();

        public ModifyCollectionAddDIrectMember()
            : base()
        {
            // The default is matched case-insensitively, because AddNewMember lower-cases it, so
            // 'System' finds the 'system' key.
            MembershipType = "System";
            _resourceTypes.Add("system", "SMS_R_System");
            _resourceTypes.Add("user", "SMS_R_User");
            _resourceTypes.Add("user group", "SMS_R_UserGroup");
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

        /// <summary>
        /// A value of zero or less makes AddNewMember look the resource up by MachineName instead.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter the resource Id of the member to be added to the collection (Only objects that are members of the 'Collection Id' limiting collection can be added). The type of the resource Id must match the type selected in 'Membership Type' parameter, for example, if the 'Membership Type' selected is 'System'. This parameter takes precedence over the 'Machine Name' parameter")]
        [DisplayName("Resource Id")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> ResourceId { get; set; }

        [Category("Parameters")]
        [Description("Enter the machine name (In order to get a list of machine names, use 'List Computers' activity) e.g. 'MachineTest'. In case of multiple machines with the same name, the first will be retrieved")]
        [DisplayName("Machine Name")]
        [DefaultValue("")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        [Category("Parameters")]
        [Description("Enter the collection Id where the member will be added (In order to get a list of collection Ids, use 'List Collections' activity). The type of the collection must match the type selected in 'Membership Type' parameter, for example, if the 'Membership Type' selected is 'System', a device collection Id must be entered here. This parameter takes precedence over the 'Collection Name' parameter")]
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

        [Category("Parameters")]
        [RequiredArgument]
        [Description("Specify whether to use 'System', 'User', or 'User Group' membership type")]
        [DisplayName("Membership Type")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ResourceTypeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> MembershipType { get; set; }

        [Category("Read-Only Output")]
        [Description("Outputs the number of collections")]
        [DisplayName("Output Count")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        [Category("Read-Only Output")]
        [Description("Outputs the result - true if operation succeeded")]
        [DisplayName("Output Result")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
        /// not doubled again. For example, a\b'c becomes a\\b\'c. A null value is returned as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns from inside the loop, so only the first row with an exactly matching Name
        /// counts. Returns String.Empty when no row matches, and callers treat that as not found.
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
        /// The query has no collection filter, so the first matching name in any collection
        /// supplies the ResourceID. Returns -1 when there is no match, and the caller rejects any
        /// value of zero or less.
        /// </summary>
        private int GetResourceIdByName(WqlConnectionManager connection, string name)
        {
            foreach (IResultObject obj in connection.QueryProcessor.ExecuteQuery(@"Select * from SMS_FullCollectionMembership where Name='" + EscapeWql(name) + "'"))
            {
                return obj["ResourceID"].IntegerValue;
            }
            return -1;
        }

        /// <summary>
        /// Returns true after the rule is added and the collection is saved. Returns false when
        /// IsQueryValid rejects the resource query. Throws when an input is missing, not found or
        /// of an unknown type. An explicit Id always wins over its name: CollectionId over
        /// CollectionName, and a positive ResourceId over MachineName.
        /// </summary>
        public bool AddNewMember(NativeActivityContext context, WqlConnectionManager connection)
        {
            try
            {
                int resourceId = ResourceId.Get(context);
                string cId = CollectionId.Get(context);
                // ToLower makes the type lookup case-insensitive. A null MembershipType throws
                // here, and the exception goes straight to Execute because only SmsException is
                // caught below.
                string resourceType = MembershipType.Get(context).ToLower();
                string machineName = MachineName.Get(context);
                string collectionName = CollectionName.Get(context);

                // The name is used only when the Id is null, empty or whitespace. A name with no
                // match throws rather than carrying an empty Id forward.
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

                // For example, ResourceId 0 with MachineName 'PC01' triggers a lookup. If that
                // lookup returns -1, the method throws 'The resource could not be found'.
                if (resourceId <= 0)
                {
                    if (string.IsNullOrWhiteSpace(machineName))
                    {
                        throw new Exception("Please set the 'Resource Id' or the 'Machine Name'");
                    }
                    else
                    {
                        resourceId = GetResourceIdByName(connection, machineName);
                        if (resourceId <= 0) { throw new Exception("The resource could not be found"); }
                    }
                }

                // This check runs after both lookups, so an unknown type is reported only once the
                // collection and the resource have been resolved.
                if (!_resourceTypes.ContainsKey(resourceType)) { throw new Exception("The selected membership type is not available"); }

                // For example, type 'user' with Id 42 gives select * from SMS_R_User where
                // ResourceID = 42. The Id is an int, so it needs no escaping.
                string resourceQuery = @"select * from " + _resourceTypes[resourceType] + " where ResourceID = " + resourceId.ToString();
                // When the query is rejected, nothing is changed and the method returns false,
                // which Execute reports as a failed add.
                if (connection.IsQueryValid(resourceQuery))
                {
                    connection.QueryProcessor.ExecuteQuery(resourceQuery);
                    IResultObject collection = connection.GetInstance("SMS_Collection.collectionId='" + EscapeWql(cId) + "'");
                    // The rule is an embedded object. It is only built locally and reaches the
                    // server as the collectionRule argument of AddMembershipRule on the collection
                    // instance.
                    IResultObject newDirectMember = connection.CreateEmbeddedObjectInstance("SMS_CollectionRuleDirect");
                    newDirectMember["ResourceClassName"].StringValue = _resourceTypes[resourceType];
                    newDirectMember["ResourceID"].IntegerValue = resourceId;
                    Dictionary<string, object> argument = new Dictionary<string, object>();
                    argument.Add("collectionRule", newDirectMember);
                    collection.ExecuteMethod("AddMembershipRule", argument);

                    // Call RequestRefresh to see changes immediately.
                    Dictionary<string, object> refreshArgument = new Dictionary<string, object>();
                    // Setting IncludeSubCollections to true extends the refresh to subcollections
                    // as well.
                    refreshArgument.Add("IncludeSubCollections", true);
                    collection.ExecuteMethod("RequestRefresh", refreshArgument);

                    //Save the updated settings in the Configuration Manager
                    collection.Get();
                    collection.Put();

                    return true;
                }

                return false;

            }
            catch (SmsException ex)
            {
                // Only SmsException is caught here. It is rethrown as a plain Exception whose
                // message is ex.Details, so Execute reports the provider's details instead of the
                // generic message.
                Console.WriteLine("failed to add the computer" + ex.Message);
                throw new Exception(ex.Details);
            }
        }

        /// <summary>
        /// Counts SMS_Collection rows by enumerating the whole result. The result is a number of
        /// collections, not of members, and it is 0 when IsQueryValid rejects the query.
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
        /// Does nothing unless Enabled is Yes. The count runs before the add, so an error while
        /// counting stops the add from happening.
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

                    // Outputs are set only when no exception occurs. On the error path they are
                    // never set.
                    Output.Set(context, addMemberSuccessful);
                    OutputCount.Set(context, collectionCount);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", @"Collections Count: " + collectionCount.ToString(), context);
                        if (addMemberSuccessful)
                        {
                            TrackData("Output", @"The member was succesfully added", context);
                        }
                        else
                        {
                            TrackData("Output", @"The member failed be added to the collection", context);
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

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
