/*
 * Downloads one file from a OneDrive account into a local folder, as a workflow activity, by
 * calling the v5.0 REST endpoints at apis.live.net. Execute splits the slash-separated remote path
 * and has getParentFolderID walk folder listings through getNextID to get the id of the file's
 * parent folder. Download then asks getDownloadLink for the file's source URL and streams the
 * response to disk through CopyStream. The session value is appended as is to every request's
 * query string, so every call depends on it. The results go to OutputPath and Output, and a
 * failure becomes a tracked message that is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Skydrive
{
    [DisplayName("Download File")]
    [CustomDescription("Downloads the specified OneDrive file.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/OneDrive")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.down_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Skydrive.DownloadFileDesigner))]
    public sealed class DownloadFile : RALVIDORActivityBase
    {
        #region Arguments

        #region In Arguments

        /// <summary>
        /// Used only through ToString and appended after filter=&amp; in every request URL, so its
        /// string form has to be valid as the rest of a query string.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("OneDrive Connection. The Output from Connect To OneDrive activity should be used as Input for this parameter.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Slash-separated: the last segment is the file name and every earlier segment is a
        /// folder. It is not marked required, but Execute calls ToString on its value.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("File Path")]
        [Description("Write the full path of the existing file on the OneDrive account, which you wish to download. E.g. Folder/SubFolder/File.extension")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Must already exist, because Download throws before any request when it does not. The
        /// file is written here under its remote name.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Destination Folder Path")]
        [Description("Choose the path of the folder where you wish to download the file.")]
        [Editor(typeof(FolderBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> FolderPath { get; set; }

        #endregion

        #region Out Arguments

        /// <summary>
        /// Set only when the download succeeds, to FolderPath joined with the file name.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs Full path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputPath { get; set; }

        /// <summary>
        /// Set on every run that finishes without an exception, and left unset when the catch below
        /// handles an error.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was downloaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #endregion

        #region Constructor

        public DownloadFile()
        {
        }

        #endregion

        #region NativeActivity Members

        protected override void Execute(NativeActivityContext context)
        {
            // The whole body is skipped unless Enabled holds the string form of YesNo.Yes, and the
            // outputs then stay unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string acctok = session.Get(context).ToString();

                    // Resolves the id of the folder that holds the file. An empty id makes
                    // getDownloadLink search the root listing instead.
                    string id = getParentFolderID(path.Get(context).ToString(), acctok);

                    // Example: Docs/Sub/report.pdf splits into Docs, Sub and report.pdf, so the
                    // last element, report.pdf, is the name matched remotely and also the name
                    // used for the local file.
                    string[] pathDirects = Regex.Split(path.Get(context).ToString(), "/");
                    var pathParts = pathDirects.Select(s => s);

                    bool downloaded = Download(acctok, id, pathDirects[pathParts.Count() - 1], FolderPath.Get(context).ToString());
                    if (downloaded)
                    {
                        // With FolderPath D:\Out and the example above, this gives
                        // D:\Out\report.pdf.
                        OutputPath.Set(context, Path.Combine(FolderPath.Get(context).ToString(), pathDirects[pathParts.Count() - 1]));
                    }

                    Output.Set(context, downloaded);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (downloaded)
                        {
                            base.TrackData("File has been successfully downloaded", Path.Combine(FolderPath.Get(context).ToString(), pathDirects[pathParts.Count() - 1]), context);
                            base.TrackData("Status ", downloaded.ToString(), context);

                        }
                        else
                        {
                            // Download also returns false for an empty source URL or a status
                            // other than OK, and those cases are reported with this same message.
                            base.TrackData("Failed to download the file", "The specified file could not be found.", context);
                            base.TrackData("Status ", downloaded.ToString(), context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and, when there is one, the full text
                    // of its inner exception.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", error, context);

                    // The error leaves the activity only here. Otherwise the run ends normally and
                    // the error is only tracked.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Walks folder listings from the root down to the folder that holds the last segment. For
        /// A/B/f.txt it finds A in the root, then B inside A, and returns B's id, because the loop
        /// stops before the file segment. For a single segment such as f.txt, the root lookup
        /// searches for a folder with that name.
        /// </summary>
        private string getParentFolderID(string path, string accTok)
        {
            string[] pathDirects = Regex.Split(path, "/");

            string id = string.Empty;
            string url = "https://apis.live.net/v5.0/me/skydrive/files?filter=&" + accTok;

            id = getNextID(url, pathDirects[0]);
            
            var pathParts = pathDirects.Select(s => s);

            if (!string.IsNullOrEmpty(id))
            {
                // Covers segments 1 to length minus 2, and is skipped when the root lookup already
                // returned empty.
                for (int i = 1; i < pathParts.Count() - 1; i++)
                {
                    url = "https://apis.live.net/v5.0/" + id + "/files?filter=&" + accTok;

                    id = getNextID(url, pathDirects[i]);

                    if (string.IsNullOrEmpty(id))
                    {
                        // Returns the empty id as soon as one folder along the path has no match.
                        return id;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Sends one GET to url, reads the data array of the JSON body, and returns the id of the
        /// first entry whose type is folder or album and whose name equals subitem, or empty when
        /// none matches. An entry that lacks type, name or id makes the dictionary lookup throw.
        /// </summary>
        private string getNextID(string url, string subitem )
        {
            string id = "";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            string data = "";

            using (WebResponse response = request.GetResponse())
            {
                data = new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
            var js = new JavaScriptSerializer();
            var graphApiResponse = js.Deserialize<IDictionary<string, List<object>>>(data.ToString());

            foreach (object file in graphApiResponse["data"])
            {
                var fileProperties = file as IDictionary<string, Object>;
                if (fileProperties["type"].ToString() == "folder" || fileProperties["type"].ToString() == "album")
                {
                    // The name is encoded to code page 1252 bytes and those bytes are decoded as
                    // UTF-8 before the comparison, so the match is made against that reinterpreted
                    // string rather than the deserialized name.
                    if (Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())) == subitem)
                    {
                        id = fileProperties["id"].ToString();
                        break;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Returns true only after the whole response body has been written to folderPath combined
        /// with item. Exceptions raised inside the try reach Execute rewrapped with only their
        /// message.
        /// </summary>
        public Boolean Download(String acctok, String id, String item, String folderPath)
        {

            // Checked before any network call and outside the try, so this message reaches Execute
            // without being rewrapped.
            if (!Directory.Exists(folderPath))
            {
                throw new Exception("The specified destination path could not be found.");
            }

            // Runs outside the try, so network errors raised during the lookup propagate without
            // being rewrapped.
            string url = getDownloadLink(id, acctok, item);

            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    var req = (HttpWebRequest)WebRequest.Create(new Uri(url));
                    // HttpWebRequest throws WebException for error statuses, so the false branch
                    // below is reached only for other non-OK responses.
                    var response = (HttpWebResponse)req.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        // File.Create creates the target file, or truncates it when it already
                        // exists.
                        using (Stream output = File.Create(Path.Combine(folderPath, item)))
                        {
                            CopyStream(response.GetResponseStream(), output);
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                throw new Exception("An error occured: " + e.Message);
            }
        }

        /// <summary>
        /// Lists the folder given by id, or the root when id is null or empty. Returns the source
        /// property of the first entry of any type whose name, after the same code page 1252 to
        /// UTF-8 reinterpretation, equals itemNm, and an empty string when none matches.
        /// </summary>
        private string getDownloadLink(string id, string accTok, string itemNm)
        {
            string source = string.Empty;

            if (string.IsNullOrEmpty(id))
            {
                source = "https://apis.live.net/v5.0/me/skydrive/files?filter=&" + accTok;
            }
            else
            {
                source = "https://apis.live.net/v5.0/" + id + "/files?filter=&" + accTok;
            }

            string url = "";

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(source);
            request.Method = "GET";
            string data = "";
            using (WebResponse response = request.GetResponse())
            {
                data = new StreamReader(response.GetResponseStream()).ReadToEnd();
            }
            var js = new JavaScriptSerializer();
            var graphApiResponse = js.Deserialize<IDictionary<string, List<object>>>(data.ToString());

            foreach (object file in graphApiResponse["data"])
            {
                var fileProperties = file as IDictionary<string, Object>;
                if (Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())) == itemNm)
                {
                    url = fileProperties["source"].ToString();
                    break;
                }
            }

            return url;
        }

        /// <summary>
        /// Copies in 8 KB chunks until Read returns 0. Neither stream is closed here; the caller's
        /// using block closes output.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[8 * 1024];
            int len;
            while ((len = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, len);
            }
        }
        #endregion
    }
}
