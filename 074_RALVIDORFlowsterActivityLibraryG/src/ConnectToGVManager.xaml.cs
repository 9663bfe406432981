/*
 * Opens the REST session that the Global Variables Manager activities take as their Connection
 * input. Execute runs only when Enabled is Yes: it decrypts the password and builds a
 * RALVIDORRestAPISession from the address, user and client hash, with "GlobalVariables" as its
 * second argument. When IsConnected is true, it publishes the session through the Object-typed
 * Connection output, which AddGVAttribute and AddGVFolder cast back to RALVIDORRestAPISession. A
 * failed connection is raised as an exception, tracked, and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Activities.Statements;
using System.Data.Odbc;
using RALVIDOR.Helpers.Cryptography;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.RALVIDORRestAPI;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.GlobalVariablesManager.Activities
{
    [CustomDescription("Connects and returns a GVManager connection")]
    [DisplayName("Connect To GVManager")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToGVManagerDesigner))]
    [ActivityTreePath("Flowster Solutions/Global Variables Manager")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    public sealed class ConnectToGVManager : RALVIDORActivityBase
    {
        public ConnectToGVManager() : base()
        {
        }


        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the Rest API Address. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Rest API Address")]
        [Browsable(true)]
        public InArgument<String> RestAPIAddress { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the client hash for the RestAPI. It can be copied from the Flowster Administrator by selecting the clientApp for the RestAPI")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("ClientHash")]
        [Browsable(true)]
        public InArgument<String> ClientHash { get; set; }

        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Enter the username with domain (example: \"domain\\\\user\")")]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Browsable(true)]
        public InArgument<String> Username { get; set; }

        /// <summary>
        /// A plain string set at design time. Execute passes it to Decrypt.TripleDES, so it is
        /// expected to hold encrypted text, and it is used only when PasswordBinding yields null.
        /// </summary>
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [Description("Enter the user password")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Browsable(true)]
        public string Password { get; set; }

        /// <summary>
        /// Takes priority over Password whenever it evaluates to non-null, even to an empty string,
        /// and its value is decrypted the same way.
        /// </summary>
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Browsable(true)]
        public InArgument<String> PasswordBinding { get; set; }

        /// <summary>
        /// Typed as Object so it fits the Connection inputs of the other activities; it is set only
        /// after IsConnected reports true.
        /// </summary>
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Description("Outputs the GVManager connection. The output from this activity should be used as an input for the Connection parameters, existing in all the activities placed under the 'Global Variables Manager' category")]
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        public OutArgument<Object> Connection { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                try
                {
                    // Get parameters/properties
                    string password = "";
                    // Both sources go through Decrypt.TripleDES with
                    // Globals.GetString(Globals.lsb), the same pair AddGVAttribute uses with
                    // Encrypt.TripleDES, so text encrypted there can be decrypted here.
                    if (PasswordBinding.Get(context) == null)
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    else password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    // The session is built in one step from the resolved inputs. Its success is
                    // judged only by IsConnected, so a failure that does not throw still ends in
                    // the exception below.
                    RALVIDORRestAPISession con = new RALVIDORRestAPISession(RestAPIAddress.Get(context), "GlobalVariables",
                                                           Username.Get(context), password, ClientHash.Get(context));

                    // When IsConnected is false, the Connection output is left unset and the
                    // failure takes the same catch path as any other error.
                    if (con.IsConnected)
                    {
                        // Output the connection
                        object connection = con;
                        Connection.Set(context, connection);
                        // Track results
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Connection to GVManager has been completed successfully", "Done", context);
                    }
                    else throw new Exception("Could not connect to GVManager");
                }
                catch (Exception errInfo)
                {
                    // The message includes the inner exception's full text when there is one. It
                    // is tracked regardless of TrackOutputs, and a new exception carrying it is
                    // thrown only when StopOnError is Yes; otherwise the workflow continues with
                    // Connection unset.
                    string message = "An error has occurred. The error is \"" + errInfo.Message.ToString() + "\"";
                    if ((errInfo.InnerException != null) && (errInfo.InnerException.ToString().Length > 0))
                    {
                        message += "\nAdditional error info: \"" + errInfo.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) throw new Exception(message);
                }
        }
    }
}
