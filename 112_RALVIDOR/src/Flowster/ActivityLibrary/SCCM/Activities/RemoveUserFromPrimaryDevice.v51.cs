/*
 * Deletes every SMS_R_User record whose Name equals the given user name. When Enabled is Yes,
 * Execute resolves a WqlConnectionManager through Utils.PersistanceConnectionCheck and hands it
 * with UserName to DeleteSccmCollectionRule. That method queries, deletes each returned object and
 * then closes and disposes the manager in its finally block. Execute then sets Output to "true",
 * optionally tracks the result and passes the connection to Utils.CloseConnection. Errors become a
 * tracked message that is rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Designers;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// ShowInToolbox(false) keeps this activity out of the toolbox, while
    /// RemoveUserFromPrimaryDeviceV481 has the same display name and is shown.
    /// </summary>
    [DisplayName("Remove User From Primary Device")]
    [CustomDescription("Removes user from primary device")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(false)]
    public sealed class RemoveUserFromPrimaryDevice : RALVIDORActivityBase
    {
        public RemoveUserFromPrimaryDevice()
        {
        }

        // Output Arguments
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        // Input Arguments
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("SCCM connection. The Output from Connect to SCCM activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Name")]
        [Description("Enter the User Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the Machine Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// Doubles backslashes before escaping quotes, so a name like a'b becomes a\'b and the
        /// quoted WQL literal stays closed.
        /// </summary>
        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        public void DeleteSccmCollectionRule(NativeActivityContext context, WqlConnectionManager connectionManager, string userName)
        {
            // This check sits before the try block, so a blank name throws ArgumentException
            // without querying and without this method closing the manager.
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException("The parameter userName value cannot be null or empty or whitespace.");
            }

            try
            {
                // This is an exact Name match: no rows means nothing is deleted and no error is
                // raised, so Output still becomes "true".
                var results = connectionManager.QueryProcessor.ExecuteQuery("Select *  From SMS_R_User where Name ='" + EscapeWql(userName) + "'");
                foreach (IResultObject result in results)
                {
                    // Each matching object is deleted on the provider, so several records sharing
                    // the name are all removed.
                    result.Delete();
                }
            }
            catch (SmsException)
            {
                // A bare throw keeps the original stack trace, and both caught types reach
                // Execute's handler unchanged once finally has run.
                throw;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            finally
            {
                // Runs whether the deletion succeeds or fails, so wqlConnection is already closed
                // and disposed when Execute later passes it to Utils.CloseConnection.
                connectionManager.Close();
                connectionManager.Dispose();
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Check the type of connection
                    WqlConnectionManager wqlConnection = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    DeleteSccmCollectionRule(context, wqlConnection, UserName.Get(context));

                    //output
                    Output.Set(context, "true");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "User has been deleted", context);
                    }

                    Classes.Utils.CloseConnection(this.connection.Get(context), wqlConnection);
                }
                catch (Exception error)
                {
                    // The exception message, plus the inner exception's full text on a second line
                    // when there is one, is what gets tracked and, with StopOnError, rethrown.
                    string errorMessage = "An error has occurred. The error is \"" + error.Message.ToString() + "\"";
                    if ((error.InnerException != null) && (error.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + error.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);

                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(errorMessage);
                    }
                }
            }
        }
    }
}
