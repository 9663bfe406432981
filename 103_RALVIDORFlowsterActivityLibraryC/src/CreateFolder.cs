/*
 * Asks an FTP connection object, produced earlier in the workflow, to create one directory and
 * reports the result through a boolean output. Execute runs only when the inherited Enabled
 * setting is "Yes": it casts the session argument to FTPService, calls createDirectory with the
 * given path and sets Output to true. Any exception sets Output to false, is tracked as an error
 * and is rethrown only when StopOnError is "Yes". The static HTTP response helper and certificate
 * callback are separate from Execute.
 */
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Create Folder")]
    [CustomDescriptionAttribute("Creates a folder on a FTP server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [Designer(typeof(CreateFolderDesigner))]
    [ShowInToolbox(true)]
    public sealed class CreateFolder : RALVIDORActivityBase
    {
        public CreateFolder()
        {

        }

        #region Parameters

        /// <summary>
        /// Typed as object so any workflow value can be bound, but Execute needs an FTPService
        /// instance. Any other value becomes null after the as-cast, so the call throws
        /// NullReferenceException, which the catch block handles.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("FTP Connection. The Output from Connect To FTP Server activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Passed to createDirectory unchanged, so null or empty text reaches the FTP service as it
        /// is.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("New Directory")]
        [Description("The absolute path of the folder to create. Absolute paths can be used provided the FTP server supports this feature. E.g. 'MyFolder/TestFolder'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> NewDirectory { get; set; }


        #endregion

        #region Readonly Parameters

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the folder was created successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reported no SSL policy errors.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {

            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // Adds the handler to the process-wide ServicePointManager callback, so it applies to
            // later HTTPS requests in the application domain, and each call adds it once more.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (HttpWebResponse response = (HttpWebResponse)sendEmailWebRequest.GetResponse())
            {
                sendEmailStatusCode = response.StatusCode;

                // Only a 200 response has its body read. Any other status that GetResponse returns
                // without throwing still sets the out parameter, then falls through to return
                // null.
                if (sendEmailStatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            StringBuilder sb = new StringBuilder();
                            char[] cbuffer = new char[256];
                            // Reads up to 256 characters at a time until Read returns 0. A
                            // 600-character body arrives as 256, 256 and 88, and the following 0
                            // ends the loop.
                            int byteRead = streamReader.Read(cbuffer, 0, 256);

                            while (byteRead > 0)
                            {
                                sb.Append(cbuffer, 0, byteRead);
                                byteRead = streamReader.Read(cbuffer, 0, 256);
                            }
                            return sb.ToString();
                        }
                    }
                }
            }
            return null;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When disabled, the activity does no work, leaves Output unset and tracks nothing.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    (session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.FTPService).createDirectory(NewDirectory.Get(context));
                    Output.Set(context, true);

                    #region Validate Results

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Folder created successfully", "Done", context);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    // A message "Access denied" becomes: An error has occurred. The error is
                    // "Access denied". A present inner exception is appended through ToString,
                    // which includes its type and stack trace.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + err, context);

                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // The thrown exception holds only the composed text. When StopOnError is
                        // not "Yes", the workflow continues with Output set to false.
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
