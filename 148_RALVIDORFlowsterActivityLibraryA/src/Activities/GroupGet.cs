/*
 * Reads the attributes of one Azure AD group and returns them as key/value pairs. Execute checks
 * the inputs on the workflow thread, copies them into locals, creates a bookmark and hands the
 * lookup to BookmarkThread. The background lambda calls AzureADGroupService, publishes
 * GroupAttributes and tracking data through the bookmark, and finally resumes the bookmark so the
 * workflow continues. Failures inside the lambda are only tracked; failures on the workflow thread
 * go to ThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Group Get")]
    [CustomDescription("Gets attributes from a specified group in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/Group Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetAndUpdateDesigner))]
    public class GroupGet : RALVIDORActivityBase
    {
        #region Arguments
        #region Inputs
        /// <summary>
        /// Typed as object but cast to AzureADConnectionToken in Execute; a value of any other type
        /// ends up null after the cast and is handled like a missing token.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// At least one of display name and ID must be non-blank for Execute to run; when both are
        /// given, the display name is used and the ID is ignored.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Group Display Name")]
        [Description("Enter the groups display name. Optional if GroupID is used.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupDisplayName { get; set; }

        [Category("Parameters")]
        [DisplayName("Group ID")]
        [Description("Enter the groups id. Optional if Display Name is used.")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> GroupID { get; set; }
        #endregion Inputs

        #region Outputs
        /// <summary>
        /// Always written, even on failure, because it is set in the finally block; a failed lookup
        /// yields an empty list.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Group Attributes")]
        [Description("Outputs a 'List<KeyValuePair<string, string>>' with the found attributes of a group.")]
        [ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<KeyValuePair<string, string>>> GroupAttributes { get; set; }

        #endregion Outputs

        #endregion Arguments

        public GroupGet()
        {
            // Execute waits on a bookmark until the background work resumes it, so the activity is
            // flagged as able to leave the workflow idle.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // `|` binds tighter than `&&`, so this reads Enabled && token != null && (name
            // non-blank | id non-blank). Example: Enabled "Yes", a token, name "" and id "abc"
            // runs the lookup. When the check fails, the activity returns without setting the
            // output or tracking anything.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && ConnectionToken.Get(context) != null && !string.IsNullOrWhiteSpace(GroupDisplayName.Get(context)) | !string.IsNullOrWhiteSpace(GroupID.Get(context)))
            {
                try
                {
                    //Get inputs
                    var azureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    // Starts empty and is captured by the lambda; if a service call throws before
                    // the assignment, the finally block publishes this empty list.
                    List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
                    if (azureADConnectionToken != null)
                    {
                        // bookmark 
                        string groupName = GroupDisplayName.Get(context);
                        // The inputs are read here because the lambda only works on these captured
                        // copies and never touches the context.
                        string groupId = GroupID.Get(context);
                        // This bookmark is resumed by ResumeBookmark in the lambda's finally
                        // block.
                        var bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                        {
                            try
                            {
                                // Operation
                                IAzureADGroupService azureADGroupService = new AzureADGroupService(azureADConnectionToken);
                                // A non-blank name wins over the ID. Task.Result blocks the
                                // background thread until the call completes, and a failed task
                                // surfaces as an exception caught below.
                                result = (!string.IsNullOrWhiteSpace(groupName)) ?
                                    azureADGroupService.GetGroupAttributesByGroupName(groupName).Result :
                                    azureADGroupService.GetGroupAttributesByGroupID(groupId).Result;

                                // Tracking only happens when TrackOutputs is "Yes"; an empty
                                // result is tracked as a warning rather than treated as an error.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result.Count > 0) BookmarkTrackData(bookmarkId, $"{GetType().Name} did execute successfully!");
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && result.Count <= 0) BookmarkTrackData(bookmarkId, $"{GetType().Name} did not return any attributes! Please check your parameters, filter and error log!");
                            }
                            catch (Exception ex)
                            {
                                // The full exception text, including its stack trace, goes to
                                // tracking; the output is still set in finally.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) BookmarkTrackData(bookmarkId, $"{GetType().Name} did not execute successfully. | Exception -> '{ex}'");
                            }
                            finally
                            {
                                // ALWAYS SET OUTPUT
                                BookmarkSetValue(bookmarkId, GroupAttributes, result);

                                // Builds one readable dump with a "Key : Value" line per
                                // attribute; three keys hold ';'-separated lists and are expanded
                                // into one line per item.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    StringBuilder sbResults = new StringBuilder();
                                    foreach (var detail in result ?? new List<KeyValuePair<string, string>>())
                                    {
                                        // GroupTypes entries are mapped: a blank entry is written
                                        // as Security, "Unified" as Office 365, and any other
                                        // value writes nothing. For example, "Unified" gives
                                        // "GroupTypes : Office 365" and "" gives "GroupTypes :
                                        // Security".
                                        if (detail.Key == "GroupTypes")
                                        {
                                            var groupTypes = detail.Value?.Split(';').ToList();
                                            foreach (var type in groupTypes)
                                            {
                                                if (string.IsNullOrWhiteSpace(type)) sbResults.Append(detail.Key + " : Security \n");
                                                else if (type.Equals("Unified")) sbResults.Append(detail.Key + " : Office 365 \n");
                                            }
                                        }
                                        else if (detail.Key == "ProxyAddresses")
                                        {
                                            // One line per address, so "a;b" yields two
                                            // "ProxyAddresses : ..." lines.
                                            var proxies = detail.Value?.Split(';').ToList();
                                            foreach (var proxy in proxies)
                                            {
                                                sbResults.Append(detail.Key + " : " + (proxy ?? string.Empty) + " \n");
                                            }
                                        }
                                        else if (detail.Key == "OnPremisesProvisioningErrors")
                                        {
                                            // Each provisioning error gets its own line, like the
                                            // proxy addresses.
                                            var errors = detail.Value?.Split(';').ToList();
                                            foreach (var error in errors)
                                            {
                                                sbResults.Append(detail.Key + " : " + (error ?? string.Empty) + " \n");
                                            }
                                        }
                                        else sbResults.Append(detail.Key + " : " + (detail.Value ?? string.Empty) + " \n");
                                    }
                                    // The whole dump is sent as a single tracking record.
                                    BookmarkTrackData(bookmarkId, sbResults.ToString());
                                }
                                // Resuming in finally lets the workflow continue after both
                                // success and failure.
                                ResumeBookmark(bookmarkId);
                            }
                        });
                    }
                    else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) TrackData("Error", GetType().Name + " could not be executed. Please check your input parameters!", context);
                }
                catch (Exception ex)
                {
                    // Only catches exceptions from the workflow-thread part, such as reading
                    // arguments or creating the bookmark; the lambda handles its own.
                    ThrowException(context, ex, nameof(Execute));
                }
            }
        }
    }
}
