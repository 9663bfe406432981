/*
 * Creates a driver package record over a WQL connection from four input values and reports success
 * as the string "true". Execute converts the connection input to a WqlConnectionManager and hands
 * the inputs to CreateSUMDeploymentPackage. That method fills a new SMS_DriverPackage instance and
 * saves it with Put. Execute then sets the output, optionally tracks it and closes the connection.
 * SMS failures are rewrapped with their details, then tracked as a message and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System.Drawing;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Workflow activity shown in the toolbox with the AddSCCM designer; all of its work happens in
    /// Execute.
    /// </summary>
    [DisplayName("Create Software Driver Package")]
    [CustomDescription("Creates a new software driver package")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddSCCM))]
    [ShowInToolbox(true)]
    public sealed class InstallDriverPackage : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallDriverPackage"/> class.
        /// </summary>
        public InstallDriverPackage()
            : base()
        {
        }

        #region Properties in this section appear in the Primary grid

        /// <summary>
        /// Accepts an untyped object; Execute passes it to PersistanceConnectionCheck to obtain the
        /// WqlConnectionManager, and later to CloseConnection together with that manager.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Only ever set to "true"; when a failure is tracked instead of thrown, it is left unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Package Name")]
        [Description("Enter the new package name e.g. C:\\\\MyNewSourcePackage")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewPackageName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Package Description")]
        [Description("Enter the new package description e.g. My new package description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewPackageDescription { get; set; }

        /// <summary>
        /// Stored in PkgSourceFlag as an integer; the accepted values are those listed on
        /// CreateSUMDeploymentPackage.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Package Source Flag")]
        [Description("Enter the new package source flag e.g. 2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<int> NewPackageSourceFlag { get; set; }

        /// <summary>
        /// Written to PkgSourcePath unchanged; no path check is made here.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Package Source Path")]
        [Description("Enter the package source path e.g. C:\\\\MyNewSourcePackage")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewPackageSourcePath { get; set; }

        /// <summary>
        /// Creates the SUM package.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="newPackageName">New name of the package.</param>
        /// <param name="newPackageDescription">New description of the package.</param>
        /// <param name="newPackageSourceFlag">New source flag of the package. 0 for Distribution Point share, 1 for UNC share or 2 for package that resides in an alternate location, specified by the Package Source Path property</param>
        /// <param name="newPackageSourcePath">New source path of the package.</param>
        public void CreateSUMDeploymentPackage(WqlConnectionManager connection, string newPackageName, string newPackageDescription, int newPackageSourceFlag, string newPackageSourcePath)
        {
            try
            {
                // CreateInstance only builds the object in memory; nothing is stored until Put.
                IResultObject newDeploymentPackage = connection.CreateInstance("SMS_DriverPackage");

                //Define object parameters
                newDeploymentPackage["Name"].StringValue = newPackageName;
                newDeploymentPackage["Description"].StringValue = newPackageDescription;
                newDeploymentPackage["PkgSourceFlag"].IntegerValue = newPackageSourceFlag;
                newDeploymentPackage["PkgSourcePath"].StringValue = newPackageSourcePath;
                // Put saves the new instance with the four properties set above; a failure here
                // surfaces as SmsException.
                newDeploymentPackage.Put();
                // Console output goes to the hosting process, not to workflow tracking.
                Console.WriteLine("Created the new SMS Driver Package: " + newPackageName);
            }
            catch (SmsException smsException)
            {
                Console.WriteLine("Failed to create the SMS Driver package. Error: " + smsException.Message);
                // Rewraps the error with the SMS Details text instead of Message, so the catch in
                // Execute reports those details as the error message; exceptions of other types
                // pass through unchanged.
                throw new Exception(smsException.Details);
            }
        }

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // The whole activity is skipped when Enabled is not the string form of YesNo.Yes.
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    WqlConnectionManager wqlConnection = RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // Arguments are read from the context here and passed as plain values, so the
                    // creation method does not touch the context.
                    CreateSUMDeploymentPackage(wqlConnection, NewPackageName.Get(context), NewPackageDescription.Get(context), NewPackageSourceFlag.Get(context), NewPackageSourcePath.Get(context));

                    // Set only after Put has returned without throwing.
                    Output.Set(context, "true");

                    if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A fixed message; the package name is not included.
                        this.TrackData("Output", "Software installed", context);
                    }
                    // Reached only when creation succeeded.
                    RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes.Utils.CloseConnection(connection.Get(context), wqlConnection);
                }
                catch (Exception e)
                {
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Inner exception text is appended only when it is present and non-empty.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    // Without StopOnError the failure is only tracked and the workflow continues
                    // with Output unset.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
