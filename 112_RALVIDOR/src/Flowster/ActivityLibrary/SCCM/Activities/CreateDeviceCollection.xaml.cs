/*
 * Creates an SCCM device collection over a WqlConnectionManager and files it into a console
 * folder. Execute turns the connection argument into a WqlConnectionManager and calls
 * CreateNewCollection. CreateNewCollection resolves the limiting collection, saves a new
 * SMS_Collection, walks ObjectPath to a container node id and moves the collection into that node.
 * CountCollections then counts collections of the same type on the same connection. Results go to
 * the three output arguments and, when TrackOutputs is Yes, to tracked data. Errors are always
 * tracked and are rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Statements;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Device Collection")]
    [CustomDescription("Creates a new device collection")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class CreateDeviceCollection : RALVIDORActivityBase
    {
        public CreateDeviceCollection()
        {
            // ObjectPath defaults to "/", which splits into no segments, so unless it is changed
            // the collection is moved to container node 0.
            ObjectPath = "/";
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Name")]
        [Description("Enter the collection name e.g. 'MyCollection'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<string> CollectionName { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Comment")]
        [Description("Enter the collection comment e.g. 'This is my collection description'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CollectionComment { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Path")]
        [Description("Enter the path where the device collection will be created e.g. '/MyTestPath/SubFolder'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ObjectPath { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Limiting Collection Id")]
        [Description("Enter the limiting collection Id (In order to get a list of all collections names and ids, use 'List Collections' activity). E.g. 'RALVIDOR0001' This parameter takes precedence over the 'Limiting Collection Name' parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LimitCollection { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Limiting Collection Name")]
        [Description("Enter the limiting collection name (In order to get a list of all collections names, use 'List Collections' activity). E.g. 'TestCollection'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> LimitCollectionName { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Collection Id")]
        [Description("Outputs the new created collection Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> OutputCollectionId { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of device collections")]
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
        /// Prepares a value for a single-quoted WQL literal: null becomes empty, every backslash is
        /// doubled, then every single quote gets a backslash, e.g. A'B\C becomes A\'B\\C.
        /// Backslashes are doubled first so the ones added before quotes are not doubled again.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the CollectionId of the first collection whose Name matches exactly, or an empty
        /// string when none matches; if several share the name, whichever the query yields first is
        /// used.
        /// </summary>
        private string GetCollectionIdByName(WqlConnectionManager connection, string name)
        {
            foreach (IResultObject collection in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Collection where Name='" + EscapeWql(name) + "'"))
            {
                return collection["CollectionId"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds a container node by exact name; with parentNodeId 0 the name matches under any
        /// parent, otherwise only among children of that parent. The first result's ContainerNodeId
        /// is returned, or 0 when nothing matches.
        /// </summary>
        private int GetNodeId(WqlConnectionManager connection, string name, int parentNodeId = 0)
        {
            if (parentNodeId == 0)
            {
                foreach (IResultObject node in connection.QueryProcessor.ExecuteQuery("Select * from SMS_ObjectContainerNode where Name='" + EscapeWql(name) + "'"))
                {
                    return node["ContainerNodeId"].IntegerValue;
                }
            }
            else
            {
                foreach (IResultObject node in connection.QueryProcessor.ExecuteQuery("Select * from SMS_ObjectContainerNode where Name='" + EscapeWql(name) + "' and ParentContainerNodeID=" + parentNodeId.ToString()))
                {
                    return node["ContainerNodeId"].IntegerValue;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns true or throws. SmsException failures are replaced by a generic message, while
        /// the validation exceptions below pass through unchanged to Execute's catch block.
        /// </summary>
        public bool CreateNewCollection(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                IResultObject newCollection = connection.CreateInstance("SMS_Collection");

                // A limiting collection is required: a non-blank id is used as given, otherwise
                // the name is resolved to an id. If both are blank, or the name matches nothing,
                // an exception stops the method before anything is saved.
                string limitingToCollectionId = LimitCollection.Get(context);
                string limitingCollectionName = LimitCollectionName.Get(context);
                
                if (string.IsNullOrWhiteSpace(limitingToCollectionId))
                {
                    if (string.IsNullOrWhiteSpace(limitingCollectionName))
                    {
                        throw new Exception("Please set 'Limit Collection Id' or 'Limit Collection Name'");
                    }
                    else
                    {
                        limitingToCollectionId = GetCollectionIdByName(connection, limitingCollectionName);
                        if (string.IsNullOrWhiteSpace(limitingToCollectionId))
                        {
                            throw new Exception("Cannot find the limiting collection");
                        }
                    }
                }

                newCollection["Name"].StringValue = CollectionName.Get(context);
                newCollection["Comment"].StringValue = CollectionComment.Get(context);
                newCollection["LimitToCollectionID"].StringValue = limitingToCollectionId;
                // CountCollections filters on this same type value 2, so the newly created
                // collection is included in the count.
                newCollection["CollectionType"].IntegerValue = 2;
                // Put saves the instance and Get reloads it, so the CollectionId assigned on save
                // can be read on the next line.
                newCollection.Put();
                newCollection.Get();
                string collectionId = newCollection["CollectionId"].StringValue;

                // Walks the path one segment at a time, scoping each lookup to the previous node.
                // For '/MyTestPath/SubFolder', MyTestPath is matched under any parent, say node
                // 17, and then SubFolder is matched only under 17. A segment that is not found
                // resets nodeId to 0, so the next segment is again matched under any parent.
                string[] objPath = ObjectPath.Get(context).Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                int nodeId = 0;
                foreach (string path in objPath)
                {
                    nodeId = GetNodeId(connection, path, nodeId);
                }

                // MoveMembers moves the listed instance keys from container 0 to the resolved
                // node, with the node id and object type passed as UInt32 values.
                Dictionary<string, object> options = new Dictionary<string, object>();
                options.Add("InstanceKeys", new string[] { collectionId });
                options.Add("ContainerNodeID", 0);
                options.Add("TargetContainerNodeID", Convert.ToUInt32(nodeId));
                options.Add("ObjectType", Convert.ToUInt32(5000));

                int returnValue = connection.ExecuteMethod("SMS_ObjectContainerItem", "MoveMembers", options)["ReturnValue"].IntegerValue;

                OutputCollectionId.Set(context, collectionId);
                return true;
            }
            catch (SmsException)
            {
                throw new Exception("No collection could be created");
            }
        }

        /// <summary>
        /// Counts collections by iterating the query results one at a time; if IsQueryValid rejects
        /// the query, the result is 0 and no exception is raised.
        /// </summary>
        private int CountCollections(WqlConnectionManager connection)
        {
            string queryStr = "select * from SMS_Collection where Collectiontype=2";
            int count = 0;
            if (connection.IsQueryValid(queryStr))
            {
                foreach (IResultObject o in connection.QueryProcessor.ExecuteQuery(queryStr))
                {
                    count += 1;
                }
            }

            return count;
        }

        /// <summary>
        /// When Enabled is not the string form of Yes, the activity does nothing and leaves all
        /// outputs unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager wqlc = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // CreateNewCollection either returns true or throws, so any failure goes
                    // straight to the catch block below.
                    bool retVal = CreateNewCollection(wqlc, context);

                    // Counting runs after the creation and on the same connection.
                    int count = CountCollections(wqlc);

                    Output.Set(context, retVal);

                    OutputCount.Set(context, count);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Collections Count: " + count.ToString(), context);
                        if (retVal)
                        {
                            TrackData("Output", "The new Collection id:" + OutputCollectionId.Get(context), context);
                        }
                        else
                        {
                            TrackData("Output", "Collection failed to be created", context);
                        }
                    }

                    // The connection is closed only on this path, when every step above succeeded;
                    // an exception skips to the catch block instead.
                    Classes.Utils.CloseConnection(connection.Get(context), wqlc);
                }
                catch (Exception ex)
                {
                    // The message holds the exception text plus the full inner exception text when
                    // there is one. It is always tracked, and it is rethrown as a new exception
                    // only when StopOnError is Yes; otherwise the activity completes with any
                    // outputs not yet set left unset.
                    string strMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        strMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", strMsg, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(strMsg);
                }
            }
        }
    }
}
