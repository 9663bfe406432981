/*
 * Deletes a named delivery group on a XenDesktop/XenApp 7.x site by running one chained PowerShell
 * script over a connection handed in by an earlier activity. Execute resolves that connection,
 * rejects a blank group name, decrypts the stored server address, escapes both values for
 * single-quoted PowerShell literals and sends the script through RunScript. On success
 * OutputResult becomes true and a message may be tracked. Any failure sets it to false, is
 * tracked, and is rethrown only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Text;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Management.Automation;


using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;


using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ShowInToolboxAttribute(true)]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [Designer(typeof(DeleteDeliveryGroupDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Deletes the specified Delivery Group")]
    [DisplayName("Delete Delivery Group")]
    public sealed class DeleteDeliveryGroup : RALVIDORActivityBase
    {
        public DeleteDeliveryGroup()
        {
        }

        #region Activity Attributes Declaration


        /// <summary>
        /// Receives the object output by a connection activity; the same value goes to
        /// HelperXenapp.CheckPersistanceConnection before the script and to CloseConnection after
        /// it.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Connection"), Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Fills every {1} in the script, both as -DesktopGroupName and as -Name; a null, empty or
        /// whitespace-only value is rejected before any command runs.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Delivery Group Name"), Description("Specify the name of the Delivery Group")]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DeliveryGroupName { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output Result"), Description("Outputs whether the operation succeeded or not")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }

        #endregion Activity Attributes Declaration

        #region Track Data

        /// <summary>
        /// Emits the message as a custom tracking record under an empty key; the title argument is
        /// not placed in the record.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord ctr = new CustomTrackingRecord("*")
            {
                Data =
                {
                    {
                        "", data as string
                    },
                }
            };
            context.Track(ctr);
        }

        #endregion

        /// <summary>
        /// In a PowerShell single-quoted literal, the ASCII apostrophe and these four typographic
        /// single quotes all end the string, and a doubled quote stands for one literal quote; so
        /// Bob's Group becomes Bob''s Group and cannot break out of '{1}'. Null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeSingleQuoted(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''")
                .Replace("\u2018", "\u2018\u2018")
                .Replace("\u2019", "\u2019\u2019")
                .Replace("\u201A", "\u201A\u201A")
                .Replace("\u201B", "\u201B\u201B");
        }

        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are strings compared with YesNoEditor's Yes;
            // when disabled, nothing runs and OutputResult is left unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DesktopVirtualizationConnection ConnectionObject = HelperXenapp.CheckPersistanceConnection(connection.Get(context));

                    try
                    {
                        if (string.IsNullOrWhiteSpace(DeliveryGroupName.Get(context)))
                        {
                            throw new Exception("Please specify a valid Delivery Group Name");
                        }
                        // The script first takes every machine in the group out of maintenance
                        // mode and removes it from the group, then deletes the group's access
                        // policy rules. It reads the group into $DerkGrp because the assignment
                        // and app assignment rule cmdlets are filtered by its Uid rather than by
                        // name. Those rules are removed before the group itself is removed with
                        // -Force.
                        string command = string.Format(@"Get-BrokerMachine -AdminAddress '{0}' -DesktopGroupName '{1}' | Set-BrokerMachineMaintenanceMode -MaintenanceMode $false;                         Get-BrokerMachine -AdminAddress '{0}' -DesktopGroupName '{1}'| Remove-BrokerMachine -Force -DesktopGroup '{1}'; Get-BrokerAccessPolicyRule  -AdminAddress '{0}' -DesktopGroupName '{1}'| Remove-BrokerAccessPolicyRule; $DerkGrp=Get-BrokerDesktopGroup -AdminAddress '{0}' -Name '{1}';  Get-BrokerAssignmentPolicyRule  -AdminAddress '{0}' -DesktopGroupUid $DerkGrp.Uid | Remove-BrokerAssignmentPolicyRule; Get-BrokerAppAssignmentPolicyRule  -AdminAddress '{0}' -DesktopGroupUid $DerkGrp.Uid | Remove-BrokerAppAssignmentPolicyRule; Remove-BrokerDesktopGroup -AdminAddress '{0}' -Force -Name '{1}';",
                            EscapeSingleQuoted(Decrypt.TripleDES(ConnectionObject.Server, Globals.GetString(Globals.lsb))), EscapeSingleQuoted(DeliveryGroupName.Get(context))
                            );

                        ConnectionObject.RunScript(command, true);
                        OutputResult.Set(context, true);
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The specified Delivery Group has been deleted", context);
                        }

                    }
                    catch (Exception cmdex)
                    {
                        // The error is tracked here, then rethrown as a new exception holding only
                        // the message text; the outer catch therefore sees no inner exception for
                        // script failures and tracks the message a second time.
                        TrackData("", " Powershell invoke error: " + cmdex.Message, context);
                        throw new Exception(" Powershell invoke error: " + cmdex.Message);
                    }

                    HelperXenapp.CloseConnection(connection.Get(context), ConnectionObject);
                }
                catch (Exception e)
                {
                    OutputResult.Set(context, false);
                    string sError = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Extra detail is only added for exceptions that reach this catch directly,
                    // such as from the connection lookup or CloseConnection.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", sError, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }
                }
            }
        }

        #endregion Execution
    }
}
