/*
 * Lists every smart card known to a certificate management REST endpoint and returns them to the
 * workflow as a list of string dictionaries. Execute casts Connection to a CMsession and sends a
 * GET for the smart card collection through its Invoke method, which returns a status code and
 * response body. A status other than OK sets Output to null and returns without error. An OK body
 * is deserialized into SmartCardBody objects, each mapped to thirteen string keys, optionally
 * traced, and stored in Output. Exceptions are traced by the inner handler, replaced with a fixed
 * message, and rethrown by the outer handler only when StopOnError is Yes.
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
    [DisplayName("Get All Smart Cards")]
    [CustomDescription("Gets smart cards data")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    public sealed class GetSmartCards : RALVIDORActivityBase
    {
        public GetSmartCards()
        {
        }

        #region Properties

        /// <summary>
        /// Execute casts this value directly to CMsession, so it must hold the session object from
        /// an earlier connect step. Any other type fails the cast in the outer try.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("PAM Connection. The Output from Connect To PAM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }

        /// <summary>
        /// Receives one dictionary per smart card on success. It is null after a non-OK status and
        /// untouched when the activity is disabled or an exception occurs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the following informations as keys: " +
                        "AssignedUserUuid (The identifier of the user to whom the smart card is assigned), " +
                        "Atr (The smart card answer-to-reset (ATR) string for the card that is currently being initialized), " +
                        " Comment (The comment that describes the smart card), " +
                        "Flags (The flags that describe the smart card), " +
                        "Middleware (The middleware for the smart card), " +
                        "ParentSmartcardUuid (The identifier of the old smart card that the smart card has replaced), " +
                        "PermanentSmartcardUuid (The identifier of the permanent smart card that is associated with the smart card), " +
                        "PrimarySmartcardUuid (The identifier of the primary smart card), " +
                        "ProfileTemplateUuid (The identifier of the profile template that contains the policies and settings that govern the smart card), " +
                        "ProfileTemplateVersion (The version of the profile template at the time that the smart card profile was created), " +
                        "SerialNumber (The smart card's serial number), " +
                        "Status (The status of the smart card), " +
                        "Uuid (The smart card profile's identifier) ")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }

        #endregion Properties

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the Yes string exactly. Otherwise Execute returns without any
            // request or trace.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Because this cast is outside the inner try, its failure reaches only the
                    // outer handler and keeps its original message.
                    CMsession ct = (CMsession)Connection.Get(context);

                    try
                    {
                        JavaScriptSerializer serializer = new JavaScriptSerializer();

                        // The path has no placeholders, so string.Format returns it unchanged. The
                        // request takes no filter, so the response covers every card the service
                        // returns.
                        KeyValuePair<HttpStatusCode, string> respons = ct.Invoke(string.Format("CertificateManagement/api/v1.0/smartcards"), "GET", null);

                        // Any status other than 200 OK, including other success codes, is handled
                        // here as a failure.
                        if (respons.Key != HttpStatusCode.OK)
                        {
                            Output.Set(context, null);

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Get CertificateData By Smart Card ID request failed", context);
                                TrackData("StatusCode", respons.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(respons.Value))
                                    TrackData("ResponseMessage", respons.Value, context);
                            }

                            // This return exits without throwing, so a rejected request does not
                            // stop the workflow regardless of StopOnError.
                            return;
                        }

                        // The body is expected to be a JSON array of cards. A parse exception is
                        // caught by the inner handler below.
                        SmartCardBody[] smartCardBodyArray = serializer.Deserialize<SmartCardBody[]>(respons.Value);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "Get Smart Cards ", context);
                        }

                        // Each card yields one dictionary with thirteen keys, and an empty array
                        // gives an empty list rather than null. Flags and Status are converted
                        // with ToString, so their text depends on their declared types; the ?? on
                        // those two lines applies to the ToString result only.
                        List<Dictionary<string, string>> data = smartCardBodyArray
                            .Select(x => new Dictionary<string, string>()
                                   {
                                        {"AssignedUserUuid", x.AssignedUserUuid??"" },
                                        {"Atr", x.Atr??"" },
                                        {"Comment", x.Comment??"" },
                                        {"Flags", x.Flags.ToString()??"" },
                                        {"Middleware", x.Middleware??"" },
                                        {"ParentSmartcardUuid", x.ParentSmartcardUuid??""  },
                                        {"PermanentSmartcardUuid", x.PermanentSmartcardUuid??""  },
                                        {"PrimarySmartcardUuid", x.PrimarySmartcardUuid??"" },
                                        {"ProfileTemplateUuid", x.ProfileTemplateUuid??""  },
                                        {"ProfileTemplateVersion", x.ProfileTemplateVersion??""  },
                                        {"SerialNumber", x.SerialNumber??""  },
                                        {"Status", x.Status.ToString()??""  },
                                        {"Uuid", x.Uuid??""  }
                                    }).ToList();

                        // When tracing, one separator is followed by every pair of every card. For
                        // example, three cards produce thirty-nine traced pairs.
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
                        // Output is set only after mapping and tracing succeed.
                        Output.Set(context, data);
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        // The thrown exception has only this fixed text and no inner exception.
                        // The underlying cause is visible only through the trace above when
                        // TrackOutputs is Yes.
                        throw new Exception("Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    // For a failure from the inner handler, the message becomes: An error has
                    // occurred. The error is "Get PAM roles failed".
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The extra detail is added only when an inner exception is present, which the
                    // inner handler's exception never carries.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorString, context);

                    // When StopOnError is not Yes, the message is traced and the error is
                    // swallowed, and Output is left unset by this run.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
