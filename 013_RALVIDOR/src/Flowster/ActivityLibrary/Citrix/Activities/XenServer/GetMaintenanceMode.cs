/*
 * Workflow activity that reports whether a XenServer host is in maintenance mode, read as the
 * inverse of the host's enabled flag. Execute resolves the session, fetches all host records once,
 * and looks for a host first by UUID and then, if that finds nothing, by Hostname. For a match it
 * confirms the host with IsHost, calls Host.get_enabled and writes the negated value to
 * MaintenanceState. Errors, including a missing UUID and Hostname, go to the catch, which wraps
 * and tracks them and rethrows only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using XenAPI;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    #region GetMaintenanceMode

    /// <summary>
    /// This activity allows getting the host maintenance state
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Maintenance Mode")]
    [CustomDescription("Returns the maintenance state of host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMStorageDesigner))]

    public sealed class GetMaintenanceMode : RALVIDORActivityBase
    {
        #region Vars, props and enums

        #region Parameters

        /// <summary>
        /// Connection object from an earlier activity. It is resolved into a Session at the start
        /// and passed back with it to CloseConnection.
        /// </summary>
        [RequiredArgument, Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("Connection"), Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Optional, and matched against each host's uuid before Hostname is consulted. A UUID that
        /// matches no host does not fail; the hostname pass runs next.
        /// </summary>
        [Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("UUID"), Description("Enter the UUID of the Host. This parameter takes the precedence over hostname and can be obtained using ListPoolHosts activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UUID { get; set; }

        /// <summary>
        /// Optional, and matched by exact string equality against each host's hostname, but only
        /// when the UUID pass found nothing.
        /// </summary>
        [Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("Hostname"), Description("Enter the hostname. This parameter takes the precedence over address and can be obtained using ListPoolHosts activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        #endregion

        #region Read-Only outputs

        /// <summary>
        /// Holds "True" when the host's enabled flag is false and "False" when it is true. It is
        /// left unset when neither pass finds a host.
        /// </summary>
        [Category("Read-Only Output")]
        [DefaultValue("")]
        [DisplayName("Output State"), Description("Outputs the current maintenance state e.g. true, false, unknown")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> MaintenanceState { get; set; }

        #endregion

        #endregion

        #region Constructor

        public GetMaintenanceMode()
        {

        }

        #endregion

        #region Activity Execution Code

        /// <summary>
        /// Fetches every host record again and reports whether any has the given uuid. Execute
        /// calls it with a uuid taken from its own earlier fetch, so it returns false only if that
        /// host is missing from the second fetch.
        /// </summary>
        public bool IsHost(XenAPI.Session session, String uuid)
        {
            return global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(global::XenAPI.Host.get_all_records(session), delegate(KeyValuePair<XenRef<Host>, Host> a)
            {
                return a.Value.uuid == uuid;
                }
            )).Count > 0;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Check if the task is enabled
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Each explicit throw below closes this session before raising, and the normal
                    // end of the try closes it too.
                    Session xenSess = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    // One snapshot of the hosts, used by both the UUID pass and the hostname pass.
                    System.Collections.Generic.Dictionary<global::XenAPI.XenRef<global::XenAPI.Host>, global::XenAPI.Host> hosts = global::XenAPI.Host.get_all_records(xenSess);

                    // Fails only when both are null. An empty string counts as supplied and is
                    // compared like any other value.
                    if (UUID.Get(context) == null && Hostname.Get(context) == null)
                    {
                        // Close session
                        HelperPersistance.CloseConnection(xenSession.Get(context), xenSess);
                        throw new Exception("Please specify UUID or Hostname");
                    }

                    // Tells the hostname pass whether the UUID pass already produced a result.
                    bool is_found = false;

                    foreach (global::System.Collections.Generic.KeyValuePair<global::XenAPI.XenRef<global::XenAPI.Host>, global::XenAPI.Host> host_rec in hosts)
                    {
                        if (UUID.Get(context) != null)
                        {
                            if (host_rec.Value.uuid == UUID.Get(context))
                            {
                                if (IsHost(xenSess, host_rec.Value.uuid))
                                {
                                    // Example: get_enabled returns true for an active host, so
                                    // MaintenanceState becomes "False" and, with TrackOutputs Yes,
                                    // the tracked text is "The current maintenance mode is:False".
                                    bool state = Host.get_enabled(xenSess, host_rec.Key.opaque_ref);
                                    MaintenanceState.Set(context, (!state).ToString());

                                    is_found = true;

                                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                        TrackData("Output", "The current maintenance mode is:" + (!state).ToString(), context);

                                    break;
                                }
                                else
                                {
                                    // Close session
                                    HelperPersistance.CloseConnection(xenSession.Get(context), xenSess);
                                    // Raised only when IsHost cannot find the host just taken from
                                    // the list. The session is closed first and the catch wraps
                                    // the message.
                                    throw new Exception("The host uuid you entered is not valid");
                                }
                            }
                        }
                    }

                    // The hostname pass runs when no UUID was given or none matched. If it also
                    // finds nothing, execution reaches the final CloseConnection with no output
                    // set and no error raised.
                    if (is_found == false)
                    {
                        foreach (global::System.Collections.Generic.KeyValuePair<global::XenAPI.XenRef<global::XenAPI.Host>, global::XenAPI.Host> host_rec in hosts)
                        {
                            if (Hostname.Get(context) != null)
                            {
                                // The break below stops at the first host with this hostname, so
                                // with duplicate hostnames the one enumerated first is reported.
                                if (host_rec.Value.hostname == Hostname.Get(context))
                                {
                                    if (IsHost(xenSess, host_rec.Value.uuid))
                                    {
                                        bool state = Host.get_enabled(xenSess, host_rec.Key.opaque_ref);

                                        MaintenanceState.Set(context, (!state).ToString());

                                        is_found = true;

                                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                            TrackData("Output", "The current maintenance mode is:" + (!state).ToString(), context);

                                        break;
                                    }
                                    else
                                    {
                                        // Close session
                                        HelperPersistance.CloseConnection(xenSession.Get(context), xenSess);
                                        // As in the UUID pass, this fires only if IsHost misses a
                                        // host taken from the earlier fetch.
                                        throw new Exception("The hostname you entered is not valid");
                                    }
                                }
                            }
                        }
                    }

                    // Close session
                    HelperPersistance.CloseConnection(xenSession.Get(context), xenSess);
                }
                catch (Exception ex)
                {
                    // Wrap error message
                    String wrappedMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Check if there is an inner exception and append that detail too
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        // The wrapped text, with the inner exception's full ToString appended when
                        // present, is tracked under an empty key. It is rethrown only when
                        // StopOnError is Yes, so otherwise a missing host or input error is only
                        // recorded.
                        wrappedMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Track the error message
                    this.TrackData("", wrappedMessage, context);

                    // Check if should throw error or continue
                    if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(wrappedMessage);
                }
            }
        }

        #endregion
    }

    #endregion
}
