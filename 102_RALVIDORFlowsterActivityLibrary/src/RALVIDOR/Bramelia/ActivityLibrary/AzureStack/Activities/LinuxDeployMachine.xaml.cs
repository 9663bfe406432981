/*
 * Activity that, when enabled, fills an embedded JSON deployment template with the image, disk,
 * network and size values given as inputs, then writes it to a fixed tpl.json path under the
 * common application data folder. Next it reads an embedded PowerShell script template and fills
 * its placeholders with a new GUID, the connection's resource group, location, VM name and
 * credentials, and the template file path. It writes the finished script to the console. The two
 * catch layers split the errors: failures while resolving the connection are always tracked and
 * can stop the workflow, while failures during template work are only tracked, when TrackOutputs
 * allows it. The static getResults helper runs a script on a remote runspace over WS-Management
 * and returns the non-null results.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    /// <summary>
    /// Workflow activity listed in the toolbox under the Azure Stack tree path. Its inputs are the
    /// connection plus eight required string arguments. Enabled, TrackOutputs, StopOnError and
    /// TrackData come from RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Linux Deploy Virtual Machine")]
    [CustomDescriptionAttribute("Deploys a new linux virtual machine")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddManagementCertificateDesigner))]
    public sealed class LinuxDeployMachine : RALVIDORActivityBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public LinuxDeployMachine()
        {
        }
        /// <summary>
        /// Azure Stack Connection. Use Connect To Azure Stack activity to create a Session.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// The Admin Username
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Admin Username")]
        [Description("Enter the username for the Virtual Machine. Default value is localadmin")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> AdminUsername { get; set; }

        /// <summary>
        /// The Image Publisher
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Publisher")]
        [Description("Enter the image publisher e.g. Canonical. Maps to the publisher in the Azure Stack Platform Image Repository manifest file Eg: Canonical, Suse, OpenLogic")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ImagePublisher { get; set; }

        /// <summary>
        /// The Image Offer
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Offer")]
        [Description("Enter the image offer. Maps to the Offer in the Azure Stack Platform Image Repository manifest file Eg: UbuntuServer, SlesServer, CentOS")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ImageOffer { get; set; }

        /// <summary>
        /// The Image Sku
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Sku")]
        [Description("Enter the image sku. Maps to the sku in the Azure Stack Platform Image Repository manifest file Eg: 14.04.3-LTS, 12.SP1, 6.7 , 7.2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> ImageSku { get; set; }

        /// <summary>
        /// The OS Disk Name
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("OS Disk Name")]
        [Description("Enter the os disk name e.g. My Disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> OSDiskName { get; set; }

        /// <summary>
        /// The Address Prefix
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Address Prefix")]
        [Description("Enter the addres prefix e.g. 10.0.0.0/24")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> AddressPrefix { get; set; }

        /// <summary>
        /// The Subnet Prefix
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subnet Prefix")]
        [Description("Enter the subnet prefix e.g. 10.0.0.0/24")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> SubnetPrefix { get; set; }

        /// <summary>
        /// The VM Size
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Size")]
        [Description("Enter the vm size (standard value) e.g. Standard_A1 ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VMSize { get; set; }

        /// <summary>
        /// Output Parameter
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// Opens a remote runspace from uri, schema and the given username and password, runs
        /// command as a script, and returns the result objects that are not null. A null livePass
        /// throws at ToCharArray, and a malformed uri throws when the Uri is built, before any
        /// connection is tried.
        /// </summary>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {
            // PSCredential takes its password only as a SecureString, so each character of the
            // plain string is appended in turn.
            SecureString password = new SecureString();
            foreach (char c in livePass.ToCharArray())
            {
                password.AppendChar(c);
            }
            PSCredential psCred = new PSCredential(username, password);
            // The schema argument is passed through as the shell URI of the WS-Management
            // connection, and the default authentication mechanism is chosen below.
            WSManConnectionInfo connection = new WSManConnectionInfo(new Uri(uri), schema, psCred);
            connection.AuthenticationMechanism = AuthenticationMechanism.Default;
            Runspace run = RunspaceFactory.CreateRunspace(connection);
            Collection<PSObject> o = new Collection<PSObject>(); ;

            // The runspace has to be open before it is assigned to the PowerShell instance and
            // invoked. A failure to connect throws here, before any script runs.
            run.Open();
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = run;
                ps.AddScript(command);
                Collection<PSObject> output = ps.Invoke();
                // The output collection is already fully in memory once Invoke returns, so closing
                // the runspace at this point does not affect the copy loop below.
                run.Close();

                // Null entries from the pipeline are skipped. A script with no output yields an
                // empty collection, not null.
                foreach (var item in output.Where(I => I != null))
                {
                    o.Add(item);
                }
            }

            return o;
        }

        /// <summary>
        /// Does nothing unless Enabled equals "Yes". A session holding an object that is not an
        /// AzureStackConnection fails the cast and goes to the outer catch. A null session passes
        /// the cast as null and only fails at the first property read, inside the inner try.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureStackConnection connection = (AzureStackConnection)session.Get(context);

                    // Anything thrown from here on is caught by the inner catch. It therefore
                    // never produces the StopOnError exception; it is at most tracked.
                    try
                    {
                        Assembly currentAssembly = Assembly.GetExecutingAssembly();

                        // An unknown resource name makes GetManifestResourceStream return null,
                        // and the StreamReader constructor then throws into the inner catch.
                        string wsSrc = new StreamReader(currentAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.azuredeploynsg.json")).ReadToEnd();
                        // The input values are placed into the JSON text before it is written, so
                        // the file holds the final template. Replacements run in order, so a value
                        // that itself contains a later placeholder is replaced again. For example,
                        // an admin name containing "<vmsize>" would pick up the VM size. A null
                        // input removes its placeholder.
                        wsSrc = wsSrc.Replace("<admindefaultvalue>", AdminUsername.Get(context))
                            .Replace("<imgpublisher>", ImagePublisher.Get(context))
                            .Replace("<imageoffer>", ImageOffer.Get(context))
                            .Replace("<imagesku>", ImageSku.Get(context))
                            .Replace("<osdiskname>", OSDiskName.Get(context))
                            .Replace("<addressprefix>", AddressPrefix.Get(context))
                            .Replace("<subnetprefix>", SubnetPrefix.Get(context))
                            .Replace("<vmsize>", VMSize.Get(context));

                        // Every run writes to this one path, so a run replaces the file left by
                        // the previous run. If the Designer folder is missing, the write throws
                        // into the inner catch.
                        string templatefile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");
                        if (File.Exists(templatefile)) { File.Delete(templatefile); }
                        File.WriteAllText(templatefile, wsSrc);

                        wsSrc = new StreamReader(currentAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();
                        // The new GUID fills the num placeholder, so each run's script differs.
                        // The template file path is placed into the script so that it refers to
                        // the file just written above.
                        wsSrc = wsSrc.Replace("<num>", Guid.NewGuid().ToString())
                            .Replace("<rgname>", connection.ResourcesGroupName)
                            .Replace("<location", connection.Location)
                            .Replace("<vmname>", connection.VmName)
                            .Replace("<templatefile", templatefile)
                            .Replace("<username>", connection.Username)
                            .Replace("<password>", connection.Password);

                        // The filled script is only written to the console here.
                        Console.Write(wsSrc);
                    }
                    catch (Exception ex)
                    {
                        // With TrackOutputs not set to "Yes", the exception is swallowed and the
                        // activity completes as if it had succeeded.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", ex.ToString(), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message joins the exception's own message with its inner exception's
                    // full text, when there is one, for both tracking and rethrowing.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Unlike the inner catch, this path tracks the error every time, under an
                    // empty key.
                    TrackData("", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing stops the workflow. The new exception keeps only the built
                        // message, not the original exception object.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
