/*
 * Opens a remote desktop session for a domain user and passes the resulting connection object and
 * session ID on to later activities. Execute checks Server and Username, decrypts the password
 * from either the bound argument or the value entered in the designer, and hands everything to
 * RDPConnection.ConnectToRDP. The returned RDPConnection goes into the Session output, where the
 * Disconnect From Remote Desktop activity and other RDC activities can reuse it. Errors are
 * tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
#pragma warning disable 1591

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Activities;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System.Runtime.InteropServices;
    using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;


    using RALVIDOR.Flowster.ActivityLibrary.Classes.RDP;
    using RALVIDOR.Flowster.ActivityLibrary.Windows.Classes;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Remote Desktop")]
    [CustomDescriptionAttribute("Creates the remote desktop connection")]
    [ActivityTreePathAttribute("Flowster Solutions/Windows Server/Remoting/RDC")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(ConnectToRDCDesigner))]
    public sealed class ConnectToRDC : RALVIDORActivityBase
    {
        #region Dlls

        /// <summary>
        /// P/Invoke declaration for enumerating Remote Desktop Services sessions; the native call
        /// returns an unmanaged array through ppSessionInfo and its length through pCount, and that
        /// array is released with WTSFreeMemory.
        /// </summary>
        [DllImport("wtsapi32.dll")]
        static extern Int32 WTSEnumerateSessions(
            IntPtr hServer,
            [MarshalAs(UnmanagedType.U4)] Int32 Reserved,
            [MarshalAs(UnmanagedType.U4)] Int32 Version,
            ref IntPtr ppSessionInfo,
            [MarshalAs(UnmanagedType.U4)] ref Int32 pCount);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern IntPtr WTSOpenServer([MarshalAs(UnmanagedType.LPStr)] string pServerName);

        [DllImport("Wtsapi32.dll")]
        static extern bool WTSQuerySessionInformation(
            System.IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out System.IntPtr ppBuffer, out uint pBytesReturned);

        [DllImport("wtsapi32.dll")]
        static extern void WTSFreeMemory(IntPtr pMemory);

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults are stored as the editors' enum names turned into text, because Execute
        /// compares these properties against the same ToString() values; a new activity therefore
        /// targets a remote server and runs isolated.
        /// </summary>
        public ConnectToRDC()
        {
            IsLocalMachine = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
            RunIsolated = TrueFalseEditor.TrueFalse.True.ToString();
        }

        #endregion

        #region Parameters

        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter remote server. When running locally this parameter is not needed")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Server { get; set; }

        [Category("Parameters")]
        [DisplayName("Full Username")]
        [Description("Enter remote domain and username. E.g. DemoDomain\\DemoUser")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// Expected to hold TripleDES-encrypted text; Execute decrypts it and uses it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the remote user")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public String Password { get; set; }

        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; } 

        /// <summary>
        /// Held as a plain string rather than an InArgument, so it is fixed in the designer and
        /// cannot be bound to a workflow variable; Execute treats only the text "True" as local.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Is Local Machine")]
        [Description("Specify whether the remote machine is the local machine or not")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public String IsLocalMachine { get; set; } 

        [Category("Parameters")]
        [DisplayName("Run isolated")]
        [Description("Specify whether to execute on a new isolated application domain")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(TrueFalseEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [DefaultValue("")] 
        public InArgument<String> RunIsolated { get; set; }

        /// <summary>
        /// Typed as Object so it can be bound to other RDC activities' Connection parameters;
        /// DisconnectRDC casts the value back to RDPConnection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a remote desktop connection. " +
        "The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under RDC category.")]  
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Object> Session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Session ID")]
        [Description("Outputs the session ID")]  
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Int32> Output { get; set; }

        #endregion
        #region Overriden Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes skips the whole body, so neither output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A blank server is accepted only when IsLocalMachine is True, because the
                    // local machine name replaces it further down.
                    if (String.IsNullOrWhiteSpace(Server.Get(context)))
                    {
                        if (IsLocalMachine != TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                            throw new Exception("Please specify a valid Server");  
                    }

                    // At least one backslash is required; "Domain\User" gives domain "Domain" and
                    // username "User", while "A\B\C" gives domain "A" and username "C" because
                    // only the first and last parts are kept.
                    if (String.IsNullOrWhiteSpace(Username.Get(context)) || (Username.Get(context).Split('\\').Count() < 2))
                        throw new Exception("Please specify a valid Username");                        

                    String domain = Username.Get(context).Split('\\').First();
                    String username = Username.Get(context).Split('\\').Last(); 


                    String password = "";
                 
                    // A bound PasswordBinding value takes precedence over the designer-entered
                    // Password; both are decrypted with the same key string.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb)); 
                    }

                    System.Security.SecureString passwordString = new System.Security.SecureString();

                    foreach (char c in password)
                    {
                        passwordString.AppendChar(c);
                    }

                    // For a local run, the Server value is replaced by this machine's name,
                    // whatever was entered.
                    String serverName = Server.Get(context);
                    if (IsLocalMachine == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString())
                        serverName = Environment.MachineName;

                    RDPConnection conn = new RDPConnection();

                    // Only the exact text "True" turns isolation on; an empty value or any other
                    // text means false.
                    Boolean behaviorIsIsolated = RunIsolated.Get(context) == TrueFalseEditor.TrueFalse.True.ToString() ? true : false;

                    // The returned session ID is nullable, and null is handled below as a failed
                    // connection.
                    Int32? sessionId = conn.ConnectToRDP(username, domain, password, (IsLocalMachine == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? true : false), serverName, behaviorIsIsolated);

                    // Output receives the ID only on success; on failure it keeps its default
                    // value, and the failure is tracked only when TrackOutputs is Yes.
                    if (sessionId.HasValue)
                    {
                        Output.Set(context, sessionId.Value);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Session ID", sessionId.ToString(), context);
                    }
                    else
                    { 
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("", "Connection failed", context);
                    }

                    // The connection object is published even when no session ID came back, so
                    // later activities still receive it.
                    Object rdpConnection = conn;
                    Session.Set(context, rdpConnection);
 
                }
                catch (Exception ex)
                {
                    // The raw message is tracked regardless of TrackOutputs, followed by a fuller
                    // message that appends the inner exception's full ToString text. When
                    // StopOnError is not Yes, the workflow continues with only the outputs set
                    // before the failure.
                    TrackData("", "Error: " + ex.Message, context);

                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    
                    TrackData("", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) 
                        throw new Exception(errorMessage);
                }
            }
        }

        #endregion

        #region Private Struct/Enums

        /// <summary>
        /// Sequential layout mirrors the native session record, so the field order and the
        /// marshalled string type must match it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct WTS_SESSION_INFO
        {
            public Int32 SessionID;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pWinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }

        /// <summary>
        /// Member order supplies the numeric values (starting at 0) that are passed to
        /// WTSQuerySessionInformation, so members must not be reordered or inserted.
        /// </summary>
        public enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType
        };

        /// <summary>
        /// Implicit values starting at 0 must line up with the native connect states read into
        /// WTS_SESSION_INFO.State, so the order matters.
        /// </summary>
        public enum WTS_CONNECTSTATE_CLASS
        {
            WTSActive,
            WTSConnected,
            WTSConnectQuery,
            WTSShadow,
            WTSDisconnected,
            WTSIdle,
            WTSListen,
            WTSReset,
            WTSDown,
            WTSInit
        }


        #endregion
    }
}
