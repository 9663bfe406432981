/*
 * Deletes a folder on an FTP server through a connection object passed in from an earlier
 * activity, optionally removing its contents as well. The DeleteChildren setting is stored as
 * text, defaults to "True" in the constructor, and is turned into a bool by bool.Parse at run
 * time. When Enabled is "Yes", Execute calls deleteFolder on the FTPService cast from the session
 * argument and sets Output to true. Any exception sets Output to false and is tracked, and it is
 * rethrown as a new exception only if StopOnError is "Yes".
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
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TrueFalseWithoutTextBoxEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete Folder")]
    [CustomDescriptionAttribute("Deletes a folder on a FTP server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [Designer(typeof(DeleteFolderDesigner))]
    [ShowInToolbox(true)]
    public sealed class DeleteFolder : RALVIDORActivityBase
    {
        public DeleteFolder()
        {
            // Sets the default so that a freshly dropped activity deletes folder contents unless
            // the user switches the option off in the designer.
            DeleteChildren = TrueFalse.True.ToString();
        }

        #region Parameters
        /// <summary>
        /// Must hold an FTPService at run time. Any other object becomes null through the as-cast,
        /// and the resulting NullReferenceException is caught and reported like any FTP failure.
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
        /// The path is forwarded unchanged to deleteFolder, and no emptiness or format check is
        /// done here.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Folder Path")]
        [Description("The absolute path of the folder to delete. E.g. 'MyFolder/TestFolder'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FolderPath { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so the value is fixed at design time. bool.Parse
        /// accepts "True" or "False" in any letter case. Other text throws FormatException and null
        /// throws ArgumentNullException, and both end in the catch block with Output false.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Delete Children")]
        [Description("Choose whether to delete all contents of the directory. If this option is disabled(false) you cannot delete a folder with content - must be empty.")]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string DeleteChildren { get; set; }

        #endregion

        #region Readonly Parameters
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the folder was deleted successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        #endregion


        private static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors policyErrors)
        {

            // Any reported SSL policy error, such as a name mismatch or an untrusted chain, makes
            // this return false.
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // Registration is process-wide and adds the handler again on every call.
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            using (HttpWebResponse response = (HttpWebResponse)sendEmailWebRequest.GetResponse())
            {
                sendEmailStatusCode = response.StatusCode;

                // The body is read only for 200. Other statuses that arrive without an exception
                // return null after the out status is set.
                if (sendEmailStatusCode == HttpStatusCode.OK)
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            StringBuilder sb = new StringBuilder();
                            char[] cbuffer = new char[256];
                            // Reads characters in blocks of 256 until Read returns 0. For example,
                            // 520 characters arrive as 256, 256, 8, then 0.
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
            // "Yes" is compared as text. Any other Enabled value makes the whole activity a no-op,
            // with Output left unset.
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    (session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.FTPService).deleteFolder(FolderPath.Get(context), bool.Parse(DeleteChildren));
                    Output.Set(context, true);

                    #region Validate Results

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Folder deleted successfully", "Done", context);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);

                    // Produces text such as: An error has occurred. The error is "Folder not
                    // empty". The full inner exception text follows on a new line when present.
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + err, context);

                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        // Only the composed message travels with the new exception, and without
                        // StopOnError the workflow goes on with Output false.
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
