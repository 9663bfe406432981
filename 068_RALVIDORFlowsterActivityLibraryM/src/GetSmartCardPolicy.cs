/*
 * Reads the policy for one workflow type of one profile template from a certificate management
 * REST endpoint and returns it as a list of string dictionaries. Execute reads the session,
 * template identifier and workflow type from its arguments and builds the request path from the
 * last two. It sends a GET through the session's Invoke method and receives a status code paired
 * with the response body. A status other than OK sets Output to null and returns quietly. An OK
 * body is deserialized into SmartCardPolicy objects and copied field by field into dictionaries,
 * which are optionally traced before being stored in Output. Errors are traced by an inner handler
 * and rethrown by an outer one only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CMCertificateSession;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [Designer(typeof(GetPAMRolesDesigner))]
    [DisplayName("Get Smartcard Policy")]
    [CustomDescription("Gets the profile template policy for the specified workflow. This data is used during request creation. The workflow policy specifies which data is needed by the client in order to create a request. Such data may include: various data collection items, request comments, and one time password policy")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    public sealed class GetSmartCardPolicy : RALVIDORActivityBase
    {
        public GetSmartCardPolicy()
        {
        }

        #region Properties

        /// <summary>
        /// Declared as object for binding flexibility. Execute casts it to CMsession directly, so
        /// it must hold the session produced by an earlier connect activity.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("CM Connection. The Output from Connect To CM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Inserted verbatim as the path segment after profiletemplates. It must be the template
        /// identifier text exactly as the service expects it, such as a Uuid value from the profile
        /// template listing.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Policy ID")]
        [Description("The GUID corresponding to the profile template that the policy is to be extracted from. In order to get this ID you can use GetProfileTemplate activity")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PolicyId { get; set; }

        /// <summary>
        /// Becomes the final path segment. It is passed through unchecked against the listed
        /// values, so an unrecognized value is left to the service to reject.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Type")]
        [Description("The type of policy being requested. Possible values are: Enroll, Duplicate, OfflineUnblock, OnlineUpdate, Renew, Recover, RecoverOnBehalf, Reinstate, Retire, Revoke, TemporaryEnroll, Unblock")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Type { get; set; }

        /// <summary>
        /// Each dictionary holds the fourteen keys listed in the description, all as strings. The
        /// value is null on a non-OK status and is left unset when the activity is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the following informations as keys: " +
                        "ApprovalsNeeded " +
                        "(The number of approvals that are required for FIM CM requests for the policy), " +
                        "AuthorizedApprover " +
                        "(The security descriptor for users who are authorized to " +
                        "approve FIM CM requests for the policy), " +
                        "AuthorizedEnrollmentAgent " +
                        "(The security descriptor for users who can act " +
                        "as enrollment agents for the policy), " +
                        "AuthorizedInitiator " +
                        "(The security descriptor for users who can " +
                        "initiate FIM CM requests for the policy), " +
                        "CollectComments " +
                        "(A Boolean value that indicates if comment collection is enabled for FIM CM requests for the policy), " +
                        "CollectRequestPriority " +
                        "(A Boolean " +
                        "value that indicates if request priority collection is enabled for FIM CM requests for the policy), " +
                        "DefaultRequestPriority " +
                        "(The default priority for FIM " +
                        "CM requests for the policy), " +
                        "Documents " +
                        "(The policy documents that are configured for the policy), " +
                        "Enabled " +
                        "(A Boolean value that indicates if the policy is enabled), " +
                        "EnrollAgentRequired " +
                        "(A Boolean value that indicates if " +
                        "enrollment agents are required for FIM CM requests for the policy), " +
                        "OneTimePasswordPolicy " +
                        "(Gets how one-time passwords " +
                        "for FIM CM requests for the policy are distributed), " +
                        "Personalization " +
                        "(The smart card personalization options for the policy), " +
                        "PolicyDataCollection " +
                        "(The data collection items that are associated with the policy), " +
                        "SelfServiceEnabled " +
                        "(A Boolean value that indicates if self-service initiation " +
                        "of FIM CM requests is enabled for the policy)" +
                        "  ")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes string skips the whole activity, including
            // tracing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A failed cast is caught only by the outer handler, so the inner trace of the
                    // exception is skipped for it.
                    CMsession ct = (CMsession)Connection.Get(context);

                    try
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();

                        // Both arguments are read at call time and placed into the path. For
                        // example, PolicyId "abc" and Type "Enroll" give
                        // CertificateManagement/api/v1.0/profiletemplates/abc/policy/workflow/Enroll.
                        KeyValuePair<HttpStatusCode, string> respons = ct.Invoke(string.Format("CertificateManagement/api/v1.0/profiletemplates/{0}/policy/workflow/{1}", PolicyId.Get(context), Type.Get(context)), "GET", null);
                        // Only 200 OK is treated as success; every other status takes this branch.
                        if (respons.Key != HttpStatusCode.OK)
                        {
                            Output.Set(context, null);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Get Smartcard Policy request failed", context);
                                TrackData("StatusCode", respons.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(respons.Value))
                                    TrackData("ResponseMessage", respons.Value, context);
                            }

                            // The early return leaves both catch blocks unused, so StopOnError has
                            // no effect on a rejected request.
                            return;
                        }
                        // The code expects the body to be a JSON array of policies, even when a
                        // single policy is returned. A parse exception goes to the inner catch.
                        SmartCardPolicy[] smartCardPolicyArray = serializer.Deserialize<SmartCardPolicy[]>(respons.Value);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Get Smartcard Policy", context);
                        }

                        // One dictionary is built per array element, so an empty array yields an
                        // empty list, not null. Every field is copied as a string under its own
                        // name, with null replaced by an empty string, so an absent field and an
                        // empty one look the same in Output.
                        List<Dictionary<string, string>> data = smartCardPolicyArray
                            .Select(x => new Dictionary<string, string>()
                                    {
                                        {"ApprovalsNeeded", x.ApprovalsNeeded??"" },
                                        {"AuthorizedApprover", x.AuthorizedApprover??"" },
                                        {"AuthorizedEnrollmentAgent", x.AuthorizedEnrollmentAgent??"" },
                                        {"AuthorizedInitiator", x.AuthorizedInitiator??""  },
                                        {"CollectComments", x.CollectComments??""  },
                                        {"CollectRequestPriority", x.CollectRequestPriority??"" },
                                        {"DefaultRequestPriority", x.DefaultRequestPriority??""  },
                                        {"Documents", x.Documents??""  },
                                        {"Enabled", x.Enabled??""  },
                                        {"EnrollAgentRequired", x.EnrollAgentRequired??""  },
                                        {"OneTimePasswordPolicy", x.OneTimePasswordPolicy??""  },
                                        {"Personalization", x.Personalization??""  },
                                        {"PolicyDataCollection", x.PolicyDataCollection??""  },
                                        {"SelfServiceEnabled", x.SelfServiceEnabled??""  }
                                    }).ToList();

                        // Tracing writes one separator and then all fourteen pairs of each policy
                        // in turn. With two policies, twenty-eight pairs follow a single
                        // separator.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Response", "-------------------------------------------------", context);

                            foreach (var arg in data)
                            {
                                if (arg != null)
                                {
                                    foreach (var item in arg)
                                    {
                                        TrackData(item.Key, item.Value, context);
                                    }
                                }
                            }
                        }
                        // Output is assigned only after tracing finishes, so an exception anywhere
                        // above leaves it unset by this run.
                        Output.Set(context, data);
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // Only this fixed text reaches the outer handler, with no inner exception
                        // attached. The specific cause is visible only in the trace written just
                        // above, and only when TrackOutputs is Yes.
                        throw new Exception("Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    // For a failure raised by the inner handler, this yields: An error has
                    // occurred. The error is "Get PAM roles failed".
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when one exists. That happens only for
                    // exceptions thrown outside the inner try, such as a failed cast.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorString, context);

                    // When StopOnError is anything but Yes, the error is traced and swallowed, and
                    // the workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
