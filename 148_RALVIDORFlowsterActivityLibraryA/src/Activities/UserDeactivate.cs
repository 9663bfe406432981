/*
 * Deactivates an Azure AD user, found by user principal name, as a bookmarked workflow step.
 * Execute reads the token and UPN from the context, creates a bookmark and passes a lambda to
 * BookmarkThread. Inside the lambda an AzureADUserService call with activation set to false yields
 * a boolean. That boolean is tracked when TrackOutputs is Yes, written to Success through
 * BookmarkSetValue, and then the bookmark is resumed. Input checks happen before the bookmark
 * exists. A disabled activity, a blank UPN or a token of the wrong type therefore never creates
 * one and leaves Success unset.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("User Deactivate")]
    [CustomDescriptionAttribute("Deactivates a user in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.GetAndUpdateDesigner))]
    public class UserDeactivate : RALVIDORActivityBase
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


        /// <summary>
        /// A blank or whitespace-only value makes Execute return without doing anything, so no
        /// tracking happens and Success is not written.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> UserPrincipalName { get; set; }


        //// Output ////////////////////////////////////////////////////////

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the execution result. True if successful.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Boolean> Success { get; set; }

        #endregion


        #region Constructor

        /// <summary>
        /// The flag is set here because Execute creates a bookmark, and Workflow Foundation only
        /// allows bookmarks from activities that can induce idle.
        /// </summary>
        public UserDeactivate()
        {
            this._CanInduceIdle = true;
        }

        #endregion


        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Both guards must pass: Enabled must equal the string form of YesNo.Yes, and the UPN
            // must not be blank. Otherwise the method returns silently.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.UserPrincipalName.Get(context)))
            {
                try
                {
                    AzureADConnectionToken oConnectionToken = null;
                    // The 'as' cast gives null for a missing value or a value of another type,
                    // which leads to the else branch below instead of an exception.
                    oConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    

                    if (oConnectionToken != null)
                    {
                        // The UPN is read from the context here and not inside the lambda, because
                        // a NativeActivityContext is only valid while Execute runs. The lambda
                        // captures the plain string.
                        string strUPN = this.UserPrincipalName.Get(context);
                        
                        // This id ties the lambda's work to this activity: the tracking calls, the
                        // Success value and the resume call all address it.
                        string strBookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, strBookmarkId, () =>
                        {
                            // Starts as false; the catch block below also writes false explicitly.
                            bool bResult = false;
                            try
                            {
                                // Create User Service Object                                                                
                                IAzureADUserService oUserService = new AzureADUserService(oConnectionToken);

                                // Call method for deactivation of user
                                bResult = oUserService.ChangeUserActivation(strUPN, false).Result;                                

                                // A message is tracked only when TrackOutputs is Yes, and bResult
                                // picks its wording. For example, TrackOutputs Yes with a true
                                // result tracks the success text, while TrackOutputs No tracks
                                // nothing but still sets Success below.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & (bResult == true))
                                {
                                    BookmarkTrackData(strBookmarkId, "UserDeactivate did execute successfully. The user was successfully deactivated!");
                                    
                                } else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & (bResult == false))
                                {
                                    BookmarkTrackData(strBookmarkId, "UserDeactivate did NOT execute successfully. The user was NOT deactivated!");
                                }

                                // Success is set before the bookmark is resumed, so the value is
                                // in place when the workflow continues.
                                BookmarkSetValue(strBookmarkId, Success, bResult);

                            }
                            catch (Exception e)
                            {
                                //// log everything except for errors from behind bookmark and just send a message to the activity indicating the error message
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The tracked text holds the whole exception string, including
                                    // inner exceptions from the blocked task. The exception is not
                                    // rethrown.
                                    BookmarkTrackData(strBookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserDeactivate", e.ToString()));
                                }

                                // A failed call reports false instead of leaving Success unset.
                                BookmarkSetValue(strBookmarkId, Success, false);

                            }
                            finally
                            {
                                // A finally block runs on every path, so the bookmark is resumed
                                // whether the call succeeded, returned false or threw.
                                ResumeBookmark(strBookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Without a usable token no bookmark is created and Success stays unset.
                        // The problem shows up only when TrackOutputs is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserDeactivate could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This catches failures from reading arguments, creating the bookmark or
                    // handing the lambda to BookmarkThread. Failures inside the lambda are handled
                    // by its own try block.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        #endregion
    }
}
