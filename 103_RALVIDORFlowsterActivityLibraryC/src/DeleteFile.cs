/*
 * Deletes one file over an FTP connection that an earlier connect activity supplies, and sets a
 * boolean output to show whether the call completed. When the inherited Enabled setting is "Yes",
 * Execute casts the session value to FTPService and passes FilePath to deleteFile. On success it
 * sets Output to true and optionally tracks a "Done" entry. On any exception it sets Output to
 * false, tracks an error entry and throws a new exception only if StopOnError is "Yes".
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

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete File")]
    [CustomDescriptionAttribute("Deletes a file on a FTP server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [Designer(typeof(DeleteFileDesigner))]
    [ShowInToolbox(true)]
    public sealed class DeleteFile : RALVIDORActivityBase
    {
        public DeleteFile()
        {

        }

        #region Parameters
        /// <summary>
        /// Bound as object, so the designer offers any workflow value. A value that is not an
        /// FTPService turns into null through the as-cast, and the deleteFile call then fails
        /// inside the try block.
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
        /// No path checks happen here. The string goes straight to deleteFile, and whatever the
        /// service throws for a missing or null path is caught below.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("The absolute path of the file to delete. E.g. 'MyFolder/TestFile.txt'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FilePath { get; set; }
        #endregion

        #region Readonly Parameters

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the file was deleted successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        /// <summary>
        /// Returns true only when SslPolicyErrors is None. Certificates with name mismatches, chain
        /// problems or no certificate at all are refused.
        /// </summary>
        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {

            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // The callback is global to ServicePointManager, and each call to this method attaches
            // another copy of the handler.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (HttpWebResponse response = (HttpWebResponse)sendEmailWebRequest.GetResponse())
            {
                sendEmailStatusCode = response.StatusCode;

                // A status of 200 is the only case that returns text. Other statuses returned
                // without an exception yield null, with the status still available through the out
                // parameter.
                if (sendEmailStatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            StringBuilder sb = new StringBuilder();
                            char[] cbuffer = new char[256];
                            // The buffer holds characters, not bytes. A 300-character body is read
                            // as 256, then 44, then 0.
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
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    (session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.FTPService).deleteFile(FilePath.Get(context));
                    Output.Set(context, true);

                    #region Validate Results

                    // Tracking of the success entry is optional, but Output has already been set
                    // to true by this point.
                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("File deleted successfully", "Done", context);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    // The composed text quotes ex.Message and, if an inner exception exists, adds
                    // its full ToString output on a new line.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + err, context);

                    // With StopOnError not "Yes", the error is only tracked and Output stays
                    // false, so later activities must check Output to see the failure.
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
