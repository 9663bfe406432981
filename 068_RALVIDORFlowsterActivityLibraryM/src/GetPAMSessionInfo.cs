/*
 * Reads the session-info resource through an existing PAM connection and returns the username of
 * each entry it lists. Execute issues a GET to the session endpoint and deserializes the JSON body
 * into GetSessionInfoResponse. It then projects that object's value collection into a list of
 * strings. A non-OK status and an empty result both return early without setting Output. Errors
 * use the same inner and outer catch layering as the other PAM activities.
 */
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get PAM Session Info")]
    [CustomDescription("Gets the username of the account that is logged in to the session")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers.GetPAMSessionInfoDesigner))]
    public sealed class GetPAMSessionInfo : RALVIDORActivityBase
    {
        public GetPAMSessionInfo()
        {
        }

        /// <summary>
        /// Cast to PAMsession at run time. A value of another type fails before the inner try and
        /// is reported only by the outer catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PAM Connection. The Output from Connect To PAM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Stays unset when the result is empty, the status is not OK, an error occurs, or Enabled
        /// is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of active Usernames")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled.Equals(YesNoEditor.YesNo.Yes.ToString()))
            {
                try
                {
                    RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession PAM = (RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession)Connection.Get(context);
                    try
                    {
                        // A GET with no body.
                        var userslistResponse = PAM.Invoke("session/sessioninfo", "GET", null);
                        // Unlike the other PAM activities, no failure sentence is tracked here,
                        // only the status code and any response text.
                        if (userslistResponse.Key != System.Net.HttpStatusCode.OK)
                        {
                            if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                base.TrackData("StatusCode", userslistResponse.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(userslistResponse.Value))
                                {
                                    base.TrackData("ResponseMessage", userslistResponse.Value, context);
                                }
                            }

                            return;
                        }

                        JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                        GetSessionInfoResponse users = jsonSerializer.Deserialize<GetSessionInfoResponse>(userslistResponse.Value);

                        // A null object, a null collection and a collection with no items are all
                        // treated the same way: a message is tracked and the activity returns
                        // without setting Output.
                        if (users == null || users.value == null || users.value.Count() == 0)
                        {
                            if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                            {
                                base.TrackData("", "No active sessions found", context);
                            }

                            return;
                        }

                        // Order follows the response collection. A null username becomes an empty
                        // string, so the list can hold blanks.
                        var userNames = users.value.Select(x => x.Username ?? "").ToList();

                        // Show in the output paremeters if need to
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            // The counter gives names such as User[0] and User[1]. For usernames
                            // "a" and null, this tracks User[0]=a and User[1] as empty.
                            int i = 0;
                            foreach (var userName in userNames)
                            {
                                base.TrackData("User[" + i.ToString() + "]", userName, context);
                                i++;
                            }
                        }

                        Output.Set(context, userNames);

                    }
                    catch (Exception ex)
                    {
                        if (base.TrackOutputs.Equals(YesNoEditor.YesNo.Yes.ToString()))
                        {
                            base.TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The original exception is dropped here, so the outer catch sees only
                        // this generic message.
                        throw new Exception("Get PAM session info failed");
                    }
                }
                catch (Exception ex)
                {
                    // Logged whatever TrackOutputs says.
                    string errmsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errmsg = errmsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    base.TrackData("", errmsg, context);
                    // Without StopOnError the failure is absorbed and the workflow continues with
                    // Output unset.
                    if (this.StopOnError.Equals(YesNoEditor.YesNo.Yes.ToString()))
                    {
                        throw new Exception(errmsg);
                    }
                }
            }
        }
    }
}
