/*
 * Asks a Configuration Manager site to refresh the source files of one package, as a workflow
 * activity. Execute turns the connection produced by an earlier connect activity into a
 * WqlConnectionManager. It resolves the package from its id or, when the id is blank, from the
 * first package whose name matches. It then invokes RefreshPkgSource on that SMS_Package instance.
 * Afterwards it counts every SMS_Package row on the site, writes that count to Output and, when
 * tracking is on, reports the refresh return code. Errors become one tracked message and are
 * rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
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
    /// <summary>
    /// The activity keeps no state of its own between runs; every input is read through the
    /// NativeActivityContext on each execution.
    /// </summary>
    [DisplayName("Refresh Package Source")]
    [CustomDescription("Refreshes the specified package source")]

    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]

    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]

    public sealed class RefreshPackageSource : RALVIDORActivityBase
    {

        public RefreshPackageSource()
        {
        }



        /// <summary>
        /// Typed as object so it can take whatever the connect activity outputs;
        /// Utils.PersistanceConnectionCheck turns it into a WqlConnectionManager at run time.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Connection"), Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// When this holds non-blank text, it is used as the id directly and PackageName is never
        /// read into a query.
        /// </summary>
        [DefaultValue(""), Category("Parameters"), DisplayName("Package Id"), Description("Enter the package Id (In order to get a list of all package ids, please use 'Get Packages' activity) e.g.'FMP1001'. This parameter takes precedence over the 'Package Name'"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        [DefaultValue(""), Category("Parameters"), DisplayName("Package Name"), Description("Enter the package name (in order to get package names, use 'Get Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Receives the total number of SMS_Package instances on the site, not the number of
        /// packages refreshed.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output Count"), Description("Outputs the number of packages"), ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }


        /// <summary>
        /// Doubles backslashes first, then escapes single quotes, so the value can sit inside a
        /// single-quoted WQL literal; e.g. O'Brien\x becomes O\'Brien\\x. Escaping quotes first
        /// would have the added backslash doubled again. Null passes through as null.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {

            // Matches the Name exactly; when several packages share a name, the provider's first
            // row wins.
            IResultObject list = connection.QueryProcessor.ExecuteQuery("Select * from SMS_Package where Name='" + EscapeWqlString(name) + "'");

            foreach (IResultObject appNames in list)
            {
                // Returning inside the loop yields only the first result.
                return appNames["PackageID"].StringValue;
            }

            // An empty string means no match, which RequestRefreshPackageSource turns into a
            // not-found error.
            return string.Empty;
        }




        /// <summary>
        /// Returns the ReturnValue of RefreshPkgSource; Execute treats 0 as success and any other
        /// value as a failure code.
        /// </summary>
        private int RequestRefreshPackageSource(WqlConnectionManager connection, string packageId, string packageName)
        {
            try
            {
                // find the package id by using Name
                if (string.IsNullOrWhiteSpace(packageId))
                {
                    // With neither an id nor a name there is nothing to look up, so it stops
                    // before any query runs.
                    if (string.IsNullOrWhiteSpace(packageName)) throw new Exception("Please set the 'Package Id' or the 'Package Name'");

                    packageId = GetPackageIdByName(connection, packageName);

                    if (string.IsNullOrWhiteSpace(packageId)) throw new Exception("The package could not be found");

                }

                // Builds an object path such as SMS_Package.PackageID='FMP1001', which GetInstance
                // uses to load that single instance.
                string where = string.Format("SMS_Package.PackageID='{0}'", EscapeWqlString(packageId));
                IResultObject resultObject = connection.GetInstance(where);
                // The method takes no input parameters; the returned out-parameters object carries
                // ReturnValue.
                var resultt = resultObject.ExecuteMethod("RefreshPkgSource", null);
                return resultt["ReturnValue"].IntegerValue;
            }
            catch (Exception ex)
            {
                // Hands the exception to Execute, whose catch turns it into the tracked message.
                throw ex;
            }


        }



        /// <summary>
        /// Counts SMS_Package instances by enumerating the query result; on any error it returns
        /// the count reached so far, which is 0 if the query fails before enumeration.
        /// </summary>
        private int NumberOfPackages(WqlConnectionManager connection)
        {
            // count the packages on the site
            int collectionsCount = 0;
            try


            {

                string query;
                query = "select * from SMS_Package";

                // An invalid query skips the enumeration, leaving the count at 0.
                if (connection.IsQueryValid(query))
                {
                    IResultObject results = connection.QueryProcessor.ExecuteQuery(query);

                    foreach (IResultObject wmiObj in results)

                        try
                        {
                            collectionsCount++;
                        }
                        catch
                        {
                            // DO NOT REPORT ON WQL ERRORS
                        }
                }

            }
            catch
            {
                // DO NOT REPORT ON WQL ERRORS
            }
            return collectionsCount;

        }



        /// <summary>
        /// Does nothing unless Enabled is Yes. The steps run in this order: refresh, count, set
        /// Output, track, close. CloseConnection runs only when every earlier step succeeded.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {


                    //get connection from provided input from another Connect SCCM activity
                    WqlConnectionManager wqlConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // request the package source refresh
                    int results =  RequestRefreshPackageSource(wqlConnection,PackageId.Get(context),PackageName.Get(context));

                    // get the number of packages
                    int packagesCount = NumberOfPackages(wqlConnection);

                    //set the OutArgument parameter

                    Output.Set(context,packagesCount);


                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {


                        // A zero return code counts as success, and only then is the package count
                        // tracked as well.
                        if (results == 0)
                        {
                            TrackData("Output", "Succesfully refreshed!", context);
                            TrackData("Output", "Number of packages:" + packagesCount.ToString(), context);
                        }
                        else
                        {
                            TrackData("Output", "Failed to refresh with code:" + results.ToString(), context);
                        }






                    }

                    Classes.Utils.CloseConnection(connection.Get(context), wqlConnection);


                }
                catch (Exception ex)
                {
                    // Uses only ex.Message; the inner exception's full text is appended when it is
                    // present.
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // Otherwise the error is only tracked and the workflow goes on; Output stays
                    // unset if the failure came before it was written.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }




        }
    }
}
