/*
 * Workflow activity that creates one SCCM software update deployment package. Execute converts the
 * connection argument into a WqlConnectionManager and passes the four package arguments to
 * CreateSUMDeploymentPackage. That method builds an SMS_SoftwareUpdatesPackage instance, fills
 * Name, Description, PkgSourceFlag and PkgSourcePath, and saves it with Put. On success Output
 * becomes "true" and the connection is closed; on failure the error is tracked and rethrown only
 * if StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Management;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Activities.Presentation.PropertyEditing;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    [CustomDescription("Creates a new deployment package Software via SCCM")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    [DisplayName("Create Software Update Deployment Package")]
    public sealed class InstallSoftware : RALVIDORActivityBase
    {
        public InstallSoftware()
        {
        }

        #region "Input Parameters"

        /// <summary>
        /// The object from the connect activity; it is resolved through
        /// Utils.PersistanceConnectionCheck and passed again to Utils.CloseConnection at the end.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> connection { get; set; }

        #endregion "Input Parameters"

        #region "Output Parameters"

        /// <summary>
        /// Only ever set to the string "true"; when an error is handled without rethrowing, it
        /// stays unset.
        /// </summary>
        [Category("Read-Only Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]

        public OutArgument<string> Output
        { get; set; }

        #endregion "Output Parameters"

        #region "Activity Specific Properties"

        /// <summary>
        /// Copied unchanged into the package's Name property.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Package Name")]
        [Description("Enter the new package name e.g. C:\\\\MyNewSourcePackage")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> NewPackageName { get; set; }

        /// <summary>
        /// Copied unchanged into the package's Description property.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Package Description")]
        [Description("Enter the new package description e.g. My new package description")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> NewPackageDescription { get; set; }

        /// <summary>
        /// No range check happens here; the integer goes straight to PkgSourceFlag.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Package Source Flag")]
        [Description("Enter the new package source flag e.g. 2")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<int> NewPackageSourceFlag { get; set; }

        /// <summary>
        /// Stored in PkgSourcePath exactly as given; nothing here checks that the path exists.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("New Package Source Path")]
        [Description("Enter the package source path e.g. C:\\\\MyNewSourcePackage")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> NewPackageSourcePath { get; set; }

        /// <summary>
        /// Public, so it can also be called with a manager that is already open. It returns
        /// nothing; success is signalled only by returning without an exception.
        /// </summary>
        public void CreateSUMDeploymentPackage(WqlConnectionManager connection, string newPackageName, string newPackageDescription, int newPackageSourceFlag, string newPackageSourcePath)
        {
            try
            {
                // Values are assigned to this instance first and are sent together by the Put call
                // below.
                IResultObject instance = connection.CreateInstance("SMS_SoftwareUpdatesPackage");
                instance["Name"].StringValue = newPackageName;
                instance["Description"].StringValue = newPackageDescription;
                instance["PkgSourceFlag"].IntegerValue = newPackageSourceFlag;
                instance["PkgSourcePath"].StringValue = newPackageSourcePath;

                // Save the details of the new SUM Deployment package.
                instance.Put();
                // Console output is separate from workflow tracking; Execute records its own
                // TrackData entry after this returns.
                Console.WriteLine("Created the new SUM Deployment Package: " + newPackageName);
            }
            catch (SmsException e)
            {
                // Only SmsException is handled here; any other exception type propagates to
                // Execute unchanged.
                Console.WriteLine("Failed to create the SUM Deployment Package. Error: " + e.Message);
                // The new exception carries the Details text as its message but not the original
                // as inner exception, so Execute's inner-exception branch adds nothing for this
                // case.
                throw new Exception(e.Details);
            }
        }

        #endregion "Activity Specific Properties"

        /// <summary>
        /// Does nothing unless Enabled holds the text of YesNo.Yes; no package is created and
        /// Output stays unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }
            try
            {
                WqlConnectionManager conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                // Each argument is read from the context and passed unchanged, in the same order
                // as the helper's parameters.
                CreateSUMDeploymentPackage(conn,NewPackageName.Get(context), NewPackageDescription.Get(context), NewPackageSourceFlag.Get(context), NewPackageSourcePath.Get(context));

               

                // Set only after Put succeeded, because any exception from the helper skips this
                // line.
                Output.Set(context, "true");

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    // With TrackOutputs set to Yes, one fixed text is tracked rather than the
                    // package name.
                    TrackData("Output", "Software installed", context);
                }

                // Runs only on the success path; an exception above skips it.
                Classes.Utils.CloseConnection(connection.Get(context), conn);
            }
            catch (Exception ex)
            {
                // Includes the inner exception's full ToString, stack trace included, when one is
                // present.
                string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                // Tracked with an empty key, then rethrown only when StopOnError is Yes; otherwise
                // the activity ends normally.
                this.TrackData("", message, context);
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(message);
                }
            }
        }
    }
}
