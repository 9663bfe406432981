/*
 * Checks a password against the range endpoint by sending only the first five hex characters of
 * its SHA-1 hash. The returned list of suffixes is searched for the rest of the hash. The password
 * comes from a bound argument when that yields a value, otherwise from the stored property, and
 * both are decrypted first. The match count goes to PwnedCount, with 0 when there is no match.
 * Errors follow the same Success=false, log and optional-rethrow path as the other activities.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Haveibeenpwned.Activities
{
    /// <summary>
    /// Activity to check if a password has been exposed in breaches using the Have I Been Pwned API.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.haveibeenpwned.png")]
    [DisplayName("HIBP Password Check")]
    [CustomDescription("Checks if a password has been exposed in a data breach using the Have I Been Pwned API.")]
    [ActivityTreePath("Flowster Solutions/Security/Have I Been Pwned")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(Designers.HIBPDesigners))]
    public sealed class HibpPasswordCheck : RALVIDORActivityBase
    {
        /// <summary>
        /// Takes no parameters; the password source and outputs are set through the properties
        /// below.
        /// </summary>
        public HibpPasswordCheck()
        {

        }
        /// <summary>
        /// Password to check against the HIBP database (will be hashed client-side)
        /// </summary>
        [Category("Input")]
        [DisplayName("Password")]
        [Description("Password to check against the HIBP database (will be hashed client-side)")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this binding is set and evaluates to non-null, it overrides Password; its value is
        /// also run through decryption, so it must hold encrypted text.
        /// </summary>
        [Description("Password to check against the HIBP database (will be hashed client-side)")]
        [Category("Input")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Output: Number of times the password was found in breaches
        /// </summary>
        [Category("Output")]
        [DisplayName("Pwned Count")]
        [Description("Number of times the password was found in breaches (0 = not found)")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<int> PwnedCount { get; set; }

        /// <summary>
        /// Output: True if the check was successful
        /// </summary>
        [Category("Output")]
        [DisplayName("Success")]
        [Description("True if the check was successful")]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        /// <summary>
        /// Resolves and decrypts the password, hashes it, sends the five-character prefix, and
        /// scans the reply for the matching suffix, all in one try block.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than the string form of YesNo.Yes skips execution and leaves both
            // outputs unwritten.
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string decryptedPassword = "";
                    // The binding is evaluated to choose the source. A null binding object or a
                    // null value falls back to the Password property.
                    if (PasswordBinding == null || PasswordBinding.Get(context) == null)
                    {
                        decryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    // A password that decrypts to empty or whitespace is rejected before any
                    // hashing or network call.
                    if (string.IsNullOrWhiteSpace(decryptedPassword))
                        throw new ArgumentException("Password is required");

                    // Hash the password with SHA-1 (HIBP API expects SHA-1)
                    string sha1 = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(decryptedPassword))).Replace("-", "").ToUpperInvariant();
                    // Call HIBP API
                    string prefix = sha1.Substring(0, 5);
                    // The SHA-1 hex string is 40 uppercase characters, so the suffix is the
                    // remaining 35; for a digest starting "ABCDE", the request goes to
                    // /range/ABCDE.
                    string suffix = sha1.Substring(5);
                    // No API key header is sent for this endpoint; the client is disposed when the
                    // block ends.
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Add("User-Agent", "FlowsterHIBPActivity");
                        var requestUrl = $"https://api.pwnedpasswords.com/range/{prefix}";
                        var response = httpClient.GetAsync(requestUrl).Result;

                        // Unlike the other checks, there is no special 404 case here, so any
                        // non-success status is an error.
                        if (!response.IsSuccessStatusCode)
                            throw new Exception($"HIBP API error: {response.StatusCode}");

                        var content = response.Content.ReadAsStringAsync().Result;
                        int foundCount = 0;
                        // Each line is expected as SUFFIX:COUNT. Splitting on '\n' leaves any
                        // trailing '\r' on the count, which Trim removes.
                        foreach (var line in content.Split('\n'))
                        {
                            var parts = line.Split(':');
                            // Lines without exactly one colon are ignored. The comparison is
                            // case-insensitive, so a lowercase suffix in the reply still matches.
                            if (parts.Length == 2 && parts[0].Trim().Equals(suffix, StringComparison.OrdinalIgnoreCase))
                            {
                                // The first match stops the scan. A count that fails to parse
                                // leaves foundCount at 0, because TryParse writes 0 on failure.
                                int.TryParse(parts[1].Trim(), out foundCount);
                                break;
                            }
                        }
                        // Only the count is tracked, never the password or its hash.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Pwned Count", foundCount.ToString(), context);
                        }
                        // With no matching line, foundCount stays 0, which reports the password as
                        // not found.
                        PwnedCount.Set(context, foundCount);
                        Success.Set(context, true);
                    }
                }
                catch (Exception ex)
                {
                    // Success is set to false and PwnedCount is left unset on any failure.
                    Success.Set(context, false);
                    string errorLogMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text is appended only when it exists and is non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorLogMessage = errorLogMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorLogMessage, context);
                    // With StopOnError other than Yes, the activity finishes normally after
                    // logging.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorLogMessage);
                    }
                }
            }
        }
    }
}
