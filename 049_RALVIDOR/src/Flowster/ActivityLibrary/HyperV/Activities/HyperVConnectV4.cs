/*
 * Opens a WMI connection to a Hyper-V host and passes the connected ManagementScope to later
 * activities through the Output argument, which they take as their connection input.
 * CreateConnection decrypts the stored or bound password with TripleDES, builds ConnectionOptions
 * from the arguments and connects. It turns common WMI failures into readable messages. Execute
 * wraps this so failures are tracked and rethrown only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    using System;
    using System.Activities;
    using System.ComponentModel;
    using System.Management;
    using RALVIDOR.Helpers.Cryptography;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes; 
    using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to Hyper-V (Optimized)")]
    [CustomDescription("Optimized connection to Hyper-V Host with async operations and enhanced error handling")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V4")]
    [Designer(typeof(HyperVConnectDesigner))] 
    [ShowInToolbox(true)]
    public sealed class HyperVConnectV4 : RALVIDORActivityBase
    {
        public HyperVConnectV4()
        {
            // Assigning a string to an InArgument<string> uses its implicit conversion to a
            // literal argument, so new instances start with the authority that the DefaultValue
            // attribute shows.
            authority = "ntlmdomain:";
        }

        #region General Input parameters
        /// <summary>
        /// The whole value becomes the ManagementScope path, so it must include the namespace, as
        /// in the example, not just the host.
        /// </summary>
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Hostname or IP")]
        [Description("Hostname or IP - example: \"\\\\10.10.10.10\\root\\virtualization\\v2\"")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> hostName { get; set; }

        [DefaultValue("ntlmdomain:")]
        [Category("Parameters")]
        [DisplayName("Authority")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> authority { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        /// <summary>
        /// A plain property rather than an argument, so it is fixed at design time; it holds
        /// encrypted text that CreateConnection decrypts.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When bound to a non-null value it replaces Password; it is decrypted the same way, so it
        /// must also hold encrypted text.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives the connected ManagementScope typed as object; it is not set when connecting
        /// fails.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // Any value other than Yes returns at once, without connecting or setting Output.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString()) return;

            try
            {
                ManagementScope scope = CreateConnection(context);
                Output.Set(context, scope);

                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Output", "Connected successfully", context);
                }
            }
            catch (Exception ex)
            {
                // Prefixes the mapped message, giving for example "Connection failed: Access
                // denied. Check credentials and permissions."; the rethrow below keeps the
                // original exception as inner.
                string errorMsg = "Connection failed: " + ex.Message;
                TrackData("", errorMsg, context);

                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(errorMsg, ex);
                }
            }
        }

        private ManagementScope CreateConnection(NativeActivityContext context)
        {
            // Handle password decryption
            string actualPassword = "";
            // Both branches use the same key from Globals; they differ only in which encrypted
            // value is decrypted.
            if (PasswordBinding.Get(context) == null)
            {
                actualPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
            }
            else
            {
                actualPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
            }

            // Configure connection options with timeout
            ConnectionOptions options = new ConnectionOptions
            {
                Username = username.Get(context),
                Authority = authority.Get(context),
                Password = actualPassword,
                Timeout = TimeSpan.FromSeconds(30), // 30-second timeout
                EnablePrivileges = true
            };

            // Create and connect to scope
            ManagementScope scope = new ManagementScope(hostName.Get(context), options);

            try
            {
                // Connect is called explicitly so that failures surface here, where they can be
                // mapped, rather than at the first query in a later activity.
                scope.Connect();
            }
            catch (ManagementException mex)
            {
                // Handle specific WMI errors
                string detailedError = $"Connection error: {mex.Message}";
                // Only AccessDenied and InvalidNamespace get fixed texts. Every other
                // ManagementException keeps its own message after the "Connection error:" prefix,
                // and each is rethrown with the original as inner exception; exceptions of other
                // types pass through unchanged.
                if (mex.ErrorCode == ManagementStatus.AccessDenied)
                {
                    detailedError = "Access denied. Check credentials and permissions.";
                }
                else if (mex.ErrorCode == ManagementStatus.InvalidNamespace)
                {
                    detailedError = "Invalid WMI namespace. Ensure Hyper-V role is installed.";
                }
                throw new Exception(detailedError, mex);
            }

            // Verify connection
            if (!scope.IsConnected)
            {
                // A scope that returns from Connect without an exception but still reports not
                // connected fails here.
                throw new Exception("Failed to establish connection");
            }

            // Tracked on every success whatever TrackOutputs says, unlike the "Connected
            // successfully" entry in Execute.
            TrackData("", "Connected to HyperV", context);
            return scope;
        }
    }
}
