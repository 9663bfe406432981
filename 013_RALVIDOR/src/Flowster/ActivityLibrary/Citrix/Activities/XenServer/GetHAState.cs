/*
 * Workflow activity that reads whether high availability is enabled on one XenServer pool. Execute
 * resolves the session from the connection argument and scans every pool record for one whose uuid
 * equals UUID. It writes that pool's ha_enabled flag to HAState and optionally tracks it as
 * Enabled or Disabled. If no pool matches, it raises an error that the catch wraps, tracks and
 * rethrows only when StopOnError is Yes.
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
    #region GetHAState

    /// <summary>
    /// This activity allows getting the HA state of a pool
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get HA State")]
    [CustomDescription("Returns the state of HA")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server/Pools")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetVMStorageDesigner))]

    public sealed class GetHAState : RALVIDORActivityBase
    {
        #region Vars, props and enums

        #region Parameters

        /// <summary>
        /// Connection object from an earlier activity. It is resolved into a Session at the start
        /// and passed back with it to CloseConnection after a successful lookup.
        /// </summary>
        [RequiredArgument, Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("Connection"), Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        /// <summary>
        /// Compared with each pool record's uuid by plain string equality; the first equal record
        /// wins.
        /// </summary>
        [RequiredArgument, Category("Parameters"), ShowDropDown(true), DefaultValue("")]
        [DisplayName("Pool UUID"), Description("Enter the Pool UUID. This parameter can be obtained by using GetPool activity")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> UUID { get; set; }

        #endregion

        #region Read-Only outputs

        /// <summary>
        /// Set from bool.ToString, so it holds "True" or "False". It is left unset when no pool
        /// matches.
        /// </summary>
        [Category("Read-Only Output")]
        [DefaultValue("")]
        [DisplayName("Output State"), Description("Outputs the current HA State e.g. true, false, unknown")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<string> HAState { get; set; }

        #endregion

        #endregion

        #region Constructor

        public GetHAState()
        {

        }

        #endregion

        #region Activity Execution Code

        protected override void Execute(NativeActivityContext context)
        {
            // Check if the task is enabled
            if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    Session xenSess = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));

                    Dictionary<XenRef<Pool>, Pool> pools = Pool.get_all_records(xenSess);

                    // Stays null until a matching pool is found, so it also serves as the found
                    // flag for the tracking and error checks below.
                    bool? value;

                    value = null;

                    foreach (global::System.Collections.Generic.KeyValuePair<global::XenAPI.XenRef<global::XenAPI.Pool>, global::XenAPI.Pool> pool_rec in pools)
                    {
                        // Example: pools P1 and P2 with UUID set to P2, whose ha_enabled is false,
                        // give HAState "False", value false and a tracked "Disabled".
                        if (pool_rec.Value.uuid == UUID.Get(context))
                        {
                            HAState.Set(context, pool_rec.Value.ha_enabled.ToString());
                            value = pool_rec.Value.ha_enabled;
                            break;
                        }
                    }

                    // Tracked only when TrackOutputs is Yes and a pool was found; true maps to
                    // Enabled and false to Disabled.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString() && value != null)
                        TrackData("Output", value == true ? "Enabled" : "Disabled", context);

                    // An unmatched UUID throws here, so the CloseConnection call below is not
                    // reached and the catch handles the message.
                    if (value == null)
                        throw new Exception("Pool UUID not available");
                        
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
                        // StopOnError is Yes; otherwise the error is only recorded.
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
