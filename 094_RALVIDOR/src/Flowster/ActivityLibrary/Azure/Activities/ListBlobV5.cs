/*
 * Lists the blobs of one container in an Azure storage account as a bookmark-based workflow
 * activity. Execute checks Enabled and the shared key, reads the account and container names,
 * creates a bookmark and passes the listing work to BookmarkThread. That work calls
 * IAzureStorage.ListBlobs on the container's list URL, optionally tracks one message per returned
 * entry, sets the list on Output and resumes the bookmark in a finally block. On failure inside
 * the work Output receives an empty list; a blank key skips the listing and leaves Output unset.
 */
#region References
using RALVIDOR.Flowster.ActivityLibrary.Azure;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Blob")]
    [CustomDescription("Lists all blobs of a container in a storage account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListBlobDesigner))]
    public sealed class ListBlobV5 : RALVIDORActivityBase
    {
        #region Properties

        //------------------------------------------
        // Inputs
        //------------------------------------------
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storage account in which you want to list the blobs.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        /// <summary>
        /// Used only as the host prefix of the list URL and as a constructor argument of
        /// AzureStorage; it is not validated here.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account of the blobs.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        /// <summary>
        /// Appended as the only path segment before the list query; an empty name would leave the
        /// URL pointing at the account root.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Container Name")]
        [Description("The name of the container in which the blobs are.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> ContainerName { get; set; }

        //------------------------------------------
        // Outputs
        //------------------------------------------
        [Category("Read-Only Output")]
        [DisplayName("Blob List")]
        [Description("Outputs the list of blobs as a List<List<KeyValuePair<string, string>>>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> Output { get; set; }
    
        #endregion

        /// <summary>
        /// The flag is set because Execute waits on a bookmark that is resumed only when the
        /// listing work finishes.
        /// </summary>
        public ListBlobV5()
            : base()
        {
            //------------------------------------------
            // Enable worfklow persistence
            //------------------------------------------
            this._CanInduceIdle = true;
        }
        //------------------------------------------
        // Implementation
        //------------------------------------------
        protected override void Execute(NativeActivityContext context)
        {

            // Declared outside the try so the lambda captures them; both names are assigned before
            // BookmarkThread is called.
            var sharedKey = string.Empty;
            var storageAccountName = string.Empty;
            var containerName = string.Empty;
            //------------------------------------------
            // Check Activity state
            //------------------------------------------
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //------------------------------------------
                // Execute Activity
                //------------------------------------------
                try
                {
                    // A null, empty or whitespace-only key stops the activity before any other
                    // argument is read or any bookmark is created.
                    sharedKey                       = Session.Get(context);

                    if (string.IsNullOrWhiteSpace(sharedKey) is false)
                    {
                        storageAccountName          = StorageAccountName.Get(context);
                        containerName               = ContainerName.Get(context);

                        // The same bookmark id is used by every tracking, output and resume call
                        // inside the lambda, which ties the results to this execution.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // The query string selects the container-level List Blobs
                                // operation of the Blob service REST API; with container "c1" the
                                // path is the account host followed by
                                // "/c1?restype=container&comp=list".
                                var path        = "https://" + storageAccountName + ".blob.core.windows.net/" + containerName + "?restype=container&comp=list";

                                IAzureStorage AzureStorage = new AzureStorage(sharedKey, storageAccountName, path);
                                // Each inner list is one blob described as key/value pairs;
                                // .Result blocks until the task ends and rethrows a failure into
                                // the catch below.
                                List<List<KeyValuePair<string, string>>> list = AzureStorage.ListBlobs(path).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The success message is tracked before the per-blob messages,
                                    // so tracking shows it first even when the list is empty.
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");
                                    if (list.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "There are no blobs.");
                                    }
                                    else
                                    {
                                        // One builder is reused for all entries; it is cleared
                                        // after each entry so every blob produces its own tracking
                                        // message. For example, an entry with pairs ("k1","v1")
                                        // and ("k2","v2") is tracked as "k1: v1\nk2: v2\n".
                                        var stringBuilder = new StringBuilder();
                                        foreach (var nameValueList in list)
                                        {
                                            foreach (var nameValuePair in nameValueList)
                                            {
                                                stringBuilder.Append(nameValuePair.Key + ": " + nameValuePair.Value + "\n");
                                            }
                                            BookmarkTrackData(bookmarkId, stringBuilder.ToString());
                                            stringBuilder.Clear();
                                        }

                                    }
                                }

                                // Output receives the same list object that was enumerated above,
                                // whether or not tracking is on.
                                BookmarkSetValue(bookmarkId, Output, list);
                            }
                            catch (Exception e)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The message embeds the whole exception text, including any
                                    // inner exceptions from the failed task.
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: blobs could not be listed. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, e));
                                }
                                // Output is set to an empty list rather than left unset, so later
                                // steps see zero blobs on failure just as they do for an empty
                                // container.
                                BookmarkSetValue(bookmarkId, Output, new List<List<KeyValuePair<string, string>>>(new List<List<KeyValuePair<string, string>>>() { }) );
                            }
                            finally
                            {
                                // Runs after both the success and the failure branches have set
                                // Output, so the bookmark is always resumed with a value in place.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // No bookmark exists on this path, so tracking goes through the context
                        // directly and Output is left unset.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Handles only failures raised before or while handing off the work; errors
                    // inside the listing are already caught in the lambda.
                    ThrowException(context, e, "Execute");
                }
            }
        }
    }
}
