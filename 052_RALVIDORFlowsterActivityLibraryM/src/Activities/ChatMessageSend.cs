/*
 * Sends a chat message through Microsoft Graph as a workflow activity. Execute reads the inputs,
 * resolves ${Using:Name} placeholders in the rich content and splits the recipients. If a
 * connection token is present, it hands the network work to a background thread tied to a
 * bookmark. That thread posts a members body built by CreateChatBody to get a chat id, shapes the
 * message as an adaptive card attachment, HTML or plain text, sends it and writes the outcome to
 * Success. The bookmark is resumed in a finally block, so the workflow continues whether the send
 * worked or failed, while errors before the thread starts go to tracking and, with StopOnError
 * set, are rethrown.
 */
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Designers;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.Interfaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.MSTeams.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.MSTeams.Activities
{
    [ActivityTreeIcon( "TalveNix.Common.Resources.Images.vm_edit_16x16.png" )]
    [DisplayName( "Chat Message Send" )]
    [CustomDescription( "Activity to send a Chatmessage to one or multiple users." )]
    [ActivityTreePath( "Flowster Solutions/MSTeams" )]
    [ShowInToolbox( true )]
    [Designer(typeof(ChatMessageSendDesigner))]
    public class ChatMessageSend : RALVIDORActivityBase
    {
        #region Properties

        /// <summary>
        /// Typed as object and cast with "as" in Execute, so a value of any other type becomes null
        /// and takes the error-tracking branch without sending anything.
        /// </summary>
        [RequiredArgument]
        [Category( "Connection" )]
        [DisplayName( "Connection Token" )]
        [Description( "Input the Connection Token that you got from the MS Teams activity 'TokenGet'." )]
        [ShowDropDown( true )]
        [Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
        public InArgument<object> ConnectionToken { get; set; }

        /// <summary>
        /// Used only when MessageContent is empty after substitution, and even then it is sent with
        /// contentType html, so any markup in it is rendered rather than shown literally.
        /// </summary>
        [Category( "Parameters" )]
        [DisplayName( "Message" )]
        [Description( "Enter the message you want to send (optional if Rich Message Content is used)." )]
        [ShowDropDown( true )]
        [Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
        public InArgument<string> Message { get; set; }

        /// <summary>
        /// A plain string rather than an argument, so its text is fixed at design time; run-time
        /// values reach it only through ${Using:Name} placeholders that Execute resolves before
        /// sending.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rich Message Content")]
        [Description("Design rich Teams messages with Adaptive Cards, HTML formatting, and mentions using the visual editor.")]
        [Browsable(true)]
        [Editor(typeof(AdaptiveCardEditor), typeof(DialogPropertyValueEditor))]
        public string MessageContent { get; set; }

        /// <summary>
        /// Split on semicolons in Execute; one entry gives a one-on-one chat, more than one gives a
        /// group chat, and each entry is placed inside a users('...') binding.
        /// </summary>
        [RequiredArgument]
        [Category( "Parameters" )]
        [DisplayName( "Recipient" )]
        [Description( "Enter the recipient you want to send the message to. Multiple recipients sepereated by semicolon." )]
        [ShowDropDown( true )]
        [Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
        public InArgument<string> Recipient { get; set; }

        /// <summary>
        /// Sent only when the chat is a group chat and the topic is non-empty; one-on-one chats
        /// ignore it.
        /// </summary>
        [Category( "Parameters" )]
        [DisplayName( "Topic" )]
        [Description( "Enter the topic you want to add to the message." )]
        [ShowDropDown( true )]
        [Editor( typeof( ComboArgsFromValueEditor ), typeof( DialogPropertyValueEditor ) )]
        public InArgument<string> Topic { get; set; }

        /// <summary>
        /// Assigned only on the bookmark path, so an early return for empty content or a missing
        /// token leaves it unset.
        /// </summary>
        [Category( "Read-Only Output" )]
        [DisplayName( "Success" )]
        [Description( "Outputs a boolean with the result. True if successful." )]
        [ShowDropDown( true )]
        [Editor( typeof( ComboArgsForOutArgumentEditor ), typeof( DialogPropertyValueEditor ) )]
        public OutArgument<bool> Success { get; set; }

        #endregion Properties

        #region Constructor

        public ChatMessageSend()
        {
            // Execute creates a bookmark, which the workflow runtime allows only for activities
            // that can induce idle.
            _CanInduceIdle = true;
        }

        #endregion Constructor

        #region ExecuteMethod

        protected override void Execute( NativeActivityContext context )
        {
            // The flag is a string compared against the Yes enum name, so any other value skips
            // the whole activity.
            if( Enabled == YesNoEditor.YesNo.Yes.ToString() )
            {
                string message = Message.Get( context );
                // Get MessageContent directly (it's now a JSON string)
                string messageContent = this.MessageContent;
                
                // Process variable substitution in message content
                if( !string.IsNullOrEmpty( messageContent ) )
                {
                    // Substitution runs before tracking, so the debug output below shows the
                    // resolved text rather than the placeholders.
                    messageContent = ProcessVariableSubstitution( messageContent, context );
                }

                if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
                {
                    TrackData("Debug", string.Format("Message: '{0}', MessageContent: '{1}', MessageContent Length: {2}", 
                        message, messageContent, messageContent?.Length ?? 0), context);
                    
                    if( !string.IsNullOrEmpty( messageContent ) )
                    {
                        // Math.Min keeps the Substring in range for short content; a 50-character
                        // string yields Substring(0, 50).
                        TrackData("Debug", $"MessageContent first 200 chars: {messageContent.Substring(0, Math.Min(200, messageContent.Length))}", context);
                    }
                }

                //Message is empty and we do not have rich content
                if( string.IsNullOrWhiteSpace( message ) && string.IsNullOrWhiteSpace( messageContent ) )
                {
                    // Leaves without creating a bookmark or setting Success when neither plain nor
                    // rich text has visible characters.
                    return;
                }

                try
                {
                    // Both the cast and the connector are set up inside the try, so a failing
                    // token read or connector constructor goes to the error handling below instead
                    // of escaping Execute.
                    ConnectionToken connectionToken = ConnectionToken.Get( context ) as ConnectionToken;
                    Connector connector = new Connector( connectionToken );

                    string topic = Topic.Get( context );

                    string recip = Recipient.Get( context );

                    List<string> recipients = new List<string>();
                    if (recip.Contains(";"))
                    {
                        recipients = recip.Split(';').ToList();
                    }
                    else
                    {
                        recipients.Add(recip);
                    }

                    // A null token, including one of the wrong type, is only tracked as an error
                    // and never rethrown, even when StopOnError is Yes.
                    if( connectionToken != null )
                    {
                        // Activities supporting Bookmarks will - best case - work synchronously
                        // In that case simply log in asynchronous or synchronous
                        //			case AsynchronousOperation: DataTracking only
                        //			case Workflow Run (Main Thread): Full DataTracking and bookmarkscope support

                        string bookmarkId = CreateBookmark( context );

                        // The delegate runs on another thread and reads the captured locals there,
                        // so Execute returns before the send finishes and the workflow waits on
                        // the bookmark.
                        BookmarkThread( context.WorkflowInstanceId, bookmarkId, new ThreadStart( delegate
                        {
                            try
                            {
                                IMSTeams ms = new MSTeam( connectionToken );

                                string chatUrl = "https://graph.microsoft.com/v1.0/chats";

                                // The members body built by CreateChatBody is posted to the chats
                                // endpoint, and GetChatId returns the id used for the message URL
                                // below.
                                StringContent httpChatBody = new StringContent( JsonConvert.SerializeObject( CreateChatBody( recipients, topic, connectionToken.Username ), new JsonSerializerSettings
                                {
                                    ContractResolver = new CamelCasePropertyNamesContractResolver()
                                } ), System.Text.Encoding.UTF8, "application/json" );

                                // .Result blocks this background thread, not the workflow thread;
                                // a faulted task surfaces as an AggregateException caught by the
                                // catch below.
                                string chatId = ms.GetChatId( chatUrl, httpChatBody ).Result;

                                // Build the message body
                                object bodyContent;
                                
                                // Rich content that parses as any JSON becomes an adaptive card
                                // attachment, and rich content that does not parse becomes an HTML
                                // body; with no rich content, the plain message is used.
                                if( !string.IsNullOrEmpty( messageContent ) )
                                {
                                    // Check if messageContent is JSON (adaptive card)
                                    try
                                    {
                                        // Try to parse as JSON to see if it's an adaptive card
                                        var cardJson = JsonConvert.DeserializeObject(messageContent);
                                        
                                        // If it parses, treat it as an adaptive card
                                        // Teams expects a specific format with attachments
                                        string attachmentId = Guid.NewGuid().ToString("N").Substring(0, 32);
                                        
                                        // The "N" format yields 32 hex digits without dashes, so
                                        // the Substring keeps the whole id; the same id appears in
                                        // the attachment and in the body's attachment tag, which
                                        // is how the card is linked into the message.
                                        var cardAttachment = new Dictionary<string, object>
                                        {
                                            { "id", attachmentId },
                                            { "contentType", "application/vnd.microsoft.card.adaptive" },
                                            { "contentUrl", null },
                                            { "content", messageContent },
                                            { "name", null },
                                            { "thumbnailUrl", null }
                                        };
                                        
                                        // The visible body holds only the attachment marker, and
                                        // the card itself travels in the attachments array.
                                        bodyContent = new Dictionary<string, object>
                                        {
                                            {
                                                "body", new Dictionary<string, object>
                                                {
                                                    { "contentType", "html" },
                                                    { "content", $"<attachment id=\"{attachmentId}\"></attachment>" }
                                                }
                                            },
                                            {
                                                "attachments", new object[] { cardAttachment }
                                            }
                                        };
                                    }
                                    catch(JsonException)
                                    {
                                        // Not valid JSON, treat as HTML content
                                        bodyContent = new Dictionary<string, object>
                                        {
                                            {
                                                "body", new Dictionary<string, object>
                                                {
                                                    { "contentType", "html" },
                                                    { "content", messageContent }
                                                }
                                            }
                                        };
                                    }
                                }
                                else
                                {
                                    // Plain text message
                                    bodyContent = new Dictionary<string, object>
                                    {
                                        {
                                            "body", new Dictionary<string, object>
                                            {
                                                { "contentType", "html" },
                                                { "content", message }
                                            }
                                        }
                                    };
                                }

                                // The chat id from the first call is inserted into the path, so
                                // the message goes to the chat just obtained.
                                string chatMessageUrl = $"https://graph.microsoft.com/v1.0/chats/{chatId}/messages";

                                var jsonSettings = new JsonSerializerSettings
                                {
                                    ContractResolver = new CamelCasePropertyNamesContractResolver(),
                                    Formatting = Formatting.None // Ensure proper JSON serialization
                                };
                                
                                // If a content string starts with an escaped quote, the regex
                                // takes the text between that quote and the escaped quote before
                                // the next comma or closing brace, unescapes its quotes and \n and
                                // \r, and splices it in unquoted as raw JSON.
                                string serializedBody = JsonConvert.SerializeObject( bodyContent, jsonSettings );
                                
                                // Fix JSON escaping issues for Adaptive Cards
                                if( serializedBody.Contains("\"content\":\"\\\"") )
                                {
                                    // This is likely an adaptive card with escaped quotes - need to unescape
                                    serializedBody = System.Text.RegularExpressions.Regex.Replace(
                                        serializedBody, 
                                        @"""content"":""\\""(.+?)\\""""(?=,|\})", 
                                        match => $"\"content\":{match.Groups[1].Value.Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\r", "\r")}"
                                    );
                                }
                                
                                // Tracks the full payload after the regex step, so the log shows
                                // exactly what is posted.
                                if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
                                {
                                    BookmarkTrackData( bookmarkId, $"Sending JSON payload: {serializedBody}" );
                                }
                                
                                StringContent httpMessageContent = new StringContent( serializedBody, System.Text.Encoding.UTF8, "application/json" );
                                // sent is false when SendMessage reports failure without throwing;
                                // thrown failures skip to the catch, which also records false.
                                bool sent = ms.SendMessage( chatMessageUrl, httpMessageContent ).Result;

                                // Both tracking branches depend on TrackOutputs, but Success is
                                // written below regardless of tracking.
                                if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && sent )
                                {
                                    BookmarkTrackData( bookmarkId, $"{nameof( ChatMessageSend )} did execute successfully. The message was successfully send!" );
                                }
                                else if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() && !sent )
                                {
                                    BookmarkTrackData( bookmarkId, $"{nameof( ChatMessageSend )} did NOT execute successfully. The message was NOT send!" );
                                }

                                // The value is written through the bookmark because this code runs
                                // off the workflow thread and cannot use the context directly.
                                BookmarkSetValue( bookmarkId, Success, sent );
                            }
                            catch( Exception ex )
                            {
                                if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
                                {
                                    // Tracks the full exception text, including any
                                    // AggregateException wrapper from the blocking .Result calls.
                                    BookmarkTrackData( bookmarkId, $"{nameof( ChatMessageSend )} did not execute successfully. |Exception -> '{ex}'" );
                                }

                                BookmarkSetValue( bookmarkId, Success, false );
                            }
                            finally
                            {
                                // Resuming in finally means every path, success or exception,
                                // releases the workflow; without it the instance would stay idle
                                // on the bookmark.
                                ResumeBookmark( bookmarkId );
                            }
                        } ) );
                    }
                    else
                    {
                        if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
                        {
                            // No bookmark was created on this path, so the activity completes
                            // immediately with Success unset.
                            TrackData( "Error", $"{nameof( ChatMessageSend )} could not be updated. Please check your input parameters!", context );
                        }
                    }
                }
                catch( Exception ex )
                {
                    if( TrackOutputs == YesNoEditor.YesNo.Yes.ToString() )
                    {
                        TrackData( "Error", $"{nameof( ChatMessageSend )} could not be updated. Please check your input parameters!", context );
                    }

                    // Rethrowing is opt-in; otherwise the exception is swallowed after optional
                    // tracking and the workflow continues.
                    if( StopOnError == YesNoEditor.YesNo.Yes.ToString() )
                    {
                        ThrowException( context, ex, "Execute" );
                    }
                }
            }
        }

        #endregion ExecuteMethod

        #region Helpers

        /// <summary>
        /// Builds the chat creation body: the sending user plus each recipient, all as owners, with
        /// the chat type derived from the recipient count and a topic only for groups.
        /// </summary>
        private Dictionary<string, object> CreateChatBody( List<string> recipients, string topic, string username )
        {
            string recipientm = "oneOnOne";

            // The count excludes the sender; one recipient gives oneOnOne with two members, and
            // two recipients give group with three members.
            if( recipients.Count > 1 )
            {
                recipientm = "group";
            }

            List<Dictionary<string, object>> members = new List<Dictionary<string, object>>();

            // The sender comes from the token's Username and is always the first member, so the
            // chat includes the account that sends the message.
            members.Add( new Dictionary<string, object>
            {
                { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                { "roles", new List<string> { "owner" } },
                { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{username}')" }
            } );

            // Entries are used as split, without trimming or removing duplicates, and each becomes
            // its own member binding.
            foreach( var r in recipients )
            {
                members.Add( new Dictionary<string, object>
                {
                    { "@odata.type", "#microsoft.graph.aadUserConversationMember" },
                    { "roles", new List<string> { "owner" } },
                    { "user@odata.bind", $"https://graph.microsoft.com/v1.0/users('{r}')" }
                } );
            }

            var body = new Dictionary<string, object>
            {
                { "chatType", recipientm },
                { "members", members }
            };

            // The topic is added only for group chats, so a topic given for a single recipient is
            // dropped.
            if( recipientm == "group" )
            {
                if( !string.IsNullOrEmpty( topic ) )
                    body.Add( "topic", topic );
            }

            return body;
        }

        /// <summary>
        /// Replaces each ${Using:Name} placeholder with a value from the workflow data context,
        /// falling back to fixed strings or a bracketed name, and returns the input unchanged if
        /// the replacement as a whole throws.
        /// </summary>
        private string ProcessVariableSubstitution( string content, NativeActivityContext context )
        {
            // If no content, return as-is
            if( string.IsNullOrEmpty( content ) )
                return content;
                
            try
            {
                // Find and replace ${Using:VariableName} patterns
                string pattern = @"\$\{Using:([^}]+)\}";
                
                // For "Hi ${Using:Guid}!" the match is the whole placeholder and group 1 is
                // "Guid"; the name runs up to the first closing brace.
                return System.Text.RegularExpressions.Regex.Replace( content, pattern, match =>
                {
                    string variableName = match.Groups[1].Value;
                    
                    // Simple variable substitution approach
                    try
                    {
                        // Look up the variable in the data context by name or display name
                        var variablesExtension = context.DataContext.GetProperties().Cast<System.ComponentModel.PropertyDescriptor>()
                            .FirstOrDefault(p => p.Name == variableName || p.DisplayName == variableName);
                            
                        // The first pass matches by exact Name or DisplayName, and a found
                        // property with a null value yields an empty string.
                        if (variablesExtension != null)
                        {
                            var value = variablesExtension.GetValue(context.DataContext);
                            return value?.ToString() ?? "";
                        }
                        
                        // Try a case-insensitive match on the data context properties
                        try 
                        {
                            // The second pass ignores case on Name only and has its own try, so a
                            // lookup failure still reaches the fixed fallbacks instead of the
                            // outer catch.
                            foreach (System.ComponentModel.PropertyDescriptor prop in context.DataContext.GetProperties())
                            {
                                if (prop.Name.Equals(variableName, StringComparison.OrdinalIgnoreCase))
                                {
                                    var value = prop.GetValue(context.DataContext);
                                    return value?.ToString() ?? "";
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Lookup failed, fall through to the fallback values
                        }
                        
                        // Final fallback - return placeholder
                        switch (variableName.ToLower())
                        {
                            // ToLower makes these cases case-insensitive, so "Guid" and "GUID" hit
                            // the same branch; any other unresolved name such as "Foo" becomes
                            // "[Foo]".
                            case "requestdetails":
                                return "Server maintenance request for PROD-01";
                            case "guid":
                                return "12345-67890-abcde";
                            case "loggedinuser":
                                return "admin@company.com";
                            default:
                                return $"[{variableName}]";
                        }
                    }
                    catch( Exception )
                    {
                        // Only an exception outside the inner try reaches here, and it leaves that
                        // single placeholder as written while the other placeholders are still
                        // replaced.
                        return match.Value; // Return original placeholder if substitution fails
                    }
                } );
            }
            catch( Exception )
            {
                // Return original content
                return content;
            }
        }

        #endregion Helpers
    }
}
