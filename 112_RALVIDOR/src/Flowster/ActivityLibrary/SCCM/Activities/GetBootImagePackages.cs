/*
 * Queries an SCCM site over WQL for boot image packages and returns them as PackageId/Name pairs
 * together with their count. Execute runs only when Enabled is Yes. It passes the connection input
 * through Utils.PersistanceConnectionCheck to get a WqlConnectionManager and hands that to
 * RunQuery. It then sets both outputs, optionally tracks every pair, and calls
 * Utils.CloseConnection. RunQuery chooses between a substring match on package ID and an exact
 * match on name, and escapes user text with EscapeWql first. Exceptions are reported through
 * TrackData and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using static System.String;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System.Collections.ObjectModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    #region class GetBootImagePackages

    /// <summary>
    ///     Gets the boot image packages list and count
    /// </summary>
    [DisplayName("Get Boot Image Packages")]
    [CustomDescription("Gets the boot image packages list and count")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetBootImagePackages : RALVIDORActivityBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GetBootImagePackages" /> class.
        /// </summary>
        public GetBootImagePackages()
        {
        }

        #region Parameters

        /// <summary>
        /// Untyped connection input, used twice: once to obtain the WqlConnectionManager and again
        /// when closing it after a successful run.
        /// </summary>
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
        [DisplayName("Package Name")]
        [Description("Enter the package name.e.g. 'MyPackage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Matched as a substring with LIKE, so an empty or null ID produces '%%' and selects every
        /// boot image package.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id or use a filter if you want to output multiple packages with a name pattern. E.g input 'Package' if multiple packages exist with this pattern, like 'Package1', 'Package2'. Takes precedence over the 'Package Name' parameter, if both parameters are empty it will return all packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        #endregion

        #region OutputArguments

        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description(@"Outputs a Collection<KeyValuePair<string,string>> of packages where key represents the PackageId and Value represents the Name of the package")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string,string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslash added for a quote is
        /// not doubled again. For example, a'b\c becomes a\'b\\c. A null value becomes an empty
        /// string. The characters % and _ are left as they are, so they act as LIKE wildcards.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string packageId)
        {
            Collection<KeyValuePair<string, string>> vPackagesList = new Collection<KeyValuePair<string, string>>();
            // Default query. An ID of "Package" becomes like '%Package%', which matches IDs such
            // as Package1 and Package2.
            string vQuery = "select name, packageid from SMS_BootImagePackage where packageid like '%" + EscapeWql(packageId) + "%'";
            // The name query replaces the ID query only when the ID is blank or whitespace and a
            // name is given. Any non-blank ID therefore takes precedence over the name.
            if (IsNullOrWhiteSpace(PackageId.Get(context)) && !IsNullOrWhiteSpace(PackageName.Get(context)))
            {
                // Exact name match, unlike the substring match used for IDs.
                vQuery = "select name, packageid from SMS_BootImagePackage where name = '" + EscapeWql(PackageName.Get(context)) + "'";
            }
            // If the provider rejects the query, no rows are read and an empty list is returned,
            // so OutputCount becomes 0 and no error is raised.
            if (connection.IsQueryValid(vQuery))
            {
                foreach (IResultObject o in connection.QueryProcessor.ExecuteQuery(vQuery))
                {
                    // Empty defaults mean a row whose property is missing or unreadable still
                    // yields an entry, with an empty key or value.
                    string vPackageId = "";
                    string vName = "";
                    // Each property is read in its own try block, so a failure reading packageid
                    // does not prevent the name from being read.
                    try
                    {
                        if (!IsNullOrWhiteSpace(o["packageid"].StringValue))
                        {
                            vPackageId = o["packageid"].StringValue;
                        }
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (!IsNullOrWhiteSpace(o["name"].StringValue))
                        {
                            vName = o["name"].StringValue;
                        }
                    }
                    catch
                    {
                    }
                    // One pair is added per result row. The list is not keyed, so rows with equal
                    // or empty IDs all appear.
                    vPackagesList.Add(new KeyValuePair<string, string>(vPackageId, vName));
                }
            }
            return vPackagesList;
        }

        #endregion

        #region Method

        /// <summary>
        ///     Runs the activity
        /// </summary>
        /// <param name="context">NativeActivityContext object for this activity execution</param>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is stored as a string and compared with the enum member's name, so any other
            // value skips execution entirely.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())  //Only run this activity if selected as Yes in the Editor, otherwise skip entire execution
            {
                try
                {
                    WqlConnectionManager vConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // The raw PackageId value is passed in, while RunQuery reads PackageName from
                    // the context itself when deciding which query to build.
                    Collection<KeyValuePair<string, string>> vPackagesList = RunQuery(context, vConnection, PackageId.Get(context));

                    //Set output params
                    Output.Set(context, vPackagesList);
                    // The count equals the number of rows returned, including rows whose fields
                    // came back empty.
                    OutputCount.Set(context, vPackagesList.Count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (KeyValuePair<string, string> pair in vPackagesList)
                        {
                            // One tracking record per package, followed by a single record holding
                            // the total.
                            TrackData("Output", "Boot Package Id:" + pair.Key + " Name:" + pair.Value, context);
                        }
                        TrackData("Output", "Output Boot Packages Count:" + vPackagesList.Count, context);
                    }
                    // Reached only when every earlier step succeeded. It receives both the
                    // original input and the manager derived from it.
                    Classes.Utils.CloseConnection(connection.Get(context), vConnection);
                }
                catch (Exception ex)
                {
                    var vErrorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full text is appended only when one exists and its
                    // text is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        vErrorString = vErrorString + "\nAdditional error info: \"" + ex.InnerException + "\"";
                    }
                    TrackData("", vErrorString, context);

                    // When StopOnError is not Yes, the activity completes normally after logging,
                    // and Output and OutputCount keep whatever values they had been given before
                    // the failure.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(vErrorString);
                    }
                }
            }
        }

        #endregion
    }

    #endregion
}
