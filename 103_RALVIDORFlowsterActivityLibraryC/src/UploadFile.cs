/*
 * Defines a workflow activity that uploads a local file to a folder on an FTP server and reports
 * success in a Boolean output. The upload goes through an FTPService object passed in from an
 * earlier connect activity. Execute reads the three inputs, calls upload and sets Output to true,
 * or to false when any exception occurs; the error is tracked, and rethrown only when StopOnError
 * is Yes. The class also has static HTTP helpers. SendHTTPRequest builds form-encoded text from
 * name/value pairs and passes the request to GetWebResponse, which returns the body text for a 200
 * status.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Converters;
using System.Collections.Specialized;
using System.Net;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Communication.Classes;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    #region UploadFile

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Upload File")]
    [CustomDescription("Uploads Files to the specified FTP Server ")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [System.ComponentModel.Designer(typeof(UploadFileDesigner))]
    [ShowInToolbox(true)]
    public sealed class UploadFile : RALVIDORActivityBase
    {
        public UploadFile()
        {

        }

        /// <summary>
        /// The session is taken as object and cast to FTPService in Execute; a value of any other
        /// type becomes null there.
        /// </summary>
        [Category("Parameters"), DisplayName("Connection"), Description("FTP Connection. The Output from Connect To FTP Server activity should be used as Input for this parameter.")]
        [DefaultValue(""), RequiredArgument]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Remote Folder"), Description("Enter the path of parent Folder from the FTP server, where the File will be uploaded. E.g. 'MyFiles/uploads'")]
        [Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> RemoteFolder { get; set; }

        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Local File"), Description("Enter the full path of the Local File or select it with the File Browser. E.g. 'C:\\Users\\Desktop\\test.txt' ")]
        [Editor(typeof(FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Browsable(true), ShowDropDown(true)]
        public InArgument<String> FilePath { get; set; }

        /// <summary>
        /// Set on every enabled run: true after upload returns, false in the catch block.
        /// </summary>
        [Category("Read-Only Output"), DisplayName("Output status"), Description("Outputs the result status. If the file was uploaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Boolean> Output { get; set; }



        /// <summary>
        /// A server certificate is accepted only when the framework reports no policy errors; any
        /// chain, name or availability error rejects it, and the request then fails.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {

            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// messagePriority is used as the HTTP method, and only GET and POST change how the data is
        /// sent; the response status code is returned through the out parameter.
        /// </summary>
        private static String SendHTTPRequest(NameValueCollection data, String messagePriority, String url, out HttpStatusCode sendEmailStatusCode, NetworkCredential credentials)
        {
            
            StringBuilder outputstr = new StringBuilder();
            HttpWebRequest sendEmailWebRequest;
            String result;


            // Each pair is appended as key=value& without URL-encoding, so for a=1 and b=2 the
            // text is a=1&b=2& with a trailing ampersand.
            foreach (String key in data)
            {
                outputstr.Append(key + "=" + data[key] + "&");

            }
            // For GET the pairs go into the query string, so a url u becomes u?a=1&b=2&; an empty
            // collection leaves the URL unchanged.
            if (messagePriority == "GET" && data.Count > 0)
                url = url + "?" + outputstr.ToString();


           // The handler is added to a static, process-wide callback, so it applies to later HTTPS
           // requests anywhere in the process.
           ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;          
            sendEmailWebRequest = (HttpWebRequest)WebRequest.Create(url);

            sendEmailWebRequest.Method = messagePriority;
            sendEmailWebRequest.Accept = "*/*";
            sendEmailWebRequest.ContentType = "application/x-www-form-urlencoded";
            if (credentials != null)
                sendEmailWebRequest.Credentials = credentials;

            // For POST the same text is sent as the body, encoded with the Windows-1252 code page;
            // other methods send no body.
            if (messagePriority == "POST")
            {
                using (Stream sendEmailRequestDataStream = sendEmailWebRequest.GetRequestStream())
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (BinaryWriter BinaryStreamWriter = new BinaryWriter(ms))
                        {
                            // The byte array is written through a BinaryWriter into a memory
                            // stream, and the buffer is then copied to the request stream.
                            BinaryStreamWriter.Write(Encoding.GetEncoding(1252).GetBytes(outputstr.ToString()));
                            ms.WriteTo(sendEmailRequestDataStream);
                        }
                    }
                }
            }

            result = GetWebResponse(sendEmailWebRequest, out sendEmailStatusCode);
            return result;

        }

        public static String GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;
            // GetResponse throws a WebException for error statuses such as 4xx and 5xx, so those
            // never reach the status check below.
            using (HttpWebResponse sendEmailWebResponse = (HttpWebResponse)sendEmailWebRequest.GetResponse())
            {
                sendEmailStatusCode = sendEmailWebResponse.StatusCode;
                if (sendEmailStatusCode == HttpStatusCode.OK)
                {
                    using (Stream sendEmailDataStream = sendEmailWebResponse.GetResponseStream())
                    using (StreamReader reader = new StreamReader(sendEmailDataStream))
                    {
                        StringBuilder outputBuilder = new StringBuilder();
                        char[] cbuffer = new char[256];
                        // The body is read in chunks of 256 characters until Read returns 0; a
                        // 600-character body takes reads of 256, 256 and 88, then 0.
                        int byteRead = reader.Read(cbuffer, 0, 256);
                        while (byteRead > 0)
                        {
                            outputBuilder.Append(cbuffer, 0, byteRead);
                            byteRead = reader.Read(cbuffer, 0, 256);
                        }
                        return outputBuilder.ToString();
                    }
                }
                else
                    return null;
            }
        }
    
        protected override void Execute(NativeActivityContext context)
        {

            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The as cast yields null for a missing session or one of the wrong type, and
                    // the upload call then throws; the catch block turns that into a false Output.
                    FTPService ftps = (session.Get(context)) as FTPService;
                    ftps.upload(RemoteFolder.Get(context),FilePath.Get(context));
                    Output.Set(context, true);
                
                    // Success is tracked only when TrackOutputs is Yes, while errors below are
                    // tracked in every case.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())                   
                        TrackData("Upload completed successfully", "Done", context); 
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    string errString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + errString, context);
                    // Without StopOnError the exception is swallowed and the workflow goes on with
                    // Output false; with it, a new plain Exception holding only the message text
                    // is thrown.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errString);
                    }                 
                }
                
            }
        }
    

    }

    #endregion UploadFile
}
