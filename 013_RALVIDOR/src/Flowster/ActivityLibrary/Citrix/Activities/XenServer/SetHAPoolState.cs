/*
 * Implements a Windows Workflow activity that turns high availability on or off for the XenServer
 * pool whose UUID is given. Execute opens a Session, finds the pool record, and starts the CheckHa
 * polling thread on a bookmark before issuing the disable_ha or enable_ha call. Enabling uses the
 * pool's default SR as the only heartbeat SR and the pool's current HA configuration. CheckHa
 * polls the pool's HA flag for up to two minutes, then closes the connection and resumes the
 * bookmark.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.play_16x16.png")]
    [DisplayName("Set HA State")]
    [CustomDescriptionAttribute("Enable High Availability for pool")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(XenServerStartVMDesigner))]
    public sealed class SetHAPoolState : RALVIDORActivityBase
    {
        /// <summary>
        /// Backs HAEnabled. Execute compares it with the string of YesNoEditor.YesNo value 0 to
        /// decide between enabling and disabling.
        /// </summary>
        private string _HAenabled = "";
        public SetHAPoolState() : base()
        {
            _CanInduceIdle = true;
            // Defaults to the YesNo value 1 string, which Execute treats as "disable HA".
            _HAenabled = ((YesNoEditor.YesNo)1).ToString();
        }

        [DefaultValue("")]
        [RequiredArgument]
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

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("HA Enabled")]
        [Description("Specify whether to enable or disable the High Availability")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        public string HAEnabled
        {
            get
            {
                return _HAenabled;
            }
            set
            {
                _HAenabled = value;
                // Raises the change notification so that bound editors see the new value.
                OnPropertyChanged("HAEnabled");
            }
        }


        /// <summary>
        /// Compared exactly against each pool record's uuid. A null or unmatched value ends in the
        /// "Pool UUID not available" error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Pool UUID")]
        [Description("Enter the Pool UUID. This parameter can be obtained by using GetPool activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PoolUUID
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            string bookmarkId;

            if (Enabled == ((YesNoEditor.YesNo)0).ToString())
            {
                // Created outside the try block, so the bookmark exists even when opening the
                // session fails.
                bookmarkId = CreateBookmark(context);
                try
                {
                    Session session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    Dictionary<XenRef<Pool>, Pool> pools = Pool.get_all_records(session);
                    bool check = false;
                    foreach (KeyValuePair<XenRef<Pool>, Pool> pid in pools)
                    {
                        if (pid.Value.uuid == PoolUUID.Get(context))
                        {
                            check = true;
                            // True only for an exact match with the YesNo value 0 string. Any
                            // other value, including empty, takes the disable branch.
                            bool haEnabled = _HAenabled == ((YesNoEditor.YesNo)0).ToString() ? true : false;
                            if (haEnabled == false)
                            {
                                try
                                {
                                    // The poller starts before disable_ha, so it is already
                                    // watching when the call returns or throws. It waits for
                                    // get_ha_enabled to return false.
                                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() => CheckHa(session, pid.Key.opaque_ref, haEnabled, xenSession, bookmarkId)));
                                    Pool.disable_ha(session);
                                    // Any exception from disable_ha or SaveChanges is swallowed.
                                    // The message below is tracked either way, and completion is
                                    // left to the poller.
                                    pid.Value.SaveChanges(session, pid.Key.opaque_ref, pid.Value);
                                }
                                catch
                                {

                                }
                                TrackData("Output", "HA will be disabled", context);
                                break;
                            }
                            // Enable path. The default SR becomes the single entry in the SR list
                            // passed to enable_ha, and the existing HA configuration is passed
                            // back unchanged.
                            XenRef<SR> defaultSR = Pool.get_default_SR(session, pid.Key.opaque_ref);
                            Dictionary<string, string> config = Pool.get_ha_configuration(session, pid.Key.opaque_ref);
                            List<XenRef<SR>> list = new List<XenRef<SR>>();
                            list.Add(defaultSR);
                            TrackData("Output", "Please wait until HA will be enabled...", context);
                            try
                            {
                                // Started before enable_ha so the bookmark resumes even if the
                                // call throws, which the empty catch swallows. Here the poller
                                // waits for get_ha_enabled to return true.
                                BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() => CheckHa(session, pid.Key.opaque_ref, haEnabled, xenSession.Get(context), bookmarkId)));
                                Pool.enable_ha(session, list, config);
                            }
                            catch
                            {

                            }

                            break;
                        }
                    }
                    // Reached only when no pool uuid matched. The bookmark is resumed and the
                    // connection closed before throwing.
                    if (!check)
                    {
                        ResumeBookmark(bookmarkId);
                        HelperPersistance.CloseConnection(xenSession.Get(context), session);
                        throw new Exception("Pool UUID not available");
                    }

                }
                catch (Exception ex)
                {
                    // Same reporting as the other activities: the message and inner exception are
                    // tracked, and rethrown only when StopOnError matches.
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", msg, context);
                    if (StopOnError == ((YesNoEditor.YesNo)0).ToString())
                    {
                        throw new Exception(msg);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the BookmarkThread thread, polling every 10 ms for up to two minutes until the
        /// pool's HA flag equals isHa.
        /// </summary>
        private void CheckHa(Session session, string opaqueRef, bool isHa, object xenSession, string bookmarkId)
        {
            try
            {
                DateTime start = DateTime.Now;
                bool isRunning = false;
                while (!isRunning)
                {
                    if ((DateTime.Now - start).TotalMinutes >= 2)
                    {
                        isRunning = true;
                    }
                    // Errors from get_ha_enabled are ignored on each iteration, so polling
                    // continues until a match or the timeout.
                    try
                    {
                        if (isHa == Pool.get_ha_enabled(session, opaqueRef))
                        {
                            isRunning = true;
                            HelperPersistance.CloseConnection(xenSession, session);
                            ResumeBookmark(bookmarkId);
                        }
                    }
                    catch
                    {

                    }
                    Thread.Sleep(10);
                }
                // Runs after a match, where the close and resume calls already ran once, and after
                // the timeout.
                HelperPersistance.CloseConnection(xenSession, session);
                ResumeBookmark(bookmarkId);

            }
            catch
            {

            }
        }

    }
}
