/*
 * Returns the name and packageid of SMS_Package rows, matching either a substring of packageid or,
 * when Package Id is blank and Package Name is set, an exact name. Execute gets a
 * WqlConnectionManager and passes it to RunQuery, which returns one id/name pair per row. Execute
 * then sets Output and OutputCount, optionally tracks each pair and the count, and closes the
 * connection. The keys and values of Output are the ids and names that GetNALPaths accepts as
 * Package Id and Package Name. A single catch tracks any error and rethrows only when StopOnError
 * is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Class <c>GetPackages</c>
    /// Returns a collection of packages information from SCCM
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Packages")]
    [ShowInToolbox(true)]
    [CustomDescription("Gets the packages list and count")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    public sealed class GetPackages : RALVIDORActivityBase
    {
        #region Constructors

        public GetPackages() : base() { }

        #endregion
        #region Parameters

        /// <summary>
        /// Gets/sets the SCCM connection
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Gets/sets the package Id or Id filter
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id or use a filter if you want to output multiple packages with a name pattern. E.g input 'Package' if multiple packages exist with this pattern, like 'Package1', 'Package2'. Takes precedence over the 'Package Name' parameter, if both parameters are empty it will return all packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Gets/sets the package name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name.e.g. 'MyPackage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        #endregion
        #region Result

        /// <summary>
        /// Backslashes are doubled before each quote becomes backslash-quote, so C:\x becomes C:\\x
        /// and Bob's becomes Bob\'s. Only these two characters are changed, and null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Three cases pick the query. A non-blank PackageId 'FMP' matches every id containing it
        /// through like '%FMP%'. A blank PackageId with PackageName 'MyPackage' uses an exact name
        /// test. Null or empty values for both give like '%%' and return all packages. A
        /// whitespace-only PackageId with no name still uses LIKE, with the spaces between the
        /// percent signs.
        /// </summary>
        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string packageId)
        {
            Collection<KeyValuePair<string, string>> output = new Collection<KeyValuePair<string, string>>();
            string szQuery = "select name, packageid from SMS_Package where packageid like '%" + EscapeWql(packageId) + "%'";

            if (string.IsNullOrWhiteSpace(PackageId.Get(context)) && !string.IsNullOrWhiteSpace(PackageName.Get(context)))
            {
                szQuery = "select name, packageid from SMS_Package where name = '"+EscapeWql(PackageName.Get(context))+"'";
            }

            // An empty collection results when IsQueryValid rejects the query, and the caller then
            // reports a count of 0.
            if (connection.IsQueryValid(szQuery))
            {
                foreach (IResultObject row in connection.QueryProcessor.ExecuteQuery(szQuery))
                {
                    // Blank defaults keep a row in the output even when a column read throws or
                    // returns only whitespace.
                    string pkgId = "";
                    string pkgName = "";

                    // Both column reads are wrapped separately so that one failing column does not
                    // drop the other.
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(row["packageid"].StringValue))
                        {
                            pkgId = row["packageid"].StringValue;
                        }
                    }
                    catch { }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(row["name"].StringValue))
                        {
                            pkgName = row["name"].StringValue;
                        }
                    }
                    catch { }
                    // Pairs are appended in provider order, and duplicate ids or names are kept
                    // because Collection does no key checking.
                    output.Add(new KeyValuePair<string, string>(pkgId, pkgName));
                }
            }
            return output;
        }

        /// <summary>
        /// Pairs of package id and name as returned by RunQuery. The collection is empty when
        /// nothing matched or the query was rejected.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of packages where key represents the PackageId and Value represents the Name of the package")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Count of the pairs in Output, taken from the same collection after RunQuery returns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }
        #endregion

        #region Execute

        /// <summary>
        /// Overrides the Execute() method for the activity library
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            //check if activity is enabled
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // connect to SCCM
                    WqlConnectionManager sccmConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    Collection<KeyValuePair<string, string>> retVal = RunQuery(context, sccmConnection, PackageId.Get(context));

                    Output.Set(context, retVal);
                    // Both outputs are set before tracking and closing, so a failure in those
                    // later steps still leaves them populated.
                    OutputCount.Set(context, retVal.Count);

                    //track outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in retVal)
                        {
                            // One entry per package, such as 'Package Id:FMP0001A
                            // Name:SCCMPackage', followed by one count entry, which is also
                            // written when nothing matched.
                            TrackData("Output", "Package Id:" + item.Key + " Name:" + item.Value, context);

                        }
                        TrackData("Output", "Output Packages Count:" + retVal.Count.ToString(), context);
                    }

                    //Close the connection to SCCM 
                    Classes.Utils.CloseConnection(connection.Get(context), sccmConnection);

                }
                //catch error
                catch (Exception ex)
                {
                    //generic error
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's full ToString(), including its stack trace, is
                    // appended after the outer message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    /*
                     * Track the error for debugging purposes
                     * */
                    TrackData("", errMessage, context);

                    //if stop on error is set to yes, throw exception and stop process
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The rethrown Exception carries only the built text. Otherwise the error
                        // is only tracked and the workflow continues.
                        throw new Exception(errMessage);
                    }
                }
            }
        }
        #endregion
    }
}
