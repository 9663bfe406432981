/*
 * Downloads a remote path from an open FTP session into a local folder as a workflow activity.
 * Execute first tries the path as a single file. If that download throws, Execute walks the path
 * as a directory tree through RetrieveFiles, which uses IsDirectory to classify each entry by
 * trying to list it, and then downloads every file found into the same local folder. The result
 * goes to the Output flag and, depending on the inherited TrackOutputs and StopOnError strings,
 * into tracking data or a thrown exception. SendHTTPRequest and GetWebResponse form a separate
 * form-encoded HTTP request path that installs the certificate callback before each request.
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
    #region Class DownloadFile : RALVIDORActivityBase
    [ShowInToolbox(true)]
    [CustomDescription("Downloads a File from a FTP server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [Designer(typeof(DownloadFileDesigner))]
    [DisplayName("Download File")]  

    public sealed class DownloadFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DownloadFile() : base()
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

        #region FilePath
        /// <summary>
        /// Passed unchanged to the session's download call. When that call throws, the same value
        /// becomes the root of the recursive listing, and child paths are built by appending "/"
        /// and each listed name.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Remote Full Path")]
        [Description("The absolute path of the file to download. E.g. 'MyFolder/TestFile.txt' or the absolute path to the remote directory. If the remote selected path is folder then all the files from folders and subfolders will be downloaded at the folder path destination")]
        [DefaultValue("")]
        public InArgument<string> FilePath
        {
            get;
            set;
        }
        #endregion

        #region FolderPath
        /// <summary>
        /// Execute passes this same folder for every file, including files found deep in a remote
        /// tree, so any placement below it is left to the session's download call.
        /// </summary>
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Destination Folder Path")]
        [Description("The local destination path where the files are copied")]
        [DefaultValue("")]
        public InArgument<string> FolderPath
        {
            get;
            set;
        }
        #endregion

        

        #region Output Args

        #region Output
        /// <summary>
        /// True after a single-file download or after the tree walk finishes. False only when an
        /// exception reaches the outer catch.
        /// </summary>
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the file was downloaded successfully then TRUE, otherwise FALSE.")]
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
        /// Accepts the server certificate only when the handshake reported no SSL policy errors, so
        /// any chain or name problem rejects the connection.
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
        /// Sends name/value data with the given HTTP method and returns the body from
        /// GetWebResponse. The pairs are joined as key=value&amp; with a trailing ampersand and no
        /// escaping, so {a=1, b=2} gives "a=1&amp;b=2&amp;". GET appends this after "?" only when
        /// there is at least one pair, POST writes it as the body, and any other method sends
        /// neither.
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
            // The same string is the HTTP verb and the switch for where the data goes, so it must
            // be exactly "GET" or "POST" for the pairs to be sent.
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
                    // BinaryWriter writes the code page 1252 bytes raw, with no length prefix. The
                    // using blocks close the request stream before the response is requested.
                    binaryWriter.Write(Encoding.GetEncoding(1252).GetBytes(sb.ToString()));
                    memoryStream.WriteTo(stream);
                }
            }

            return GetWebResponse(sendEmailWebRequest, out sendEmailStatusCode);
        }

        /// <summary>
        /// Returns the whole body for status 200 and null for any other status that GetResponse
        /// hands back without throwing. Error statuses make GetResponse throw a WebException
        /// instead, and that exception propagates to the caller.
        /// </summary>
        public static string GetWebResponse(HttpWebRequest sendEmailWebRequest, out HttpStatusCode sendEmailStatusCode)
        {
            // The callback is process-wide, so adding it here affects every later request in the
            // application, not only this one.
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
                        // Reads in 256-character chunks until Read returns 0. A 600-character body
                        // takes reads of 256, 256 and 88 characters.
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

        /// <summary>
        /// Pairs a full remote path, built by RetrieveFiles, with its kind as found during the tree
        /// walk.
        /// </summary>
        private struct PATH_TYPE
        {
            public string fileName;
            public int type; // 0 for file, 1 for directory
        }

        /// <summary>
        /// Classifies a path by trying to list it. A listing that returns, even an empty one, means
        /// directory, and any exception means file. The count itself is not used, and each probe
        /// costs one listing round trip.
        /// </summary>
        private bool IsDirectory(FTPService ftpService, string directoryName)
        {
            try
            {
                int count = ftpService.directoryListNames(directoryName).Length;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Walks the tree depth-first into a flat list in which each directory entry comes right
        /// before its contents. For root "docs" listing "a.txt" and "sub", with "b.txt" inside
        /// "sub", the result is docs/a.txt (0), docs/sub (1), docs/sub/b.txt (0), in the server's
        /// listing order. An exception from listing the root propagates to the caller.
        /// </summary>
        private List<PATH_TYPE> RetrieveFiles(FTPService ftpService, string directoryName)
        {
            List<PATH_TYPE> result = new List<PATH_TYPE>();
            foreach (string name in ftpService.directoryListNames(directoryName))
            {
                string name2 = directoryName + "/" + name;
                if(IsDirectory(ftpService, name2) == true)
                {
                    result.Add(new PATH_TYPE { fileName = name2, type = 1 });
                    result.AddRange(RetrieveFiles(ftpService, name2));
                }
                else
                {
                    result.Add(new PATH_TYPE { fileName = name2, type = 0 });
                }
            }
            return result;
        }
        #endregion

        #region Execute
        /// <summary>
        /// Runs only when Enabled equals the text "Yes". Otherwise nothing happens and Output is
        /// not set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A session value that is not an FTPService becomes null here. Both the
                    // download and the listing then throw, so the outer catch reports a failure.
                    FTPService ftpService = session.Get(context) as FTPService;

                    try
                    {
                        ftpService.download(FilePath.Get(context), FolderPath.Get(context));
                        Output.Set(context, true);
                    }
                    catch
                    {
                        // Any failure of the single-file download leads here, not only a folder
                        // path. If the path is also not listable, the outer catch sets Output to
                        // false.
                        List<PATH_TYPE> files = RetrieveFiles(ftpService, FilePath.Get(context));
                        if(files != null)
                        {
                            foreach (PATH_TYPE name in files)
                            {
                                // Only type 0 entries are downloaded. Directory entries just mark
                                // where their contents begin.
                                if(name.type == 0)
                                {
                                    ftpService.download(name.fileName, FolderPath.Get(context));
                                }
                            }
                        }
                        Output.Set(context, true);

                    }
                    

                    // Success is tracked only when this is "Yes". Failures are tracked below
                    // regardless of this setting.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("File downloaded successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    // The inner exception's ToString adds its type and stack trace to the message.
                    string er = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        er += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", "Error : " + er, context);
                    // The rethrow is a plain Exception carrying only the message text, so the
                    // original exception type does not reach the workflow.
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
