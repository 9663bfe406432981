/*
 * Reads one secret from AWS Secrets Manager as a workflow activity and writes its value, its full
 * JSON form and a status string to output arguments. Execute resolves the region, name, optional
 * version and two credentials, then creates a bookmark and runs the network call on a separate
 * thread through BookmarkThread. That thread writes every output through BookmarkSetValue keyed by
 * the bookmark id and finally calls ResumeBookmark. Failures inside the thread are reported
 * through the Status and SecretValue outputs. Failures before the thread starts are rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Threading;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.AWSSecretsManager.Activities
{
    /// <summary>
    /// Designer metadata placing the activity in the toolbox under the AWS Secrets Manager path
    /// with its own designer.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.aws.png")]
    [DisplayName("Get Secret")]
    [CustomDescription("Retrieves a secret from AWS Secrets Manager")]
    [ActivityTreePath("Flowster Solutions/Security/Key Vault/AWS Secrets Manager")]
    [ShowInToolbox(true)]
    [Designer(typeof(Designers.GetSecretDesigner))]
    public class GetSecret : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Authentication")]
        [DisplayName("Region")]
        [Description("AWS region (e.g., us-east-1)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Region { get; set; }

        /// <summary>
        /// Plain property holding an encrypted access key; it is decrypted at run time and used
        /// only when AccessKeyBinding evaluates to null.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Access Key")]
        [Description("AWS access key")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string AccessKey { get; set; }

        /// <summary>
        /// When this evaluates to any non-null value, including an empty string, it takes
        /// precedence over AccessKey and is decrypted.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Access Key Binding")]
        [Description("Bind to a variable containing the encrypted AWS access key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> AccessKeyBinding { get; set; }

        /// <summary>
        /// Encrypted secret key, used only when SecretKeyBinding evaluates to null; it follows the
        /// same precedence as the access key pair.
        /// </summary>
        [Category("Authentication")]
        [DisplayName("Secret Key")]
        [Description("AWS secret key")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string SecretKey { get; set; }

        [Category("Authentication")]
        [DisplayName("Secret Key Binding")]
        [Description("Bind to a variable containing the encrypted AWS secret key")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SecretKeyBinding { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Secret Name")]
        [Description("Name of the secret to retrieve")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> SecretName { get; set; }

        /// <summary>
        /// Passed unchanged to GetSecretAsync; if left unbound it evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Version ID")]
        [Description("Specific version ID of the secret (optional)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VersionId { get; set; }

        /// <summary>
        /// Receives the secret text on success, but on a caught failure inside the worker thread it
        /// receives the exception message instead.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Secret Value")]
        [Description("Retrieved secret value")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SecretValue { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Secret JSON")]
        [Description("Complete secret information in JSON format")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> SecretJson { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Operation status")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Status { get; set; }

        public GetSecret() : base()
        {
            // Lets the workflow go idle while the bookmark created in Execute is pending; Windows
            // Workflow requires this for activities that create bookmarks.
            _CanInduceIdle = true;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything other than Yes, the activity does nothing and leaves every
            // output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string region = Region.Get(context);
                    string secretName = SecretName.Get(context);
                    string versionId = VersionId.Get(context);

                    // Handle access key
                    string accessKey = null;
                    // Precedence example: with the binding null and AccessKey empty, neither
                    // branch runs and accessKey stays null. That null is then passed to the client
                    // constructor.
                    if (AccessKeyBinding.Get(context) != null)
                    {
                        // Both credentials are decrypted with the same TripleDES key taken from
                        // Globals.
                        accessKey = Decrypt.TripleDES(AccessKeyBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(AccessKey))
                    {
                        accessKey = Decrypt.TripleDES(AccessKey, Globals.GetString(Globals.lsb));
                    }

                    // Handle secret key
                    string secretKey = null;
                    if (SecretKeyBinding.Get(context) != null)
                    {
                        secretKey = Decrypt.TripleDES(SecretKeyBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else if (!string.IsNullOrEmpty(SecretKey))
                    {
                        secretKey = Decrypt.TripleDES(SecretKey, Globals.GetString(Globals.lsb));
                    }

                    // The bookmark id ties the asynchronous work back to this activity instance.
                    // Every later BookmarkSetValue and ResumeBookmark call passes it.
                    string bookmarkId = CreateBookmark(context);
                    // The async lambda is cast to ThreadStart, so the thread runs it up to its
                    // first await. The outputs are written only after GetSecretAsync completes,
                    // before ResumeBookmark is called.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, (ThreadStart)(async () =>
                    {
                        try
                        {
                            // The using block disposes the client after the outputs are set,
                            // including when GetSecretAsync throws.
                            using (var client = new SecretsManagerClient(region, accessKey, secretKey))
                            {
                                var result = await client.GetSecretAsync(secretName, versionId);

                                // The whole result object is serialized with indentation. This
                                // gives the text for the SecretJson output and for the tracked
                                // Secret Info entry.
                                var jsonSecret = Newtonsoft.Json.JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.Indented);

                                // Tracking runs before the outputs are set, so the secret's full
                                // JSON is recorded whenever TrackOutputs is Yes.
                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    BookmarkTrackDataWithTitle(bookmarkId, "Secret Retrieved", $"Secret '{secretName}' retrieved successfully");
                                    BookmarkTrackDataWithTitle(bookmarkId, "Secret Info", jsonSecret);
                                }

                                // Extract secret value
                                string secretValue = null;
                                // A null result leaves secretValue null, while SecretJson still
                                // receives the serialized null.
                                if (result != null)
                                {
                                    try
                                    {
                                        // Try to get the secret string first
                                        secretValue = result.SecretString?.ToString();

                                        // If no string, try binary
                                        if (secretValue == null)
                                        {
                                            // Reached only when SecretString is null. For example,
                                            // if SecretString is null and SecretBinary is set, the
                                            // output becomes that binary object's ToString text
                                            // rather than decoded content.
                                            secretValue = result.SecretBinary?.ToString();
                                        }
                                    }
                                    catch
                                    {
                                        // If specific properties don't exist, use ToString
                                        secretValue = result.ToString();
                                    }
                                }

                                // The outputs are set in this order: value, then JSON, then a
                                // Status of Success.
                                BookmarkSetValue(bookmarkId, SecretValue, secretValue);

                                BookmarkSetValue(bookmarkId, SecretJson, jsonSecret);
                                BookmarkSetValue(bookmarkId, Status, "Success");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Only the exception message is kept; the stack trace and inner
                            // exceptions are not passed to any output.
                            string errorMessage = ex.Message;

                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                BookmarkTrackDataWithTitle(bookmarkId, "Error", errorMessage);
                            }

                            // On failure, Status becomes Error and SecretJson is left unset.
                            BookmarkSetValue(bookmarkId, Status, "Error");
                            BookmarkSetValue(bookmarkId, SecretValue, errorMessage);

                            // Both paths through this check end in ResumeBookmark, so the workflow
                            // continues whether or not StopOnError is Yes.
                            if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                            {
                                ResumeBookmark(bookmarkId);
                                return;
                            }
                        }

                        // Reached after success, and after a failure when StopOnError is not Yes.
                        ResumeBookmark(bookmarkId);
                    }));
                }
                catch (Exception ex)
                {
                    // Catches failures raised before the worker thread starts, such as decryption
                    // or argument errors. With StopOnError set to anything but Yes, these are
                    // swallowed and no output is written.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw ex;
                    }
                }
            }
        }
    }
}
