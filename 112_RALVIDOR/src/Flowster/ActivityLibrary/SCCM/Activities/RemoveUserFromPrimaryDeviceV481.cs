/*
 * Removes a user's primary-device link by deleting SMS_UserMachineRelationship records that join a
 * unique user name to one or more machines. When Enabled is Yes, Execute passes UserName,
 * ComputerId and MachineName with the resolved WqlConnectionManager to DeleteSccmCollectionRule.
 * That method finds machines in SMS_R_System, by ResourceId when ComputerId is set and otherwise
 * by Name, and for each machine queries and deletes the matching relationship rows. It closes and
 * disposes the manager in its finally block; Execute then sets Output to "true", optionally tracks
 * the result and calls Utils.CloseConnection. Failures become a tracked message, rethrown only
 * when StopOnError is Yes.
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
    [DisplayName("Remove User From Primary Device")]
    [CustomDescription("Removes user from primary device")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [Designer(typeof(DeleteSCCM))]
    [ShowInToolbox(true)]
    public sealed class RemoveUserFromPrimaryDeviceV481 : RALVIDORActivityBase
    {
        public RemoveUserFromPrimaryDeviceV481()
        {
        }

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
        [Description("Enter the unique username e.g. Domain\\Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        /// <summary>
        /// Not a required argument: either this or ComputerId must be non-blank, which
        /// DeleteSccmCollectionRule checks at run time.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Name")]
        [Description("Enter the Machine Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// When both are set, only this value goes into the SMS_R_System filter and MachineName is
        /// ignored.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer ID")]
        [Description("Enter the Resource Id. This parameter takes precedence over the MachineName parameter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerId { get; set; }

        // Output Arguments
        [Category("Read-Only Output")]
        [DisplayName("Output result")]
        [Description("Outputs the result - true if operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        private static string EscapeWql(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The argument checks come before the try block, so an ArgumentException reaches Execute
        /// without this method closing the manager.
        /// </summary>
        public void DeleteSccmCollectionRule(NativeActivityContext context, WqlConnectionManager connectionManager, string userName, string computerId, string machineName)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new ArgumentException("The parameter userName value cannot be null or empty or whitespace.");
            }

            if (string.IsNullOrWhiteSpace(computerId) && string.IsNullOrWhiteSpace(machineName))
            {
                throw new ArgumentException("Please set computer Id or machine name");
            }

            try
            {
                string wqlSettings = "";

                // Example: ComputerId 16777220 with MachineName PC01 gives select * from
                // SMS_R_System where ResourceId='16777220'. With ComputerId blank, the filter is
                // Name='PC01'.
                if (!string.IsNullOrWhiteSpace(computerId))
                {
                    wqlSettings = wqlSettings + "ResourceId='" + EscapeWql(computerId) + "'";
                }
                else if (!string.IsNullOrWhiteSpace(machineName))
                {
                    wqlSettings = wqlSettings + "Name='" + EscapeWql(machineName) + "'";
                }

                string wqlMachine = "select * from SMS_R_System where " + wqlSettings;
                // If IsQueryValid rejects the query nothing is deleted and no error is raised, so
                // Output still becomes "true".
                if (connectionManager.IsQueryValid(wqlMachine))
                {
                    var machineObjects = connectionManager.QueryProcessor.ExecuteQuery(wqlMachine);
                    // A Name filter can match several machine records, and the user's
                    // relationships with each one are deleted.
                    foreach (IResultObject machineObject in machineObjects)
                    {
                        // ResourceID is read as a string and escaped like the other values. The
                        // user is matched on UniqueUserName, the Domain\Username form whose
                        // backslash EscapeWql doubles.
                        var u = "Select *  From SMS_UserMachineRelationship where UniqueUserName ='" + EscapeWql(userName) + "' and ResourceID = '" + EscapeWql(machineObject["ResourceID"].StringValue) + "'";

                        var results = connectionManager.QueryProcessor.ExecuteQuery(u);
                        foreach (IResultObject result in results)
                        {
                            // Every matching relationship row for this machine is deleted, not
                            // only the first.
                            result.Delete();
                        }
                    }
                }
            }
            catch (SmsException ex)
            {
                // SmsException is replaced by a plain Exception carrying Details, so Execute
                // records the provider's detail text as the message once finally has run.
                throw new System.Exception(ex.Details);
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            finally
            {
                // Runs on success and on either caught error, so wqlConnection is already closed
                // and disposed when Execute passes it to Utils.CloseConnection.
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

                    DeleteSccmCollectionRule(context, wqlConnection, UserName.Get(context), ComputerId.Get(context), MachineName.Get(context));

                    //output
                    Output.Set(context, "true");

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "User has been deleted", context);
                    }

                    Classes.Utils.CloseConnection(connection.Get(context), wqlConnection);
                }
                catch (Exception error)
                {
                    // The exception message, plus the inner exception's full text on a second line
                    // when present, is tracked and, with StopOnError, rethrown as a new Exception.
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
