/*
 * Renames a remote file or folder through an open FTP session as a workflow activity. Execute
 * passes the path and the new name straight to the session's rename call, sets Output to true, and
 * tracks completion when TrackOutputs is "Yes". Any exception sets Output to false and is always
 * tracked. It is rethrown as a plain Exception only when StopOnError is "Yes". The certificate
 * callback and the two HTTP helpers form a separate request path alongside.
 */
using System;
using System.IO;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    #region Class Rename : RALVIDORActivityBase
    [ShowInToolbox(true)]
    [CustomDescription("Renames a file or folder on a FTP server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(RenameDesigner))]
    [DisplayName("Rename File or Folder")]  

    public sealed class Rename : RALVIDORActivityBase
    {

        public Rename()
            : base()
        {
        }

        #region Function Properties
        // ---------------------------------------------------------------
        // --------------------------------------------------------------- 
        // Function Properties
        // ---------------------------------------------------------------
        // --------------------------------------------------------------- 
        #region Function Properties

        #region Connection
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("FTP Connection. The Output from Connect To FTP Server activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        public InArgument<object> session
        {
            get;
            set;
        }
        #endregion

        #region Path
        /// <summary>
        /// Given as is to rename, together with NewName; whether NewName must be a bare name or a
        /// path is decided by the session's rename call.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Path")]
        [Description("The absolute path of the file or folder to rename. E.g. 'MyFolder/TestFile.txt' or 'MyFolder/TestFolder' ")]
        [DefaultValue("")]
        public InArgument<string> Path
        {
            get;
            set;
        }
        #endregion

        #region New Name
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Name")]
        [Description("The new name of the file or folder")]
        [DefaultValue("")]
        public InArgument<string> NewName
        {
            get;
            set;
        }
        #endregion

        #region Output Args

        #region Output
        /// <summary>
        /// True only when rename returns without throwing; set to false in the catch.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the renaming was completed successfully then TRUE, otherwise FALSE.")]
        public OutArgument<bool> Output
        {
            get;
            set;
        }
        #endregion

        #endregion

        #endregion

        #endregion
            
        #region Helper functions
        /// <summary>
        /// Returns true only for a handshake with no SSL policy errors.
        /// </summary>
        private static bool ValidateRemoteCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors policyErrors)
        {
            return policyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Builds key=value&amp; pairs with a trailing ampersand and no escaping, so {x=5} gives
        /// "x=5&amp;". GET puts the pairs in the query when at least one pair exists, POST sends
        /// them as the body, and other methods send neither.
        /// </summary>
        private static string SendHTTPRequest(NameValueCollection data, string messagePriority, string url, out HttpStatusCode sendEmailStatusCode, NetworkCredential credentials)
        {
            // builds the data to be sent
            StringBuilder sb = new StringBuilder();
            foreach (string key in data)
            {
                sb.Append(key + "=" + data[key] + "&");
            }

            if (messagePriority == "GET" && data.Count > 0)
            {
                url += "?" + sb.ToString();
            }

            // validates the server certificate
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            // creates the http request
            var sendEmailWebRequest = WebRequest.Create(url) as HttpWebRequest;
            sendEmailWebRequest.Method = messagePriority;
            sendEmailWebRequest.Accept = "*/*";
            sendEmailWebRequest.ContentType = "application/x-www-form-urlencoded";

            if (credentials != null)
            {
                sendEmailWebRequest.Credentials = credentials;
            }

            // The body is encoded with code page 1252 and copied through a memory buffer. The
            // request stream closes before the response is read.
            if (messagePriority == "POST")
            {
                using (var stream = sendEmailWebRequest.GetRequestStream())
                using (var memoryStream = new System.IO.MemoryStream())
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    binaryWriter.Write(Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                    memoryStream.WriteTo(stream);
                }
            }

            return GetWebResponse(sendEmailWebRequest, out sendEmailStatusCode);
        }

        /// <summary>
        /// Returns the body only for status 200 and null for other statuses that come back without
        /// an exception. GetResponse throws a WebException for error statuses.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // The callback is process-wide and applies to every later request, not only this one.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            using (var sendEmailWebResponse = sendEmailWebRequest.GetResponse() as HttpWebResponse)
            {
                sendEmailStatusCode = sendEmailWebResponse.StatusCode;
                if (sendEmailStatusCode == HttpStatusCode.OK)
                {
                    using (System.IO.Stream res = sendEmailWebResponse.GetResponseStream())
                    using (System.IO.StreamReader reader = new System.IO.StreamReader(res))
                    {
                        StringBuilder stringBuilder = new StringBuilder();
                        char[] buffer = new char[256];
                        // Reads 256 characters at a time until Read returns 0.
                        int count = reader.Read(buffer, 0, 256);
                        while (count > 0)
                        {
                            stringBuilder.Append(buffer, 0, count);
                            count = reader.Read(buffer, 0, 256);
                        }
                        return stringBuilder.ToString();
                    }
                }
                else
                    return null;
            }
        }
        #endregion

        #region Execute
        /// <summary>
        /// Skips all work, leaving Output unset, unless Enabled is the text "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // If the session is not an FTPService, the cast gives null and the rename call
                    // throws into the catch.
                    FTPService ftpService = session.Get(context) as FTPService;
                    // Nothing is checked before the call; any rejection comes back as an exception
                    // and is handled below.
                    ftpService.rename(Path.Get(context), NewName.Get(context));

                    Output.Set(context, true);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Rename completed", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // Output is set to false before the message is built, so the value is written
                    // even when StopOnError rethrows.
                    Output.Set(context, false);
                    string er = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When an inner exception exists, its full text, including its type and stack
                    // trace, is appended.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        er += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + er, context);
                    // Rethrows only the message text in a new Exception when StopOnError is "Yes";
                    // otherwise the failure is only tracked.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(er);
                    }
                }
            }
        }

        #endregion
    }
    #endregion
}
