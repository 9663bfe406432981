/*
 * Lists certificates through a Certificate Management session and returns them as a list of string
 * dictionaries, one per certificate. The Connection argument must hold the CMsession produced by
 * the connect activity. The certificates endpoint is called with POST and no body, and an OK JSON
 * response is deserialized into CMCertificate objects. Each object is flattened to eleven fixed
 * keys, optionally written to tracking, and then assigned to Output. Failures follow the shared
 * two-layer pattern: detail is tracked in the inner catch, and the outer catch tracks a summary
 * and rethrows only when StopOnError is Yes.
 */
#region using directives
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CMCertificateSession;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    #region Class Attributes
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Certificates")]
    [CustomDescription("Gets the list of certificates associated with the specified user (retired certificates are filtered)")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetPAMRolesDesigner))]
    #endregion

    public sealed class GetAllCertificates : RALVIDORActivityBase
    {
        #region Class Constructor

        public GetAllCertificates()
            : base()
        {
        }

        #endregion

        #region Properties

        #region Input/Ouput Params
        #region Connection
        /// <summary>
        /// Must hold the object output by the connect activity, because Execute casts it to
        /// CMsession.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("CM Connection. The Output from Connect To CM activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> Connection { get; set; }
        #endregion Connection

        #region Output
        /// <summary>
        /// Becomes null after a non-OK response; it is left unset when an exception occurs or when
        /// Enabled is not Yes.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a dictionary containing the following informations as keys: ArchivedOnCa (A Boolean value that indicates if the certificate is archived on the certification authority (CA)), CertificateType (The type of the certificate), IsKeyHistory (A Boolean value that indicates if the certificate is a key history certificate), Issuer (The issuer), NotAfter (The date and time after which the certificate is no longer valid), NotBefore (The date and time at which the certificate becomes valid), RequesterName (The account that requested the certificate), SerialNumber (The certificate's serial number), Status (The status of the certificate), TemplateCommonName (The certificate template common name for the certificate), Thumbprint (The certificate's thumbprint)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<List<Dictionary<string, string>>> Output { get; set; }
        #endregion Output
        #endregion Input/Ouput Params

        #endregion Properties

        #region Base Class Override
        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // An object of the wrong type fails here in the outer try, so its cast message
                    // reaches the final error text; a null value passes the cast.
                    CMsession session = (CMsession)this.Connection.Get(context);

                    try
                    {
                        var ser = new JavaScriptSerializer();

                        // Sent as a POST with a null body; the result's Key holds the HTTP status
                        // and its Value holds the response text that is deserialized below.
                        var resp = session.Invoke("CertificateManagement/api/v1.0/certificates", "POST", null);
                        if (resp.Key != System.Net.HttpStatusCode.OK)
                        {
                            // A rejected request yields null, while an OK response with an empty
                            // JSON array yields an empty list.
                            Output.Set(context, null);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", $"Get All Certificates", context);
                                TrackData("StatusCode", resp.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(resp.Value))
                                {
                                    TrackData("ResponseMessage", resp.Value, context);
                                }
                            }
                            // Returning without an exception means StopOnError is not applied to a
                            // non-OK status.
                            return;
                        }
                        // If the body deserializes to null, the Select below throws and the inner
                        // catch replaces that exception with the generic failure message.
                        var results = ser.Deserialize<CMCertificate[]>(resp.Value);

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("", "Certificates Request Accepted", context); }
                        // Every dictionary gets the same eleven keys, each value copied as-is from
                        // the matching CMCertificate property; for example, a response with two
                        // certificates gives a list of two dictionaries.
                        var res = results.Select(x => new Dictionary<string, string>()
                        {
                            {"ArchivedOnCa", x.ArchivedOnCa },
                            {"CertificateType", x.CertificateType },
                            {"IsKeyHistory", x.IsKeyHistory },
                            {"Issuer", x.Issuer },
                            {"NotAfter", x.NotAfter },
                            {"NotBefore", x.NotBefore },
                            {"RequesterName", x.RequesterName },
                            {"SerialNumber", x.SerialNumber },
                            {"Status", x.Status },
                            {"TemplateCommonName", x.TemplateCommonName },
                            {"Thumbprint",  x.Thumbprint }
                        }).ToList();

                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // After this separator entry, the loops track each key and value of
                            // every dictionary in order, so n certificates add 11 times n tracked
                            // entries.
                            TrackData("Response", "-------------------------------------------------", context);

                            foreach (var item in res)
                            {
                                if (item != null)
                                {
                                    foreach (var kvp in item)
                                    {
                                        TrackData(kvp.Key, kvp.Value, context);
                                    }
                                }
                            }
                        }

                        // Output is assigned only after tracking finishes, so an exception thrown
                        // while tracking leaves it unset.
                        Output.Set(context, res);
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("", $"An error has occurred:{ex.ToString()}", context); }
                        // The replacement exception has a fixed message and no inner exception, so
                        // the outer catch adds no extra error info for failures raised in this
                        // block.
                        throw new Exception($"Get PAM roles failed");
                    }
                }
                catch (Exception ex)
                {
                    // Output is not changed on this path.
                    string error = $"An error has occurred. The error is \"{ex.Message.ToString()}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";
                    }

                    // This summary is tracked regardless of TrackOutputs.
                    TrackData("", error, context);

                    // When StopOnError is not Yes, the failure is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        #endregion Execute
        #endregion Base Class Override
    }
}
