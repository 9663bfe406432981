/*
 * Disconnects or stops Citrix broker sessions from a workflow. Execute reads the inputs, builds a
 * short PowerShell script and runs it on the connection returned by
 * HelperXenapp.CheckPersistanceConnection. A non-blank DNS name selects the session on one desktop
 * and takes precedence over the user name; a user name affects every session Get-BrokerSession
 * returns for that user. On success OutputResult is set to true and the connection is handed to
 * HelperXenapp.CloseConnection. Any failure sets OutputResult to false, is tracked, and is
 * rethrown only when StopOnError is "Yes"; nothing runs unless Enabled is "Yes".
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using System.Activities.Tracking;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.redstop.png")]
    [DisplayName("Close User Session")]
    [CustomDescriptionAttribute("Disconnects or Stops the session(s) for a user")]
    [ActivityTreePathAttribute("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(CloseSessionDesigner))]
    public sealed class CloseSession : RALVIDORActivityBase
    {
        public CloseSession() : base()
        {
            // Disconnect is the default; Execute treats any other value, including an empty
            // string, as a request to stop the session.
            this.SessionOperation = XenDesktopSessionOperationEditor.SessionOperation.Disconnect.ToString();
        }

        #region INPUTS
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Operation")]
        [Description("Specify whether to disconnect or to stop the user session. The 'Disconnect' operation affects only the remote connections to the specified machine")]
        [ShowDropDown(true)]
        [Editor(typeof(XenDesktopSessionOperationEditor), typeof(PropertyValueEditor))]
        public String SessionOperation { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserName")]
        [Description("Specify the username for the session. If more sessions exist for the user all of them will be affected. E.g. 'MyDomain\\MyUser'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DNS Name")]
        [Description("Specify DNS host name of the desktop for the session. If this parameter is set, the 'UserName' will be ignored. E.g. 'MyMachine.MyDomain.com'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DNSName { get; set; }

        #endregion INPUTS
        #region OUTPUTS
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }
        #endregion OUTPUTS

        #region HELPER FUNCTIONS
        /// <summary>
        /// Emits one custom tracking record named "*" whose single data entry holds the text under
        /// an empty key.
        /// </summary>
        private void TrackData(String title, String data, NativeActivityContext context)
        {
            CustomTrackingRecord customTrackingRecord1 = new CustomTrackingRecord("*");
            customTrackingRecord1.Data.Add("", data);
            context.Track(customTrackingRecord1);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a PowerShell single-quoted
        /// literal, where '' stands for one quote: O'Brien becomes O''Brien. Null stays null, and
        /// String.Format renders it as an empty string.
        /// </summary>
        private static String EscapeForScript(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion HELPER FUNCTIONS

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are inherited string settings compared with
            // "Yes"; for any other Enabled value the activity does nothing and leaves OutputResult
            // unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Check persistance connection
                    DesktopVirtualizationConnection currentConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));
                    try
                    {
                        String psScript = "";
                        // Exact string match against the Disconnect name; every other
                        // SessionOperation value falls through to the Stop branch.
                        if (SessionOperation == XenDesktopSessionOperationEditor.SessionOperation.Disconnect.ToString())
                        {
                            if (!String.IsNullOrWhiteSpace(this.DNSName.Get(context)))
                            {
                                psScript += String.Format(" $desktop = Get-BrokerDesktop -DNSName '{0}'; Disconnect-BrokerSession $desktop.SessionUid;", EscapeForScript(this.DNSName.Get(context)));
                            }
                            else
                            {
                                // Pipes every session found for the user into
                                // Disconnect-BrokerSession, so one call can close several
                                // sessions.
                                psScript += String.Format(" Get-BrokerSession -UserName '{0}' | Disconnect-BrokerSession; ", EscapeForScript(this.UserName.Get(context)));
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace(this.DNSName.Get(context)))
                            {
                                psScript += String.Format(" $desktop = Get-BrokerDesktop -DNSName '{0}'; Stop-BrokerSession $desktop.SessionUid;", EscapeForScript(this.DNSName.Get(context)));
                            }
                            else
                            {
                                psScript += string.Format(" Get-BrokerSession -UserName '{0}' | Stop-BrokerSession; ", EscapeForScript(this.UserName.Get(context)));
                            }
                        }
                        // If RunScript throws, the result, tracking and CloseConnection lines
                        // below do not run; the catch reports the error instead.
                        currentConnection.RunScript(psScript, true);
                        this.OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "User Session(s) closed", context);
                        }
                        HelperXenapp.CloseConnection(this.connection.Get(context), currentConnection);
                    }
                    catch (Exception ex)
                    {
                        // Tracks the raw message, then throws a new exception with the same prefix
                        // and no InnerException, so the outer catch sees only the prefixed text.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }

                }
                catch (Exception ex)
                {
                    // Catches errors from the inner block and from the connection check;
                    // OutputResult is false in every failure case.
                    this.OutputResult.Set(context, false);
                    String exMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Exceptions re-created by the inner catch have no InnerException, so this
                    // extra text appears only for errors raised outside it, such as from
                    // CheckPersistanceConnection.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exMessage, context);
                    // With StopOnError set to anything other than "Yes", the error is only tracked
                    // and the workflow continues with OutputResult false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exMessage);
                    }
                }
            }
        }
    }
}
