/*
 * Sets the PkgFlags value of one SCCM task sequence package from six true/false workflow
 * arguments. Execute first checks Enabled and turns the connection argument into a
 * WqlConnectionManager. It then counts all task sequence packages and calls ModifyTaskSeq.
 * ModifyTaskSeq finds the package by Id or, failing that, by Name through a WQL query, builds a
 * flag word from the constructor's name-to-bit table and writes it back with Put. Results go to
 * the Output and OutputCount arguments and, when TrackOutputs is Yes, to tracking. Any exception
 * is logged and then rethrown or swallowed according to StopOnError.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes; 

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [DisplayName("Modify Task Sequence Package PKG Flags")]
    [CustomDescription("Modifies task sequence PKG(Package) Flags")]
    [ActivityTreePath(@"Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [System.ComponentModel.Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class ModifyTaskSequencePackageSetPKGFlags 
    : RALVIDORActivityBase
    {
        /// <summary>
        /// Maps each flag name to its bit in PkgFlags. The constructor fills it once per instance
        /// and ModifyTaskSeq reads it by key, so a key spelled differently in either place throws
        /// KeyNotFoundException at run time. The six bits are all distinct, so they combine without
        /// overlap.
        /// </summary>
        Dictionary<string, uint> _packageFlagTypes = new Dictionary<string, uint>();

        #region Parameters

        /// <summary>
        /// Typed as object because it carries the output of the connect activity. Execute passes it
        /// to Utils.PersistanceConnectionCheck to get the WqlConnectionManager, and later passes it
        /// with that manager to Utils.CloseConnection.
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
        /// ModifyTaskSeq checks this first; PackageName is looked up only when this is null, empty
        /// or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the task sequence package Id (In order to get a list of package Ids, use 'Get Task Sequence Packages' activity). E.g. 'FMP00001'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }

        /// <summary>
        /// Used only when PackageId is blank; GetPackageIdByName returns the PackageID of the first
        /// row the query yields.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (in order to get package names, use 'Get TaskSequence Package' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageName { get; set; }

        #endregion

        #region Package Flags

        /// <summary>
        /// Each flag argument is a string compared case-insensitively with TrueFalse.True, so
        /// "TRUE" and "true" both set the bit and any other text, including an empty string, leaves
        /// it clear. A null value makes ToLower throw inside ModifyTaskSeq, and that exception
        /// reaches Execute's catch.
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

        #endregion

        #region Outputs

        /// <summary>
        /// Counts every task sequence package on the connection, not just the modified one, and the
        /// count is taken before the flags are written.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Output the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> OutputCount { get; set; }

        /// <summary>
        /// Set from ModifyTaskSeq's return value; if that call throws, neither output is set by
        /// this run.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion
      
        /// <summary>
        /// Fills the flag table and defaults every flag argument to the string form of
        /// TrueFalse.False, so a newly placed activity clears all six bits unless the designer
        /// changes them.
        /// </summary>
        public ModifyTaskSequencePackageSetPKGFlags()
        {
            _packageFlagTypes.Add("DO_NOT_DOWNLOAD", 0x01000000);
            _packageFlagTypes.Add("PERSIST_IN_CACHE", 0x02000000);
            _packageFlagTypes.Add("USE_BINARY_DELTA_REP", 0x04000000);
            _packageFlagTypes.Add("NO_PACKAGE", 0x10000000);
            _packageFlagTypes.Add("USE_SPECIAL_MIF", 0x20000000);
            _packageFlagTypes.Add("DISTRIBUTE_ON_DEMAND", 0x40000000);


            DoNotDownload = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
            PersistInCache = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
            UseBinaryDeltaRep = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
            NoPackage = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
            UseSpecialMif = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
            DistributeOnDemand = (InArgument<string>)RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.False.ToString();
        }

        /// <summary>
        /// Finds the target package, builds a new PkgFlags word from the six flag arguments and
        /// writes it to the provider. The word starts from zero rather than from the package's
        /// current PkgFlags, so this value replaces every bit on the server, including bits outside
        /// these six. Returns true after the write. An SmsException is written to the console and
        /// rethrown; other exceptions pass straight to Execute.
        /// </summary>
        public bool ModifyTaskSeq(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                var packageId = this.PackageId.Get(context);
                var packageName = this.PackageName.Get(context);

                if (string.IsNullOrWhiteSpace(packageId))
                {
                    if (string.IsNullOrWhiteSpace(packageName))
                    {
                        throw new Exception("Please set the 'Package Id' or the 'Package Name'");
                    }
                    else
                    {
                        // An empty string from the lookup means no package has that name, which
                        // the next check turns into an error.
                        packageId = GetPackageIdByName(connection, packageName);
                        if (string.IsNullOrWhiteSpace(packageId))
                        {
                            throw new Exception("The package could not be found");
                        }
                    }
                }

                // Builds a WMI object path keyed on PackageId. The id is escaped so a quote or
                // backslash in it cannot end the quoted key early.
                IResultObject iRes = connection.GetInstance("SMS_TaskSequencePackage.PackageId='" + EscapeWql(packageId) + "'");

                // Because packageFlags starts at 0 and each bit is XORed in at most once, XOR acts
                // as OR here. Example: with DO_NOT_DOWNLOAD and NO_PACKAGE true, 0x01000000 ^
                // 0x10000000 = 0x11000000.
                uint packageFlags = 0;
                if (this.DoNotDownload.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["DO_NOT_DOWNLOAD"];
                }
                if (this.PersistInCache.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["PERSIST_IN_CACHE"];
                }
                if (this.UseBinaryDeltaRep.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["USE_BINARY_DELTA_REP"];
                }
                if (this.NoPackage.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["NO_PACKAGE"];
                }
                if (this.UseSpecialMif.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["USE_SPECIAL_MIF"];
                }
                if (this.DistributeOnDemand.Get(context).ToLower() == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseEditor.TrueFalse.True.ToString().ToLower())
                {
                    packageFlags ^= _packageFlagTypes["DISTRIBUTE_ON_DEMAND"];
                }

                // All six bits together make 0x77000000, which is below 0x80000000, so the cast to
                // int keeps the value positive and unchanged.
                iRes["PkgFlags"].IntegerValue = (int)packageFlags;
                // Put sends the changed PkgFlags to the provider; Get then re-reads the instance.
                iRes.Put();
                iRes.Get();
                return true;
            }
            catch (SmsException ee)
            {
                Console.WriteLine("Failed to create package. Error: " + ee.Message);
                throw ee;
            }
        }

        /// <summary>
        /// Doubles backslashes before escaping quotes. In the other order, the backslash added
        /// before each quote would itself be doubled and leave the quote unescaped. Example: a'b\c
        /// becomes a\'b\\c. Null is returned as is.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Returns the PackageID of the first result enumerated, or an empty string when no package
        /// has that name. Among duplicate names, which one comes first depends on the order the
        /// provider returns.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            var iResults = connection.QueryProcessor.ExecuteQuery("Select * from SMS_TaskSequencePackage where Name='" + EscapeWql(name) + "'");
            foreach (IResultObject iResult in iResults)
            {
                return iResult["PackageID"].StringValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// Counts by enumerating every SMS_TaskSequencePackage instance; returns 0 when
        /// IsQueryValid rejects the query or nothing matches.
        /// </summary>
        private int CountPackages(WqlConnectionManager connection)
        {
            var queryString = "select * from SMS_TaskSequencePackage";
            var count = 0;

            if (connection.IsQueryValid(queryString))
            {
                var iResults = connection.QueryProcessor.ExecuteQuery(queryString);
                foreach (IResultObject iResult in iResults)
                {
                    count = count + 1;
                }
            }

            return count;
        }
        /// <summary>
        /// Does nothing unless Enabled equals the string form of YesNo.Yes. CountPackages runs
        /// before ModifyTaskSeq, so the count reflects the state before the write, and a counting
        /// failure stops the run before any flag changes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                return;

            #region Gather parameters

            try
            {
                // The returned manager serves every query and write in this run. The same
                // connection argument is handed back with it to CloseConnection at the end of the
                // try block.
                WqlConnectionManager mgr = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                int count = CountPackages(mgr);
                bool ret = ModifyTaskSeq(mgr, context);
                Output.Set(context, ret);
                OutputCount.Set(context, count);

                if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Output", "Task Sequence Packages Count: " + count.ToString(), context);
                    if(ret)
                    {
                        TrackData("Output", "Task Sequence Package Flags Modified", context);
                    }
                    else
                    {
                        TrackData("Output", "Task Sequence Package Flags failed to be modified", context);
                    }
                }

                Classes.Utils.CloseConnection(connection.Get(context), mgr);
            }
            catch (Exception e)
            {
                // Builds one message from the exception and, when present, the full text of its
                // inner exception. The message is tracked in every case. It is then rethrown as a
                // new Exception when StopOnError is Yes; otherwise the activity returns without
                // error.
                string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";

                //Get any additional details of the exception
                if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                {
                    message = message + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                }

                //Log the error
                TrackData("", message, context);

                //Throw exception or just return
                if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    throw new Exception(message);
                else
                    return;
            }

            #endregion
        }     
    }
}
