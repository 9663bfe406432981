/*
 * Lists the compute images of an Azure subscription inside a workflow and returns them as a list
 * of key/value lists, one inner list per image. Execute checks the Enabled flag, casts the Session
 * argument to an AzureConnectionToken, creates a bookmark so the workflow can go idle, and hands
 * the REST call to a background thread through BookmarkThread. That thread builds the management
 * URI from the token's subscription id, calls AzureDeployment.ListImages, optionally tracks each
 * image as text, stores the result in Output through the bookmark, and resumes the bookmark in a
 * finally block on success and failure alike. Failures inside the thread produce an empty list
 * instead of an exception.
 */
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    /// <summary>
    /// Toolbox-visible workflow activity whose only inputs and outputs are the Session and Output
    /// arguments; all work starts in Execute.
    /// </summary>
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.ListImagesDesigner))]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Images")]
    [Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Gets the list of Images in the subscription.")]
    [Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure/Deployment")]
    [Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    public sealed class ListImagesV5 : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        #region » Constructors «

        public ListImagesV5()
        {
            // Needed because Execute creates a bookmark, and the workflow runtime only lets
            // activities that can induce idle create bookmarks.
            this._CanInduceIdle = true;
        }

        #endregion

        #region » Properties / Parameters «

        /// <summary>
        /// Typed as Object so any workflow value can be bound; Execute proceeds only when the value
        /// is an AzureConnectionToken, otherwise it at most tracks an error.
        /// </summary>
        [Category("Connection")]
        [RequiredArgument]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> Session { get; set; }

        //FIELDS FOR OUTPUT
        [Category("Read-Only Output")]
        [DisplayName("Image List")]
        [Description("Returns all information of the images as a List<List<KeyValuePair<string, string>>>.")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> Output { get; set; }

        #endregion

        #region » On Execute «

        /// <summary>
        /// Returns right after scheduling the background work, so Output is filled and the activity
        /// completes later, when the thread resumes the bookmark. When Enabled is not "Yes",
        /// nothing runs and Output stays unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is a string compared with the enum name, so only the exact text "Yes"
            // enables the activity.
            if (base.Enabled == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureConnectionToken azureConnectionInfo;                
                    
                    azureConnectionInfo = null;

                    // The "as" cast gives null for a missing value or any other type, which sends
                    // control to the else-if branch below.
                    azureConnectionInfo = this.Session.Get(context) as AzureConnectionToken;
                    if(azureConnectionInfo != null)
                    {             
                        // The bookmark id is what ties the background thread's tracking, output
                        // and resume calls back to this activity instance.
                        string returnBookmarkId = CreateBookmark(context);      
                        // The lambda works only through the bookmark id and captured token, not
                        // the context, because a NativeActivityContext is only valid while Execute
                        // is running.
                        base.BookmarkThread(context.WorkflowInstanceId, returnBookmarkId, () =>
                            {
                                try
                                {
                                    IAzureDeployment ad = new AzureDeployment(azureConnectionInfo);
                                    // The subscription id is spliced into the images path; for id
                                    // "abc" the path reads
                                    // /subscriptions/abc/providers/Microsoft.Compute/images with a
                                    // pinned api-version query.
                                    String uri = "https://management.azure.com/subscriptions/" + azureConnectionInfo.SubscriptionId + "/providers/Microsoft.Compute/images?api-version=2021-07-01";
                                    // .Result blocks this background thread until the task
                                    // finishes; a failed task throws here and is handled by the
                                    // catch below.
                                    List<List<KeyValuePair<String, String>>> response = ad.ListImages(uri).Result;
                                    if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        base.BookmarkTrackData(returnBookmarkId, this.GetType().Name + " did execute successfully.");
                                        // With no images only a note is tracked, and Output still
                                        // receives the empty list.
                                        if (response.Count == 0)
                                        {
                                            base.BookmarkTrackData(returnBookmarkId, "There are no images.");
                                        }
                                        else
                                        {
                                            // One builder is reused and cleared after each image,
                                            // so each tracked entry holds one image; pairs (name,
                                            // img1) and (location, westeurope) track "name:
                                            // img1\nlocation: westeurope\n".
                                            System.Text.StringBuilder text = new System.Text.StringBuilder();
                                            foreach (List<KeyValuePair<String, String>> p in response)
                                            {
                                                foreach (KeyValuePair<String, String> y in p)
                                                {
                                                    text.Append(y.Key + ": " + y.Value + "\n");
                                                }
                                                base.BookmarkTrackData(returnBookmarkId, text.ToString());
                                                text.Clear();
                                            }
                                        }
                                    }

                                    //Read-Only Output
                                    base.BookmarkSetValue(returnBookmarkId, Output, response);
                                }
                                catch (Exception ex)
                                {
                                    // Errors here are tracked but not rethrown and StopOnError is
                                    // not consulted, so the workflow continues with an empty
                                    // Output.
                                    if (TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        base.BookmarkTrackData(returnBookmarkId, string.Format("{0}: images could not be returned. Please check your input parameters! |Exception -> '{1}'", this.GetType().Name, ex));
                                    }

                                    //Read-Only Output
                                    base.BookmarkSetValue(returnBookmarkId, Output, new List<List<KeyValuePair<String, String>>>());
                                }
                                finally
                                {
                                    // Resuming in finally lets the idle workflow continue even
                                    // when setting Output throws.
                                    base.ResumeBookmark(returnBookmarkId);
                                }
                            }
                        );
                    }
                    else if (base.TrackOutputs == Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // No bookmark was created on this path, so the activity completes at once
                        // with Output unset; with tracking off the invalid token goes unreported.
                        base.TrackData("Error", this.GetType().Name + " did NOT execute successfully. Token is not valid!", context);
                    }
                }
                catch (Exception ex)
                {
                    // Only failures raised before or while scheduling the thread arrive here;
                    // exceptions inside the thread are handled there.
                    base.ThrowException(context, ex, "Execute");
                }
            }
        }

        #endregion
    }
}
