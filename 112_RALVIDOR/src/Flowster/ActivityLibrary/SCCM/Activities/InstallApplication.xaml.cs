using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using Microsoft.ConfigurationManagement.ManagementProvider;
using Microsoft.ConfigurationManagement.ManagementProvider.WqlQueryEngine;
using RALVIDOR.Flowster.ActivityLibrary.CISCOUCS.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.SCCM.Editors;

using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.SCCM.Activities
{
    /// <summary>
    /// Activity that connects directly to a client's WMI namespace with the given username and
    /// password. It calls Install or Uninstall on one catalogued application, matched by name and
    /// version.
    /// </summary>
    [DisplayName("Install Application")]
    [CustomDescription("Installs the specified application")]
    [ActivityTreePath("Flowster Solutions/Deployment/SCCM/Client")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.report_16x16.png")]
    [Designer(typeof(InfoDesigner))]
    [ShowInToolbox(true)]
    public sealed class InstallApplication : RALVIDORActivityBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InstallApplication"/> class.
        /// </summary>
        public InstallApplication()
            : base()
        {
            // Action is used as the WMI method name on CCM_Application, so any value must match a
            // method name there exactly. This default selects Install.
            this.Action = "Install";
        }

        /// <summary>
        /// Gets or sets (AVA) the name of the application.
        /// The LocalizedName property of the Application Manager and the Name property of the SMS_Application WMI class return the localized 
        /// name as defined in the application definition.
        /// </summary>
        /// <value>The application localized name.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Application Localized Name")]
        [Description("Enter the application localized name (in order to take this value, use the activity 'Get Localized Name') e.g. 'AppLocalizedName'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ApplicationLocalizedName { get; set; }

        /// <summary>
        /// Gets or sets (Optional) the software version.
        /// </summary>
        /// <value>The software version.</value>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Software Version")]
        [Description("Enter the application software version (In order to take this value, use 'Get Localized Name Version' activity). E.g. 'v1'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SoftwareVersion { get; set; }

        /// <summary>
        /// Gets or sets (Required) the target client.
        /// </summary>
        /// <value>The target client.</value>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Target Client")]
        [Description("Enter the target client e.g.'MyClient'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> TargetClient { get; set; }

        [Description("Enter the password for the CCM username")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password
        {
            get;
            set;
        }

        [Description("Bind to a variable containing the encrypted password for the CCM. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding
        {
            get;
            set;
        }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Action")]
        [Description("Choose the action Install/Uninstall")]
        [ShowDropDown(true)]
        [Editor(typeof(ActionTypeEditor), typeof(ExtendedPropertyValueEditor))]
        public InArgument<String> Action
        {
            get;
            set;
        }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the CCM username e.g. Domain\\Demouser")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Username
        {
            get;
            set;
        }

        private static string EscapeWql(string value)
        {
            return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Installs the software application.
        /// </summary>
        /// <param name="connection">The WMI connection.</param>
        /// <returns>Always false.</returns>
        /// <exception cref="Exception">variable Exception is getting thrown in case of failure.</exception>
        public bool InstallSoftwareApplication(WqlConnectionManager connection, NativeActivityContext context)
        {
            try
            {
                string queryApplication = "select * from CCM_application where name='" + EscapeWql(ApplicationLocalizedName.Get(context)) + "'";

                // Note: verify that the query is valid
                if (connection.IsQueryValid(queryApplication))
                {
                    //// Note: execute the query to return a list of applications
                    connection.QueryProcessor.ExecuteQuery(queryApplication);
                }
            }
            catch (Exception exception)
            {
                //// Note: report the error
                throw exception;
            }

            return false;
        }

        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("outputs 0 to indicate success or non-zero to indicate failure")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> Output
        {
            get;
            set;
        }
        /// <summary>
        /// Executes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";
                    // A bound password takes precedence whenever the binding is not null, even if
                    // it is an empty string. Otherwise the designer-stored Password is used. Both
                    // go through the same decryption, so the binding must carry an encrypted
                    // value, not plain text.
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Example: a TargetClient of PC01 gives \\PC01\root\ccm\clientsdk.
                    string target = string.Format("\\\\{0}\\{1}", TargetClient.Get(context), "root\\ccm\\clientsdk");
                    System.Management.ConnectionOptions options = new System.Management.ConnectionOptions();
                    options.Username = Username.Get(context);
                    options.Password = password;
                    System.Management.ManagementScope scope = new System.Management.ManagementScope(target, options);
                    // Connecting explicitly makes wrong credentials or an unreachable client fail
                    // here, before any query, and land in the catch below.
                    scope.Connect();
                    // Every application is fetched and filtered in the loop. The name is compared
                    // with ==, so matching is exact and case-sensitive.
                    var objectQuery = new System.Management.ObjectQuery("select * from CCM_application");
                    var searcher = new System.Management.ManagementObjectSearcher(scope, objectQuery);
                    var collection = searcher.Get();
                    // -1 remains the result when no application matches both name and version.
                    // This keeps "nothing found" apart from any value the method returns.
                    Output.Set(context, -1);
                    //get an application from app catalog
                    foreach (System.Management.ManagementObject result in collection)
                    {
                        string locName = (string)result["name"];
                        // A missing version and an empty or unset SoftwareVersion argument both
                        // count as "", so they match each other.
                        string softVer = (string)result["SoftwareVersion"] ?? "";
                        // in case it matches the name passed into the method, execute the application installation. 
                        if (locName == ApplicationLocalizedName.Get(context))
                        {
                            if (softVer == (SoftwareVersion.Get(context) ?? ""))
                            {
                                // The parameter object is built for the same method name that is
                                // invoked below, so both calls must use the one Action value.
                                System.Management.ManagementBaseObject parameters = result.GetMethodParameters(Action.Get(context));
                                //Do NOT add elements in random order. Set IsMachineTarget first.
                                parameters["IsMachineTarget"] = (bool)result["IsMachineTarget"];  // Indicates whether the deployment destination should be Computer (true) or User (false).
                                parameters["EnforcePreference"] = 0;     // Indicates whether the request should be allowed to bypass a non-mandatory deployment rule. 0 implies no
                                parameters["Priority"] = "High";
                                parameters["Revision"] = (string)result["Revision"];     // this is the Application Revision number.
                                parameters["IsRebootIfNeeded"] = false;   // Specifies whether the device might need to be restarted to activate the application.
                                parameters["Id"] = (string)result["Id"];   // this is the full application name including the version number.
                                // Only the first matching application is acted on, because the
                                // loop stops after it. ReturnValue is cast to int, so in an
                                // unchecked context values above int.MaxValue come out negative:
                                // 0x80000000 gives -2147483648.
                                UInt32 ret = (UInt32)result.InvokeMethod(Action.Get(context), parameters, null)["ReturnValue"];
                                Output.Set(context, (int)ret);
                                break;
                            }
                        }
                    }

                    if (this.TrackOutputs == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Reads back the value set above, which is still -1 when nothing matched.
                        this.TrackData("Output", "Result value:" + Output.Get(context).ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", errorMessage, context);
                    // When StopOnError is not Yes, the error is only tracked and the activity
                    // completes. Output then holds -1, or nothing if the failure came before it
                    // was set.
                    if (this.StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
