/*
 * Reads attributes of one Azure AD user by user principal name, with an optional comma-separated
 * filter, as a bookmarked workflow step. Execute takes the token, UPN and filter from the context,
 * creates a bookmark and passes BookmarkThread a lambda. The lambda calls GetUserAttributes and,
 * when TrackOutputs is Yes, tracks the attributes as text. The list of key/value pairs always
 * reaches UserAttributes in the finally block before the bookmark is resumed. Errors outside the
 * lambda are tracked and rethrown only when StopOnError is Yes.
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
    [DisplayName("User Get Attributes")]
    [CustomDescriptionAttribute("Gets attributes of a specific user in Azure Active Directory")]
    [ActivityTreePathAttribute("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(Designers.GetAndUpdateDesigner))]
    public class UserGetAttributes : RALVIDORActivityBase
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
        /// A blank value skips all work, so UserAttributes is not written at all in that case.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("User Principal Name")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> UserPrincipalName { get; set; }


        /// <summary>
        /// This input is not checked: a null or empty filter is passed unchanged to
        /// GetUserAttributes.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("Optional. Enter the filter if you want more or specific attributes. The requested attrbiutes must be comma-seperated without white space -> e.g. 'UserPrincipalName,Surname,Country' ")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> Filter { get; set; }

        //// Output ////////////////////////////////////////////////////////

        [Category("Read-Only Output")]
        [DisplayName("User Attributes")]
        [Description("Outputs a 'List<KeyValuePair<string, string>>' with the specified attributes of a user.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<List<KeyValuePair<string, string>>> UserAttributes { get; set; }


        #endregion


        #region Constructor

        /// <summary>
        /// The flag is set because Execute creates a bookmark, which Workflow Foundation only
        /// permits for activities that can induce idle.
        /// </summary>
        public UserGetAttributes()
        {
            this._CanInduceIdle = true;
        }

        #endregion


        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // The Filter input is deliberately absent from this guard; only Enabled and a
            // non-blank UPN are required.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString() && !string.IsNullOrWhiteSpace(this.UserPrincipalName.Get(context)))
            {
                try
                {
                    AzureADConnectionToken oConnectionToken = null;
                    oConnectionToken = this.ConnectionToken.Get(context) as AzureADConnectionToken;
                    // Starts as an empty list, so if the service call throws, the finally block
                    // still outputs an empty list and not an unassigned value.
                    List<KeyValuePair<string, string>> lAttributes = new List<KeyValuePair<string, string>>();
                    // Declared outside the lambda and captured by it, so the attribute text builds
                    // up across the foreach below.
                    string strAttributOutput = "";


                    if (oConnectionToken != null)
                    {
                        string strUPN = this.UserPrincipalName.Get(context);
                        // The filter is read here with the UPN, because the context is only valid
                        // during Execute and the lambda only sees the captured strings.
                        string strFilter = this.Filter.Get(context);

                        // The lambda addresses this activity's tracking, output and resume through
                        // this id.
                        string strBookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, strBookmarkId, () =>
                        {
                            try
                            {
                                // Create User Service Object                                                                
                                IAzureADUserService oUserService = new AzureADUserService(oConnectionToken);
                                // Call method to get the user attributes
                                lAttributes = oUserService.GetUserAttributes(strUPN, strFilter).Result;

                                // Output is built only when tracking is on and at least one
                                // attribute came back. An empty list falls through to the else-if
                                // branch.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && lAttributes != null && lAttributes.Count > 0)
                                {
                                    strAttributOutput += "Attributes of " + strUPN + ": \n";

                                    foreach (KeyValuePair<string, string> item in lAttributes)
                                    {
                                        // Each pair adds one "Key: Value" line, so the whole user
                                        // is tracked as a single multi-line entry.
                                        strAttributOutput += item.Key + ": " + item.Value + "\n";
                                    }
                                    // The combined attribute text is tracked first, followed by a
                                    // separate success line.
                                    BookmarkTrackData(strBookmarkId, strAttributOutput ?? "");

                                    BookmarkTrackData(strBookmarkId, "UserGetAttributes did execute successfully!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && lAttributes.Count <= 0)
                                {
                                    // An empty result is reported as a tracked hint and not as an
                                    // exception, and UserAttributes still receives the empty list.
                                    BookmarkTrackData(strBookmarkId, "UserGetAttributes did not return any attributes! Please check your parameters, filter and error log!");
                                }

                            }
                            catch (Exception e)
                            {
                                //// log everything except for errors from behind bookmark and just send a message to the activity indicating the error message
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The exception string with its inner exceptions is tracked
                                    // and not rethrown, so the workflow continues through the
                                    // finally block.
                                    BookmarkTrackData(strBookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserGetAttributes", e.ToString()));
                                }
                            }
                            finally
                            {
                                // The output is set inside finally, so it is written on success
                                // and failure alike: either the returned list or the initial empty
                                // list.
                                BookmarkSetValue(strBookmarkId, UserAttributes, lAttributes);
                                // Resuming after the output is set lets the workflow continue with
                                // UserAttributes already filled in.
                                ResumeBookmark(strBookmarkId);
                            }
                        });
                    }
                    else
                    {
                        // A missing or wrongly typed token creates no bookmark and leaves
                        // UserAttributes unset.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserGetAttributes could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the catch blocks inside the lambda, this one uses its own error
                    // handling instead of ThrowException.
                    TrackData("", "Error: " + ex.Message, context);
                    // Example: a message "Bad request" with no inner exception gives: An error has
                    // occurred. The error is "Bad request".
                    string m_sMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when one exists and its string is not
                    // empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        m_sMsg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", m_sMsg, context);
                    // With StopOnError Yes the error stops the workflow as a new Exception
                    // carrying the built message. Otherwise it is only tracked and Execute returns
                    // normally.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(m_sMsg);
                    }
                }
            }
        }

        #endregion
    }
}
