/*
 * Lists the items of one OneDrive folder, or of the root when no path is given, as a workflow
 * activity. Execute builds the listing URL, resolving a folder path to an id through
 * getParentFolderID and getNextID. It then passes that same URL to getAllItems and getAllPaths,
 * and each of them does its own GET and parses the JSON data array itself. getAllItems turns each
 * kept entry into a row of labelled strings, and getAllPaths turns it into a slash-joined path,
 * with the DocumentType value deciding which entries each keeps. The row count and both
 * collections go to the out arguments, and errors are tracked and rethrown only when StopOnError
 * is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Skydrive
{
    [DisplayName("List Files and Folders")]
    [CustomDescription("Lists all files and folders from the specified OneDrive account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/OneDrive")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Skydrive.ListFilesFoldersDesigner))]
    public sealed class ListFilesFolders : RALVIDORActivityBase
    {
        #region Arguments

        #region In Arguments

        /// <summary>
        /// Appended through ToString after filter=&amp; in each listing URL, so its string form has
        /// to fit into a query string.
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
        /// Every segment here is a folder, and each one must exist or Execute throws Path not
        /// found. An empty string lists the root.
        /// </summary>
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Parent folder")]
        [Description("Enter the full path of the folder from where you want to list all the SubItems. E.g. Folder/SubFolder. If left with the default value \"\", it will list all the items from the Home directory.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> path { get; set; }

        /// <summary>
        /// Compared with the string names of DocumentTypeEditor.DocumentType. For a value other
        /// than Files, Folders or All, getAllItems keeps only folders while getAllPaths keeps every
        /// entry.
        /// </summary>
        [RequiredArgument]
        [Browsable(true)]
        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Document type")]
        [Description("Select the document type which you would like to be listed")]
        [Editor(typeof(DocumentTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> DocumentType { get; set; }



        #endregion

        #region Out Arguments

        /// <summary>
        /// Holds one inner collection per listed item, with each string a label and value such as
        /// Name: x. In All mode, folder rows have six entries and other rows five.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of Document Type items and their properties." +
        "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        /// <summary>
        /// Equals the number of rows in Output, not the number of entries in OutputPaths.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of files and folders found on the specified OneDrive account")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> fileCounter { get; set; }

        /// <summary>
        /// Built from its own request, by joining the parent path and each name with a slash. At
        /// the root the paths start with a slash, e.g. /Docs.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output full paths")]
        [Description("Outputs a collection of paths found in the parent folder.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputPaths { get; set; }
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Defaults DocumentType to All and path to the empty string, which Execute treats as the
        /// root. The strings convert implicitly to InArgument&lt;string&gt;.
        /// </summary>
        public ListFilesFolders()
        {
            this.DocumentType = DocumentTypeEditor.DocumentType.All.ToString();
            this.path = "";

        }

        #endregion

        #region NativeActivity Members

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<Collection<string>> result = new Collection<Collection<string>>();
                    Collection<string> resultPaths = new Collection<string>();

                    string acctok = session.Get(context).ToString();



                    // Selects the root listing URL. The empty parent passed to getAllPaths makes
                    // the entries come out as /name.
                    if (string.IsNullOrEmpty(path.Get(context).ToString()))
                    {
                        string url = "https://apis.live.net/v5.0/me/skydrive/files?filter=&" + acctok;
                        result = getAllItems(url, DocumentType.Get(context));
                        resultPaths = getAllPaths(url, DocumentType.Get(context), "");
                    }
                    else
                    {
                        // Resolves every segment, so for A/B the returned id is that of B.
                        string id = getParentFolderID(path.Get(context).ToString(), acctok);
                        if (string.IsNullOrEmpty(id))
                        {
                            // Raised when any segment has no matching folder, and handled by the
                            // catch below.
                            throw new Exception("Path not found");
                        }
                        string url = "https://apis.live.net/v5.0/" + id + "/files?filter=&" + acctok;
                        // getAllItems and getAllPaths request this URL separately, so the two
                        // outputs come from two responses.
                        result = getAllItems(url, DocumentType.Get(context));
                        resultPaths = getAllPaths(url, DocumentType.Get(context), path.Get(context).ToString());

                    }

                    var rowsCount = result.Count();

                    fileCounter.Set(context, rowsCount);
                    Output.Set(context, result);
                    OutputPaths.Set(context, resultPaths);

                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Picks only the tracking label. Any value other than Files or Folders is
                        // labelled as files and folders.
                        if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Files.ToString())
                        {
                            base.TrackData("Number of output files", fileCounter.Get(context).ToString(), context);
                        }
                        else if (DocumentType.Get(context) == DocumentTypeEditor.DocumentType.Folders.ToString())
                        {
                            base.TrackData("Number of output folders", fileCounter.Get(context).ToString(), context);
                        }
                        else
                        {
                            base.TrackData("Number of output files and folders", fileCounter.Get(context).ToString(), context);
                        }
                        // Tracks each row after a separator line, with entries keyed as
                        // Output[i][j]; for example, Output[0][0] is the first row's Name entry.
                        for (int i = 0; i < result.Count; i++)
                        {
                            base.TrackData("", "***************************************", context);
                            for (int j = 0; j < result[i].Count; j++)
                            {
                                base.TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", result[i][j].ToString(), context);
                            }
                        }
                        base.TrackData("", "***************************************", context);
                        for (int i = 0; i < resultPaths.Count; i++)
                        {
                            base.TrackData("-", resultPaths[i].ToString(), context);
                        }
                        base.TrackData("", "***************************************", context);
                    }
                }
                catch (Exception ex)
                {
                    // Combines the exception message with the full text of the inner exception,
                    // when there is one.
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    base.TrackData("", error, context);

                    // When the error is not rethrown, the activity completes, and any out argument
                    // not yet set stays unset.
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
        /// Keeps entries according to docType: Files keeps every type other than folder, Folders
        /// keeps only folder, and any other value keeps all entries. Each name goes through the
        /// code page 1252 bytes to UTF-8 reinterpretation before joining, so parent A/B and name
        /// f.txt give A/B/f.txt.
        /// </summary>
        private Collection<string> getAllPaths(string urr, string docType, string parentPath)
        {
            Collection<string> allPaths = new Collection<string>();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urr);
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

                if (docType == DocumentTypeEditor.DocumentType.Files.ToString())
                {
                    if (fileProperties["type"].ToString() != "folder")
                    {
                        allPaths.Add(parentPath + "/" + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                    }

                }
                else if (docType == DocumentTypeEditor.DocumentType.Folders.ToString())
                {
                    if (fileProperties["type"].ToString() == "folder")
                    {
                        allPaths.Add(parentPath + "/" + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                    }

                }
                else
                {
                    allPaths.Add(parentPath + "/" + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                }
            }

            return allPaths;
        }

        /// <summary>
        /// Walks all segments from the root, replacing id with each child folder's id; for A/B it
        /// finds A in the root, then B inside A. It returns empty as soon as one lookup fails, and
        /// skips the loop when the root lookup fails.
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
                // Runs through the last segment too, because the path names a folder, not a file.
                for (int i = 1; i < pathParts.Count(); i++)
                {
                    string urlnew = "https://apis.live.net/v5.0/" + id + "/files?filter=&" + accTok;

                    id = getNextID(urlnew, pathDirects[i]);

                    if (string.IsNullOrEmpty(id))
                    {
                        break;
                    }
                }
            }

            return id;
        }

        /// <summary>
        /// Sends one GET per call and returns the id of the first entry whose type is exactly
        /// folder and whose reinterpreted name equals subfolder, or empty when none matches.
        /// Entries of any other type are never matched here.
        /// </summary>
        private string getNextID(string url, string subfolder)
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
                if (fileProperties["type"].ToString() == "folder")
                {
                    if (Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())) == subfolder)
                    {
                        id = fileProperties["id"].ToString();
                        break;
                    }
                }
            }
            return id;
        }

        /// <summary>
        /// Builds one row per kept entry. Files keeps non-folder entries with name, id, type, size
        /// and created time. All keeps every entry and adds the count from the count field for
        /// folders. Any other value, including Folders, keeps only folders, with all six fields. A
        /// kept entry missing size or created_time, or a folder missing count, makes the dictionary
        /// lookup throw.
        /// </summary>
        private Collection<Collection<string>> getAllItems(string urr, string p )
        {
            Collection<Collection<string>> result = new Collection<Collection<string>>();
            Collection<string> columns = new Collection<string>();

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urr);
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
                if (p == DocumentTypeEditor.DocumentType.Files.ToString())
                {
                    if (fileProperties["type"].ToString() != "folder")
                    {
                        // Creates a fresh collection for each row, because result holds a
                        // reference to each added row and reusing one would change earlier rows.
                        columns = new Collection<string>();

                        columns.Add("Name: " + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                        columns.Add("ID: " + fileProperties["id"].ToString());
                        columns.Add("Type: " + fileProperties["type"].ToString());
                        // Integer division by 1024: 1536 bytes shows as 1 KB and anything under
                        // 1024 bytes as 0 KB. long.Parse throws when size is not an integer
                        // string.
                        columns.Add("Size: " + (long.Parse(fileProperties["size"].ToString()) / 1024).ToString() + " KB");
                        columns.Add("Created time: " + fileProperties["created_time"].ToString());

                        result.Add(columns);
                    }
                }
                else if (p == DocumentTypeEditor.DocumentType.All.ToString())
                {
                    columns = new Collection<string>();

                    columns.Add("Name: " + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                    columns.Add("ID: " + fileProperties["id"].ToString());
                    columns.Add("Type: " + fileProperties["type"].ToString());

                    if (fileProperties["type"].ToString() == "folder")
                    {
                        columns.Add("Number of Subitems: " + fileProperties["count"].ToString());
                    }
                    columns.Add("Size: " + (long.Parse(fileProperties["size"].ToString()) / 1024).ToString() + " KB");
                    columns.Add("Created time: " + fileProperties["created_time"].ToString());

                    result.Add(columns);
                }
                else
                {
                    if (fileProperties["type"].ToString() == "folder")
                    {
                        columns = new Collection<string>();

                        columns.Add("Name: " + Encoding.UTF8.GetString(Encoding.GetEncoding(1252).GetBytes(fileProperties["name"].ToString())));
                        columns.Add("ID: " + fileProperties["id"].ToString());
                        columns.Add("Type: " + fileProperties["type"].ToString());
                        columns.Add("Number of Subitems: " + fileProperties["count"].ToString());
                        columns.Add("Size: " + (long.Parse(fileProperties["size"].ToString()) / 1024).ToString() + " KB");
                        columns.Add("Created time: " + fileProperties["created_time"].ToString());

                        result.Add(columns);
                    }
                }
            }

            return result;
        }


        #endregion
    }
}
