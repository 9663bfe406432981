/*
 * Lists a remote folder through an open FTP session as a workflow activity, returning either bare
 * names or detailed listing lines according to the Detailed setting. Execute reads the session and
 * directory arguments, picks one of the two listing calls, writes the array to Output and, when
 * TrackOutputs is "Yes", tracks each entry separately. Failures are always tracked, and they are
 * rethrown only when StopOnError is "Yes". The certificate callback and the two HTTP helpers form
 * a separate request path alongside.
 */
using System;
using System.IO;
using System.Collections.Generic;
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
    #region Class ListFilesFolders : RALVIDORActivityBase
    [ShowInToolbox(true)]
    [CustomDescription("Lists the folders and files in the specified folder path")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(ListFilesFoldersDesigner))]
    [DisplayName("List Files/Folders")]  

    public sealed class ListFilesFolders : RALVIDORActivityBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ListFilesFolders() : base()
        {
            // Detailed is a plain string property rather than an argument, so it is fixed at
            // design time. It starts as the text of TrueFalse.True and must stay text that
            // bool.Parse accepts.
            Detailed = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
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

        #region Directory
        /// <summary>
        /// Given unchanged to both listing calls; no separator is added or trimmed here.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Directory Path")]
        [Description("The path of the folder to list the contents of. E.g. 'MyFolder/TestFolder'")]
        [DefaultValue("")]
        public InArgument<string> Directory
        {
            get;
            set;
        }
        #endregion

        #region Detailed
        /// <summary>
        /// Read with bool.Parse in Execute. "True" or "False" in any casing works, while any other
        /// text, such as an empty string, throws and ends in the error path.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor( typeof(TrueFalseWithoutTextBoxEditor) , typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Detailed Output")] 
        [Description("Choose whether to list the details of the files and folders")]
        [DefaultValue("")]
        public string Detailed
        {
            get;
            set;
        }
        #endregion

        #region Output Args

        #region Output
        /// <summary>
        /// Written only on success. The error path leaves it unwritten.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs an array of strings containing details about the files and folders found")]
        public OutArgument<string[]> Output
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
        /// Accepts the certificate only when no SSL policy errors were reported.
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
        /// Joins the pairs as key=value&amp; with a trailing "&amp;" and no escaping. The result
        /// goes into the query for GET when there is at least one pair and into the body for POST;
        /// any other method sends neither. The response text then comes from GetWebResponse.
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
            // The method string doubles as the verb and as the choice of where the data goes.
            sendEmailWebRequest.Method = messagePriority;
            sendEmailWebRequest.Accept = "*/*";
            sendEmailWebRequest.ContentType = "application/x-www-form-urlencoded";

            if (credentials != null)
            {
                sendEmailWebRequest.Credentials = credentials;
            }

            if (messagePriority == "POST")
            {
                using (var stream = sendEmailWebRequest.GetRequestStream())
                using (var memoryStream = new System.IO.MemoryStream())
                using (var binaryWriter = new BinaryWriter(memoryStream))
                {
                    // The encoded pairs pass through a memory buffer into the request stream,
                    // which is closed before the response is read.
                    binaryWriter.Write(Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                    memoryStream.WriteTo(stream);
                }
            }

            return GetWebResponse(sendEmailWebRequest, out sendEmailStatusCode);
        }

        /// <summary>
        /// Gives the body for status 200 and null for any other non-throwing status. Error statuses
        /// surface as a WebException from GetResponse.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // Adds to a process-wide callback, so it affects all later requests in the
            // application.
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
                        // A body of 300 characters is read as 256 and then 44 characters, and the
                        // loop ends when Read returns 0.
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
        /// Nothing runs unless Enabled is the text "Yes".
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A non-FTPService session becomes null, and the listing call then throws into
                    // the catch below.
                    FTPService ftpService = session.Get(context) as FTPService;
                    // Both branches replace this empty array; it only gives result a value before
                    // the choice.
                    string[] result = new string[0];
                    // False gives names only and true gives the detailed lines; what each line
                    // holds is decided by the session object.
                    if (!bool.Parse(Detailed))
                    {
                        result = ftpService.directoryListNames(Directory.Get(context));
                    }
                    else
                    {
                        result = ftpService.directoryListDetailed(Directory.Get(context));
                    }

                    // Output is set before tracking, so a failure during tracking leaves the
                    // listing in Output and still runs the error path.
                    Output.Set(context, result);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each entry becomes its own tracking record with an empty first field, so
                        // an empty listing tracks nothing.
                        foreach (string res in result)
                        {
                            // track
                            base.TrackData("", res, context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message wraps the exception text in quotes and adds the full inner
                    // exception text when there is one.
                    string er = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        er += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + er, context);
                    // With StopOnError at "Yes", a plain Exception with only the message is
                    // thrown; otherwise the workflow continues after tracking.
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
