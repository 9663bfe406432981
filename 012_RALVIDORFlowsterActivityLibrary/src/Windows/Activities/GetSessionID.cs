/*
 * Finds the ID of a Remote Desktop session, either through an RDPConnection object passed in as
 * Session or by listing sessions on a named server with the Windows Terminal Services API
 * (wtsapi32). In the server path, sessions are enumerated into a native array, each entry's user
 * name is queried, and the first session whose user matches Username, case-insensitively, is
 * taken. An empty Username takes the first enumerated session. If no session is found, the output
 * is not set and no error is raised; other failures go to a catch that rethrows only when
 * StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Runtime.InteropServices;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.Classes.RDP;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    [DisplayName("Get Remote Desktop Session")]
    [Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Retrieves the remote desktop session ID")]
    [Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Windows Server/Remoting/RDC")]
    [Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    [Designer(typeof(GetSessionIDDesigner))]
    public sealed class GetSessionID : RALVIDORActivityBase
    {
        #region PInvoke Methods
        /// <summary>
        /// Returns nonzero on success and fills ppSessionInfo with a native array of pCount
        /// WTS_SESSION_INFO entries, which must be released with WTSFreeMemory.
        /// </summary>
        [DllImport("wtsapi32.dll")]
        static extern int WTSEnumerateSessions(
            IntPtr hServer,
            [MarshalAs(UnmanagedType.U4)] Int32 Reserved,
            [MarshalAs(UnmanagedType.U4)] Int32 Version,
            ref IntPtr ppSessionInfo,
            [MarshalAs(UnmanagedType.U4)] ref Int32 pCount);

        /// <summary>
        /// Returns the server handle that the enumeration and query calls below must receive.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        static extern IntPtr WTSOpenServer([MarshalAs(UnmanagedType.LPStr)] String pServerName);

        /// <summary>
        /// With WTSUserName, returns in ppBuffer a native string buffer holding the session's user
        /// name, read below as ANSI and released with WTSFreeMemory.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        static extern bool WTSQuerySessionInformation(
             System.IntPtr hServer, int sessionId, WTS_INFO_CLASS wtsInfoClass, out System.IntPtr ppBuffer, out uint pBytesReturned);

        [DllImport("wtsapi32.dll")]
        static extern void WTSFreeMemory(IntPtr pMemory);

        /// <summary>
        /// Values are taken by position from 0 and must keep this order to match the native state
        /// numbers.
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

        /// <summary>
        /// Marshalled by its position value, so entries must not be reordered or removed;
        /// WTSUserName is the one used here.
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
        }


        /// <summary>
        /// Layout must match the native session entry exactly, because the array is walked in steps
        /// of Marshal.SizeOf of this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct WTS_SESSION_INFO
        {
            public Int32 SessionID;

            [MarshalAs(UnmanagedType.LPStr)]
            public String pWinStationName;

            public WTS_CONNECTSTATE_CLASS State;
        }

        #endregion

        public GetSessionID()
        {

        }

        #region Input Arguments

        /// <summary>
        /// Used only when Session is null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter remote server")]
        [Browsable(true)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Server { get; set; }

        /// <summary>
        /// Compared case-insensitively with each session's user name in the server path, and passed
        /// to RDPConnection.GetSessionID in the connection path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter remote username. If left empty, the first user will be retrieved")]
        [Browsable(true)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// When set, it must be an RDPConnection; any other type fails the cast in Execute and goes
        /// to the catch block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Remote Desktop Connection. The Output from 'Connect To Remote Desktop' activity can be used as Input for this parameter. If this parameter is specified,the 'Server' parameter is not needed anymore. Note: When running locally please use only this parameter")]
        [DefaultValue("")]
        [Browsable(true)]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        #endregion

        #region Output Arguments

        [Category("Read-Only Output")]
        [DisplayName("Output Session ID")]
        [Description("Outputs the session ID")]
        [Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> Output { get; set; }

        #endregion

        #region Main Execution

        /// <summary>
        /// Does nothing unless Enabled is "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    int? sessionID = null;

                    if (Session.Get(context) != null)
                    {
                        // The connection object resolves the ID itself; Server is not read in this
                        // path.
                        sessionID = ((RDPConnection)Session.Get(context)).GetSessionID(Username.Get(context));
                    }
                    else
                    {
                        // Check if Server name has been defined
                        if (string.IsNullOrWhiteSpace(Server.Get(context)))
                        {
                            throw new Exception("Please specify a valid Server");
                        }

                        IntPtr server = WTSOpenServer(Server.Get(context));
                        IntPtr ppSessionInfo = IntPtr.Zero;
                        IntPtr ppBuffer = IntPtr.Zero;
                        int count = 0;

                        // Reserved must be 0 and Version 1 for this API; count receives the number
                        // of sessions.
                        int retVal = WTSEnumerateSessions(server, 0, 1, ref ppSessionInfo, ref count);

                        // Stride between array entries; a wrong struct layout would misread every
                        // entry after the first.
                        int dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
                        IntPtr sessionInfo = ppSessionInfo;
                        uint bytesReturned = 0;

                        if (retVal != 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                WTS_SESSION_INFO session = (WTS_SESSION_INFO)Marshal.PtrToStructure(sessionInfo, typeof(WTS_SESSION_INFO));
                                // Moves to the next entry before the user-name query, so the loop
                                // reads each session once.
                                sessionInfo += dataSize;

                                WTSQuerySessionInformation(server, session.SessionID, WTS_INFO_CLASS.WTSUserName, out ppBuffer, out bytesReturned);

                                // An empty Username matches on the first pass, so the first
                                // enumerated session is taken whatever its user or state.
                                if (string.Compare(Marshal.PtrToStringAnsi(ppBuffer), Username.Get(context), true) == 0 || string.IsNullOrWhiteSpace(Username.Get(context)))
                                {
                                    sessionID = session.SessionID;
                                    break;
                                }

                                // Each user-name buffer is released before the next query reuses
                                // ppBuffer.
                                WTSFreeMemory(ppBuffer);
                            }

                            // The session array is released only when enumeration succeeded, since
                            // ppSessionInfo is filled only then.
                            WTSFreeMemory(ppSessionInfo);
                        }
                    }

                    // Stays null when no session matched or enumeration failed; this is tracked as
                    // a message, not raised as an error.
                    if (sessionID != null)
                    {
                        Output.Set(context, sessionID.Value);

                        if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Session ID", sessionID.ToString(), context);
                        }
                    }
                    else if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "No session ID could be found", context);
                    }

                }
                catch (Exception ex)
                {
                    // Errors are tracked even when TrackOutputs is "No", once with the bare
                    // message and once with the inner exception added.
                    TrackData("", "Error: " + ex.Message, context);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                        {
                            errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                        }
                    }
                    TrackData("", errorMessage, context);

                    // With StopOnError other than "Yes" the activity completes without setting
                    // Output.
                    if (StopOnError == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
