/*
 * Workflow activity that sets one named property of an SCCM boot image package to a string value,
 * using an existing WQL connection. Execute resolves the connection argument and counts all
 * SMS_BootImagePackage instances. It then calls ModifyBootImage, which finds the package by Id or,
 * if no Id is given, by name through GetPackageIdByName, then writes the property and saves it
 * with Put. Both lookups pass user text through EscapeWqlString before placing it in WQL. Results
 * go to Output and OutputCount, and any exception becomes a tracked message that is rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Enabled, TrackOutputs, StopOnError and TrackData are not declared here and come from
    /// RALVIDORActivityBase; the switches are compared to the exact string "Yes".
    /// </summary>
    [DisplayName("Modify Boot Image Package")]
    [CustomDescription("Modifies properties values for a boot image package")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof (InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class ModifyBootImagePackage : RALVIDORActivityBase
    {
        public ModifyBootImagePackage()
        {
        }

        #region Parameters

        /// <summary>
        /// Passed through Utils.PersistanceConnectionCheck to get the WqlConnectionManager used by
        /// every query; the same raw value is later given to Utils.CloseConnection together with
        /// that manager.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }


        /// <summary>
        /// Used whenever it is not null, empty or whitespace; PackageName is then ignored and no
        /// name lookup runs.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id (In order to get a list of package ids, use 'Get Boot Image Packages' activity). e.g 'FMP1001'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Read only when PackageId is blank; the first match of the name query supplies the Id,
        /// and no match makes ModifyBootImage throw.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (In order to get a list of package names, use 'Get Boot Image Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Must be a key of the fetched instance's PropertyList or ModifyBootImage throws; the
        /// names in the description are not checked by this code.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Property Name")]
        [Description(
            "Enter the property name of the boot image package, you can choose from the following list(if they are available): ActionInProgress, BaseBoardProductID,  Description, DriveManufacturer, DriverModel, DriverOSVersion, DriverPkgVersion, Duration, Language, ObjectPath, PackageType, PkgSourceFlag, Priority, ShareName, ShareType, SourceVersion, Version"
            )]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> PropertyName { get; set; }

        /// <summary>
        /// Assigned as a string through ObjectValue, whatever the target property's type.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Property Value")]
        [Description("Enter the property value for the boot image package")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsFromValueEditor), typeof (DialogPropertyValueEditor))]
        public InArgument<string> PropertyValue { get; set; }

        #endregion

        #region Outputs

        /// <summary>
        /// Counts every boot image package on the site, not just the changed one, and is taken
        /// before the change; it is 0 when the count query is not valid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Set to true after a successful save; when an error is caught and StopOnError is not Yes,
        /// this run never sets it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof (ComboArgsForOutArgumentEditor), typeof (DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        /// <summary>
        /// Escapes text for a single-quoted WQL literal. Backslashes are doubled first so the
        /// backslash added before each quote is not doubled again: a'b becomes a\'b and a\b becomes
        /// a\\b. Null becomes an empty string, which gives Name='' in the query.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            if (value == null)
                return string.Empty;

            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first row the query yields, or an empty string when nothing
        /// matches. When names are duplicated, the provider's row order decides which one is used.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            IResultObject packages = connection.QueryProcessor.ExecuteQuery($"Select * from SMS_BootImagePackage where Name='{EscapeWqlString(name)}'");
            foreach (IResultObject p in packages)
            {
                return p["PackageID"].StringValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true or throws, and never returns false. It resolves the package from PackageId,
        /// or from PackageName when the Id is blank, and throws if both are blank or the name
        /// matches nothing. It then fetches the instance by key path, changes it in memory, writes
        /// it with Put and reloads it with Get.
        /// </summary>
        public bool ModifyBootImage(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                string packageId = PackageId.Get(context);
                string packageName = PackageName.Get(context);

                if (string.IsNullOrWhiteSpace(packageId))
                {
                    if (string.IsNullOrWhiteSpace(packageName))
                    {
                        throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                    }
                    else
                        packageId = GetPackageIdByName(connection, packageName);

                    if (string.IsNullOrWhiteSpace(packageId))
                    {
                        throw new Exception("The boot image package could not be found");
                    }
                }

                // The Id, whether typed by the user or found by name, is escaped again before it
                // goes into the object path.
                IResultObject newBootPackage = connection.GetInstance($"SMS_BootImagePackage.PackageId='{EscapeWqlString(packageId)}'");

                Dictionary<string, string> prop = newBootPackage.PropertyList;

                string propName = PropertyName.Get(context);
                string propValue = PropertyValue.Get(context);

                // An unknown property name is rejected before any write, so nothing is saved for
                // it.
                if (prop.ContainsKey(propName))
                {
                    newBootPackage[propName].ObjectValue = propValue;
                    // Put sends the change to the server, and Get then reloads the instance so it
                    // holds the saved state.
                    newBootPackage.Put();
                    newBootPackage.Get();

                    return true;
                }
                else
                    throw new Exception($"The property {propName} does not exist");
            }
            catch (SmsException e)
            {
                // Only SmsException is written to the console here; it and every other exception
                // still reach Execute's catch.
                Console.WriteLine("Failed to create package. Error: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Counts by enumerating every returned row; an invalid query yields 0 instead of an error.
        /// </summary>
        private int CountPackages(WqlConnectionManager connection)
        {
            string query = "select * from SMS_BootImagePackage";
            int count = 0;

            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject o in connection.QueryProcessor.ExecuteQuery(query))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Does nothing unless Enabled is Yes. The package count is taken before the change, and
        /// both outputs are set only after ModifyBootImage returns.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager c;

                    c = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    int packageCount = CountPackages(c);

                    bool result = ModifyBootImage(c, context);

                    Output.Set(context, result);
                    OutputCount.Set(context, packageCount);

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Boot Image Packages Count: " + packageCount, context);
                        if (result)
                        {
                            TrackData("Output", "Boot Image Packages Modified", context);
                        }
                        else
                        {
                            TrackData("Output", "Boot Image Packages failed to be modified", context);
                        }
                    }

                    // Reached only when no earlier step threw; an exception jumps straight to the
                    // catch below.
                    Classes.Utils.CloseConnection(connection.Get(context), c);
                }
                catch (Exception e)
                {
                    // Builds one message from the exception and, when present and non-empty, the
                    // full ToString text of its inner exception.
                    string strErr = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                    if
                    (
                        e.InnerException != null
                        && e.InnerException.ToString().Length > 0
                    )
                        strErr = strErr + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", strErr, context);

                    // If StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on with outputs unset; otherwise a new Exception carrying the combined text
                    // is thrown.
                    if
                    (
                        StopOnError == YesNo.Yes.ToString()
                    )
                        throw new Exception(strErr);
                }
            }
        }
    }
}
