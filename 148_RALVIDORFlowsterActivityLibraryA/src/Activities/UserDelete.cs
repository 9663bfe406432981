/*
 * Deletes an Azure AD user by user principal name inside a bookmarked workflow step. Execute
 * checks the Enabled flag and the UPN, casts the connection token and creates a bookmark. It then
 * passes BookmarkThread a lambda that calls DeleteUser on a new AzureADUserService and blocks on
 * the result. The resulting boolean, or false when an exception occurs, is written to Success
 * before ResumeBookmark lets the workflow continue. Tracking messages are emitted only when
 * TrackOutputs is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("User Delete")]
    [CustomDescriptionAttribute("Deletes a user in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.DeleteDesigner))]
    public class UserDelete : RALVIDORActivityBase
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
        /// When this is empty or whitespace, the whole Execute body is skipped, leaving Success
        /// unwritten.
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
        /// Execute creates a bookmark, which Workflow Foundation permits only for activities that
        /// can induce idle, so the flag is set at construction.
        /// </summary>
        public UserDelete()
        {
            this._CanInduceIdle = true;
        }

        #endregion


        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string with YesNo.Yes, so any other value, including null,
            // disables the activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.UserPrincipalName.Get(context)))
            {
                try
                {
                    AzureADConnectionToken oConnectionToken = null;
                    // A value that is not an AzureADConnectionToken becomes null here and is
                    // reported in the else branch below, not thrown.
                    oConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;

                    if (oConnectionToken != null)
                    {
                        // The UPN is copied out of the context now, because the context must not
                        // be used once Execute has returned and the lambda may run later.
                        string strUPN = this.UserPrincipalName.Get(context);

                        // Every later bookmark call in the lambda uses this id to reach this
                        // activity instance.
                        string strBookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, strBookmarkId, () =>
                        {
                            // Stays false if DeleteUser throws before assigning.
                            bool bResult = false;
                            try
                            {
                                // Create User Service Object                                                                
                                IAzureADUserService oUserService = new AzureADUserService(oConnectionToken);

                                // Call method for deletion of user
                                bResult = oUserService.DeleteUser(strUPN).Result;

                                // When TrackOutputs is Yes, a true result tracks the "deleted"
                                // text and a false result tracks the "NOT deleted" text. With
                                // TrackOutputs No, neither branch runs.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & (bResult == true))
                                {
                                    BookmarkTrackData(strBookmarkId, "UserDelete did execute successfully. The user was successfully deleted!");

                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & (bResult == false))
                                {
                                    BookmarkTrackData(strBookmarkId, "UserDelete did NOT execute successfully. The user was NOT deleted!");
                                }

                                // The returned boolean is written before the resume in the finally
                                // block, so the workflow sees it on continuing.
                                BookmarkSetValue(strBookmarkId, Success, bResult);

                            }
                            catch (Exception e)
                            {
                                //// log everything except for errors from behind bookmark and just send a message to the activity indicating the error message
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // Exceptions from the blocked task, including wrapped inner
                                    // ones, are turned into a tracked message and are not
                                    // rethrown.
                                    BookmarkTrackData(strBookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserDelete", e.ToString()));
                                }

                                // A thrown exception still gives the workflow a definite false.
                                BookmarkSetValue(strBookmarkId, Success, false);

                            }
                            finally
                            {
                                // Resuming here runs on success, false result and exception alike,
                                // so the workflow does not stay idle on this bookmark.
                                ResumeBookmark(strBookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // Without a usable token no bookmark is made and Success stays unset. The
                        // message is tracked only when TrackOutputs is Yes.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserDelete could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This handles errors raised outside the lambda, such as reading arguments or
                    // creating the bookmark.
                    ThrowException(context, ex, "Execute");
                }
            }
        }

        #endregion
    }
}
