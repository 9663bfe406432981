/*
 * Deletes one Azure AD group as a workflow activity, choosing it by display name when one is given
 * and by group id otherwise. Execute validates the inputs on the workflow thread, creates a
 * bookmark and passes a callback to BookmarkThread. That callback calls AzureADGroupService
 * synchronously and optionally records trace output. In its finally block it writes Success and
 * resumes the bookmark. Any invalid input produces only an optional error trace and leaves Success
 * unset.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Group Delete")]
    [CustomDescription("Deletes a specified group in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDesigner))]
    public class GroupDelete : RALVIDORActivityBase
    {
        /// <summary>
        /// Must evaluate to an AzureADConnectionToken. A null value or any other type only produces
        /// an error trace when TrackOutputs is Yes.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the groups display name.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        /// <summary>
        /// Used only when GroupDisplayName is blank; if both are given, the id is ignored.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the groups id. Optional")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs 'true', if the operation was successful. Outputs 'false', if the operation has failed.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public GroupDelete()
        {
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                if (ConnectionToken.Get(context) != null)
                {
                    // At least one of name or id must be non-blank, otherwise nothing is
                    // attempted.
                    if (!string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) || !string.IsNullOrWhiteSpace(GroupID.Get(context)))
                    {
                        try
                        {
                            // Captured by the callback and written to Success in its finally
                            // block. It stays false when the service call throws before assigning
                            // it.
                            bool success = false;
                            var act = ConnectionToken.Get(context) as AzureADConnectionToken;
                            if (act != null)
                            {
                                string groupName = GroupDisplayName.Get(context);
                                string groupId = GroupID.Get(context);

                                var bookmarkId = CreateBookmark(context);
                                BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                                {
                                    try
                                    {
                                        IAzureADGroupService service = new AzureADGroupService(act);
                                        // GetAwaiter().GetResult() waits for the service call and
                                        // rethrows its exception unwrapped, so the catch sees the
                                        // original exception instead of an AggregateException.
                                        // Example: name "Sales" with id "123" calls
                                        // DeleteGroupByDisplayName("Sales") only.
                                        success = !string.IsNullOrWhiteSpace(groupName) ? service.DeleteGroupByDisplayName(groupName).GetAwaiter().GetResult() : service.DeleteGroupByGroupId(groupId).GetAwaiter().GetResult();
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success == true)
                                        {
                                            BookmarkTrackData(bookmarkId, GetType().Name + " did execute successfully!");
                                        }
                                        else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && success == false)
                                        {
                                            BookmarkTrackData(bookmarkId, GetType().Name + " was not successful! Please check your parameters, filter and error log!");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                        {
                                            BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", GetType().Name, ex));
                                        }
                                        // The exception is handed to the bookmark rather than
                                        // rethrown. The finally block still writes Success and
                                        // resumes, so the workflow is not left idle.
                                        BookmarkThrowException(bookmarkId, ex);
                                    }
                                    finally
                                    {
                                        BookmarkSetValue(bookmarkId, Success, success);
                                        ResumeBookmark(bookmarkId);
                                    }
                                });
                            }
                            else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters!", context);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Handles only failures raised before or while scheduling the
                            // callback.
                            ThrowException(context, ex, nameof(Execute));
                        }
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters!", context);
                    }
                }
                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters!", context);
                }
            }
        }
    }
}
