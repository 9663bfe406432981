/*
 * Looks up task sequence packages over a WQL connection and returns their ids and names as
 * key/value pairs, plus a count. Execute turns the connection input into a WqlConnectionManager
 * and passes it to RunQuery. RunQuery chooses between a substring match on package id and an exact
 * match on name, escapes the input with EscapeWql, and collects one pair per result row. The
 * collection and its count are written to the outputs before the empty-result check, then
 * optionally tracked, and the connection is closed. Any exception is turned into a tracked message
 * and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Get Task Sequence Packages")]
    [CustomDescription("Gets the task sequence packages list and count")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetTaskSequencePackage : RALVIDORActivityBase
    {
        public GetTaskSequencePackage()
            : base()
        {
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
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description(@"Enter the package Id or use a filter if you want to output multiple packages with a name pattern. E.g input 'Package' if multiple packages exist with this pattern, like 'Package1', 'Package2'. Takes precedence over the 'Package Name' parameter, if both parameters are empty it will return all packages. e.g 'FMP1001'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageId { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name.e.g. 'My Task Sequence Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Name { get; set; }

        /// <summary>
        /// Escapes a value for use inside a single-quoted WQL string literal; null passes through
        /// as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            // Backslashes are doubled before quotes are escaped, otherwise the backslash added in
            // front of each quote would be doubled too; for example a\b'c becomes a\\b\'c.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Reads the activity's own PackageId and Name arguments as well as the packageId
        /// parameter, so it needs the context; returns an empty collection when the query is
        /// rejected or matches nothing.
        /// </summary>
        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string packageId)
        {
            Collection<KeyValuePair<string, string>> packagesList = new Collection<KeyValuePair<string, string>>();
            // The default is a substring match on package id; with an empty or null id the pattern
            // becomes '%%', which matches every package.
            var query = "select name, packageid from sms_tasksequencepackage where packageid like '%" + EscapeWql(packageId) + "%'";
            // Name is used only when PackageId is blank and Name is not, so PackageId wins when
            // both are given.
            if (string.IsNullOrWhiteSpace(PackageId.Get(context)) && !string.IsNullOrWhiteSpace(Name.Get(context)))
            {
                 // This is an exact match on name, unlike the id filter, so 'Package' does not
                 // find 'Package1'.
                 query = "select name, packageid from sms_tasksequencepackage where name = '" + EscapeWql(Name.Get(context)) + "'";
            }
            // An invalid query yields no rows rather than an exception.
            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject instance in connection.QueryProcessor.ExecuteQuery(query))
                {
                    // Key and value default to an empty string, so a row with a missing or blank
                    // property is still added; a row without a name gives (id, "").
                    string key = "";
                    string value = "";
                    try
                    {
                        if (!String.IsNullOrWhiteSpace(instance["packageid"].StringValue))
                        {
                            key = instance["packageid"].StringValue;
                        }
                    }
                    catch { }
                    try
                    {
                        if (!String.IsNullOrWhiteSpace(instance["name"].StringValue))
                        {
                            value = instance["name"].StringValue;
                        }
                    }
                    catch { }

                    // Duplicate keys are kept, because Collection does not enforce uniqueness.
                    packagesList.Add(new KeyValuePair<string, string>(key, value));
                }
            }

            return packagesList;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of packages where key represents the PackageId and Value represents the Name of the package")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string,string>>> Output
        {
            get;
            set;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The whole activity is skipped when Enabled is not the string form of YesNo.Yes.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager wqlConnection = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    Collection<KeyValuePair<string, string>> taskSequencePackages = RunQuery(context, wqlConnection, PackageId.Get(context));
                    // Outputs are set before the zero check, so a lookup with no match still
                    // leaves an empty collection and a count of 0.
                    Output.Set(context, taskSequencePackages);
                    OutputCount.Set(context, taskSequencePackages.Count);
                    
                    if (taskSequencePackages.Count == 0)
                    {
                        // Treating no match as an error sends it to the catch below, which tracks
                        // it and stops the workflow only when StopOnError is Yes.
                        throw new Exception("No task sequence packages available");
                    }
                    else if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Writes one tracking entry per package, then a single count entry.
                        foreach (var taskSequencePackage in taskSequencePackages)
                        {
                            this.TrackData("Output", "Task Sequence Package Id:" + taskSequencePackage.Key +
                                 " Name:" + taskSequencePackage.Value, context);
                        }

                        this.TrackData("Output", "Task Sequence Packages Count:" + taskSequencePackages.Count.ToString(), context);
                    }

                    // Reached only when nothing above threw.
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(connection.Get(context), wqlConnection);
                }
                catch (Exception e)
                {
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Inner exception text is appended only when it is present and non-empty.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    // Without StopOnError the error is only tracked and the activity completes
                    // normally, keeping any outputs already set.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
