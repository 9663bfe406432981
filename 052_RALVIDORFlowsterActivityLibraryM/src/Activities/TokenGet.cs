/*
 * Workflow activity that builds a ConnectionToken from a client id, user name and decrypted
 * password, tests it, and outputs it for the other Teams activities to use. Execute assembles the
 * token on the workflow thread, then runs Connector.TestConnection on a background thread tied to
 * a bookmark and resumes the bookmark when that thread finishes. The token is written to
 * ConnectionToken only when the test succeeds. A failed test leaves the output unset, and an
 * exception in the thread is passed back to the workflow through BookmarkThrowException.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Presentation.PropertyEditing;
using System.Activities;
using System.ComponentModel;
using System.Threading;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{   
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName(@"Token Get")]
    [CustomDescriptionAttribute("Get the token for a connection to ms teams.")]
    [ActivityTreePath("Flowster Solutions/MSTeams")]
    [ShowInToolbox(true)]
    [Designer(typeof(TokenGetDesigner))]

    public class TokenGet : RALVIDORActivityBase
    {
        #region Inputs

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Client ID")]
        [Description("Enter the client id for the connection (sometimes called AppId).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ClientId { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the user principal name (UPN) of the user. The UPN is an Internet-style login name for the user based on the Internet standard RFC 822. By convention, this should map to the user's email name. The general format is alias@domain, where domain must be present in the tenant’s collection of verified domains. This property is required when a user is created. The verified domains for the tenant can be accessed from the verifiedDomains property of organization.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Expected to hold an encrypted value, because Execute passes it through
        /// Decrypt.TripleDES; it is used only when PasswordBinding is empty or whitespace.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the user.")]
        [ShowDropDown(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it contains non-whitespace text; both are
        /// decrypted with the same key.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password (This parameter is used only when the user wants to send an encrypted string from outside the task, for example Flowster Studio Portal).")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }
        #endregion

        #region Outputs

        /// <summary>
        /// Typed as object so it can bind to ChannelMessageSend's object input, which casts it back
        /// to ConnectionToken.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection Token")]
        [Description("Outputs the MS Teams Connection Token that is used for all MS Teams activities.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> ConnectionToken { get; set; }
        #endregion

        #region Constructor
        public TokenGet()
        {
            _CanInduceIdle = true;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// When implemented in a derived class, performs the execution of the activity.
        /// </summary>
        /// <param name="context"><see cref="T:System.Activities.NativeActivityContext"/> for the current activity.</param>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", the activity does nothing and
            // ConnectionToken stays unset.
            if (Enabled == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    ConnectionToken connectionToken = null;

                    // Example: an empty PasswordBinding with an encrypted Password stores the
                    // decrypted Password, and when both are filled PasswordBinding wins. Any
                    // exception from decryption is thrown here, before a bookmark exists, and
                    // reaches the outer catch.
                    connectionToken = new ConnectionToken()
                    {
                        ClientId = ClientId.Get(context),
                        Username = Username.Get(context),
                        Password = string.IsNullOrWhiteSpace(PasswordBinding.Get(context)) ? Decrypt.TripleDES(Password.Get(context), Globals.GetString(Globals.lsb)) : Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb)),
                    };

                    if (connectionToken != null)
                    {
                        string bookmarkId = CreateBookmark(context);

                        BookmarkThread(context.WorkflowInstanceId, bookmarkId, new ThreadStart(() =>
                        {
                            try
                            {
                                // The Connector is created inside the thread, so the network test
                                // and its blocking .Result stay off the workflow thread.
                                IConnector connection = new Connector(connectionToken);

                                if (connection.TestConnection().Result)
                                {
                                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "TestConnection executed successfully. Token is valid!");
                                    }

                                    // Only this branch sets the output; the token object is passed
                                    // on as it is, so later activities get its client id, user
                                    // name and decrypted password.
                                    BookmarkSetValue(bookmarkId, ConnectionToken, connectionToken);
                                }
                                else
                                {
                                    if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                    {
                                        BookmarkTrackData(bookmarkId, "TestConnection did not execute successfully. Token is NOT valid!");
                                    }
                                }

                            }
                            catch (Exception ex)
                            {
                                if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackData(bookmarkId, "TokenGet did not execute successfully. Token is NOT valid! |Exception -> '" + ex.Message + "'");
                                }

                                // Unlike ChannelMessageSend, errors here go back to the workflow
                                // through the bookmark instead of becoming a false result, and the
                                // tracked text includes only ex.Message.
                                BookmarkThrowException(bookmarkId, ex);
                            }
                            finally
                            {
                                // Resumes in every outcome so the workflow is not left waiting on
                                // the bookmark.
                                ResumeBookmark(bookmarkId);
                            }
                        }));
                    }
                    else
                    {
                        if (TrackOutputs == Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", "ConnectionToken could not be created. Please check your input parameters!", context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions raised before the bookmark is created are always passed to
                    // ThrowException; this catch has no StopOnError check.
                    ThrowException(context, ex, "Execute");
                }
            }
        }
        #endregion
    }
}
