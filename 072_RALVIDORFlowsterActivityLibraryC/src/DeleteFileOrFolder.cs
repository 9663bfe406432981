/*
 * Deletes one Google Drive item addressed by a slash-separated path of titles. Execute turns the
 * session input into a DriveService through Utils.PersistanceConnectionCheck and resolves the path
 * to an item ID with getDestinationFolderID. It then calls DeleteFile and outputs whether that
 * call returned without an exception, before handing the connection to Utils.CloseConnection. Path
 * resolution downloads the full file listing twice: getParentFolderIDs matches the first segment
 * among items whose first parent is the root, and getDestinationFolderID matches each later
 * segment to children of the previous level's IDs. A path that cannot be resolved is raised as an
 * error rather than reported as false.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.Generic;
using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;

using Google.Apis.Authentication;
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using DotNetOpenAuth.OAuth2;
using System.Text.RegularExpressions;
using System.Linq;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Googledrive
{
    /// <summary>
    /// Workflow activity that takes the session output of ConnectToGoogleDrive and a path, and
    /// outputs a delete status.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete File or Folder")]
    [CustomDescription("Deletes the specified file or folder from the specified Googledrive account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Google Drive")]
    [ShowInToolbox(true)]

    //needed to display the custom designer (needs PresentationCore, PresentationFramework, System.Activities.Presentation, System.Activities.Core.Presentation, System.Xaml windows assemblies, WindowsBase)
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Googledrive.DeleteFileOrFolderDesigner))]
    public sealed class DeleteFileOrFolder : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for DeleteFileOrFolder class
        /// </summary>
        public DeleteFileOrFolder()
        {
        }

        #endregion

        #region Arguments

        /// <summary>
        /// Accepts either kind of object ConnectToGoogleDrive outputs;
        /// Utils.PersistanceConnectionCheck turns it into a DriveService.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Googledrive Connection. The Output from Connect To Googledrive activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Split on '/' and matched by exact title at each level. A leading slash makes the first
        /// segment empty, so the lookup searches the root for an item with an empty title.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("File or folder path")]
        [Description("Enter the full path of the file or folder which you want to be deleted. E.g. Folder/SubFolder/File.extension")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> FileOrFolderName { get; set; }

        /// <summary>
        /// False only when the delete call itself throws. An unresolved path goes to the error path
        /// instead, and this output is never set.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was deleted successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        #endregion

        #region Execute

        /// <summary>
        /// Contains all the logic for this activity
        /// </summary>
        /// <param name="context">This parameter can be used to retrieve the values from all parameters.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //proceed with the execution only if switch is set to ON
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    bool deleted = false;
                    // Uses the same service object for the lookup, the delete and CloseConnection.
                    DriveService service = RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes.Utils.PersistanceConnectionCheck(this.session.Get(context));

                    // A null result means some path segment had no match at its level.
                    string folderID = getDestinationFolderID(service, this.FileOrFolderName.Get(context).ToString());
                    if (string.IsNullOrEmpty(folderID))
                        throw new Exception("Item not found");

                    // This inner catch swallows every exception from the delete, so a failed
                    // delete is reported through Output and tracking instead of through the outer
                    // catch.
                    try
                    {
                        DeleteFile(service, folderID);
                        deleted = true;
                    }
                    catch { }

                    this.Output.Set(context, deleted);

                    //track the output if the parameter "trackOutputs" = yes
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (deleted == true)
                            this.TrackData("Item has been successfully deleted", this.FileOrFolderName.Get(context).ToString(), context);
                        else
                            this.TrackData("The specified path could not be found on your Dropbox account ", this.FileOrFolderName.Get(context).ToString(), context);
                    }
                    // Reached only on the success path; if an exception reaches the outer catch,
                    // CloseConnection is not called.
                    RALVIDOR.Flowster.ActivityLibrary.Cloud.Classes.Utils.CloseConnection(this.session.Get(context), service);

                }
                catch (Exception ex)
                {
                    //5. build an error message which provides as much information as possible
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // The inner exception's ToString includes its type and stack trace.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //6. track the error message
                    this.TrackData("", errorMessage, context);

                    //7. raise an exception if the parameter "stopOnError" = yes
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

        #endregion

        /// <summary>
        /// Permanently delete a file, skipping the trash.
        /// </summary>
        /// <param name="service">Drive API service instance.</param>
        /// <param name="fileId">ID of the file to delete.</param>
        public static String DeleteFile(DriveService service, String fileId)
        {
            // Fetch sends the delete request, and its response text is returned; Execute ignores
            // it.
            return service.Files.Delete(fileId).Fetch();
        }

        /// <summary>
        /// Collects every item the listing returns, folders and files alike, with no query filter.
        /// Each Fetch returns one page, and its NextPageToken is fed back until it comes back
        /// empty. On error the token is cleared and a new exception carrying only the message is
        /// thrown.
        /// </summary>
        private List<Google.Apis.Drive.v2.Data.File> RetrieveAllFiles(DriveService service)
        {

            List<Google.Apis.Drive.v2.Data.File> result = new List<Google.Apis.Drive.v2.Data.File>();
            FilesResource.ListRequest request = service.Files.List();
            do
            {
                try
                {
                    FileList files = request.Fetch();
                    result.AddRange(files.Items);
                    request.PageToken = files.NextPageToken;
                }
                catch (Exception e)
                {
                    request.PageToken = null;
                    throw new Exception("An error occurred: " + e.Message);
                }
            } while (!String.IsNullOrEmpty(request.PageToken));
            return result;
        }

        /// <summary>
        /// Returns the IDs of root-level items titled exactly folder, or null when there are none.
        /// Keys are the title plus a running counter, so two root items titled "Docs" give "Docs0"
        /// and "Docs1"; this keeps Dictionary.Add from failing on duplicate titles.
        /// </summary>
        public Dictionary<string, string> getParentFolderIDs(DriveService service, String folder)
        {
            bool isFolder = false;
            Dictionary<string, string> folders = new Dictionary<string, string>();
            List<Google.Apis.Drive.v2.Data.File> driveFolders = RetrieveAllFiles(service);

            int o = 0;
            isFolder = false;
            foreach (var parent in driveFolders)
            {
                if (parent.Title == folder)
                {
                    // Only the first parent of each matching item is checked.
                    if (parent.Parents[0].IsRoot == true)
                    {
                        isFolder = true;
                        folders.Add(parent.Title + o, parent.Id);
                        o++;

                    }
                }

            }

            if (isFolder == false)
                return null;
            else
                return folders;
        }

        /// <summary>
        /// Check if the specified folder exists on the google drive repository
        /// </summary>
        /// <param name="service">Google DriveService representing the connection</param>
        /// <param name="path">The path that be checked on the google drive repository</param>
        /// <returns>The id of the last element of the path string</returns>
        private string getDestinationFolderID(DriveService service, String path)
        {
            // Walks the path one level at a time, holding the candidate IDs of the current level
            // in folderList. For "A/B/c.txt" the first level is {"A0": idA}; at i=1 the items
            // titled "B" whose first parent is idA give {"B0": idB}; at i=2 the items titled
            // "c.txt" under idB give {"c.txt0": idC}. The method then returns idC.
            bool isFolder = false;
            string destinationFileID = "";
            Dictionary<string, string> folderList = new Dictionary<string, string>();
            Dictionary<string, string> pIDs = new Dictionary<string, string>();

            // Splitting on the single-character pattern "/" gives the same segments as a literal
            // split, since '/' has no special meaning in a regular expression.
            string[] subFolders = System.Text.RegularExpressions.Regex.Split(path, "/");



            // digits is just the segment sequence; only its Count() is used, as the number of
            // segments.
            IEnumerable<string> digits = subFolders.Select(s => s);

            folderList = getParentFolderIDs(service, subFolders[0]);

            // A second full listing, separate from the one getParentFolderIDs already made.
            List<Google.Apis.Drive.v2.Data.File> driveFolders = RetrieveAllFiles(service);

            if (folderList != null)
            {

                for (int i = 1; i < digits.Count(); i++)
                {
                    isFolder = false;
                    int o = 0;
                    foreach (var folder1 in driveFolders)
                    {
                        foreach (KeyValuePair<string, string> parent in folderList)
                        {
                            // Every key in folderList begins with subFolders[i - 1], so the
                            // Contains test always passes; the real filter is the parent-ID match.
                            if (folder1.Title == subFolders[i] && folder1.Parents[0].Id == parent.Value && parent.Key.Contains(subFolders[i - 1]))
                            {
                                isFolder = true;
                                // The counter o gives each matching child its own key, so several
                                // same-named children under the same parents are all kept.
                                pIDs.Add(subFolders[i] + o, folder1.Id);
                                o++;
                            }
                        }
                    }

                    // One unmatched level stops the walk at once.
                    if (isFolder == false)
                        return null;

                    // pIDs becomes the next level's candidate set, and a fresh dictionary collects
                    // the level after it.
                    folderList = new Dictionary<string, string>();
                    folderList = pIDs;
                    pIDs = new Dictionary<string, string>();
                }
                // Every key contains the last segment, so this takes whichever entry the
                // dictionary enumerates first. With a one-segment path the loop never runs, and
                // this picks from the root matches found by getParentFolderIDs.
                destinationFileID = folderList.FirstOrDefault(s => s.Key.Contains(subFolders[(digits.Count()) - 1])).Value;

            }
            else
                return null;

            return destinationFileID;
        }
    }
}
