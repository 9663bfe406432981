/*
 * Deletes an SCCM driver package, identified by package ID, from the workflow. Execute resolves
 * the connection through Utils.PersistanceConnectionCheck and passes it with the package ID to
 * DeleteDriverPackage. That method fetches the SMS_DriverPackage instance by key and deletes it.
 * On success Execute tracks a fixed message when TrackOutputs is Yes and calls
 * Utils.CloseConnection. Any exception becomes one tracked message, rethrown only when StopOnError
 * is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{


    /// <summary>
    /// Shown in the toolbox as the driver-package uninstall activity, with the delete-style
    /// designer.
    /// </summary>
    [DisplayName("Uninstall Driver Package")]
    [CustomDescription("Uninstalls a driver package by Id")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class UninstallSoftware : RALVIDORActivityBase
    {
        public UninstallSoftware()
        {
           
        }

        #region connection

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        #endregion


        #region PackageId

        /// <summary>
        /// Escaped and placed into the SMS_DriverPackage key path.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Package Id")]
        [Description("Enter the id of the package that should be uninstalled")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor),
            typeof(DialogPropertyValueEditor))]
        public InArgument<string> PackageId { get; set; }
        #endregion


        /// <summary>
        /// A null ID is treated as empty text, giving the path SMS_DriverPackage.packageId=''.
        /// Backslashes are doubled before quotes are escaped, so AB'1 becomes AB\'1 inside the
        /// quotes.
        /// </summary>
        public void DeleteDriverPackage(WqlConnectionManager connection, string packageId)
        {
            try
            {
                var safePackageId = (packageId ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                var instance = connection.GetInstance("SMS_DriverPackage.packageId='" + safePackageId + "'");

                // Removes the fetched instance on the server.
                instance.Delete();
            }
     
            catch (SmsException ex)
            {
                // The SmsException is written to the console and rethrown with its type and stack
                // kept, so Execute reports its Message rather than its Details.
                Console.WriteLine("Failed to delete driver package: " + ex.Message);

                throw;
            }
        }

        #region Output

        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor),
            typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        #endregion


        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // The resolved connection is used directly as the WqlConnectionManager
                    // parameter.
                    var conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    DeleteDriverPackage(conn, PackageId.Get(context));

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Output", "Software uninstalled", context);
                    // Reached only when the delete and tracking did not throw.
                    Classes.Utils.CloseConnection(connection.Get(context), conn);

                }
                catch (Exception ex)
                {
                    // The exception message in quotes, plus the full inner exception text when one
                    // exists.
                    string errMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errMsg, context);

                    // When StopOnError is anything but Yes, the failure is only tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
