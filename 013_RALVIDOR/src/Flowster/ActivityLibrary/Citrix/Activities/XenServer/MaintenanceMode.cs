/*
 * Implements a Windows Workflow activity that puts a XenServer host into maintenance mode or takes
 * it out, with workflow progress held on a bookmark. Execute opens a XenAPI Session from the
 * connection argument and resolves the target host's opaque reference by UUID, then hostname, then
 * address. With the "Enter" option it refuses while CynoTec with affinity to the host are running,
 * skips pool masters, then disables and evacuates the host. It then hands the bookmark to a
 * background thread, CheckForMaintenanceState, which polls the host's enabled flag and resumes the
 * bookmark. Any other option re-enables the host and resumes the bookmark at once.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using XenAPI;
using System.Threading;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using System.Runtime.InteropServices;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Maintenance Mode")]
    [CustomDescriptionAttribute("Maintenance Mode Status. If the host given as input is host master, please use Designate Pool activity first to designate a new master, prior to using this activity in the workflow logic.")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(false)]
    [Designer(typeof(GetVMStorageDesigner))]
    public sealed class MaintenanceMode : RALVIDORActivityBase
    {

        public MaintenanceMode()
        {
            // Flag kept by the base class. Execute creates bookmarks, and Windows Workflow only
            // lets a NativeActivity create bookmarks when it can induce idle.
            _CanInduceIdle = true;
            // Makes entering maintenance mode the default. Execute compares this string exactly
            // against "Enter".
            MaintenanceModeOption = "Enter".ToString();
            }

        /// <summary>
        /// The value is passed to HelperPersistance.CheckPersistanceConnection to get a XenAPI
        /// Session. Each close path passes the value and that session back to
        /// HelperPersistance.CloseConnection.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession
        {
            get;
            set;
        }

        /// <summary>
        /// Only the exact string "Enter" takes the enter path in Execute. Any other value,
        /// including "Exit", an empty string or a different letter case, runs the exit path that
        /// re-enables the host.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Maintenance Mode")]
        [Description("The action that is to be performed. 'Enter' causes the host to enter maintenance mode, 'Exit' causes the host to exit maintenance mode")]
        [Editor(typeof(MaintenanceModeEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string MaintenanceModeOption
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UUID")]
        [Description("Enter the UUID of the Host. This parameter takes precedence over Hostname.  In order to obtain the UUID value you can use ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UUID
        {
            get;
            set;
        }

        /// <summary>
        /// Execute searches by address only when neither the UUID nor the hostname matched a host
        /// record.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Address")]
        [Description("Enter the IP Address of the Host (e.g. 10.201.0.21)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Address
        {
            get;
            set;
        }


        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hostname")]
        [Description("Enter the Hostname of the Host.   This parameter takes precedence over IP Addres.  In order to obtain the Hostname value you can use ListPoolHosts activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname
        {
            get;
            set;
        }
        /// <summary>
        /// Set only on the enter and exit paths. An error caught in Execute leaves it unset.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Operation Status")]
        [Description("Outputs true/false if the operation succeeded")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> isOpSucceeded { get; set; }


        /**
         *  Check if CynoTec running on a particular host
         *  Returns a boolean whether there are runninng CynoTec on the host
         */
        public bool AreRunningCynotec(Session session, string opaque_ref)
        {
            // With a null reference the method returns false without querying any VM records.
            if (opaque_ref != null)
            {
                // Domain 0 (the control domain) and templates are skipped, and only CynoTec whose
                // affinity is this host are considered.
                foreach (KeyValuePair<XenRef<VM>, VM> cynotec in VM.get_all_records(session).Where(a => (a.Value.domid != 0 && a.Value.is_a_template == false && a.Value.affinity.opaque_ref == opaque_ref)).ToList())
                {
                    // Returns on the first running match. Halted or suspended CynoTec with the
                    // same affinity do not block maintenance mode.
                    if (cynotec.Value.power_state == vm_power_state.Running)
                        return true;
                }
            }
            return false;
        }


        /**
         *  Check if a host is a pool master
         *  Returns a boolean whether the host given as parameter is pool master
         */
        public bool IsPoolMaster(Session session, string opaque_ref)
        {
            // Makes one get_master call per pool record. The result is true if the host reference
            // is the master of any pool the session can see.
            foreach (KeyValuePair<XenRef<Pool>, Pool> p in Pool.get_all_records(session))
            {
                if ((string)Pool.get_master(session, p.Key.opaque_ref) == opaque_ref)
                {
                    return true;
                }
            }
            return false;
        }


        /**
         *  Check if a specific host uuid exists
         *  Returns a boolean whether the host uuid is correct
         */
        public bool IsHost(Session session, string uuid)
        {
            // True when at least one host record carries exactly this UUID string.
            return Host.get_all_records(session).Where(a => a.Value.uuid == uuid).ToList().Count > 0;
        }


        protected override void Execute(NativeActivityContext context)
        {
            string bookmarkId;
            // When Enabled does not match, Execute does nothing: no bookmark is created and
            // isOpSucceeded is left unset.
            if (Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    // The bookmark is created before any lookup so that each failure path below
                    // can resume it before throwing.
                    bookmarkId = CreateBookmark(context);
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    Dictionary<XenRef<Host>, Host> hosts = Host.get_all_records(session);
                    string opaque_ref = "";

                    // The check only catches all three inputs being null. Empty strings pass it
                    // and then simply fail to match a host.
                    if (UUID.Get(context) == null && Hostname.Get(context) == null && Address.Get(context) == null)
                    {
                        ResumeBookmark(bookmarkId);
                        throw new Exception("Please specify UUID, Hostname or Address");
                    }
                    bool uuidPassed = false;
                    bool hostnamePassed = false;
                    //Search host from the hosts list, based on the UUID, Hostname or Address
                    foreach (KeyValuePair<XenRef<Host>, Host> host in hosts)
                    {
                        // Example: if UUID is null and Hostname is "xs2", this loop matches
                        // nothing. The next loop takes xs2's opaque reference, and the address
                        // scan is skipped.
                        if (host.Value.uuid == UUID.Get(context))
                        {
                            opaque_ref = host.Key.opaque_ref;
                            uuidPassed = true;
                            break;
                        }
                    }
                    if (!uuidPassed)
                    {
                        foreach (KeyValuePair<XenRef<Host>, Host> host in hosts)
                        {
                            if (host.Value.hostname == Hostname.Get(context))
                            {
                                opaque_ref = host.Key.opaque_ref;
                                hostnamePassed = true;
                                break;
                            }
                        }
                    }
                    bool addressPassed = false;
                    // addressPassed is always false here, so the address scan runs whenever the
                    // UUID and hostname searches both failed.
                    if (!uuidPassed && !addressPassed && !hostnamePassed)
                    {
                        foreach (KeyValuePair<XenRef<Host>, Host> host in hosts)
                        {
                            if (host.Value.address == Address.Get(context))
                            {
                                opaque_ref = host.Key.opaque_ref;
                                addressPassed = true;
                                break;
                            }
                        }
                    }
                    if (!uuidPassed && !addressPassed && !hostnamePassed)
                    {
                        ResumeBookmark(bookmarkId);
                        throw new Exception("Could not find the host");
                    }

                    // Enter path. The first pool loop does only the CynoTec check, so running
                    // CynoTec stop the activity before the host is changed.
                    if (MaintenanceModeOption == "Enter".ToString())
                    {
                        Dictionary<XenRef<Pool>, Pool> pools = Pool.get_all_records(session);
                        foreach (KeyValuePair<XenRef<Pool>, Pool> pool in pools)
                        {
                            string masterRef = (string)Pool.get_master(session, pool.Key.opaque_ref);
                            if (AreRunningCynotec(session, opaque_ref))
                            {
                                ResumeBookmark(bookmarkId);
                                throw new Exception("Please shut down all cynotec associated with host");
                            }
                        }
                        bool res = false;
                        bool res1 = false;
                        // The host is disabled and evacuated once per pool record, with the
                        // CynoTec and master checks repeated each time. res and res1 turn true
                        // only when the matching call returns without throwing.
                        foreach (KeyValuePair<XenRef<Pool>, Pool> pool in pools)
                        {
                            string masterRef = (string)Pool.get_master(session, pool.Key.opaque_ref);
                            if (AreRunningCynotec(session, opaque_ref))
                            {
                                ResumeBookmark(bookmarkId);
                                throw new Exception("Please shut down all cynotec associated with host");
                            }
                            //don't decommission a pool master
                            if (!IsPoolMaster(session, opaque_ref))
                            {
                                try
                                {
                                    // Disabling first stops new CynoTec from starting on the host, so
                                    // the evacuation that follows can move off the remaining ones.
                                    Host.disable(session, opaque_ref);
                                    res = true;
                                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                                    {
                                        TrackData("Output", "Host has been disabled", context);
                                    }
                                }
                                catch
                                {
                                    // A failed disable closes the connection and resumes the
                                    // bookmark, but nothing is rethrown. The evacuate attempt
                                    // below still runs and res stays false.
                                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                                    ResumeBookmark(bookmarkId);
                                }
                                try
                                {
                                    // Evacuation needs the disable above to have run first (see
                                    // the comment above Host.disable).
                                    Host.evacuate(session, opaque_ref);
                                    res1 = true;
                                    if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                                    {
                                        TrackData("Output", "Host has been evacuated", context);
                                    }
                                }
                                catch
                                {
                                    // As with disable, the failure is not rethrown, so res1 stays
                                    // false and execution continues to the polling thread.
                                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                                    ResumeBookmark(bookmarkId);
                                }
                            }
                            else
                            {
                                // For a pool master neither disable nor evacuate runs, so res and
                                // res1 stay false and isOpSucceeded ends up false.
                                if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                                {
                                    TrackData("Output", "This is a pool master. Please use Designate Pool activity first to designate a new pool master", context);
                                }
                                HelperPersistance.CloseConnection(xenSession.Get(context), session);
                                ResumeBookmark(bookmarkId);
                            }
                        }
                        // The last argument passed is false on this path, because the option is
                        // "Enter" here. The thread therefore waits until Host.get_enabled reports
                        // false, or until its two-minute limit.
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() => CheckForMaintenanceState(session, opaque_ref, !(MaintenanceModeOption == "Enter".ToString()), xenSession.Get(context), bookmarkId)));
                        // Both calls must have succeeded. Example: if disable succeeds and
                        // evacuate throws, res is true and res1 false, so the output is false and
                        // "Maintenance mode enabled" is not tracked.
                        if (res1 & res)
                        {
                            isOpSucceeded.Set(context, true);
                        }
                        else
                        {
                            isOpSucceeded.Set(context, false);
                        }
                        if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString() && res1 & res)
                        {
                            TrackData("Output", "Maintenance mode enabled", context);
                        }
                    }
                    else
                    {
                        // Exit path. The host is re-enabled and emergency_ha_disable is called on
                        // the session. There is no polling thread, so the bookmark is resumed here
                        // directly.
                        Host.enable(session, opaque_ref);
                        Host.emergency_ha_disable(session);
                        isOpSucceeded.Set(context, true);
                        if (TrackOutputs == ((YesNoEditor.YesNo)0).ToString())
                        {
                            TrackData("Output", "Maintenance mode disabled", context);
                        }
                        ResumeBookmark(bookmarkId);
                    }
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the inner exception's full ToString
                    // text, so nested XenAPI failures reach the tracking output.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    // The error is rethrown as a new exception only when StopOnError matches.
                    // Otherwise the activity ends after tracking the message, and isOpSucceeded
                    // stays unset.
                    if (StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the thread started by BookmarkThread. It polls Host.get_enabled until the flag
        /// equals isMaintenance or two minutes have passed. On every path it ends by closing the
        /// connection and resuming the bookmark.
        /// </summary>
        private void CheckForMaintenanceState(Session session, string opaque_ref, bool isMaintenance, object xenSession, string bookmarkId)
        {
            try
            {

                DateTime start = DateTime.Now;
                bool isRunning = false;
                while (!isRunning)
                {
                    // The timeout only ends the loop after this iteration, so one more check still
                    // runs. That gives at most about 12,000 polls of 10 ms, fewer since each
                    // get_enabled call also takes time.
                    if ((DateTime.Now - start).TotalMinutes >= 2)
                    {
                        isRunning = true;
                    }
                    // When the flag matches, the connection is closed and the bookmark resumed
                    // here. These two calls run again after the loop exits.
                    if (isMaintenance == Host.get_enabled(session, opaque_ref))
                    {
                        isRunning = true;
                        HelperPersistance.CloseConnection(xenSession, session);
                        ResumeBookmark(bookmarkId);
                    }
                    Thread.Sleep(10);
                }
                // Reached after a match or after the timeout. On timeout the bookmark resumes
                // without the host having reached the awaited state.
                HelperPersistance.CloseConnection(xenSession, session);
                ResumeBookmark(bookmarkId);
            }
            catch
            {
                // Any exception, for example from get_enabled, ends polling at once. The
                // connection is still closed and the bookmark resumed.
                HelperPersistance.CloseConnection(xenSession, session);
                ResumeBookmark(bookmarkId);
            }
        }

    }
}
