/*
 * Decrypts a stored password, builds a ServiceNowClient from instance, user name and password, and
 * checks it with a test call. In Execute the client goes into the Connection output, which the
 * other ServiceNow activities cast back and reuse. TestConnection performs the same steps from the
 * arguments' expressions and returns a status text instead of throwing, for use without a workflow
 * context. In both paths PasswordBinding takes precedence over Password, and both values are run
 * through TripleDES decryption before use.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Classes;
using RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.ServiceNow.Activities
{
    /// <summary>
    /// Same toolbox group, designer and icon as the other ServiceNow activities, which consume this
    /// one's output.
    /// </summary>
    [Designer(typeof(ServiceNowDesigner))]
    [DisplayName("Connect To ServiceNow")]
    [CustomDescription("Connects to the specified ServiceNow account.")]
    [ActivityTreePath("Flowster Solutions/ITSM/ServiceNow")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.servicenow.png")]
    [ShowInToolbox(true)]
    public class ConnectToServiceNow : RALVIDORActivityBase
    {
        public ConnectToServiceNow() { }

        /// <summary>
        /// Passed as given to the ServiceNowClient constructor, which builds the connection from
        /// this value.
        /// </summary>
        [Category("Input")]
        [RequiredArgument]
        [DisplayName("Instance")]
        [System.ComponentModel.Description("Your ServiceNow instance name - this is the subdomain part of your ServiceNow URL. For example, if your ServiceNow URL is 'https://mycompany.service-now.com', enter 'mycompany' as the instance name.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Instance { get; set; }

        [Category("Input")]
        [RequiredArgument]
        [DisplayName("User Name")]
        [System.ComponentModel.Description("The ServiceNow user name for authentication. This should be a user account with appropriate permissions for the operations you intend to perform. Example: 'admin' or 'service.account'.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        /// <summary>
        /// Holds encrypted text: both Execute and TestConnection run it through Decrypt.TripleDES,
        /// so plain text entered here would fail to decrypt or give a different string.
        /// </summary>
        [Category("Input")]
        [DisplayName("Password")]
        [System.ComponentModel.Description("The password for your ServiceNow user account. For security, this value is encrypted when stored. Note: Either provide a password directly here or use the Password Binding field to reference it from a secure variable.")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Decrypted in the same way as Password and chosen over it when present, so the bound
        /// value must also be encrypted text.
        /// </summary>
        [Category("Input")]
        [DisplayName("Password Binding")]
        [System.ComponentModel.Description("Alternative to entering a password directly. Use this to bind to an encrypted password from a secure variable. This is the recommended approach for production workflows to avoid storing passwords in the workflow definition.")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Set to the tested ServiceNowClient instance itself; the other activities fail with their
        /// own error if something else is bound there.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [System.ComponentModel.Description("Outputs a ServiceNow connection object that can be used in other ServiceNow activities. Connect this output to the Connection input of other ServiceNow activities to reuse the same authenticated session.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Connection { get; set; }

        /// <summary>
        /// Reads the arguments through Expression?.ToString() because there is no activity context
        /// outside a run. What this yields depends on how the bound expression renders as text.
        /// Every outcome, including exceptions, is returned as a message string.
        /// </summary>
        public string TestConnection()
        {
            try
            {
                // Basic validation
                string instance = Instance.Expression?.ToString();
                // Stops before any decryption or network call when the instance text is null or
                // empty.
                if (string.IsNullOrEmpty(instance))
                {
                    return "Instance name is required.";
                }

                string userName = UserName.Expression?.ToString();
                // Same early exit for a missing user name.
                if (string.IsNullOrEmpty(userName))
                {
                    return "User name is required.";
                }

                // Prepare password
                string decryptedPassword;
                // A separate try gives decryption failures their own "Error processing password"
                // prefix instead of "Connection failed".
                try
                {
                    string passwordBinding = PasswordBinding.Expression?.ToString();
                    // An empty binding counts as absent here, so the literal Password is used only
                    // when no binding text exists.
                    if (!string.IsNullOrEmpty(passwordBinding))
                    {
                        // Decrypts with a value taken from Globals.GetString(Globals.lsb), the
                        // same value Execute uses.
                        decryptedPassword = Decrypt.TripleDES(passwordBinding, Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(Password))
                    {
                        decryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        // Neither a binding nor a stored password is set, so no connection is
                        // attempted.
                        return "Password is required.";
                    }
                }
                catch (Exception ex)
                {
                    return $"Error processing password: {ex.Message}";
                }

                // Create the client and test the connection
                var serviceNowClient = new ServiceNowClient(instance, userName, decryptedPassword);
                // ServiceNowClient.TestConnection reports failure by throwing; the outer catch
                // turns that into "Connection failed: " plus the message.
                serviceNowClient.TestConnection();

                // If there was no exception, the connection is successful
                return "Connection successful! ServiceNow instance is reachable and credentials are valid.";
            }
            catch (Exception ex)
            {
                // Catches failures from the client constructor and the test call alike.
                return $"Connection failed: {ex.Message}";
            }
        }

        /// <summary>
        /// Produces the shared connection object at run time; it is meant to run before the
        /// activities that take Connection as input.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity leaves Connection unset, so the activities that use it then fail
            // their client check.
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string passwordToDecrypt;
                    // Only a null binding falls back to Password. An empty string from the binding
                    // is still decrypted, which differs from TestConnection's empty check.
                    if (PasswordBinding.Get(context) == null)
                    {
                        passwordToDecrypt = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        // The binding is evaluated a second time here for the value that gets
                        // decrypted.
                        passwordToDecrypt = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // Instance and user name are read after decryption, so a decryption error
                    // fails before these arguments are evaluated.
                    var instance = Instance.Get(context);
                    var userName = UserName.Get(context);

                    //Execute task
                    var serviceNowClient = new ServiceNowClient(instance, userName, passwordToDecrypt);
                    // Testing before the assignment below means Connection is written only after a
                    // successful test.
                    serviceNowClient.TestConnection();
                    // The live client object becomes the output that later ServiceNow activities
                    // cast back and reuse.
                    Connection.Set(context, serviceNowClient);

                    //Debug output
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The tracking key holds the status sentence and the value is "Done", the
                        // reverse of how the other activities use the key.
                        TrackData("Connection to ServiceNow established successfully.", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // Same quoted message format as the other ServiceNow activities, with the
                    // inner exception text appended when present.
                    var errorMessage = "An error has occurred. The error is \"" + ex.Message + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { errorMessage += "\nAdditional error info: \"" + ex.InnerException + "\""; }

                    // Tracked under an empty key for every caught exception, including decryption
                    // and connection test failures.
                    TrackData("", errorMessage, context);

                    // If the error is not rethrown, the workflow continues with Connection unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString()) throw new Exception(errorMessage);
                }
            }
        }
    }
}
