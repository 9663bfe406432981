/*
 * Returns the name and packageid of SMS_driverpackage rows. The match is a substring match on
 * packageid or, when Package Id is blank and Package Name is set, an exact name match. Execute
 * gets a WqlConnectionManager, and RunQuery builds and runs the WQL and turns each row into a
 * KeyValuePair of id and name. Execute then sets Output and OutputCount, optionally tracks each
 * pair plus the count, and closes the connection. Errors go to a single catch that tracks the
 * message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Class <c>GetOperatingSystemInstallPackage</c>
    /// Returns a collection of operating system install packages information from SCCM
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Operating System Install Packages")]
    [ShowInToolbox(true)]
    [CustomDescription("Gets the operating system install packages list and count")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    public sealed class GetOperatingSystemInstallPackage : RALVIDORActivityBase
    {
        #region Constructors

        public GetOperatingSystemInstallPackage() : base() { }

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
        /// Gets/sets the package name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name.e.g. 'MyPackage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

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

        #endregion
        #region Result

        /// <summary>
        /// Doubles backslashes before escaping quotes, so a\b becomes a\\b and O'Neil becomes
        /// O\'Neil. Only these two characters change, so % and _ in the input still act as LIKE
        /// wildcards. Null comes back as null.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The packageId parameter feeds the default LIKE query, but the switch to the name query
        /// re-reads PackageId and PackageName from the context. PackageId 'FMP' gives like '%FMP%',
        /// which matches FMP0001A and FMP0002B. A blank PackageId with PackageName 'MyPackage'
        /// gives name = 'MyPackage'. Null or empty for both gives like '%%', which matches every
        /// row.
        /// </summary>
        private Collection<KeyValuePair<string, string>> RunQuery(NativeActivityContext context, WqlConnectionManager connection, string packageId)
        {
            Collection<KeyValuePair<string, string>> output = new Collection<KeyValuePair<string, string>>();
            string szQuery = "select name, packageid from SMS_driverpackage where packageid like '%" + EscapeWql(packageId) + "%'";


            if (string.IsNullOrWhiteSpace(PackageId.Get(context)) && !string.IsNullOrWhiteSpace(PackageName.Get(context)))
            {
                szQuery = "select name, packageid from SMS_driverpackage where name = '" + EscapeWql(PackageName.Get(context)) + "'";
            }

            // If IsQueryValid rejects the query, an empty collection is returned and OutputCount
            // later becomes 0.
            if (connection.IsQueryValid(szQuery))
            {
                foreach (IResultObject row in connection.QueryProcessor.ExecuteQuery(szQuery))
                {
                    // The "" defaults stay when a column throws or holds only whitespace, so every
                    // returned row produces exactly one pair.
                    string pkgId = "";
                    string pkgName = "";

                    // Each column is read in its own try, so a failure reading packageid does not
                    // stop the name from being read.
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
                    catch {  }
                    // Collection keeps insertion order and duplicates, so two rows with the same
                    // id give two separate pairs.
                    output.Add(new KeyValuePair<string, string>(pkgId, pkgName));
                }
            }
            return output;
        }

        /// <summary>
        /// Pairs with key set to the package id and value set to the name, in provider order.
        /// Either part may be "" when the column could not be read.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a Collection<KeyValuePair<string,string>> of packages where key represents the PackageId and Value represents the Name of the package")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<string, string>>> Output { get; set; }

        /// <summary>
        /// Set from the same collection as Output, so it always equals that collection's Count.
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
                    OutputCount.Set(context, retVal.Count);

                    //track outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach (var item in retVal)
                        {
                            // Writes one entry per pair, such as 'O.S. Install Package Id:FMP0001A
                            // Name:Drivers', then a single count entry that is written even when
                            // the count is 0.
                            TrackData("Output", "O.S. Install Package Id:" + item.Key + " Name:" + item.Value, context);

                        }
                        TrackData("Output", "O.S. Install Packages Count:" + retVal.Count.ToString(), context);
                    }

                    //Close the connection to SCCM 
                    Classes.Utils.CloseConnection(connection.Get(context), sccmConnection);

                }
                //catch error
                catch (Exception ex)
                {
                    //generic error
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // InnerException.ToString() adds the inner type, message and stack trace to
                    // the tracked text.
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
                        // Only the built message is rethrown. Without StopOnError, failures inside
                        // RunQuery leave both Output and OutputCount unset.
                        throw new Exception(errMessage);
                    }
                }
            }
        }
        #endregion
    }
}
