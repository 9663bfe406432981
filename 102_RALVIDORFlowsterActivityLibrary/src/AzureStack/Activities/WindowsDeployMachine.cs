/*
 * Defines a workflow activity that fills an embedded JSON deployment template with the virtual
 * machine settings entered in the designer and writes it to a fixed file under the common
 * application data folder. It then loads an embedded PowerShell script template, fills it from the
 * AzureStackConnection passed in through session, and writes the finished script text to the
 * console. Errors while building the templates are recorded only when output tracking is on. Other
 * errors are tracked and, when StopOnError is Yes, rethrown. A static helper runs a script in a
 * remote WS-Management runspace and returns the non-null results.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net.Security;
using System.Reflection;
using System.Security;


namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    /// <summary>
    /// The attributes place the activity in the toolbox under the Azure Stack tree path. Each input
    /// argument below feeds one or more template placeholders in Execute.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Windows Deploy Virtual Machine")]
    [CustomDescriptionAttribute("Deploys a new windows virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddManagementCertificateDesigner))]
    public sealed class WindowsDeployMachine : RALVIDORActivityBase
    {

        public WindowsDeployMachine()
            : base()
        {

        }

        #region Arguments

        #region Input

        /// <summary>
        /// Execute casts this value to AzureStackConnection, so any other object type fails the
        /// cast and is handled by the outer catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Replaces every &lt;admindefaultvalue&gt; placeholder in the JSON template.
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
        /// Replaces every &lt;imgpublisher&gt; placeholder in the JSON template.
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
        /// Replaces every &lt;imageoffer&gt; placeholder in the JSON template.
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
        /// The same text fills two placeholders, &lt;osversion&gt; and &lt;imagesku&gt;.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Windows OS Version")]
        [Description("Enter the Windows version for the VM. This will pick a fully patched image of this given Windows version. Allowed values: 2008-R2-SP1, 2012-Datacenter, 2012-R2-Datacenter")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> OSVersion { get; set; }

        /// <summary>
        /// Replaces every &lt;osdiskname&gt; placeholder in the JSON template.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("OS Disk Name")]
        [Description("Enter the os disk name e.g. My Disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> OSDiskName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Address Prefix")]
        [Description("Enter the addres prefix e.g. 10.0.0.0/24")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> AddressPrefix { get; set; }

        /// <summary>
        /// Replaces every &lt;subnetprefix&gt; placeholder, also inserted verbatim.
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
        /// Replaces every &lt;vmsize&gt; placeholder in the JSON template.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Size")]
        [Description("Enter the vm size (standard value) e.g. Standard_A1 ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> VMSize { get; set; }

        #endregion

        #region Output

        /// <summary>
        /// Declared as a collection of PowerShell objects, the same type that getResults returns.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        #endregion

        #endregion
        
        /// <summary>
        /// Connects to uri using schema as the shell URI and username/livePass as credentials, runs
        /// command as a script, and returns only the non-null output objects. A null livePass
        /// throws from ToCharArray before any connection is made.
        /// </summary>
        public static Collection<PSObject> getResults(String uri, String schema, String username, String livePass, String command)
        {

            // The password is copied one character at a time into a SecureString, which
            // PSCredential requires; an empty livePass gives an empty SecureString.
            SecureString password = new SecureString();

            foreach (char spassword in livePass.ToCharArray())
            {
                password.AppendChar(spassword);
            }

            var credentials = new PSCredential(username, password);

            WSManConnectionInfo wsManInfo = new WSManConnectionInfo(new Uri(uri), schema, credentials);

            // Default lets WS-Management negotiate the authentication scheme.
            wsManInfo.AuthenticationMechanism = AuthenticationMechanism.Default;

            Runspace runspace = RunspaceFactory.CreateRunspace(wsManInfo);

            Collection<PSObject> Results = new Collection<PSObject>();
            // The runspace must be open before the PowerShell instance that uses it is invoked.
            runspace.Open();
            using (PowerShell ps = PowerShell.Create())
            {
                // specify the script code to run.
                ps.Runspace = runspace;
                // The command text runs as one script, so it may hold several statements.
                ps.AddScript(command);
                // execute the script and await the result.
                var pipelineResults = ps.Invoke();
                // close the runspace.
                runspace.Close();

                // Null pipeline entries are dropped, so the count can be lower than the number of
                // objects the script emitted.
                foreach (var item in pipelineResults.Where(o => o != null))
                {
                    // add result to return collection
                    Results.Add(item);
                }

            }
            return Results;
        }
        
        /// <summary>
        /// Does nothing unless Enabled is the string form of YesNo.Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try
                {                   
                    // An exception here escapes the inner try and reaches the outer catch, where
                    // StopOnError applies.
                    AzureStackConnection auth = (AzureStackConnection)session.Get(context);

                    try
                    {
                        // If a resource name does not match an embedded resource,
                        // GetManifestResourceStream returns null and the StreamReader constructor
                        // throws; the inner catch handles that.
                        Assembly currentassembly = Assembly.GetExecutingAssembly();

                        Stream stream = currentassembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.azuredeploynsg.json");
                        StreamReader reader = new StreamReader(stream);

                        String templateContent = reader.ReadToEnd();
                        
                        // String.Replace swaps every occurrence; a null argument value removes the
                        // placeholder instead of inserting text.
                        templateContent = templateContent
                                                .Replace("<admindefaultvalue>", this.AdminUsername.Get(context)) 
                                                .Replace("<osversion>", this.OSVersion.Get(context))
                                                .Replace("<imgpublisher>", this.ImagePublisher.Get(context))
                                                .Replace("<imageoffer>", this.ImageOffer.Get(context))
                                                .Replace("<imagesku>", this.OSVersion.Get(context))
                                                .Replace("<osdiskname>", this.OSDiskName.Get(context)) 
                                                .Replace("<addressprefix>", this.AddressPrefix.Get(context))
                                                .Replace("<subnetprefix>", this.SubnetPrefix.Get(context))
                                                .Replace("<vmsize>", this.VMSize.Get(context));

                        // On a typical Windows machine this is C:\ProgramData\Flowster
                        // Solutions\Flowster Studio\Designer\tpl.json. Every run uses this one
                        // path, so each run replaces the file from the previous one. A missing
                        // Designer folder makes the write throw into the inner catch.
                        String tplFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");

                        // Any earlier template file is removed before the new content is written.
                        if (File.Exists(tplFile))
                        {
                            File.Delete(tplFile);
                        }

                        File.WriteAllText(tplFile, templateContent);

                        // The reader is reassigned to the second embedded resource, the PowerShell
                        // script template.
                        stream = currentassembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps");
                        reader = new StreamReader(stream);

                        String templatePS = reader.ReadToEnd();

                        // A new GUID fills <num> on each run, so two runs never share that value.
                        // Resource group, location, VM name, template path and username come from
                        // the connection object, and the password placeholder gets asterisks
                        // instead of a real password.
                        templatePS = templatePS
                                        .Replace("<num>", Guid.NewGuid().ToString())
                                        .Replace("<rgname>", auth.ResourcesGroupName)
                                        .Replace("<location", auth.Location)
                                        .Replace("<vmname>", auth.VmName)
                                        .Replace("<templatefile", tplFile)
                                        .Replace("<username>", auth.Username)
                                        .Replace("<password>", "********");

                        // The finished script text goes to standard output.
                        Console.Write(templatePS);
                    }
                    catch (Exception ex)
                    {
                        // When TrackOutputs is not Yes, the error is dropped and the activity
                        // completes as if it had succeeded.
                        if(base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Error", ex.ToString(), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The message wraps the exception message in quotes. When the inner
                    // exception's text is non-empty, that text is appended on a new line.
                    String errormessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errormessage = errormessage + "\n" + "Additional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // This error is tracked under an empty key whatever TrackOutputs holds.
                    base.TrackData("", errormessage, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the message text, not the original
                        // exception object or its stack trace.
                        throw new Exception(errormessage);
                    }
                }
            }
        }

    }

}
