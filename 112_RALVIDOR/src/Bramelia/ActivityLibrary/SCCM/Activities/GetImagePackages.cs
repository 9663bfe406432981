/*
 * Returns image packages as pairs of package id and name, chosen either by a partial package id or
 * by an exact package name. RunQuery defaults to a LIKE query on the id. It switches to an
 * equality query on the name only when the id is blank and a name is given, and turns every
 * returned row into a pair with blanks for unreadable values. Execute runs only when the activity
 * is enabled, resolves the connection, calls RunQuery with the id input, writes the collection and
 * its count, and optionally tracks each pair and then the count before closing the connection.
 * Failures become one tracked message, which is rethrown only when StopOnError is Yes.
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

    /// <summary>Image Packages activity</summary>
    [DisplayName("Get Image Packages")]
    [CustomDescription("Gets the packages list and count")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [System.ComponentModel.Designer(typeof(Flowster.ActivityLibrary.CISCOUCS.Designers.InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetImagePackages : RALVIDORActivityBase
    {
        /// <summary>Initializes a new instance of the GetImagePackages class</summary>
        public GetImagePackages()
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

        /// <summary>Gets or sets the package Id value</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id or use a filter if you want to output multiple packages with a name pattern. E.g input 'Package' if multiple packages exist with this pattern, like 'Package1', 'Package2'. Takes precedence over the 'Package Name' parameter, if both parameters are empty it will return all packages")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>Gets or sets the package name</summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name.e.g. 'MyPackage'")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>Escapes a value for use inside a WQL string literal</summary>
        /// <param name="value">value to escape</param>
        /// <returns>Escaped value</returns>
        private static string EscapeWql(string value)
        {
            // Null becomes empty, so a missing id yields '%%' in the default query. Backslashes
            // are doubled before quotes are escaped, so the added escape characters are not
            // escaped twice.
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>Executes the query in SCCM</summary>
        /// <param name="context">context</param>
        /// <param name="connection">connection</param>
        /// <param name="packageId">package id value</param>
        /// <returns>Collection of package items</returns>
        private Collection<System.Collections.Generic.KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string packageId)
        {
            // Empty when the query is rejected or matches nothing; this is not reported as an
            // error.
            Collection<System.Collections.Generic.KeyValuePair<string, string>> packages = new Collection<System.Collections.Generic.KeyValuePair<string, string>>();

            // Built from the packageId argument and used unchanged unless the override below
            // applies. Both inputs empty gives like '%%', which returns every image package.
            string query = "select name, packageid from SMS_ImagePackage where packageid like '%" + EscapeWql(packageId) + "%'";

            // Overwrite if package Id is empty
            if (string.IsNullOrWhiteSpace(PackageId.Get(context)) && !string.IsNullOrWhiteSpace(PackageName.Get(context)))
            {
                // The name is matched with equality, so "MyPackage" does not match "MyPackage2".
                // This override needs a blank id, so an id containing only spaces with an empty
                // name still runs the LIKE query as '%  %'.
                query = "select name, packageid from SMS_ImagePackage where name = '" + EscapeWql(PackageName.Get(context)) + "'";
            }

            // A rejected query returns the empty collection without throwing.
            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject cmObject in connection.QueryProcessor.ExecuteQuery(query))
                {
                    // Both values start empty and are replaced only by non-blank property values.
                    string pid = "";
                    string pname = "";
                    try
                    {
                        // A blank or unreadable package id leaves pid empty. Exceptions from the
                        // property read are swallowed, so one bad row does not stop the loop.
                        if (!string.IsNullOrWhiteSpace(cmObject["packageid"].StringValue))
                        {
                            pid = cmObject["packageid"].StringValue;
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        // Same rule as for the id: a blank or unreadable name leaves pname empty.
                        if (!string.IsNullOrWhiteSpace(cmObject["name"].StringValue))
                        {
                            pname = cmObject["name"].StringValue;
                        }
                    }
                    catch
                    {
                    }

                    // Every returned row is added, even when both values ended up empty, so the
                    // count equals the number of rows returned.
                    packages.Add(new System.Collections.Generic.KeyValuePair<string, string>(pid, pname));
                }
            }

            return packages;
        }

        /// <summary>Gets or sets a value for the returned packages</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of packages where key represents the PackageId and Value represents the Name of the package")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<System.Collections.Generic.KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>Gets or sets the number of packages</summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [System.ComponentModel.Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <inheritdoc />
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as text with the Yes value; any other value skips execution and
            // leaves the outputs unset.
            if (this.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The raw Connection input is resolved here and passed back unchanged to
                    // CloseConnection.
                    WqlConnectionManager connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // The id is passed in explicitly, but RunQuery reads PackageId and PackageName
                    // from the context again to decide between the two queries.
                    Collection<System.Collections.Generic.KeyValuePair<string, string>> packages = RunQuery(context, connection, PackageId.Get(context));
                    Output.Set(context, packages);
                    OutputCount.Set(context, packages.Count);

                    if (this.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (System.Collections.Generic.KeyValuePair<string, string> tmp in packages)
                        {
                            // One record is written per package, and the total count is tracked
                            // after them.
                            TrackData("Output", "Image Package Id:" + tmp.Key + " Name:" + tmp.Value, context);
                        }

                        TrackData("Output", "Image Packages Count:" + packages.Count.ToString(), context);
                    }

                    // Only reached on success; an exception goes to the catch block without this
                    // call.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);
                }
                catch (Exception ex)
                {
                    // Appends the inner exception's full text to the message when one exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Tracked with an empty category before the stop decision.
                    TrackData("", errMsg, context);

                    if (this.StopOnError == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Any other StopOnError value lets the workflow continue after the error
                        // has been tracked.
                        throw new System.Exception(errMsg);
                    }
                }
            }
        }
    }
}
