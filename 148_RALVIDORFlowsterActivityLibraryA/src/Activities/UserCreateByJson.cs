/*
 * Creates a user in Azure Active Directory (through Microsoft Graph) from a JSON document typed
 * into the activity at design time. Execute checks the Enabled flag and that the JSON is not
 * blank, casts the connection token, and deserializes the JSON into a Microsoft.Graph.User while
 * still on the workflow thread. It then creates a bookmark and hands the Graph call to
 * BookmarkThread, and that callback writes Success and tracking data against the bookmark name.
 * Failures before the bookmark go to the outer catch, which rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Designers;
using RALVIDOR.Flowster.ActivityLibrary.AzureAD.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Microsoft.Graph;
using Newtonsoft.Json;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureAD.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("User Create By JSON")]
    [CustomDescription("Create a user with by a json string")]
    [ActivityTreePath("Flowster Solutions/Azure Active Directory/User Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateDesigner))]
    public class UserCreateByJson : RALVIDORActivityBase
    {
        /// <summary>
        /// Any value that is not an AzureADConnectionToken becomes null in Execute and is reported
        /// as an invalid token rather than thrown.
        /// </summary>
        [RequiredArgument]
        [Category("Parameter")]
        [DisplayName("AzureAD ConnectionToken")]
        [Description("Input the AzureAD Connection Token that you got from the AzureAD activity 'TokenGet'.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// A plain design-time string, not an InArgument, so every run uses the same text; its keys
        /// must match the JSON property names of Microsoft.Graph.User for Newtonsoft to fill them.
        /// </summary>
        [Category("Parameter")]
        [DisplayName("JSON Import")] 
        [Description("Attention: The following properties cannot be used by an app with only application permissions: aboutMe, birthday, employeeHireDate, interests, mySite, pastProjects, responsibilities, schools, and skills.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(InlineScriptEditor), typeof(DialogPropertyValueEditor))]
        public string JSONImport { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [Description("Outputs a boolean with the UserCreate result. True if successful.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        public UserCreateByJson() : base ()
        {
           
            // Seed template for the designer. Its values are blank but the text itself is not, so
            // an untouched template still passes the blank check in Execute and is sent as a user
            // with empty fields.
            JSONImport = ""+
                    "{\n" +
                        "  \"accountEnabled\": true,\n" +
                        "  \"givenName\": \"\",\n" +
                        "  \"surname\": \"\",\n" +
                        "  \"displayName\": \"\",\n" +
                        "  \"mailNickname\": \"\",\n" +
                        "  \"userPrincipalName\": \"\",\n" +
                        "  \"passwordProfile\" : {\n" +
                        "    \"forceChangePasswordNextSignIn\": true,\n" +
                        "    \"password\": \"\"\n" +
                        "  },\n" +
                        "  \"jobTitle\": \"\",\n" +
                        "  \"department\": \"\",\n" +
                        "  \"mobilePhone\": \"\",\n" +
                        "  \"businessPhones\": [\n" +
                        "        \"\"\n" +
                        "        ],\n" +
                        "  \"otherMails\": [\n" +
                        "        \"\"\n" +
                        "    ],\n" +
                        "  \"officeLocation\": \"\"\n" +
                     "}";

            // Set because Execute creates a bookmark and the workflow waits on it until the
            // background callback resumes it.
            _CanInduceIdle = true;
        }

    

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and the other Yes/No options are stored as strings and compared to the
            // enum's name, so "Yes" must match exactly.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString() && !String.IsNullOrWhiteSpace(JSONImport))
            {

                try
                {
                    AzureADConnectionToken _token = null;

                    // The `as` cast yields null for a missing or foreign token type, which drops
                    // to the "Token is not valid" branch instead of an exception.
                    _token = ConnectionToken.Get(context) as AzureADConnectionToken;

                    if (_token != null)
                    {
                        // Deserialized before the bookmark is created, so malformed JSON throws
                        // here and is handled by the outer catch with no bookmark left pending.
                        User newUser = JsonConvert.DeserializeObject<User>(JSONImport);

                        String bmStr = CreateBookmark(context);

                        // The lambda captures _token, newUser and bmStr. It runs outside Execute,
                        // so its exceptions never reach the outer catch and are handled by its own
                        // try.
                        BookmarkThread(context.WorkflowInstanceId, bmStr, () =>
                        {
                            try
                            {
                                IAzureADUserService _userManagementService = new AzureADUserService(_token);

                                // .Result blocks this callback thread until the Graph call
                                // finishes, and a failure in the task surfaces wrapped in an
                                // AggregateException.
                                bool result = _userManagementService.CreateUser(newUser).Result;

                                //Status output in Flowster process data tracking
                                if (result)
                                {
                                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString() & result == true)
                                    {
                                        BookmarkTrackData(bmStr, "UserCreate did execute successfully. The user was successfully created!");
                                    }

                                    BookmarkSetValue(bmStr, Success, result);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    // The whole exception, including any inner exceptions and
                                    // stack trace, is formatted into the tracked text.
                                    BookmarkTrackData(bmStr, String.Format("{0} could not be created. Please check your input parameters! Not all attributes can be specified when creating a user! |Exception -> '{1}'", "UserCreate", ex));
                                }

                                BookmarkSetValue(bmStr, Success, false);
                            }
                            finally
                            {
                                // Runs on success and failure alike, so the waiting workflow is
                                // always resumed once the callback ends.
                                ResumeBookmark(bmStr);
                            }
                        });
                    }
                    else
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "UserCreate did NOT execute successfully. Token is not valid!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reached only for errors raised before the bookmark callback starts, such as
                    // JSON deserialization.
                    TrackData("", "Error: " + ex.Message, context);

                    String err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // Example: a JsonReaderException with an inner exception gets a second line
                    // appended with the inner exception's full ToString output.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", err, context);

                    // With StopOnError not set to Yes the error is only tracked and the workflow
                    // continues, leaving Success unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(err);
                    } 
                }
            }
        }

    }
}
