/*
 * Opens a WMI connection to the root\wmi namespace of a named server and publishes the resulting
 * ManagementScope as the session output. The other IPMI activities cast that output back and reuse
 * it. Execute chooses a password, builds the scope path, connects and stores the scope. Connection
 * errors are caught by an inner handler and tracked with the tag failed. The outer handler reports
 * anything else and rethrows it when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.IPMI.Designers;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Activities
{
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Communication/IPMI")]
    [DisplayName("Connect To IPMI")]
    [CustomDescription("Connects to the specified IPMI(Intelligent Platform Management Interface) account and outputs a IPMI client connection")]
    [Designer(typeof(IPMIConnectionDesigner))]
    public sealed class IPMIConnection : RALVIDORActivityBase
    {
        /// <summary>
        /// The server value is inserted directly into a UNC-style WMI path, so it must be a bare
        /// host name or IP address with no leading backslashes.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Server")]
        [Description("Enter the Server Name or IP. e.g. ipmihost01.example or  10.201.1.10")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> ServerName { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the User Name. e.g. DemoDomain\\demouser")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain string property, not an InArgument, so its value is fixed at design time rather
        /// than bound to a workflow variable.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Enter the password for the IPMI username provided")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        [Browsable(true)]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever the binding evaluates to a non-null value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password Binding")]
        [Description("Bind to a variable containing the encrypted password for the IPMI. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Typed as object so it fits the object-typed Connection inputs of the other IPMI
        /// activities, which cast it back to ManagementScope.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a IPMI connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under IPMI category.")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<object> session { get; set; }

        public IPMIConnection() : base() { }

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == (YesNoEditor.YesNo.Yes).ToString())
            {
                try
                {
                    try
                    {
                        String passwordToUse = "";
                        // Password is used only when the binding yields null. Any non-null bound
                        // value wins.
                        if (PasswordBinding.Get(context) == null)
                        {
                            passwordToUse = Password;
                        }
                        else
                        {
                            passwordToUse = PasswordBinding.Get(context);
                        }

                        // For a server named host01, the path becomes \\host01\root\wmi.
                        ManagementScope scope = new ManagementScope("\\\\" + ServerName.Get(context) + "\\root\\wmi");
                        // Connect throws when the server or namespace cannot be reached. The
                        // session is set only after Connect returns, so on failure the output
                        // stays unset.
                        scope.Connect();
                        this.session.Set(context, scope);
                    }
                    catch (Exception ex)
                    {
                        // The exception message goes in as the first argument with the tag failed.
                        // The exception is not rethrown, so StopOnError has no effect on
                        // connection errors.
                        TrackData(ex.Message, "failed", context);
                    }

                    // Runs after the inner block whatever its outcome, and tracks the same fixed
                    // text in both cases.
                    if (TrackOutputs == (YesNoEditor.YesNo.Yes).ToString())
                        TrackData("Connection to the specified IPMI account has been completed successfully", "done", context);                    
                }
                catch (Exception exp)
                {
                    // Catches only what escapes the inner block, such as an exception raised while
                    // tracking.
                    string err = "An error has occurred. The error is \"" + exp.Message.ToString() + "\"";
                    if (exp.InnerException != null && exp.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + exp.InnerException.ToString() + "\"";
                    TrackData("", err, context);
                    if (this.StopOnError == (YesNoEditor.YesNo.Yes).ToString())
                        throw new Exception(err);
                }
            }
        }
    }
}
