/*
 * Forces one pool host down through the XenAPI session taken from the Connection input. The host
 * is found in the session's host records by UUID first, then by hostname, then by IP address, with
 * each later lookup tried only if the earlier ones found nothing. The activity disables the
 * matched host and then shuts it down. Failures in either of those two calls are swallowed. Any
 * other error is tracked as text, and it propagates only when StopOnError is Yes. The whole run is
 * skipped unless Enabled is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using XenAPI;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// ActivityDesigner Icon
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.exit_16x16.png")]

    /// <summary>
    /// ActivityDesigner Properties
    /// </summary>
    [DisplayName("Force ShutDown Host By IP")]
    [CustomDescriptionAttribute("Forces Shuts down Citrix Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [Designer(typeof(Flowster.ActivityLibrary.Citrix.Designers.XenServerShutDownDesigner))]
    [ShowInToolboxAttribute(true)]

    /// <summary>
    /// ForceHostShutDownByIP Class.
    /// </summary>
    public sealed class ForceHostShutDownByIP : RALVIDORActivityBase
    {
        #region Properties


        /// <summary>
        /// Gets or sets the Citrix Host Session.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> input { get; set; }


        /// <summary>
        /// Used only when the UUID was null or matched no host. It is compared exactly against each
        /// host record's hostname field.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter Hostname of target machine - example:'Citrix.example.local' to shutdown. Takes the precedence over the IP.  In order to obtain the Hostname value you can use ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> hostname { get; set; }

        /// <summary>
        /// The last lookup, used only when neither the UUID nor the hostname found a host. It is
        /// compared exactly against each host record's address field.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the IP address of target machine - example: '10.10.10.10'  to shutdown")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IP { get; set; }

        /// <summary>
        /// The first lookup tried, matched exactly against each host record's uuid.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the UUID of the host. Takes the precedence over the Hostname and IP. In order to obtain the UUID value you can use ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UUID { get; set; }


        /// <summary>
        /// Set to "off" only when the shutdown call returns without throwing. If the shutdown
        /// fails, this method does not set it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output state")]
        [Description("Outputs the current power state of host (on / off)")]
        [ShowDropDown(true)]
        [Editor(typeof(Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }

        #endregion Properties

        #region Constructors

        #endregion Constructors

        #region Protected Methods

        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other switches are compared against the text of
            // YesNoEditor.YesNo.Yes. When it differs, nothing runs, not even the session lookup.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The session comes from the Connection input through HelperPersistance. It is
                    // handed back to CloseConnection with that same input at the end of the try
                    // block.
                    XenAPI.Session session = Classes.HelperPersistance.CheckPersistanceConnection(input.Get(context));



                    // The non-short-circuit & evaluates all three arguments, and the exception is
                    // raised only when every one of them is null. The outer catch turns it into
                    // tracked text, which propagates only if StopOnError is Yes.
                    if (UUID.Get(context) == null &
                         hostname.Get(context) == null &
                        IP.Get(context) == null)
                    {
                        throw new Exception("Please specify UUID, Hostname or IP");
                    }
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Please wait until host will be shut down", context);
                    }
                    bool foundWithUUID = false;
                    bool foundWithHostName = false;

                 // Holds the opaque reference of the matched host. If no lookup matches, it keeps
                 // its initial value.
                 string RefId = "";

                if (UUID.Get(context) != null)
                    {
            
                    // Each lookup fetches the full set of host records again. FirstOrDefault on
                    // the dictionary yields a default pair whose Value is null when nothing
                    // matches, and the check below tests exactly that. When several hosts match,
                    // the first one enumerated wins.
                    var host = XenAPI.Host.get_all_records((Session)session).Where(a => a.Value.uuid == UUID.Get(context)).FirstOrDefault();

                        if (host.Value != null)
                        {
                            RefId = host.Key.opaque_ref;
                            foundWithUUID = true;
                        }
    
            }

                    // Runs when the UUID was null or matched nothing, so an unknown UUID falls
                    // back to the hostname.
                    if (hostname.Get(context) != null & !foundWithUUID)
                    {

                        var host = XenAPI.Host.get_all_records((Session)session).Where(a => a.Value.hostname == hostname.Get(context)).FirstOrDefault();

                        if (host.Value != null)
                        {
                            RefId = host.Key.opaque_ref;
                            foundWithHostName = true;
                        }

                    }

                    if (IP.Get(context) != null & !foundWithUUID & !foundWithHostName)
                    {
                        var host = XenAPI.Host.get_all_records((Session)session).Where(a => a.Value.address == IP.Get(context)).FirstOrDefault();

                        if (host.Value != null)
                        {
                            RefId = host.Key.opaque_ref;
                        }
                    }

                    // Disabling first stops new CynoTec being started on the host before it goes down.
                    try
                    {
                        // Any error here is swallowed, so the shutdown is still attempted when
                        // disabling fails.
                        XenAPI.Host.disable((Session)session, RefId);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // An error here is also swallowed, so the activity finishes without error
                        // even when the host did not go down. Only the unset Output reflects that.
                        XenAPI.Host.shutdown((Session)session, RefId);
                        Output.Set(context, "off");
                    }
                    catch (Exception)
                    {
                    }

                    Classes.HelperPersistance.CloseConnection(input.Get(context), (Session)session);
                }
                catch (Exception ex)
                {
                    // For a message x with no inner exception, the text reads: An error has
                    // occurred. The error is "x". An inner exception appends its full ToString on
                    // a new line, which includes its type and stack trace.
                    string output = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { output += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; };
                    TrackData("", "Error : " + output, context);
                    // The original exception is replaced by a new one that carries only this text.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(output); }
                }
            }
        }
        #endregion

        #endregion Protected Methods

        #region Private Members

        #endregion Private Members
    }
}
