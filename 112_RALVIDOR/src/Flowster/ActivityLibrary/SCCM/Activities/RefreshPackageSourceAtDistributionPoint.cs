/*
 * Flags a package for refresh on Configuration Manager distribution points, choosing one matching
 * point, one exact NAL path, or every point according to SelectedMethod. Execute resolves the
 * package id, falling back to the first package with the given name. It looks up the package's
 * source site and hands control to one of three static helpers. Each helper sets RefreshNow on the
 * matching SMS_DistributionPoint rows and saves them with Put. Afterwards Execute collects the
 * distinct ServerNALPath values across all SMS_DistributionPoint rows, writes their count to
 * OutputCount and sets Output to true. Failures are tracked and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Xml.Serialization;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Xml.Schema;
using Microsoft.ConfigurationManagement.ManagementProvider;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities

{
    [DisplayName("Refresh Package Source At Distribution Point")]
    [CustomDescription("Refreshes the specified package source at distribution point")]

    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]

    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]

    public sealed class RefreshPackageSourceAtDistributionPoint : RALVIDORActivityBase
    {

        public RefreshPackageSourceAtDistributionPoint()
        {
            // Assigning a string uses the implicit string-to-InArgument conversion, so a new
            // activity starts in single-distribution-point mode.
            SelectedMethod = "Single Distribution Point";
        }


        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// When non-blank, this id is used as is and PackageName is ignored.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Package Id"), Description("Enter the distribution point assigned package Id . E.g.'RALVIDOR00001'. This parameter takes precedence over the 'Package Name'"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Read only when Package Id is blank; it is matched exactly against SMS_Package.Name.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Package Name"), Description("Enter the distribution point assigned package  name. E.g.'Configuration Manager Package'. If multple packages exist with the same name, the first one will be used"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Single-point mode treats this value as a substring to look for in each distribution
        /// point's NALPath. Group mode needs it to equal ServerNALPath exactly. All-points mode
        /// never passes it on.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("NAL Path Query"), Description(" Enter the Network Abstraction Layer path to the distribution point server (In order to get a list of NAL Paths for the specified distribution point package, use 'Get Distribution Point NAL Paths' activity)"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NALPathQuery { get; set; }


        /// <summary>
        /// Execute compares the lowered value with three fixed phrases. Any other text runs no
        /// refresh helper, and execution continues to the count and Output steps.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Selected Method"), Description("Select refresh method from the following list: Single Distribution Point, Distribution Point Group or All Distribution Points. If last option is selected, the 'NAL Path Query' parameter is not required"), ShowDropDown(true)]
        [Editor(typeof(Editors.DistributionPointSelectedMethodEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<string> SelectedMethod { get; set; }




        /// <summary>
        /// Doubles backslashes before escaping single quotes, so a value fits inside a
        /// single-quoted WQL literal; null stays null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first package whose name matches exactly, or an empty
        /// string when none does.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {

            IResultObject list = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Package where Name='" + EscapeWqlString(name) + "'");

            foreach (IResultObject appNames in list)
            {
                return appNames["PackageID"].StringValue;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads SourceSite from the first SMS_Package with this id; returns an empty string when
        /// the query is invalid or finds no row.
        /// </summary>
        private string GetSiteCodeByPackageId(WqlConnectionManager connection, string packageId)
        {
            string query;
            query = "select  * from SMS_Package where packageId='" + EscapeWqlString(packageId) + "'";
            if (connection.IsQueryValid(query))
            {
                IResultObject results = connection.QueryProcessor.ExecuteQuery(query);


                foreach (IResultObject wmiObj in results)
                {
                    return wmiObj["SourceSite"].StringValue;
                }
            }

            return "";
        }


        /// <summary>
        /// Walks every site system with the distribution point role whose NALPath contains
        /// NALPathQuery. For each one it flags the package's first SMS_DistributionPoint row on
        /// that exact server. E.g. a query of DP01 matches every role entry whose NALPath includes
        /// that text, so several servers can be refreshed in one call.
        /// </summary>
        public static void refreshSCCMPackageAtDistributionPoint(WqlConnectionManager connection, string existingPackageID, string siteCode, string NALPathQuery)
        {
            // refresh a package source at a distribution point

            try
            {
                string query = "SELECT * FROM SMS_SystemResourceList WHERE RoleName='SMS Distribution Point'";
                IResultObject objects = connection.QueryProcessor.ExecuteQuery(query);
                bool nalFound = false;
                foreach (IResultObject DP in objects)
                {
                    // A plain substring test, so an empty NALPathQuery matches every distribution
                    // point server.
                    if (DP["NALPath"].StringValue.Contains(NALPathQuery))
                    {
                        // The package's rows are queried again for each matching role entry, since
                        // each row must be compared with that entry's path.
                        string query23 = "SELECT * FROM SMS_DistributionPoint WHERE PackageID='" + EscapeWqlString(existingPackageID) + "'";
                        foreach (IResultObject distPoint in connection.QueryProcessor.ExecuteQuery(query23))
                        {
                            // Compares with the role entry's NALPath exactly, so only the
                            // package's row on that server is touched; break stops after the first
                            // such row.
                            if (distPoint["ServerNALPath"].StringValue.Equals(DP["NalPath"].StringValue))
                            {
                                nalFound = true;
                                distPoint["RefreshNow"].BooleanValue = true;
                                // Put saves the modified RefreshNow value back through the
                                // connection.
                                distPoint.Put();
                                break;

                            }
                            
                        }
                    }

                }
                // Thrown when no package row matched any selected server, including when the
                // substring matched servers that do not hold the package.
                if (!nalFound) throw new Exception("The NAL Path is invalid");


            }
            catch (SmsException ex)
            {
                // Only SmsException is caught and rethrown here; other exceptions reach Execute
                // unchanged.
                throw ex;

            }

        }

        /// <summary>
        /// Needs an exact ServerNALPath match. Every row of the package on that path is flagged.
        /// When none matches, it returns without any error.
        /// </summary>
        public static void refreshSCCMPackageAtDistributionPointGroup(WqlConnectionManager connection, string existingPackageID, string nalPath)
        {
            try
            {


                string query23 = "SELECT * FROM SMS_DistributionPoint WHERE PackageID='" + EscapeWqlString(existingPackageID) + "'";
                foreach (IResultObject distPoint in connection.QueryProcessor.ExecuteQuery(query23))
                {
                    if (distPoint["ServerNALPath"].StringValue.Equals(nalPath))
                    {
                        distPoint["RefreshNow"].BooleanValue = true;
                        distPoint.Put();
                    }



                }


            }
            catch (SmsException ex)
            {
                throw ex;

            }

        }
        /// <summary>
        /// For each distribution point role entry, re-runs the package's SMS_DistributionPoint
        /// query and flags the rows on that server, so the package query runs once per role entry.
        /// </summary>
        public static void refreshSCCMPackageAtAllDistributionPoints(WqlConnectionManager connection, string existingPackageID)
        {
            try
            {
                string query = "SELECT * FROM SMS_SystemResourceList WHERE RoleName='SMS Distribution Point'";
                IResultObject objects = connection.QueryProcessor.ExecuteQuery(query);

                foreach (IResultObject DP in objects)
                {


                    string query23 = "SELECT * FROM SMS_DistributionPoint WHERE PackageID='" + EscapeWqlString(existingPackageID) + "'";
                    foreach (IResultObject distPoint in connection.QueryProcessor.ExecuteQuery(query23))
                    {
                        if (distPoint["ServerNALPath"].StringValue.Equals(DP["NalPath"].StringValue))
                        {
                            distPoint["RefreshNow"].BooleanValue = true;
                            distPoint.Put();

                        }
                    }
                }
            }
            catch (SmsException ex)
            {
                throw ex;

            }

        }
        [Category("Read-Only Output"), DisplayName("Output Count"), Description("Outputs the number of distributed points"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        [Category("Read-Only Output"), DisplayName("Output Result"), Description("Outputs the result - true if operation succeeded"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }



        /// <summary>
        /// Returns each distinct ServerNALPath across the SMS_DistributionPoint rows of all
        /// packages, in first-seen order. On an invalid query or any error it returns what was
        /// gathered so far.
        /// </summary>
        private List<string> NumberOfDistributedPoints(WqlConnectionManager connection)
        {
            // collect the distinct distribution point NAL paths
            int collectionsCount = 0;
            List<string> distributionpoints = new List<string>();
            try


            {

                string query;
                query = "select * from SMS_DistributionPoint";

                if (connection.IsQueryValid(query))
                {
                    IResultObject results = connection.QueryProcessor.ExecuteQuery(query);

                    foreach (IResultObject wmiObj in results)
                    {
                        string nalPath= wmiObj["ServerNALPath"].StringValue;
                        // One server holds a row per package, so the Contains check keeps
                        // duplicates out; e.g. three packages on two servers give two entries.
                        if (!distributionpoints.Contains(nalPath))
                        { distributionpoints.Add(nalPath); }
                        collectionsCount++;
                    }
                }

            }
            catch
            {
                // DO NOT REPORT ON WQL ERRORS
            }
            return distributionpoints;

        }




        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())

            {
                try
                {
                    //get connection from provided input from another Connect SCCM activity
                    WqlConnectionManager connectionBase = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    string method = SelectedMethod.Get(context);
                    string packageID = PackageId.Get(context);
                    string packageName = PackageName.Get(context);
                    // The name is resolved only when the id is blank; the id always wins when set.
                    if (string.IsNullOrWhiteSpace(packageID))
                    {
                        if (string.IsNullOrWhiteSpace(packageName)) 
                        {
                            throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                        }

                       packageID = GetPackageIdByName(connectionBase, packageName);
                    }
                    // The site code comes from the resolved id, so a name lookup must finish
                    // first.
                    string siteCode = GetSiteCodeByPackageId(connectionBase, packageID);
                    string nalpath = NALPathQuery.Get(context);
                    // ToLower needs a non-null SelectedMethod; a null value throws here and is
                    // handled by the catch below.
                    if (method.ToLower() == "single distribution point")
                    {
                        refreshSCCMPackageAtDistributionPoint(connectionBase, packageID, siteCode, nalpath);
                    }
                    else if (method.ToLower() == "distribution point group")

                    {
                        refreshSCCMPackageAtDistributionPointGroup(connectionBase, packageID, nalpath);


                    }

                    else if (method.ToLower() == "all distribution points")
                    {
                        refreshSCCMPackageAtAllDistributionPoints(connectionBase, packageID);
                    }

                    // Counts distinct servers across the whole site, not just the ones refreshed
                    // by this run.
                    List<string> distributionPoints = NumberOfDistributedPoints(connectionBase);

                    OutputCount.Set(context,distributionPoints.Count);
                    // Reached only when no earlier step threw, so true means every step completed.
                    Output.Set(context,true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Succesfully refreshed!", context);
                        TrackData("Output", "Number of distributed points:" + distributionPoints.Count.ToString(), context);

                    }



                }
                catch (Exception ex)
                {
                    // Uses ex.ToString rather than ex.Message, so the tracked text includes the
                    // exception type and stack trace.
                    string message = "An error has occurred. The error is \"" + ex.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                    TrackData("", message, context);

                    // Otherwise the error is only tracked, and both outputs stay unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(message); }

                }
            }

        }

    }
}
