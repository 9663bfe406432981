/*
 * Looks up folders of one chosen object type whose names contain a filter text, and returns them
 * as pairs of container node id and folder name. The constructor fills a fixed table that maps
 * type names to the numeric object type and sets the default type. RunQuery turns the chosen type
 * into that number, builds a WQL query with the escaped name filter and reads every result row.
 * Execute runs only when the activity is enabled. It resolves a connection from the Connection
 * input, calls RunQuery, writes the collection and its count, optionally tracks each pair and then
 * closes the connection. Any failure becomes one tracked error message, which is rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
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
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

    /// <summary>Folder activity</summary>
    [DisplayName("Get Folder")]
    [CustomDescription("Gets a list of folders by type")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetFolder : RALVIDORActivityBase
    {
        /// <summary>List of Folder Types</summary>
        private System.Collections.Generic.Dictionary<string, int> _folderTypes = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>Initializes a new instance of the GetFolder class</summary>
        public GetFolder()
            : base()
        {
            // Default values
            _folderTypes.Add("SMS_Package", 2);
            // Each key is a string that FolderType must hold exactly, since RunQuery looks it up
            // with the default case-sensitive comparer. Its value is the number placed into the
            // objecttype condition. Keys must stay unique, because Add throws on a duplicate key
            // while the activity is being constructed.
            _folderTypes.Add("SMS_Advertisement", 3);
            _folderTypes.Add("SMS_Query", 7);
            _folderTypes.Add("SMS_Report", 8);
            _folderTypes.Add("SMS_MeteredProductRule", 9);
            _folderTypes.Add("SMS_ConfigurationItem", 11);
            _folderTypes.Add("SMS_OperatingSystemInstallPackage", 14);
            _folderTypes.Add("SMS_StateMigration", 17);
            _folderTypes.Add("SMS_ImagePackage", 18);
            _folderTypes.Add("SMS_BootImagePackage", 19);
            _folderTypes.Add("SMS_TaskSequencePackage", 20);
            _folderTypes.Add("SMS_DeviceSettingPackage", 21);
            _folderTypes.Add("SMS_DriverPackage", 23);
            _folderTypes.Add("SMS_Driver", 25);
            _folderTypes.Add("SMS_SoftwareUpdate", 1011);
            // The string is converted implicitly to a literal InArgument, so a new activity
            // queries objecttype 2 until the designer picks another type.
            FolderType = "SMS_Package";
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

        /// <summary>Gets or sets the folder name</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Filter Folder Name")]
        [Description("Enter the name of the folder or use a filter if you want to output multiple folders with a name pattern. E.g input 'Folder' if multiple folders exist with this pattern, like 'Folder1', 'Folder2'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FolderName { get; set; }

        /// <summary>Gets or sets folder type</summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Folder Type")]
        [Description("Specify whether to use SMS_Package, SMS_Advertisement, SMS_Query, SMS_Report, SMS_MeteredProductRule, SMS_ConfigurationItem, SMS_OperatingSystemInstallPackage, SMS_StateMigration, SMS_ImagePackage, SMS_BootImagePackage, SMS_TaskSequencePackage, SMS_DeviceSettingPackage, SMS_DriverPackage, SMS_Driver, SMS_SoftwareUpdate for the folder")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.ActivityLibrary.SCCM.Editors.FolderTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        public InArgument<string> FolderType { get; set; }

        /// <summary>Escapes a value for use inside a WQL string literal</summary>
        /// <param name="value">value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeWql(string value)
        {
            // Null becomes empty. Backslashes are doubled before quotes are escaped, so the
            // backslash added in front of a quote is not doubled again; for example a'b\c becomes
            // a\'b\\c.
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>Executes the query in SCCM</summary>
        /// <param name="context">context</param>
        /// <param name="connection">connection</param>
        /// <returns>Collection of queried items</returns>
        private Collection<System.Collections.Generic.KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection)
        {
            // Stays empty when the provider rejects the query or returns no rows, and the caller
            // then reports a count of 0.
            Collection<System.Collections.Generic.KeyValuePair<string, string>> folders = new Collection<System.Collections.Generic.KeyValuePair<string, string>>();

            try
            {
                // Trace: FolderType "SMS_Query" with FolderName "Drv" builds objecttype=7 and name
                // like '%Drv%'. An empty or null name gives '%%', which matches every folder of
                // that type. A type missing from the table, or null, throws here before any query
                // is sent.
                string query = "Select ContainerNodeId, name from SMS_ObjectContainerNode where objecttype=" + _folderTypes[FolderType.Get(context)] + " and name like '%" + EscapeWql(this.FolderName.Get(context)) + "%'";

                // If the provider rejects the query, no rows are read and the empty collection is
                // returned without an error.
                if (connection.IsQueryValid(query))
                {
                    foreach (IResultObject cmObject in connection.QueryProcessor.ExecuteQuery(query))
                    {
                        string n = "";
                        int id = -1;
                        // Each property read is guarded on its own, so a row with an unreadable
                        // value still produces a pair, with the name falling back to empty and the
                        // id to -1.
                        try { n = cmObject["Name"].StringValue; } catch { }
                        try { id = cmObject["ContainerNodeId"].IntegerValue; } catch { }
                        // The key is the numeric id as text and the value is the folder name, so a
                        // row whose id could not be read appears with key "-1".
                        folders.Add(new System.Collections.Generic.KeyValuePair<string, string>(id.ToString() ?? "", n));
                    }
                }
            }
            catch (Exception ex)
            {
                // propagate the exception back
                throw ex;
            }

            return folders;
        }

        /// <summary>Gets or sets a string containing the result of the action</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> where key is ContainerNodeId and Name is value ")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<System.Collections.Generic.KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>Gets or sets the number of folders</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of folders")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <inheritdoc />
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the Yes value. Any other value skips the whole
            // body, leaving both outputs unset and the connection untouched.
            if (this.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The raw Connection input is resolved into a WqlConnectionManager here, and
                    // the same raw input is passed back to CloseConnection at the end.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    Collection<System.Collections.Generic.KeyValuePair<string, string>> folders = RunQuery(context, connection);
                    // The count is taken from the same collection, so it is 0 when no folder
                    // matched rather than an error.
                    Output.Set(context, folders);
                    OutputCount.Set(context, folders.Count);

                    if (this.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (System.Collections.Generic.KeyValuePair<string, string> tmp in folders)
                        {
                            // One tracking record is written per folder, in the order the provider
                            // returned them.
                            TrackData("Output", "Container Node Id:" + tmp.Key + " Folder Name:" + tmp.Value, context);
                        }
                    }

                    // Reached only when the query and tracking finished; an exception jumps
                    // straight to the catch block, which does not make this call.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // The message is built from the exception text, and the inner exception's full
                    // ToString output is appended when there is one.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The error is tracked with an empty category before deciding whether to stop
                    // the workflow.
                    TrackData("", errMsg, context);

                    if (this.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Any value other than Yes swallows the error after tracking, so the
                        // workflow continues and the outputs keep whatever was set before the
                        // failure.
                        throw new System.Exception(errMsg);
                    }
                }
            }
        }
    }
}
