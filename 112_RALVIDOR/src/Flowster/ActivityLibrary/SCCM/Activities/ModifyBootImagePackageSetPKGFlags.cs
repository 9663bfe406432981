/*
 * Workflow activity that overwrites the PkgFlags value of an SCCM boot image package with a bit
 * mask built from six True/False arguments. The constructor fills a table that maps each flag name
 * to its bit and sets every flag argument to "False" by default. Execute resolves the connection
 * and counts all SMS_BootImagePackage instances. ModifyBootImage then finds the package by Id or
 * by name, ORs in the bit for each flag set to true, writes the mask and saves it. Output and
 * OutputCount report the outcome, and errors are tracked and rethrown only when StopOnError is
 * Yes.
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
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Enabled, TrackOutputs, StopOnError and TrackData are not declared here and come from
    /// RALVIDORActivityBase; the switches are compared to the exact string "Yes".
    /// </summary>
    [DisplayName("Modify Boot Image Package PKG Flags")]
    [CustomDescription("Modifies boot image PKG(Package) Flags")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class ModifyBootImagePackageSetPKGFlags : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps each flag name to its bit in PkgFlags. ModifyBootImage looks entries up by these
        /// exact keys, so renaming a key on only one side raises KeyNotFoundException. Each value
        /// is a distinct single bit, so OR-ing any of them never overlaps.
        /// </summary>
        private Dictionary<String, UInt32> _packageFlagTypes = new Dictionary<String, UInt32>();

        /// <summary>
        /// The table is filled per instance, so each activity has its own copy. Each flag argument
        /// starts as the literal "False", so a flag the user leaves alone clears its bit and does
        /// not give Get a null.
        /// </summary>
        public ModifyBootImagePackageSetPKGFlags()
        {
            _packageFlagTypes.Add("DO_NOT_DOWNLOAD", 0x01000000);
            _packageFlagTypes.Add("PERSIST_IN_CACHE", 0x02000000);
            _packageFlagTypes.Add("USE_BINARY_DELTA_REP", 0x04000000);
            _packageFlagTypes.Add("NO_PACKAGE", 0x10000000);
            _packageFlagTypes.Add("USE_SPECIAL_MIF", 0x20000000);
            _packageFlagTypes.Add("DISTRIBUTE_ON_DEMAND", 0x40000000);

            DoNotDownload = TrueFalse.False.ToString();
            PersistInCache = TrueFalse.False.ToString();
            UseBinaryDeltaRep = TrueFalse.False.ToString();
            NoPackage = TrueFalse.False.ToString();
            UseSpecialMif = TrueFalse.False.ToString();
            DistributeOnDemand = TrueFalse.False.ToString();
        }

        #region Parameters

        /// <summary>
        /// Passed through Utils.PersistanceConnectionCheck to get the WqlConnectionManager, and
        /// given unchanged to Utils.CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Used whenever it is not null, empty or whitespace; PackageName is then ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id (In order to get a list of package ids, use 'Get Boot Image Packages' activity). e.g 'FMP1001'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Read only when PackageId is blank; the first row of the name query supplies the Id, and
        /// no match makes ModifyBootImage throw.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (In order to get a list of package ids, use 'Get Boot Image Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        /// <summary>
        /// Compared to "True" without regard to case, so "true" and "TRUE" set the bit, while any
        /// other text, including "Yes", leaves it off. A null value fails in ToLower and ends up in
        /// Execute's catch. The other five flag arguments follow the same rule.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("DO_NOT_DOWNLOAD")]
        [Description("Set DO_NOT_DOWNLOAD flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> DoNotDownload { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("PERSIST_IN_CACHE")]
        [Description("Set PERSIST_IN_CACHE flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> PersistInCache { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("USE_BINARY_DELTA_REP")]
        [Description("Set USE_BINARY_DELTA_REP flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> UseBinaryDeltaRep { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("NO_PACKAGE")]
        [Description("Set NO_PACKAGE flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> NoPackage { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("USE_SPECIAL_MIF")]
        [Description("Set USE_SPECIAL_MIF flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> UseSpecialMif { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Package Flags")]
        [DisplayName("DISTRIBUTE_ON_DEMAND")]
        [Description("Set DISTRIBUTE_ON_DEMAND flag")]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseEditor), typeof(PropertyValueEditor))]
        public InArgument<string> DistributeOnDemand { get; set; }

        #endregion Parameters

        #region Outputs

        /// <summary>
        /// Counts every boot image package on the site, taken before the change, not only the
        /// modified one; it is 0 when the count query is not valid.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Set to true after a successful save; it is left unset when an error is caught and
        /// StopOnError is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion Outputs

        /// <summary>
        /// Returns true or throws, and never returns false. The mask starts at 0 and is assigned
        /// whole, so after the save PkgFlags holds only the bits chosen here, and any bit set on
        /// the package before, whether in this table or not, is cleared.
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

                // Fetches the instance by key path, with the Id escaped again whether it came from
                // the user or from the name lookup.
                IResultObject newBootPackage = connection.GetInstance($"SMS_BootImagePackage.PackageId='{EscapeWqlString(packageId)}'");

                // Example: with DoNotDownload and PersistInCache set to True and the rest False,
                // the mask is 0x01000000 | 0x02000000 = 0x03000000.
                uint packageFlags = 0;
                if (DoNotDownload.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["DO_NOT_DOWNLOAD"];

                if (PersistInCache.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["PERSIST_IN_CACHE"];

                if (UseBinaryDeltaRep.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["USE_BINARY_DELTA_REP"];

                if (NoPackage.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["NO_PACKAGE"];

                if (UseSpecialMif.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["USE_SPECIAL_MIF"];

                if (DistributeOnDemand.Get(context).ToLower() == TrueFalse.True.ToString().ToLower())
                    packageFlags = packageFlags | _packageFlagTypes["DISTRIBUTE_ON_DEMAND"];

                // All six bits together make 0x77000000, which is below 0x80000000, so the cast to
                // int never gives a negative number.
                newBootPackage["PkgFlags"].IntegerValue = (int) packageFlags;
                // Put sends the new mask to the server, and Get reloads the instance so it holds
                // the saved state.
                newBootPackage.Put(); 
                newBootPackage.Get();

                return true;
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
        /// Escapes text for a single-quoted WQL literal. Backslashes are doubled before quotes are
        /// escaped so the added backslash is not doubled: a'b becomes a\'b and a\b becomes a\\b.
        /// Null becomes an empty string.
        /// </summary>
        private static string EscapeWqlString(string value)
        {
            if (value == null)
                return string.Empty;

            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first row the query yields, or an empty string when nothing
        /// matches, which ModifyBootImage treats as not found.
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
        /// Does nothing unless Enabled is Yes. The count is taken before the flags are written, and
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
                        TrackData("Output", "Boot Image Packages Count: " + packageCount.ToString(), context);
                        if (result)
                        {
                            TrackData("Output", "Boot Image Package Flags Modified", context);
                        }
                        else
                        {
                            TrackData("Output", "Boot Image Package Flags failed to be modified", context);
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

                    // If StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with outputs unset; otherwise a new Exception carrying the
                    // combined text is thrown.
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
