/*
 * Defines a workflow activity that writes a named secret value to AWS Secrets Manager and reports
 * the outcome through output arguments. Execute reads the inputs, decrypts the access and secret
 * keys with TripleDES, creates a bookmark, and passes the network call to a delegate run through
 * BookmarkThread under that bookmark id. The delegate serializes the response to indented JSON,
 * sets VersionId, ResponseJson and Status against the bookmark, optionally records tracking
 * entries, and then resumes the bookmark so the workflow can continue. Failures inside the
 * delegate become an Error status instead of an exception.
 */
using System;
using System.Activities;
using System.Text;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Classes;
using RALVIDOR.Helpers.Cryptography;


namespace RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Activities
{
    /// <summary>
    /// The attributes place the activity in the toolbox tree, give its display name and
    /// description, and attach PutSecretDesigner as its design surface.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.aws.png")]
    [DisplayName("Put Secret")]
    [CustomDescriptionAttribute("Creates or updates a secret in AWS Secrets Manager")]
    [ActivityTreePathAttribute("Flowster Solutions/Security/Key Vault/AWS Secrets Manager")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(PutSecretDesigner))]
    public class PutSecret : RALVIDORActivityBase
    {
        // Authentication
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Region")]
        [Description("AWS region (e.g., us-east-1)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Region { get; set; }

        /// <summary>
        /// Holds the access key in encrypted form, since Execute decrypts it. It is read only when
        /// AccessKeyBinding evaluates to null.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Access Key")]
        [Description("AWS access key")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string AccessKey { get; set; }

        /// <summary>
        /// If this evaluates to any non-null value, even an empty string, it takes precedence over
        /// AccessKey.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Access Key Binding")]
        [Description("Bind to a variable containing the encrypted AWS access key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> AccessKeyBinding { get; set; }

        /// <summary>
        /// Holds the secret key in encrypted form and is read only when SecretKeyBinding evaluates
        /// to null. The same precedence rule applies as for the access key.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Secret Key")]
        [Description("AWS secret key")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string SecretKey { get; set; }

        [Category("Authentication")]
        [DisplayName("Secret Key Binding")]
        [Description("Bind to a variable containing the encrypted AWS secret key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecretKeyBinding { get; set; }

        // Parameters
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Secret Name")]
        [Description("Name of the secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecretName { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Secret Value")]
        [Description("Value of the secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SecretValue { get; set; }

        /// <summary>
        /// Passed to PutSecretAsync as given, including when it is null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Description for the secret (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        // Outputs
        [Category("Read-Only Output")]
        [DisplayName("Version ID")]
        [Description("Version ID of the created/updated secret")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> VersionId { get; set; }

        /// <summary>
        /// On success this holds the serialized response. On failure it holds the exception
        /// message, which is not JSON.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Response JSON")]
        [Description("Complete response information in JSON format")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> ResponseJson { get; set; }

        /// <summary>
        /// Set to "Success" or "Error" by the bookmark delegate. It is never set when the activity
        /// is disabled.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public PutSecret()
            : base()
        {
            // Sets the base flag so the activity may go idle while its bookmark is pending.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than "Yes", Execute does nothing at all: no bookmark
            // is created and no output is assigned.
            if (Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    var region = Region.Get(context);
                    var secretName = SecretName.Get(context);
                    var secretValue = SecretValue.Get(context);
                    var description = Description.Get(context);

                    // Handle authentication
                    string accessKey = null;
                    // The binding is evaluated twice, once for the null test and again for
                    // decryption. If neither the binding nor AccessKey supplies a value, accessKey
                    // stays null and null is passed to the client.
                    if (AccessKeyBinding.Get(context) != null)
                    {
                        accessKey = Decrypt.TripleDES(AccessKeyBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(AccessKey))
                    {
                        accessKey = Decrypt.TripleDES(AccessKey, Globals.GetString(Globals.lsb));
                    }

                    string secretKey = null;
                    // This follows the same precedence as the access key: binding first, then the
                    // SecretKey property, otherwise null.
                    if (SecretKeyBinding.Get(context) != null)
                    {
                        secretKey = Decrypt.TripleDES(SecretKeyBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(SecretKey))
                    {
                        secretKey = Decrypt.TripleDES(SecretKey, Globals.GetString(Globals.lsb));
                    }

                    // The bookmark id ties the delegate's output writes and the final resume to
                    // this execution.
                    string bookmarkId = CreateBookmark(context);

                    // Exceptions thrown in this delegate are caught below and do not reach the
                    // outer catch. That outer catch sees only failures during setup, such as
                    // reading arguments, decryption or bookmark creation.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, async () =>
                    {
                        try
                        {
                            // The client is disposed when the using block ends, including when the
                            // call throws.
                            using (var client = new SecretsManagerClient(region, accessKey, secretKey))
                            {
                                var response = await client.PutSecretAsync(secretName, secretValue, description);
                                // The JSON is built before tracking so that the same text feeds
                                // both the "Response Info" entry and the ResponseJson output.
                                var jsonResponse = Newtonsoft.Json.JsonConvert.SerializeObject(response, Newtonsoft.Json.Formatting.Indented);

                                // Tracking only records entries. The outputs below are set whether
                                // or not TrackOutputs is "Yes".
                                if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                                {
                                    BookmarkTrackDataWithTitle(bookmarkId, "Secret Updated", "Secret '" + secretName + "' updated successfully");
                                    BookmarkTrackDataWithTitle(bookmarkId, "Response Info", jsonResponse);
                                }

                                string versionId = null;
                                if (response != null)
                                {
                                    try
                                    {
                                        // VersionId stays null when the response is null, when its
                                        // VersionId is null, or when reading it throws.
                                        versionId = response.VersionId?.ToString();
                                    }
                                    catch
                                    {
                                        versionId = null;
                                    }
                                }
                                // These outputs are assigned before ResumeBookmark runs, so they
                                // are in place when the workflow continues.
                                BookmarkSetValue(bookmarkId, VersionId, versionId);
                                BookmarkSetValue(bookmarkId, ResponseJson, jsonResponse);
                                BookmarkSetValue(bookmarkId, Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the message is kept; the exception type and stack trace are
                            // dropped.
                            var strError = ex.Message;

                            if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", strError);
                            }

                            // On error VersionId is left unassigned.
                            BookmarkSetValue(bookmarkId, Status, "Error");
                            BookmarkSetValue(bookmarkId, ResponseJson, strError);

                            // Both branches end by resuming the bookmark, so the workflow
                            // continues and Status reports the error. When StopOnError is "Yes",
                            // no exception is raised from here.
                            if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                            {
                                ResumeBookmark(bookmarkId);
                                return;
                            }
                        }

                        // This runs after success and after a caught error when StopOnError is not
                        // "Yes".
                        ResumeBookmark(bookmarkId);
                    });
                }
                catch (Exception ex)
                {
                    // A setup failure is rethrown only when StopOnError is "Yes". Otherwise it is
                    // swallowed, no outputs are set, and no bookmark is resumed.
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
