/*
 * Removes an SCCM software updates package, identified by package ID, from the workflow. Execute
 * resolves the connection with Utils.PersistanceConnectionCheck and calls DeleteSoftwareUpdates.
 * That method loads the SMS_SoftwareUpdatesPackage instance by key and deletes it. Success is
 * tracked when TrackOutputs is Yes and is followed by Utils.CloseConnection. Any error becomes one
 * tracked message, rethrown only when StopOnError is Yes.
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
    /// Shown in the toolbox as the deployment removal activity, with the delete-style designer.
    /// </summary>
    [DisplayName("Remove Software Update Deployment")]
    [CustomDescription("Removes a software update deployment")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]

    public sealed class UninstallSoftwareUpdate : RALVIDORActivityBase
    {
        public UninstallSoftwareUpdate()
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
        /// Escaped and placed into the SMS_SoftwareUpdatesPackage key path.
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
        /// A null ID becomes empty text. Escaping doubles backslashes first and then escapes
        /// quotes, e.g. P\1 becomes P\\1 and P'1 becomes P\'1.
        /// </summary>
        public void DeleteSoftwareUpdates(WqlConnectionManager connection, string packageId)
        {
            try
            {
                var safePackageId = (packageId ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
                var instance = connection.GetInstance("SMS_SoftwareUpdatesPackage.packageId='" + safePackageId + "'");


                // Removes the fetched instance on the server.
                instance.Delete();
            }

            catch (SmsException ex)
            {
                // Logs to the console, then wraps Details in a new Exception. Because the
                // SmsException is not attached as inner, Execute's message gets no additional-info
                // line from it.
                Console.WriteLine("Failed to delete software update package: " + ex.Message);
                throw new Exception(ex.Details);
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

                    DeleteSoftwareUpdates(conn, PackageId.Get(context));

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

                    // When StopOnError is anything but Yes, the failure is only tracked and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errMsg);
                    }
                }
            }
        }
    }
}
