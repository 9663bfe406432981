/*
 * Lists the containers of an Azure storage account as a workflow activity that waits on a
 * bookmark. Execute checks Enabled and the shared key, reads the account name, creates a bookmark
 * and passes the listing to BookmarkThread. That work calls IAzureStorage.ListContainer on the
 * account's list URL, optionally tracks one message per container, sets the list on Output and
 * resumes the bookmark in a finally block. An empty list is set on Output after any failure inside
 * the work; a blank key skips everything and leaves Output unset.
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
    [DisplayName("List Container")]
    [CustomDescription("Lists all containers under the specified account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Storage")]
    [ShowInToolbox(true)]
    [Designer(typeof(ListContainerDesigner))]
    public sealed class ListContainerV5 : RALVIDORActivityBase
    {
        #region Properties

        //------------------------------------------
        // Inputs
        //------------------------------------------
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Shared Key- Storage Connection")]
        [Description("Enter the shared key for the storageaccount of which you want to list the containers.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Session { get; set; }

        /// <summary>
        /// Used as the host prefix of the list URL and passed to the AzureStorage constructor; no
        /// container name is needed because the listing is account-wide.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Storage Account Name")]
        [Description("The name of the storage account of the containers.")]
        [Editor(typeof(FileBrowserEditor), typeof(DialogPropertyEditorTemplate))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> StorageAccountName { get; set; }

        //------------------------------------------
        // Outputs
        //------------------------------------------
        [Category("Read-Only Output")]
        [DisplayName("Container List")]
        [Description("Outputs a list of all containers as a List<List<KeyValuePair<string, string>>>.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> Output { get; set; }
    
        #endregion

        /// <summary>
        /// The flag is set because Execute does not complete until the bookmark it creates is
        /// resumed by the listing work.
        /// </summary>
        public ListContainerV5()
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

            // Declared before the try so the bookmark lambda captures them once both are assigned.
            var sharedKey = string.Empty;
            var storageAccountName = string.Empty;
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
                    // A blank key ends the activity here without a bookmark, so the account name
                    // is never read in that case.
                    sharedKey                   = Session.Get(context);

                    if (string.IsNullOrWhiteSpace(sharedKey) is false)
                    {
                        storageAccountName      = StorageAccountName.Get(context);

                        // The bookmark id is shared by every call inside the lambda so tracking,
                        // output and resumption all reach this execution.
                        var bookmarkId = CreateBookmark(context);
                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // The "comp=list" query on the account root selects the List
                                // Containers operation of the Blob service REST API; nothing
                                // follows the host except "/?comp=list".
                                var path        = "https://" + storageAccountName + ".blob.core.windows.net/?comp=list";

                                // Unlike the blob activities, this uses the AzureStorage overload
                                // that takes an extra leading string before the key, account name
                                // and URL.
                                IAzureStorage AzureStorage = new AzureStorage("private", sharedKey, storageAccountName, path);
                                // Each inner list describes one container as key/value pairs;
                                // .Result blocks the work and rethrows a failed task into the
                                // catch below.
                                List<List<KeyValuePair<string, string>>> list   = AzureStorage.ListContainer(path).Result;

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Tracked before the per-container messages, so it appears
                                    // even when no containers are returned.
                                    BookmarkTrackData(bookmarkId, this.GetType().Name + " did execute successfully.");
                                    if (list.Count == 0)
                                    {
                                        BookmarkTrackData(bookmarkId, "There are no containers.");
                                    }
                                    else
                                    {
                                        // The builder is cleared after each container so each one
                                        // becomes a separate tracking entry, with one "key: value"
                                        // line per pair.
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

                                // The returned list is set on Output whether tracking is on or
                                // off.
                                BookmarkSetValue(bookmarkId, Output, list);
                            }
                            catch (Exception e)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, string.Format("{0}: containers could not be listed. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, e));
                                }
                                // An empty list instead of no value, so later steps can treat a
                                // failed listing the same as an account without containers.
                                BookmarkSetValue(bookmarkId, Output, new List<List<KeyValuePair<string, string>>>());
                            }
                            finally
                            {
                                // Resumes the bookmark on both paths, after Output has been set by
                                // either the try or the catch.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // Without a bookmark the error is tracked through the context, and
                            // Output stays unset.
                            TrackData("Error", this.GetType().Name + " did NOT execute successfully. Key is not valid!", context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only failures raised before the work is handed off arrive here; errors
                    // during the listing are absorbed by the inner catch.
                    ThrowException(context, e, "Execute");
                }
            }
        }
    }
}
