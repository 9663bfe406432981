/*
 * Lists the items held in folders by matching ContainerNodeId as text against a filter, and
 * returns pairs of container node id and instance key. RunQuery escapes the filter and builds a
 * LIKE query on the container item class. It keeps only rows where both properties can be read,
 * and throws when no row was kept. Execute runs only when the activity is enabled, resolves the
 * connection, calls RunQuery, writes the collection and its count, and optionally tracks the count
 * followed by each pair before closing the connection. Failures, including the empty result,
 * become one tracked error message, which is rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    using System;
    using System.Activities;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.Windows;
    using Flowster.Common.ActivityLibrary.Attributes;
    using Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

    /// <summary>Folder items activity</summary>
    [DisplayName("Get Folder Item")]
    [CustomDescription("Gets a list of folder items by type")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetFolderItem : RALVIDORActivityBase
    {
        /// <summary>Initializes a new instance of the GetFolderItem class</summary>
        public GetFolderItem()
            : base()
        {
        }

        /// <summary>Gets or sets connection</summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>Gets or sets the container node Id value</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Filter Container Node ID")]
        [Description("Enter the container node Id (In order to get a list of container node ids, use 'Get Folder' activity) or use a filter if you want to output multiple folder items with a name pattern. E.g. input '167' if multiple folder items exist with this pattern, like '1678', '1679'. If left empty, it will display all container nodes ids with matching items")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ContainerNodeId { get; set; }

        /// <summary>Escapes a value for use inside a WQL string literal</summary>
        /// <param name="value">value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeWql(string value)
        {
            // Null becomes empty, so an unset filter turns into '%%' and matches every container
            // item. Backslashes are doubled before quotes are escaped.
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>Executes the query in SCCM</summary>
        /// <param name="context">context</param>
        /// <param name="connection">connection</param>
        /// <returns>Collection of queried items</returns>
        private Collection<System.Collections.Generic.KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            // Holds only rows whose two properties were both read, in provider order.
            Collection<System.Collections.Generic.KeyValuePair<string, string>> items = new Collection<System.Collections.Generic.KeyValuePair<string, string>>();

            try
            {
                // ContainerNodeId is matched as text with LIKE, so the filter "167" matches ids
                // 167, 1678 and 1679, and also any id containing 167 elsewhere, such as 2167.
                string query = "Select InstanceKey,objecttype,ContainerNodeId, MemberID from SMS_ObjectContainerItem where ContainerNodeId like '%" + EscapeWql(this.ContainerNodeId.Get(context)) + "%'";
                // Counts only rows that were added, so it always equals items.Count at the check
                // below.
                int cnt = 0;

                // A rejected query leaves cnt at 0, which leads to the "No folder items available"
                // exception rather than an empty result.
                if (connection.IsQueryValid(query))
                {
                    foreach (IResultObject cmObject in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        // Both reads share one try block, so a row missing either property is
                        // dropped completely and not counted.
                        try
                        {
                            int id = cmObject["ContainerNodeId"].IntegerValue;
                            string pid = cmObject["InstanceKey"].StringValue;
                            // The key is the container node id as text and the value is the
                            // InstanceKey string, which the output's description calls the
                            // migration id.
                            items.Add(new System.Collections.Generic.KeyValuePair<string, string>(id.ToString() ?? "", pid));
                            cnt++;
                        }
                        catch
                        {
                        }
                    }
                }

                // An empty result is treated as an error here. Execute therefore tracks it, sets
                // neither output, and rethrows it only when StopOnError is Yes.
                if (cnt == 0)
                {
                    throw new Exception("No folder items available");
                }
            }
            catch (Exception ex)
            {
                // propagate the exception back
                throw ex;
            }

            return items;
        }

        /// <summary>Gets or sets a collection of container node ids and migration ids of the folder items</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of folder items where key represents the ContainerNodeId and Value represents the Migration ID of the folder item")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<System.Collections.Generic.KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>Gets or sets the number of folder items returned</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of folder items")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <inheritdoc />
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the Yes value; otherwise nothing runs and the
            // outputs stay unset.
            if (this.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The raw Connection input is resolved here, and the same input is handed back
                    // to CloseConnection at the end.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    Collection<System.Collections.Generic.KeyValuePair<string, string>> folderItems = RunQuery(context, connection);
                    Output.Set(context, folderItems);
                    // Always at least 1 here, because RunQuery throws instead of returning an
                    // empty collection.
                    OutputCount.Set(context, folderItems.Count);

                    if (this.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The count is tracked first, followed by one record per item in provider
                        // order.
                        TrackData("Output", "Folder Items Count: " + folderItems.Count.ToString(), context);
                        foreach (System.Collections.Generic.KeyValuePair<string, string> tmp in folderItems)
                        {
                            TrackData("Output", "Folder Item ContainerNodeID: " + tmp.Key + " and Migration ID: " + tmp.Value, context);
                        }
                    }

                    // Skipped when an exception occurs above, since control moves directly to the
                    // catch block.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the inner exception's full text when one
                    // exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is always tracked, whether or not the workflow is then stopped.
                    TrackData("", errMsg, context);

                    if (this.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only a StopOnError value of Yes stops the workflow; otherwise execution
                        // continues after tracking.
                        throw new System.Exception(errMsg);
                    }
                }
            }
        }
    }
}
