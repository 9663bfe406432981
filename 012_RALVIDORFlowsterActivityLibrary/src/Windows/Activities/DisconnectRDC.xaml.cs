/*
 * Ends a remote desktop session either by disconnecting it or by signing the user out. When a
 * Session object from Connect To Remote Desktop is bound, Execute casts it to RDPConnection and
 * asks it to close. Otherwise it opens the named server with WTSOpenServer and calls
 * WTSDisconnectSession or WTSLogoffSession for the given session ID. The Boolean result goes to
 * Output and, when TrackOutputs is Yes, is tracked as a success or failure message.
 */
#pragma warning disable 1591

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Windows.Activities
{
    using System;
    using System.Linq;
    using System.Activities;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using System.ComponentModel;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System.Runtime.InteropServices;
    using RALVIDOR.Flowster.ActivityLibrary.Windows.Designers;

    using RALVIDOR.Flowster.ActivityLibrary.Classes.RDP;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Remote Desktop")]
    [CustomDescriptionAttribute("Disconnects the remote desktop session")]
    [ActivityTreePathAttribute("Flowster Solutions/Windows Server/Remoting/RDC")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(DisconnectRDCDesigner))]
    public sealed class DisconnectRDC : RALVIDORActivityBase
    {
        #region Dlls

        /// <summary>
        /// With bWait passed as true, the call returns only after the operation has finished, so
        /// its result reflects the outcome.
        /// </summary>
        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSDisconnectSession(IntPtr hServer, int sessionId, bool bWait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSLogoffSession(IntPtr hServer, int SessionId, bool bWait);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern IntPtr WTSOpenServer([MarshalAs(UnmanagedType.LPStr)] string pServerName);


        [DllImport("wtsapi32.dll")]
        private static extern void WTSFreeMemory(IntPtr pMemory);


        #endregion
        #region Constructor

        /// <summary>
        /// Supplies the two choices the Option editor offers; the default "Sign Out" is one of
        /// them, so an activity left untouched signs the user out.
        /// </summary>
        public DisconnectRDC()
        {
            ParameterEditors.DynamicValuesEditor.LoadValues(new string[] { "Disconnect", "Sign Out" });
            DisconnectOption = "Sign Out";
        }

        #endregion

        #region Properties

        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter remote server")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> Server { get; set; }

        /// <summary>
        /// Nullable, so an unset value can be detected and rejected in Execute instead of
        /// defaulting to session 0.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("SessionID")]
        [Description("Enter remote session ID")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Int32?> SessionID { get; set; }

        /// <summary>
        /// Compared as text in Execute: only the exact value "Disconnect" disconnects, and any
        /// other value signs the user out.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Option")]
        [Description("Specify whether to disconnect or sign out the user on the remote desktop")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(DynamicValuesEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        public String DisconnectOption { get; set; }

        /// <summary>
        /// When this evaluates to non-null, Server and SessionID are ignored entirely.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Remote Desktop Connection. " +
        "The Output from 'Connect To Remote Desktop' activity can be used as Input for this parameter. " +
        "If this parameter is specified, 'Server' and 'SessionID' are not needed anymore. " +
        "Note: When running locally please use only this parameter")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs True if succeeded, otherwise False")]  
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }

        #endregion

        #region Overriden Methods

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    if (Session.Get(context) != null)
                    {
                        // A bound object of any other type throws an InvalidCastException here,
                        // which the catch block handles like any other error.
                        RDPConnection conn = (RDPConnection)Session.Get(context);
                        if (DisconnectOption == "Disconnect")
                            Output.Set(context, conn.CloseConnection(RDPConnection.DisconnectType.Disconnect));
                        else
                            Output.Set(context, conn.CloseConnection(RDPConnection.DisconnectType.SignOut));
                    }
                    else
                    {

                        // Server and SessionID are validated only in this branch, because the
                        // Session path does not use them.
                        if (String.IsNullOrWhiteSpace(Server.Get(context)))
                            throw new Exception("Please specify a valid Server");                        

                        if (!SessionID.Get(context).HasValue)
                            throw new Exception("Please specify a valid SessionID");

                        // The handle from WTSOpenServer is used for the disconnect or logoff call
                        // that follows.
                        IntPtr server = WTSOpenServer(Server.Get(context));

                        if (DisconnectOption == "Disconnect")
                            Output.Set(context, WTSDisconnectSession(server, SessionID.Get(context).Value, true));
                        else
                            Output.Set(context, WTSLogoffSession(server, SessionID.Get(context).Value, true));
                    
                        WTSFreeMemory(server); 
                    }
                 
                    // Reads back the value set above in this same execution to choose the tracked
                    // message.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) 
                    {
                        if (Output.Get(context))
                            TrackData("", "Disconnected successfully", context);
                        else
                            TrackData("", "Failed to disconnect", context);
                    }

                }
                catch (Exception ex)
                {
                    // Output stays unset when an exception occurs here. Without StopOnError set to
                    // Yes, the error is only tracked and the workflow carries on.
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
    }
}
