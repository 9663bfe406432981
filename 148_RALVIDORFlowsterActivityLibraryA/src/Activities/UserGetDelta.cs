/*
 * Fetches newly created, updated or deleted Azure AD users through the service's delta call, as a
 * bookmarked workflow step. Execute needs only an enabled flag and a connection token. It creates
 * a bookmark and passes BookmarkThread a lambda that calls GetUserDelta and blocks for its result.
 * The result is one key/value list per user. When TrackOutputs is Yes, each user is tracked as a
 * separate text entry. The finally block always writes the list to UserAttributes and then resumes
 * the bookmark.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("User Get Delta")]
    [CustomDescriptionAttribute("Get newly created, updated, or deleted users without having to perform a full read of the entire user collection in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.GetAndUpdateDesigner))]
    public class UserGetDelta : RALVIDORActivityBase
    {
        #region Properties

        //// Input ///////////////////////////////////////////////////////////

        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> ConnectionToken { get; set; }

        //// Output ////////////////////////////////////////////////////////

        [Category("Read-Only Output")]
        [DisplayName("User Attributes")]
        [Description("Outputs a 'List<List<KeyValuePair<string, string>>>' with the specified attributes of a user for each user.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<List<List<KeyValuePair<string, string>>>> UserAttributes { get; set; }


        #endregion


        #region Constructor

        /// <summary>
        /// The flag is set because Execute creates a bookmark, which Workflow Foundation only
        /// allows for activities that can induce idle.
        /// </summary>
        public UserGetDelta()
        {
            this._CanInduceIdle = true;
        }

        #endregion


        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // No user input is needed, so only the Enabled flag gates the work.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureADConnectionToken oConnectionToken = null;
                    oConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    // Starts empty, so a thrown service call still leaves an empty outer list for
                    // the output in the finally block.
                    List<List<KeyValuePair<string, string>>> jList = new List<List<KeyValuePair<string, string>>>();
                    // This buffer is captured by the lambda and reused for each user, then cleared
                    // after each tracked entry.
                    string strAttributOutput = "";


                    if (oConnectionToken != null)
                    {
                        // All later tracking, output and resume calls in the lambda address this
                        // id.
                        string strBookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, strBookmarkId, () =>
                        {
                            try
                            {
                                // Create User Service Object                                                                
                                IAzureADUserService oUserService = new AzureADUserService(oConnectionToken);
                                // Call method for Delta Function
                                jList = oUserService.GetUserDelta().Result;

                                // A non-empty result is tracked user by user when TrackOutputs is
                                // Yes. An empty one falls to the else-if branch.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && jList.Count > 0)
                                {
                                    foreach (List<KeyValuePair<string, string>> item in jList)
                                    {
                                        foreach (KeyValuePair<string, string> inneritem in item)
                                        {
                                            // Each inner pair becomes a "Key: Value" line for the
                                            // current user.
                                            strAttributOutput += inneritem.Key + ": " + inneritem.Value + "\n";
                                        }
                                        // Example: two users with two attributes each produce two
                                        // tracked entries of two lines each, followed by the
                                        // success message.
                                        BookmarkTrackData(strBookmarkId, strAttributOutput ?? "");
                                        // Clearing here stops one user's lines from appearing in
                                        // the next user's entry.
                                        strAttributOutput = "";
                                    }

                                    // One summary line follows all the per-user entries.
                                    BookmarkTrackData(strBookmarkId, "UserGetDelta did execute successfully!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && jList.Count <= 0)
                                {
                                    // An empty delta is only reported as a tracked hint, and the
                                    // output still gets the empty list.
                                    BookmarkTrackData(strBookmarkId, "UserGetDelta did not return any attributes! Please check your parameters, filter and error log!");
                                }

                            }
                            catch (Exception e)
                            {
                                //// log everything except for errors from behind bookmark and just send a message to the activity indicating the error message
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The exception is tracked and not rethrown, so control
                                    // continues to the finally block.
                                    BookmarkTrackData(strBookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserGetDelta", e.ToString()));
                                }
                            }
                            finally
                            {
                                // The output is written on every path inside the lambda: the
                                // returned list, or the initial empty list after a failure.
                                BookmarkSetValue(strBookmarkId, UserAttributes, jList);
                                // Resuming after the output is set means the workflow continues
                                // with UserAttributes already filled in.
                                ResumeBookmark(strBookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Without a usable token no bookmark is created and UserAttributes is left
                        // unset.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserGetDelta could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This handles errors outside the lambda, such as reading the token or
                    // creating the bookmark.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        #endregion
    }
}
