/*
 * Adds an SMS_Program to an existing SCCM package from workflow arguments and reports whether the
 * save worked and how many programs the site holds. Execute resolves the connection and picks the
 * target package id, either taken directly from PackageID or looked up by name through
 * GetPackageIdByName. It then passes the program fields to CreateNewProgram. CreateNewProgram
 * reports failure by returning false rather than throwing, so Execute still counts programs and
 * sets Output to false. Errors raised earlier, such as no package being found, go to the handler
 * that tracks the message and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    using System;
    using System.Activities;
    using System.Windows;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections.Generic;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System.Windows.Controls;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
    using System.Management;

    [DisplayName("Create Program")]
    [CustomDescription("Creates a new program")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class CreateProgram : RALVIDORActivityBase
    {
        /// <summary>
        /// The defaults are a 60-minute max runtime and a sample package id. Because PackageID wins
        /// over PackageName in Execute, a workflow that wants lookup by name must clear PackageID.
        /// </summary>
        public CreateProgram()
        {
            this.ProgramMaxRuntime = 60;
            this.PackageID = @"RALVIDOR0001";
        }


        #region parameters

        #region [In]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Not marked required, since Execute accepts either this or PackageName and fails only
        /// when both are blank or whitespace.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the package Id (in order to get a list of packages ids, use 'Get Packages' activity). E.g. 'RALVIDOR0001'. This parameter takes precedence over the 'Package Name'")]
        [ShowDropDown(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageID { get; set; }

        /// <summary>
        /// Resolved through GetPackageIdByName, which takes the first matching row.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Package Name")]
        [Description("Enter the package name (in order to get package names, use 'Get Packages' activity) e.g. 'SCCMPackage'. In case of multiple packages with the same name, the first will be retrieved")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the new program name e.g. 'MyProgram'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ProgramName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Comment")]
        [Description("Enter the new program comment e.g. 'My Program Comment'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ProgramComment { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Command Line")]
        [Description("Enter the new program command line e.g. 'My Program Command Line'")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ProgramCommandLine { get; set; }

        /// <summary>
        /// Stored unchanged in the program's Duration property; nothing here checks its range.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Max Runtime")]
        [Description("Enter the new program max runtime, in minutes, of the program execution on the client computer. Specify this value as a whole number greater than or equal to 0 (default) or empty (not recommended). If the property is empty, it sets the maximum allowed run time as 720 minutes (12 hours). E.g. '60'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> ProgramMaxRuntime { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Working Directory")]
        [Description("Enter the location from which the program runs. The default value is \".The working directory can be an absolute path on the client or a path relative to the distribution point folder that contains the package. If a working directory is not specified, the default distribution point folder is used")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> WorkingDirectory { get; set; }



        #endregion

        #region [Out]

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of programs")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputCount
        { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output  //in order to avoid mistakes
        { get; set; }


        #endregion

        #endregion

        private Dictionary<string, int> _folderTypes = new Dictionary<string, int>();

        /// <summary>
        /// Finds a package id by exact name with a WQL query. Backslashes are doubled and single
        /// quotes are escaped so that the name stays inside the quoted literal; for example,
        /// O'Neil\Tools becomes O\'Neil\\Tools. It returns the PackageID of the first row
        /// enumerated, or an empty string when nothing matches, which Execute turns into a "No
        /// package found" error.
        /// </summary>
        private string GetPackageIdByName(WqlConnectionManager connection, string name)
        {
            //get package id by its name
            string escapedName = (name ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            foreach (IResultObject ro in connection.QueryProcessor.ExecuteQuery("Select * from SMS_Package where Name='" + escapedName + "'"))
            {
                return ro["PackageID"].StringValue;
            }
            return string.Empty;
        }


        /// <summary>
        /// Creates the SMS_Program under packageId, fills its fields and saves it with Put, then
        /// reloads it with Get. Any exception from creating, filling or saving is swallowed and
        /// becomes false, so the caller gets no error text; true means both Put and Get returned.
        /// </summary>
        public bool CreateNewProgram(WqlConnectionManager connection, string packageId, string programName, string programComment, int maxRuntime, string workingDirectory, string commandLine)
        {
            try
            {
                IResultObject ro = connection.CreateInstance("SMS_Program");

                ro["PackageID"].StringValue = packageId;
                ro["ProgramName"].StringValue = programName;
                ro["Comment"].StringValue = programComment;
                ro["Duration"].IntegerValue = maxRuntime;
                ro["WorkingDirectory"].StringValue = workingDirectory;
                ro["CommandLine"].StringValue = commandLine;
                ro.Put();     // Save the object to the SCCM site database.
                ro.Get();
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Counts every program on the site across all packages, not only those of the target
        /// package; it returns 0 when IsQueryValid rejects the query.
        /// </summary>
        private int ProgramsCount(WqlConnectionManager connection)
        {
            string query = "select * from SMS_Program";
            int result = 0;
            if (connection.IsQueryValid(query))
            {
                foreach (IResultObject ro in connection.QueryProcessor.ExecuteQuery(query))
                {
                    result++;
                }
            }
            return result;
        }

        #region logic

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager _connection = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    string packageId = this.PackageID.Get(context);
                    string packageName = this.PackageName.Get(context);

                    // The package id takes precedence, and the name is consulted only when the id
                    // is blank or whitespace. For example, PackageID 'ABC00012' with PackageName
                    // 'Tools' uses ABC00012 and never queries by name.
                    if (string.IsNullOrWhiteSpace(packageId))
                    {
                        if (string.IsNullOrWhiteSpace(packageName)) { throw (new Exception("Please set the 'Package Id' or the 'Package Name'")); }

                        packageId = this.GetPackageIdByName(_connection, packageName);
                        if (string.IsNullOrWhiteSpace(packageId))
                        {
                            throw (new Exception("No package found"));
                        }
                    }

                    // Optional text arguments fall back to empty strings, so the StringValue
                    // assignments in CreateNewProgram never receive null.
                    string programName = this.ProgramName.Get(context) ?? "";

                    string programComment = this.ProgramComment.Get(context) ?? "";

                    int maxRuntime = this.ProgramMaxRuntime.Get(context);

                    string workingDirectory = this.WorkingDirectory.Get(context) ?? "";

                    string commandLine = this.ProgramCommandLine.Get(context) ?? "";

                    // A false result does not throw; the count below is still taken and Output is
                    // set to false.
                    bool successed = CreateNewProgram(_connection, packageId, programName, programComment, maxRuntime, workingDirectory, commandLine);
                    var count = ProgramsCount(_connection);
                    Output.Set(context, successed);
                    OutputCount.Set(context, count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(@"Output", @"Programs Count: " + count, context);
                        // The creation message is tracked only when CreateNewProgram returned
                        // true, while the count is tracked either way.
                        if (successed) { TrackData(@"Output", @"Program created", context); }
                    }
                    //close persistance connection
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(this.connection.Get(context), _connection);

                }
                catch (Exception ex)
                {
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // As in package creation, the inner exception's full ToString text, stack
                    // trace included, is appended to the tracked message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);
                    // Without StopOnError set to Yes, the error is only tracked and no outputs are
                    // set; otherwise a plain Exception with the composed text replaces the
                    // original one.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errMsg);

                }
            }
        }

        #endregion
    }

}
