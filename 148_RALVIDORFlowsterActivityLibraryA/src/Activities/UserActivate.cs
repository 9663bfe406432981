/*
 * Workflow activity that activates an Azure AD user, found by UPN, by calling the user service's
 * ChangeUserActivation with true. Execute runs on the workflow side only long enough to read the
 * arguments and the connection token. It then creates a bookmark and passes a delegate to
 * BookmarkThread. That delegate makes the blocking service call, writes tracking text, sets
 * Success through BookmarkSetValue and finally resumes the bookmark. Errors inside the delegate
 * become Success false, while errors before the handoff go to ThrowException.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;


namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    /// <summary>
    /// The attributes show the activity in the toolbox under the User Management path and draw it
    /// with GetAndUpdateDesigner.
    /// </summary>
    [CustomDescriptionAttribute("Activates a user in Azure Active Directory")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [DisplayName("User Activate")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetAndUpdateDesigner))]
    public class UserActivate : RALVIDORActivityBase
    {
        #region ### Properties (Input) ###

        /// <summary>
        /// Typed as object so any variable can be bound; Execute proceeds only when the value is an
        /// AzureADConnectionToken.
        /// </summary>
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// When this is null, empty or whitespace, Execute does nothing at all, and Success is not
        /// set.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [RequiredArgument]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UserPrincipalName { get; set; }

        #endregion

        #region ### Properties (Output) ###

        /// <summary>
        /// Written only from inside the bookmark delegate, so it stays unset when Execute returns
        /// early.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the execution result. True if successful.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        #endregion

        public UserActivate()
        {
            // Lets the activity go idle while it waits for the bookmark that the background
            // delegate resumes.
            base._CanInduceIdle = true;

        }

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string, so it must equal exactly what YesNo.Yes.ToString()
            // returns.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.UserPrincipalName.Get(context)))
            {
                try
                {
                    // The as-cast yields null both for a missing token and for a value of another
                    // type, and both cases end up in the else branch.
                    AzureADConnectionToken azureADConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    if (azureADConnectionToken != null)
                    {
                        #region ### Declare Global Variables ###

                        // Read here because the delegate runs after Execute has returned, when the
                        // context can no longer be used; the closure captures this string instead.
                        string userPrincipalName = this.UserPrincipalName.Get(context);

                        #endregion
                        // The bookmark id ties the later tracking, output and resume calls to this
                        // activity instance.
                        string bookmarkId = base.CreateBookmark(context);
                        base.BookmarkThread(context.WorkflowInstanceId, bookmarkId, delegate
                        {
                            try
                            {
                                // .Result blocks the delegate until the service call finishes, and
                                // a faulted call surfaces as an exception caught below.
                                bool execResult = ((IAzureADUserService)new AzureADUserService(azureADConnectionToken)).ChangeUserActivation(userPrincipalName, true).Result;
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && execResult == true)
                                {
                                    base.BookmarkTrackData(bookmarkId, "UserActivate did execute successfully. The user was successfully activated!");
                                }
                                else if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && execResult == false)
                                {
                                    base.BookmarkTrackData(bookmarkId, "UserActivate did NOT execute successfully. The user was NOT activated!");
                                }
                                // Success takes the service result even when tracking is off.
                                base.BookmarkSetValue(bookmarkId, this.Success, execResult);
                            }
                            catch (Exception ue)
                            {
                                if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    base.BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserActivate", ue));
                                }
                                // A failed call reports false instead of faulting the workflow.
                                base.BookmarkSetValue(bookmarkId, this.Success, false);
                            }
                            finally
                            {
                                // In finally so that every path resumes the workflow; without it
                                // the instance would stay idle on the bookmark.
                                base.ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // An unusable token is only tracked, never thrown, and only when
                        // TrackOutputs is "Yes"; no bookmark is created in this case.
                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Error", "UserActivate could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in reading arguments or setting up the bookmark, which
                    // happen before the delegate exists.
                    base.ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
