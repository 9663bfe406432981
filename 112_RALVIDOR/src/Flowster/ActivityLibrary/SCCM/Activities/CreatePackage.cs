/*
 * Creates an SMS_Package instance on an SCCM site from workflow arguments, then reports the new
 * package id, the site's total package count and a success flag as out arguments. Execute turns
 * the connection argument into a WqlConnectionManager and reads the four inputs. It then calls
 * CreateNewPackage, which saves the instance and writes OutputPackageId, followed by
 * CountPackages, which enumerates every SMS_Package. Output and OutputCount are set only after
 * both calls return, so a failure leaves them unset; the failure is reported through TrackData and
 * rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    using System;
    using System.Activities;
    using System.Windows;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System.Windows.Controls;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System.Activities.Presentation.PropertyEditing;
    using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
    using Microsoft.ConfigurationManagement.ManagementProvider;
    using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
    using System.Management;

    [DisplayName("Create Package")]
    [CustomDescription("Creates a new sccm package")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class CreatePackage : RALVIDORActivityBase
    {
        /// <summary>
        /// Designer defaults are source flag 1 (no source files) and a sample UNC path, both
        /// assigned as literal InArgument values that a workflow can override.
        /// </summary>
        public CreatePackage()
        {
            this.SourceFlag = 1;
            this.SourcePath = @"\\PATH\To\Package_Source";
        }


        #region parameters

        #region [In]
        /// <summary>
        /// Typed as object so it can accept whatever the connect activity produced; Execute passes
        /// it both to Utils.PersistanceConnectionCheck and, at the end, to Utils.CloseConnection.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the package name e.g. 'MyPackage'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the package description e.g. 'MyPackageDescription'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PackageDescription { get; set; }

        /// <summary>
        /// Written unchanged into PkgSourceFlag; nothing here checks it against the 0 to 4 range
        /// listed in the description.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Source Flag")]
        [Description("Enter the package source flag, Enter the package source flag. Valid values are:\r\n"
        + @" 0 - STORAGE_NEEDS_SPECIFYING. The user specifies the source file storage" + "\r\n"
        + @" 1 - STORAGE_NO_SOURCE. The program does not use source files" + "\r\n"
        + @" 2 - STORAGE_DIRECT. Take source files directly from the source without compression. Use this flag when the source files are located on the local server or when a Universal Naming Convention (UNC) path has been specified to a persistent storage location" + "\r\n"
        + @" 3 - STORAGE_COMPRESS. Compress the source files and copy them to the site server. Use this flag when the package source files are coming from a CD or a nonpersistent medium" + "\r\n"
        + @" 4 - STORAGE_LOCAL. Take source files from a local source")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Int32> SourceFlag { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Source Path")]
        [Description(@"Enter the package path flag e.g. '\\\\PATH\\To\\Package_Source'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> SourcePath { get; set; }

        #endregion

        #region [Out]

        [Category("Read-Only Output")]
        [DisplayName("Output Count")]
        [Description("Outputs the number of packages")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Int32> OutputCount
        { get; set; }

        /// <summary>
        /// Set inside CreateNewPackage rather than in Execute, and read back from the context by
        /// Execute when tracking.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Package Id")]
        [Description("Outputs the new created package Id")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputPackageId
        { get; set; }

        /// <summary>
        /// Only ever set to true, after creation and counting succeed; on an error this activity
        /// leaves it untouched.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output  //in order to avoid mistakes
        { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Builds a new SMS_Package object, fills its name, description, source flag and path, and
        /// saves it with Put. The Get call must come between Put and reading PackageId, because it
        /// reloads the object so the id assigned by the site is present.
        /// </summary>
        public void CreateNewPackage(WqlConnectionManager connection, NativeActivityContext context, string newPackageName, string newPackageDescription, int sourceFlag, string sourcePath)
        {
            try
            {
                IResultObject ro = connection.CreateInstance("SMS_Package");

                ro["Name"].StringValue = newPackageName;

                ro["Description"].StringValue = newPackageDescription;
                ro["PkgSourceFlag"].IntegerValue = sourceFlag;
                ro["PkgSourcePath"].StringValue = sourcePath;
                ro.Put();     // Save the object to the SCCM site database.
                ro.Get();                  // Retrieve all properties set after saving.
                OutputPackageId.Set(context, ro["PackageId"].StringValue);
            }
            catch (SmsException ex)
            {
                // The failure is written to the console and rethrown unchanged, so Execute's
                // general handler still tracks it and applies StopOnError.
                Console.WriteLine("Failed to create package. Error: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Counts every package on the site, including the one just created, by enumerating the
        /// whole query result; it returns 0 when IsQueryValid rejects the query. For example, a
        /// site holding 4 packages before this run yields 5.
        /// </summary>
        private int CountPackages(WqlConnectionManager connection)
        {
            string query = "select * from SMS_Package";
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
            // Enabled holds the enum name as a string; for any value other than Yes, the activity
            // does nothing and sets no outputs.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager _connection = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));
                    //in order to use previously used persistence connection get value
                    //and try to connect to it, else connect again to a new connection


                    string newPackageName = this.PackageName.Get(context);
                    string newPackageDescription = this.PackageDescription.Get(context);
                    int sourceFlag = this.SourceFlag.Get(context);
                    string sourcePath = this.SourcePath.Get(context);

                    CreateNewPackage(_connection, context, newPackageName, newPackageDescription, sourceFlag, sourcePath);

                    var count = CountPackages(_connection);
                    Output.Set(context, true);
                    OutputCount.Set(context, count);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData(@"Output", @"Packages Count: " + count, context);
                        // Reads back the id that CreateNewPackage stored in this same context.
                        TrackData(@"Output", @"The new pacakge id:" + OutputPackageId.Get(context), context);
                    }
                    //close persistance connection
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(this.connection.Get(context), _connection);
                }
                catch (Exception ex)
                {
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended in full through ToString, which includes its
                    // type and stack trace as well as its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errMsg, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues with the outputs unset. Otherwise a new Exception carrying the
                    // composed text is thrown, replacing the original exception type.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errMsg);
                }
            }
        }

        #endregion
    }
}
