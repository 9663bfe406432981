/*
 * Workflow activity that makes a chosen host the new master of the XenServer pools reachable
 * through a supplied session. Execute creates a bookmark, resolves the session and then walks
 * every pool record twice. The first pass refuses to go on while AreRunningCynotec reports running
 * VMs, or when a pool's master reference equals the session reference and no target UUID was
 * given. The second pass compares the master's host UUID with PoolUUID, checks the target with
 * IsHost and calls Pool.designate_new_master. Branches inside the loops resume the bookmark before
 * leaving, and errors reaching the outer catch are wrapped, tracked and rethrown only when
 * StopOnError is Yes.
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
    #region DesignatePool

    /// <summary>
    /// This activity allows designating a new pool master
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Designate Pool")]
    [CustomDescription("Designates a new pool master")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMStorageDesigner))]

    public sealed class DesignatePool : RALVIDORActivityBase
    {
        #region Vars, props and enums

        #region Parameters

        /// <summary>
        /// Connection object produced by an earlier activity. HelperPersistance turns it into a
        /// XenAPI Session at the start of Execute, and it is passed back with that session when the
        /// connection is closed at the end.
        /// </summary>
        [RequiredArgument, Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("Connection"), Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Despite the label, the value is compared with host uuids, not pool uuids: Execute looks
        /// for a host whose uuid equals it and makes that host the master. A null value is an error
        /// only in the first pass's master-equals-session case; in the designation pass a null
        /// value just skips each pool.
        /// </summary>
        [RequiredArgument, Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("New Master UUID"), Description("Enter the new Pool Master UUID for the Host. In order to obtain the new Pool UUID value you can use GetPool activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PoolUUID { get; set; }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Raised because Execute creates a bookmark, and Workflow Foundation only lets activities
        /// that can induce idle create bookmarks.
        /// </summary>
        public DesignatePool()
        {
            this._CanInduceIdle = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reports whether any VM whose affinity reference equals opaque_ref is currently running.
        /// Execute passes the session's own opaque reference as that value.
        /// </summary>
        public bool AreRunningCynotec(Session session, string opaque_ref)
        {
            // A null reference returns false without querying the server.
            if (opaque_ref != null)
            {
                foreach (global::System.Collections.Generic.KeyValuePair<global::XenAPI.XenRef<global::XenAPI.VM>, global::XenAPI.VM> vmRecord in global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(global::XenAPI.VM.get_all_records(session), delegate(KeyValuePair<XenRef<VM>, VM> a)
                {
                    // Skips the record with domain id 0 and all templates, keeping only VMs whose
                    // affinity points at the given reference.
                    return a.Value.domid != 0 && !a.Value.is_a_template && a.Value.affinity.opaque_ref == opaque_ref;
                })))
                {
                    // Returns on the first Running match. Example: two matching VMs, one Halted
                    // and one Running, give true; if both are Halted the loop ends and false is
                    // returned.
                    if (vmRecord.Value.power_state == vm_power_state.Running)
                        return true;
                }          
            }

            return false;
        }

        /// <summary>
        /// Fetches every host record again on each call and reports whether any has a uuid equal to
        /// the argument. With hosts A and B, IsHost for B is true and for C is false.
        /// </summary>
        public bool IsHost(XenAPI.Session session, String uuid)
        {
            return global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(global::XenAPI.Host.get_all_records(session), delegate(KeyValuePair<XenRef<Host>, Host> a)
            {
                return a.Value.uuid == uuid;
            })).Count > 0;
        }

        #endregion

        #region Activity Execution Code

        protected override void Execute(NativeActivityContext context)
        {
            // Check if the task is enabled
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                // Reached only when Enabled is Yes; otherwise Execute returns without creating a
                // bookmark or contacting the server.
                try
                {
                    #region Close any possible bookmarks

                    // This will be called on any exit and will close the bookmark
                    string bookmarkName = base.CreateBookmark(context);

                    #endregion

                    // A failure while resolving the session goes straight to the outer catch
                    // below, before either loop runs.
                    Session xenSess = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    System.Collections.Generic.Dictionary<global::XenAPI.XenRef<global::XenAPI.Host>, global::XenAPI.Host> hosts = global::XenAPI.Host.get_all_records(xenSess);
                    // The session's own opaque reference. Both passes hand it to
                    // AreRunningCynotec, and the first pass compares each pool's master reference
                    // with it.
                    string opaque = xenSess.opaque_ref;

                    // Both passes iterate this same dictionary, so its enumeration order decides
                    // which pool is handled first.
                    Dictionary<XenRef<Pool>, Pool> allPools = Pool.get_all_records(xenSess);

                    // Validation checks 
                    foreach (KeyValuePair<XenRef<Pool>, Pool> item in allPools)
                    {
                        // Reference of this pool's current master host, compared with the session
                        // reference below.
                        string master = (string) Pool.get_master(xenSess, item.Key.opaque_ref);

                        #region Before designate to new master

                        // Check if there are running CynoTec associated to this host
                        if (AreRunningCynotec(xenSess, opaque))
                        { 
                            // Open back up any bookmarks        
                            this.ResumeBookmark(bookmarkName);
                            // Raising here stops everything before any designation happens. The
                            // exception reaches the outer catch, which wraps and tracks it.
                            throw new Exception("Please shut down all cynotec associated with host");
                        }
                        // Check if you are trying to designate master to the current master
                        if (master == opaque)
                        { 
                            // When the master reference equals the session reference, a supplied
                            // target ends validation early and leaves the remaining pools
                            // unchecked; a missing target is an error.
                            if (PoolUUID.Get(context) != null)
                            {
                                break;
                            }
                            else
                            {
                                // Open back up any bookmarks        
                                this.ResumeBookmark(bookmarkName);
                                throw new Exception("Please specify UUID for the new master pool");
                            }
                        }

                        #endregion
                    }

                    #region Starting designate master process

                    // Designation pass. It repeats the running-VM check for each pool, then acts
                    // only when a target UUID was supplied.
                    foreach (KeyValuePair<XenRef<Pool>, Pool> item in allPools)
                    {
                        string master = (string) Pool.get_master(xenSess, item.Key.opaque_ref);

                        // Check if there are running CynoTec associated to this host
                        if (AreRunningCynotec(xenSess, opaque))
                        { 
                            // Open back up any bookmarks        
                            this.ResumeBookmark(bookmarkName);
                            throw new Exception("Please shut down all cynotec associated with host");
                        }
                        // With a null target nothing happens for this pool, and the loop moves on.
                        if (PoolUUID.Get(context) != null)
                        {
                            // Put the current master in a string
                            string current_master = Host.get_uuid(xenSess, master);

                            // Check if the UUID specified is different
                            if (current_master != PoolUUID.Get(context))
                            {
                                // Example: the master host's uuid is A and the target is B, so B
                                // is validated and made master. A target of A falls to the else
                                // branch further down, which reports that it is already master and
                                // ends the loop.
                                try
                                {
                                    // Check if there is a valid host with the UUID specified
                                    if (IsHost(xenSess, PoolUUID.Get(context)))
                                    {
                                        // The host list is fetched a third time and the match
                                        // counted before taking the first one.
                                        // designate_new_master receives the opaque reference of
                                        // the first host whose uuid equals the target.
                                        try
                                        {
                                            if (global::System.Linq.Enumerable.Count(global::System.Linq.Enumerable.Where(global::XenAPI.Host.get_all_records(
                                                xenSess), delegate(KeyValuePair<XenRef<Host>, Host> a)
                                                {
                                                    return a.Value.uuid == PoolUUID.Get(context);
                                                })) > 0)
                                            {
                                                var host = global::System.Linq.Enumerable.FirstOrDefault(global::System.Linq.Enumerable.Where(global::XenAPI.Host.get_all_records(
                                                    xenSess), delegate(KeyValuePair<XenRef<Host>, Host> a)
                                                    {
                                                        return a.Value.uuid == PoolUUID.Get(context);
                                                    }));
                                                // Designate the new master
                                                Pool.designate_new_master(xenSess, host.Key.opaque_ref);

                                            // Success is tracked only when TrackOutputs is Yes,
                                            // and the bookmark is resumed inside this found-host
                                            // branch.
                                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                                TrackData("Output", "The new master has been designate", context);

                                            // Open back up any bookmarks        
                                            this.ResumeBookmark(bookmarkName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure in the designation call is tracked, the
                                            // bookmark resumed, and the exception handed to
                                            // BookmarkThrowException with the bookmark name.
                                            if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                                TrackData("Output", ex.Message, context);

                                            // Open back up any bookmarks        
                                            this.ResumeBookmark(bookmarkName);
                                            base.BookmarkThrowException(bookmarkName, ex);
                                        }
         
                                    }
                                    else
                                    {
                                        // Reached when no host has the target uuid. The text is
                                        // tracked only when TrackOutputs is Yes, and a new
                                        // exception with the same message goes to
                                        // BookmarkThrowException.
                                        if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                            TrackData("Output", "The UUID you entered is not a host", context);

                                        // Open back up any bookmarks        
                                        this.ResumeBookmark(bookmarkName);
                                        base.BookmarkThrowException(bookmarkName, new Exception("The UUID you entered is not a host"));
                                    }
                                }
                                catch(Exception ex)
                                {
                                    // Open back up any bookmarks        
                                    this.ResumeBookmark(bookmarkName);

                                    // Anything thrown within this block, including from the
                                    // handlers above, is caught here. It is tracked when
                                    // TrackOutputs is Yes, and the loop continues with the next
                                    // pool instead of reaching the outer catch.
                                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                        TrackData("Output", ex.Message, context);                             
                                    continue;
                                }
                            }
                            else
                            {
                                // This message is tracked regardless of TrackOutputs, and the
                                // break leaves the remaining pools unprocessed.
                                TrackData("Output", "The Pool UUID you entered is already master", context);

                                // Open back up any bookmarks        
                                this.ResumeBookmark(bookmarkName);
                                break;
                            }
                        }
                    }

                    #endregion

                    // Open back up any bookmarks        
                    this.ResumeBookmark(bookmarkName);
                    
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
                        // InnerException.ToString() adds the inner exception's type, message and
                        // stack trace to the text. The combined message is tracked under an empty
                        // key and rethrown as a new exception only when StopOnError is Yes;
                        // otherwise Execute ends normally with the error only recorded.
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
