/*
 * Uploads a local file to a OneDrive account through the Live REST API as a workflow activity.
 * Execute checks the file size and finds the target folder's upload location: the root "Public"
 * folder when no path is given, otherwise the folder reached by getParentFolderID.
 * getParentFolderID walks the path one segment at a time with getNextID and creates missing
 * folders with createFolder. The file is then POSTed to that location as a multipart form body.
 * The session argument's string form is appended as the query string of every request, and
 * failures are tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Xaml.Schema;
using System.Windows;
using System.Activities.Presentation;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Skydrive;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Skydrive

{
    /// <summary>
    /// ShowInToolbox(false) keeps the activity out of the toolbox; it is edited through
    /// UploadFileDesigner.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Upload File")]
    [CustomDescriptionAttribute("Uploads a selected file to the specified OneDrive Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/OneDrive")]
    [ShowInToolbox(false)]
    [Designer(typeof(UploadFileDesigner))]

    public sealed class UploadFile : RALVIDORActivityBase
    {
        /// <summary>
        /// Starts path as an empty literal, so an unset parent folder reads back as "" and Execute
        /// takes the Public-folder branch.
        /// </summary>
        public UploadFile()
        {
            this.path = "";
        }

        /// <summary>
        /// ToString() of this value is appended after "?" on every request URL, so it must already
        /// be in query-string form.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("OneDrive Connection. The Output from Connect To OneDrive activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(DialogPropertyValueEditor)))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Segments are separated by "/"; any missing segment is created on upload by
        /// getParentFolderID.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Parent folder")]
        [Description("Choose the directory on Skydrive where you wish to upload the file. If left blank it will upload the file to the Public directory. E.g. Folder/SubFolder")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), (typeof(DialogPropertyValueEditor)))]
        public InArgument<String> path { get; set; }

        /// <summary>
        /// The file is opened twice: once to measure its bytes for ContentLength and once to stream
        /// the body.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File Path")]
        [Description("Enter the full path of the file that you wish to upload. The maximum allowed file size is 100 MB")]
        [Browsable(true)]
        [Editor(typeof(FileBrowserEditor), (typeof(DialogPropertyValueEditor)))]
        [ShowDropDown(true)]
        public InArgument<String> FilePath { get; set; }
        
        /// <summary>
        /// Set only on success, for example "/Public/report.txt" or "Folder/SubFolder/report.txt"
        /// (no leading slash when a path is given).
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs Full path")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), (typeof(DialogPropertyValueEditor)))]
        public OutArgument<String> OutputMsg { get; set; }

        /// <summary>
        /// Only ever set to true here; the catch block leaves it unset.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was uploaded successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), (typeof(DialogPropertyValueEditor)))]
        public OutArgument<Boolean> Output { get; set; }

        /// <summary>
        /// Execute Function
        /// This function is called by the platform engin to start the process of runing the activity
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(NativeActivityContext context)
        {
            // When the activity is not enabled, nothing runs and neither output is set.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString()) // if this activity is enabled
            {
                try
                {
                    String acToken = session.Get(context).ToString();
                    string filepath = "";
                    FileInfo info = new FileInfo(this.FilePath.Get(context).ToString());
                    // Integer division gives whole kilobytes, so 100,000,767 bytes gives 97656 and
                    // passes, while 100,000,768 bytes gives 97657 and is rejected.
                    if (info.Length / 1024 > 97656)//limiting the size of the file to 100 mb
                    {
                        throw new Exception("File size exceeded the limit of 100 de MB");
                    }
                    String uploadLocation = String.Empty;
                    if (String.IsNullOrEmpty(path.Get(context).ToString()))
                    {
                        // Looks up a folder named "Public" directly under the root and uses its
                        // upload_location; the folder is not created here.
                        uploadLocation = getUploadLocation("me/skydrive", acToken, "Public");
                        filepath = "/Public/" + info.Name;
                    }
                    else
                    {
                        // An empty result means the last path segment was not found under its
                        // parent even after creation.
                        uploadLocation = getParentFolderID(path.Get(context).ToString(), acToken);
                        if (string.IsNullOrEmpty(uploadLocation))
                            throw new Exception("Path not found");
                        filepath = (path.Get(context).ToString() + "/" + info.Name);
                    }
                    // uploadLocation is a full URL returned by the API, so only the token query is
                    // added.
                    String url = uploadLocation + "?" + acToken;
                    string contentType = "application/octet-stream";

                    HttpWebRequest http = (HttpWebRequest)WebRequest.Create(url);
                    http.Method = "POST";
                    http.AllowWriteStreamBuffering = true;
                    // -1 disables both timeouts, so a large upload is never cut off by the client.
                    http.Timeout = -1;
                    http.ReadWriteTimeout = -1;
                    // The boundary "AaB03x" must match the header and footer strings exactly; the
                    // footer starts on a new line after the file (a boundary follows a line break)
                    // and adds the closing "--".
                    http.ContentType = "multipart/form-data; boundary=AaB03x";
                    // The empty line produced by the two trailing NewLines ends the part headers;
                    // the raw file bytes start right after it.
                    string header = "--AaB03x" + System.Environment.NewLine
                        + "Content-Disposition: form-data; name=\"file\"; filename=\"" + info.Name + "\""
                        + System.Environment.NewLine + "Content-Type: " + contentType
                        + System.Environment.NewLine + System.Environment.NewLine;

                    string footer = System.Environment.NewLine + "--AaB03x--";

                    byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                    byte[] footerbytes = System.Text.Encoding.UTF8.GetBytes(footer);

                    byte[] fileBytes = null;
                    using (var binaryReader = new BinaryReader(System.IO.File.OpenRead(this.FilePath.Get(context).ToString())))
                    {
                        fileBytes = binaryReader.ReadBytes(((int)binaryReader.BaseStream.Length));
                    }

                    // This must equal the exact byte count written to the request stream below:
                    // header, then file, then footer.
                    http.ContentLength = headerbytes.Length + footerbytes.Length + fileBytes.Length;

                    using (System.IO.Stream stream = http.GetRequestStream())
                    {
                        stream.Write(headerbytes, 0, headerbytes.Length);
                        using (FileStream fileStream = new FileStream(this.FilePath.Get(context).ToString(), FileMode.Open, FileAccess.Read))
                        {
                            byte[] bufferBytes = new byte[1024];
                            int bytesRead = 0;
                            // Copies the file in 1024-byte chunks, writing only bytesRead bytes so
                            // the last partial chunk adds no padding.
                            while ((bytesRead = fileStream.Read(bufferBytes, 0, bufferBytes.Length)) != 0)
                            {
                                stream.Write(bufferBytes, 0, bytesRead);
                            }
                        }
                        stream.Write(footerbytes, 0, footerbytes.Length);
                        stream.Close();
                    }

                    // GetResponse throws for an error status, so reaching the success outputs
                    // means the server accepted the upload; the body is read and discarded.
                    using (WebResponse response = http.GetResponse())
                    {
                        var stream = response.GetResponseStream();
                        var sr = new StreamReader(stream);
                        var content = sr.ReadToEnd();
                    }

                    OutputMsg.Set(context, filepath);
                    Output.Set(context, true);

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("File has been successfully uploaded", filepath, context);
                        TrackData("Status ", true.ToString(), context);
                    }
                }

                catch (Exception ex)
                {
                    // The inner exception's full ToString (type, message, stack) is appended when
                    // present.
                    string errorMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                    {
                        if (ex.InnerException.ToString().Length > 0)
                            errorMsg = errorMsg + "\n" + "Additional error info: " + "\"" + ex.InnerException.ToString() + "\"";

                    }
                    // The error is always tracked; the flow only stops if StopOnError asks for it.
                    TrackData("", errorMsg, context);

                    if ((this.StopOnError == YesNoEditor.YesNo.Yes.ToString())) // if the flow has to be stopped because of this error
                        throw new Exception(errorMsg);
                }
            }
        }

        /// <summary>
        /// Example "Folder/SubFolder": it finds or creates "Folder" under "me/skydrive" and moves
        /// parentID to its id. It then finds or creates "SubFolder" under that id without moving,
        /// and returns SubFolder's upload_location from its parent's listing.
        /// </summary>
        private String getParentFolderID(String path, String accTok)
        {
            String[] folders = Regex.Split(path, "/");
            string parentID = string.Empty;
            string nextID = string.Empty;

            //get the root directory...
            parentID = "me/skydrive";

            //check if(folder) exists...iteration for all the nodes
            var pathNodes = from s in folders
                                 select s;

            for (int i = 0; i < pathNodes.Count(); i++)
            {

                // An empty nextID means no folder or album with this name exists under parentID.
                nextID = getNextID(parentID, accTok, folders[i]);
                if (String.IsNullOrEmpty(nextID)) //create the folder
                {
                    // The new folder's id is not taken from the create response; it is fetched
                    // again by name, and only when deeper segments still need it.
                    createFolder(parentID, accTok, folders[i]);
                    //if it is the last node we do not need the id as long as we want to obtain the upload location
                    //instead of additional roundtrip for getting the id we call it only if it is needed
                    if (pathNodes.Count() - 1 != i)
                        parentID = getNextID(parentID, accTok, folders[i]);
                }
                else
                {
                    // For the last segment parentID stays at its parent, because getUploadLocation
                    // searches the parent's listing for that name.
                    if (pathNodes.Count() - 1 != i)
                        parentID = nextID;
                }
            }

            //at this point it is guaranteed that all the folders exists and have been created
            return getUploadLocation(parentID, accTok, folders[pathNodes.Count() - 1]); 

        }

        /// <summary>
        /// POSTs a JSON body to the parent's endpoint, with the name inserted as written, and
        /// ignores the response.
        /// </summary>
        public void createFolder(String id, String accTok, String name)
        {
            String url = "https://apis.live.net/v5.0/" + id + "/?" + accTok;
            String data = @"{
  ""name"": """+name+@""",
  ""description"": ""NewFolderCreatedOnUpload""
}";
            WebClient myWebClient = new WebClient();
            myWebClient.Headers.Set("Content-Type", "application/json");
            myWebClient.UploadString(new Uri(url), "POST", data);
        }


        /// <summary>
        /// Lists the children of parentID and returns the id of the first folder or album whose
        /// name matches, or "" when none does.
        /// </summary>
        private string getNextID(String parentID, String accTok, String subfolder)
        {
            String url = "https://apis.live.net/v5.0/" + parentID+"/files?filter=&" + accTok;
            String nextid = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            String response = "";
            using (WebResponse httpResponse = request.GetResponse())
            {
                response = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
            }

            var jss = new JavaScriptSerializer();
            // Expects a top-level "data" array whose entries are objects carrying "type", "name"
            // and "id".
            var dict = jss.Deserialize<IDictionary<string, List<object>>>(response.ToString());
            foreach (var a in dict["data"])
            {
                
                var dic = a as IDictionary<string, object>;
                if (dic["type"].ToString() == "folder" || dic["type"].ToString() == "album")
                {
                    // The name is encoded with code page 1252 and the bytes decoded as UTF-8
                    // before the exact, case-sensitive comparison.
                    if (Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(dic["name"].ToString()))== subfolder)
                    {
                        nextid = dic["id"].ToString();
                        break;
                    }
                }
            }
        
            return nextid;
        }

        /// <summary>
        /// Same listing and matching as getNextID, but returns the match's "upload_location"
        /// instead of its id, or "" when none matches.
        /// </summary>
        private String getUploadLocation(String parentID, String accTok, String folderNm)
        {
            String url = "https://apis.live.net/v5.0/" + parentID + "/files?filter=&" + accTok;
            String nextid = "";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            String response = "";
            using (WebResponse httpResponse = request.GetResponse())
            {
                response = new StreamReader(httpResponse.GetResponseStream()).ReadToEnd();
            }

            var jss = new JavaScriptSerializer();
            var dict = jss.Deserialize<IDictionary<string, List<object>>>(response.ToString());
            foreach (var a in dict["data"])
            {
                var dic = a as IDictionary<string, object>;
                if (dic["type"].ToString() == "folder" || dic["type"].ToString() == "album")
                {
                    if (System.Text.Encoding.UTF8.GetString(System.Text.Encoding.GetEncoding(1252).GetBytes(dic["name"].ToString())) == folderNm)
                    {
                        nextid = dic["upload_location"].ToString();
                        break;
                    }
                }
            }
            // An empty string means the named folder was not found under parentID.
            return nextid;
        }

    }
}
