/*
 * Lists the ServerNALPath of every SMS_DistributionPoint row for one package. The package is given
 * directly by Package Id or, when that is blank, found as the first SMS_Package with a matching
 * Name. Execute gets the connection, and GetNALPathsList chooses the package id, calling
 * GetPackageIdByName when needed, and runs the distribution point query with values passed through
 * EscapeWql. The resulting list goes to Output and, optionally, to one tracking entry per path.
 * Missing inputs and unknown names raise exceptions, which Execute's catch turns into a tracked
 * message and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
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
    /// Class <c>GetNALPaths</c>
    /// Returns the distribution point NAL (Network Abstraction Layer) Paths list for the assigned package.
    /// </summary>
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [DisplayName("Get Distribution Point NAL Paths")]
    [ShowInToolbox(true)]
    [CustomDescription("Returns the distribution point NAL (Network Abstraction Layer) Paths list for the assigned package")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    public sealed class GetNALPaths : RALVIDORActivityBase
    {
        #region Constructors

        public GetNALPaths() : base() { }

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
        /// Gets/sets the package Id
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the distribution point assigned package Id. E.g. 'FMP0001A'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Gets/sets the package name
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (in order to get package names, use 'Get Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        #endregion
        #region Result

        /// <summary>
        /// Prepares a value for a single-quoted WQL literal by doubling backslashes first and then
        /// turning each quote into backslash-quote, so the backslash added for a quote is not
        /// doubled again. For example, Dept\Pkg's becomes Dept\\Pkg\'s. Null is returned as null,
        /// and string concatenation then inserts nothing.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first SMS_Package whose Name equals the given name, so with
        /// duplicate names the provider's first row wins. Returns string.Empty when no package
        /// matches. This query is not checked with IsQueryValid.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            foreach (IResultObject cn in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Package where Name='" + EscapeWql(name) + "'"))
            {
                // Returning inside the loop ends the enumeration after the first row.
                return cn["PackageID"].StringValue;
            }
            return string.Empty;
        }
        /// <summary>
        /// Package Id takes precedence, and PackageName is read only when PackageId is null, empty
        /// or whitespace. For example, PackageId 'FMP0001A' queries that id whatever the name says,
        /// while a blank PackageId with PackageName 'SCCMPackage' first resolves that name to an
        /// id.
        /// </summary>
        private List<string> GetNALPathsList(WqlConnectionManager connection, NativeActivityContext context)
        {
            List<string> lst = new List<string>();
            try
            {
                var pkgId = this.PackageId.Get(context);
                var pkgName = this.PackageName.Get(context);

                if (string.IsNullOrWhiteSpace(pkgId))
                {
                    if (string.IsNullOrWhiteSpace(pkgName))
                    {
                        // Both inputs blank is rejected before any query runs.
                        throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                    }
                    else
                    {
                        pkgId = GetPackageIdByName(connection, pkgName);
                        if (string.IsNullOrWhiteSpace(pkgId))
                        {
                            // A name with no matching package stops here rather than querying
                            // distribution points with an empty id.
                            throw new Exception("No package found");
                        }
                    }
                }

                // Exact match on packageId, so each returned row is a distribution point that
                // holds this package.
                string szQuery = "select  * from SMS_DistributionPoint  where packageId='" + EscapeWql(pkgId) + "'";

                // A query that IsQueryValid rejects is not treated as an error: the method returns
                // an empty list and Output is set to it.
                if (connection.IsQueryValid(szQuery))
                {
                    foreach (IResultObject row in connection.QueryProcessor.ExecuteQuery(szQuery))
                    {
                        string serverNALPath = row["ServerNALPath"].StringValue;
                        // Paths are added in provider order, and repeated values are kept.
                        lst.Add(serverNALPath);
                    }
                }
            }
            catch (Exception err)
            {
                // Passes the exception on to Execute, whose catch builds and tracks the error
                // message.
                throw err;
            }

            return lst;
        }



        /// <summary>
        /// List of NAL paths. It is empty when the package has no distribution points or the query
        /// is rejected.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs a list of distribution NAL Paths")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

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

                    List<string> retVal = GetNALPathsList(sccmConnection, context);

                    Output.Set(context, retVal);

                    //track outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // One tracking entry is written per path under the key 'Output', and an
                        // empty list tracks nothing.
                        foreach (var item in retVal)
                        {
                            TrackData("Output", item, context);

                        }
                    }

                }
                //catch error
                catch (Exception ex)
                {
                    //generic error
                    string errMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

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
                        // Exceptions from GetNALPathsList occur before Output.Set, so without
                        // StopOnError the activity completes with Output unset and only the
                        // tracked message to show for it.
                        throw new Exception(errMessage);
                    }
                }
            }
        }
        #endregion
    }
}
