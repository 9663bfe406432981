/*
 * Reads users from Azure AD with the attributes named in an optional filter and outputs one list
 * of name/value pairs per user. It uses an AzureADConnectionToken such as the one the token
 * activity outputs. Execute casts the token and reads the filter on the workflow side, then runs
 * the service call inside a delegate passed to BookmarkThread. Exceptions in that delegate are
 * only tracked, never rethrown, and the output is assigned in a finally block, so UserAttributes
 * is set whether the call succeeds or fails.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using System;
using System.Threading;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("User List")]
    [CustomDescription("Get all users with their attributes in Azure Active Directory")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetAndUpdateDesigner))]

    public class UserList : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object so it can bind to the token activity's output. Execute casts it with as,
        /// so a value of any other type is treated the same as a missing token.
        /// </summary>
        [RequiredArgument]
        [Category("Connection")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }


        /// <summary>
        /// Passed unchanged to GetUserList, including null when left empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Filter")]
        [Description("Optional. Enter the filter if you want more or specific attributes. The requested attrbiutes must be comma-seperated without white space -> e.g. 'UserPrincipalName,Surname,Country' ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Filter { get; set; }

        /// <summary>
        /// Each inner list holds one user's attributes as name/value pairs, in the order
        /// GetUserList returns them.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("User Attributes")]
        [Description("Outputs a 'List<List<KeyValuePair<string, string>>>' with the specified attributes of a user for each user.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<List<KeyValuePair<string, string>>>> UserAttributes { get; set; }

        public UserList()
        {
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            AzureADConnectionToken azureADConnectionToken;
            List<List<KeyValuePair<string, string>>> userAttribute;
            string attributOutput;
            string filter;
            string bookmarkId;

            // Does nothing when Enabled is not Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    azureADConnectionToken = null;
                    // A wrong type yields null here instead of throwing, which leads to the
                    // tracked error below rather than an exception.
                    azureADConnectionToken = ConnectionToken.Get(context) as AzureADConnectionToken;
                    // Starts as an empty list, so if GetUserList throws, the finally block still
                    // assigns an empty list to UserAttributes.
                    userAttribute = new List<List<KeyValuePair<string, string>>>();
                    attributOutput = "";

                    if (azureADConnectionToken != null)
                    {
                        bookmarkId = CreateBookmark(context);
                        // Read here so the delegate uses a captured string and does not touch the
                        // activity context.
                        filter = Filter.Get(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, (ThreadStart)delegate
                        {
                            try
                            {
                                IAzureADUserService azureADUser = new AzureADUserService(azureADConnectionToken);

                                // .Result blocks until the service call finishes. A fault in the
                                // task arrives in the catch below as an AggregateException.
                                userAttribute = azureADUser.GetUserList(filter).Result;

                                // With tracking on, each user gets one track entry. For example, a
                                // user with Surname and Country produces "Surname: value\nCountry:
                                // value\n", and the buffer is then cleared for the next user.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && userAttribute.Count > 0)
                                {
                                    foreach (List<KeyValuePair<string, string>> attribut in userAttribute)
                                    {
                                        foreach (KeyValuePair<string, string> attributePair in attribut)
                                        {
                                            attributOutput += attributePair.Key + ": " + attributePair.Value + "\n";
                                        }
                                        BookmarkTrackData(bookmarkId, attributOutput);
                                        attributOutput = "";
                                    }
                                    BookmarkTrackData(bookmarkId, "UserList did execute successfully!");
                                }
                                else if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && userAttribute.Count <= 0)
                                {
                                    BookmarkTrackData(bookmarkId, "UserList did not return any attributes! Please check your parameters, filter and error log!");
                                }
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The whole exception, not just its message, is formatted into
                                    // the track entry, and nothing is rethrown.
                                    BookmarkTrackData(bookmarkId, string.Format("{0} did not execute successfully. | Exception -> '{1}'", "UserList", ex));
                                }
                            }
                            finally
                            {
                                // Runs after success and failure alike, setting the output before
                                // the bookmark is resumed.
                                BookmarkSetValue(bookmarkId, UserAttributes, userAttribute);
                                ResumeBookmark(bookmarkId);
                            }                            
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserList could not be executed. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ThrowException(context, ex, "Execute");
                }
            }
        }
    }
}
