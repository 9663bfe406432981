/*
 * Posts a reply comment to an Office 365 mail message as a workflow activity. Execute reads the
 * connection, the input message and the reply text from the workflow context, builds the message's
 * reply URL from its Id, and passes it to MakeRequest. MakeRequest sends the text as a JSON POST,
 * authenticating with the connection's user name and decrypted password. The boolean result is
 * tracked and written to OutputStatus. Failures are tracked as text and rethrown only when
 * StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Text;
using System.IO;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Office365.Classes;
using System.Net;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Expressions;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Activities
{
    [DisplayName("Reply To Message")]
    [CustomDescription("Reply to a message received")]
    [ActivityTreePath("Flowster Solutions/Cloud/Office365")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(GetMessagesDesigner))]
    [ShowInToolbox(true)]
    public sealed class Reply : RALVIDORActivityBase
    {

        public Reply()
        {

        }

        //Parameters
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Offce365 connection")]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        //Parameters
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Reply Message")]
        [Description("Reply message")]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ReplyMessage { get; set; }


        /// <summary>
        /// Only the message's Id is used, to build the reply URL; a null message is tracked instead
        /// of sent.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Input message")]
        [Description("Input message Type:Message")]
        [ShowDropDown(true)]

        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Message> InputMessage { get; set; }


        //Output
        [Category("Read-Only Output")]
        [Description("Output reply status true/false")]
        [DisplayName("Output status of reply")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Boolean> OutputStatus { get; set; }

        #region METHODS

        /// <summary>
        /// Returns true or throws: any status other than 202 Accepted and any transport failure end
        /// in an exception, so callers learn of failure through the catch in Execute.
        /// </summary>
        static Boolean MakeRequest(string requestUrl, Connection connection, Object reply)
        {
         
            try
            {
                HttpWebRequest request = WebRequest.Create(requestUrl) as HttpWebRequest;
                request.Method = "POST";
                request.ContentType = "application/json";
                // The stored password is decrypted with TripleDES using a key read from Globals,
                // then sent as plain network credentials with the request.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));
              
                  // The body has to be written and the request stream closed before GetResponse is
                  // called, because that call sends the request.
                  var urlConn = request.GetRequestStream();
                String body = new JavaScriptSerializer().Serialize(reply);
                // The count comes from the UTF-8 byte length rather than the string length, so
                // multi-byte characters in the reply are written in full.
                urlConn.Write(Encoding.UTF8.GetBytes(body), 0, Encoding.UTF8.GetByteCount(body));
                urlConn.Close();

                using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
                {
                    if (response.StatusCode != HttpStatusCode.Accepted)
                    {
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        response.StatusCode,
                        response.StatusDescription));
                    }
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                  
                    // The response body is read only to consume it; its content is not used.
                    reader.ReadToEnd();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        #endregion METHODS

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text of YesNo.Yes; for any other value nothing runs and
            // OutputStatus is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A value that is not a Connection throws here, and the catch below turns that
                    // into a tracked error.
                    Connection conn = (Connection)this.connection.Get(context);
                    
                    if (InputMessage.Get(context) != null)
                    {
                        // The anonymous object serializes to a body such as {"Comment":"Thanks"},
                        // and the message Id goes between "messages/" and "/reply".
                        Boolean result = MakeRequest("https://outlook.office365.com/api/v1.0/me/messages/" + InputMessage.Get(context).Id + "/reply", conn, new
                        {
                            Comment = ReplyMessage.Get(context)

                        }
                           );
                        TrackData("",String.Format("{0} replied", result ? "Succesfully" : "Unsuccesfully"), context);
                        OutputStatus.Set(context, result);
                    }
                    else
                    {
                        // In this branch OutputStatus is not set.
                        TrackData("","Message not found" , context);
                    }

                    
                   
                }
                catch (Exception e)
                {
                    // InnerException.ToString() includes the inner stack trace, so the tracked
                    // text can be long.
                    string message = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + e.InnerException.ToString() +
                            "\"";
                    }
                    TrackData("", message, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }
    }
}
