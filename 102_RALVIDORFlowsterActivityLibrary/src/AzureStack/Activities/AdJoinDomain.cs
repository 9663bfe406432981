/*
 * Two workflow activities meant to be chained. ConnectToAzureStack decrypts a password with a key
 * taken from Globals, packs it with address, user, location, resource group and VM name into an
 * AzureStackConnection, and emits that through its object Output. AdJoinDomain receives the object
 * through its session argument and fills tokens in an embedded JSON template from it and from its
 * own arguments. It writes the result to a fixed file and passes text to a remote PowerShell
 * session at the connection's address, returning the non-null output. Both activities do nothing
 * unless Enabled is Yes, track failures through TrackData, and throw only when StopOnError is Yes.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Helpers.Cryptography;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System;
    using System.Activities;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Reflection;
    using System.IO;
    using System.Activities.Presentation.Toolbox;
    using RALVIDOR.Flowster.ActivityLibrary.Cloud.Azure.Classes;
    using System.Security;
    using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
    using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;

    /// <summary>
    /// Activity that turns an AzureStackConnection plus its own image, disk and prefix arguments
    /// into a filled deployment template, then talks to the connection's host over WSMan. The
    /// attributes only place it in the toolbox tree and give it its name, icon and description.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("AD Join Domain")]
    [CustomDescriptionAttribute("Joins AD domain to a specific virtual domain")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddManagementCertificateDesigner))]
    public sealed class AdJoinDomain : RALVIDORActivityBase
    {
        public AdJoinDomain()
        {

        }

        #region properties
        /// <summary>
        /// Typed as object so it can bind directly to ConnectToAzureStack's Output, whose value is
        /// an AzureStackConnection; Execute casts it back to that type.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
         [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Replaces the imgpublisher token in the embedded template; the offer, sku and OS disk
        /// name tokens are filled the same way from ImageOffer, ImageSku and OSDiskName.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Publisher")]
        [Description("Enter the image publisher e.g. Canonical. Maps to the publisher in the Azure Stack Platform Image Repository manifest file Eg: Canonical, Suse, OpenLogic")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ImagePublisher { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Offer")]
        [Description("Enter the image offer. Maps to the Offer in the Azure Stack Platform Image Repository manifest file Eg: UbuntuServer, SlesServer, CentOS")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ImageOffer { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("DCVNet")]
        [Description("Enter the name of the existing VNet that contains the domain controller")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DCVNet { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("DCSubnet")]
        [Description("Enter the name of the existing subnet that contains the domain controller")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DCSubnet { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("FQDN")]
        [Description("Enter the FQDN of the AD domain to join")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> FQDN { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("OS Disk Name")]
        [Description("Enter the os disk name e.g. My Disk")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OSDiskName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subnet Prefix")]
        [Description("Enter the subnet prefix e.g. 10.0.0.0/24")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> SubnetPrefix { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Domain Username")]
        [Description("Enter the username of the domain account to be used for joining the domain")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DomainUsername { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Size")]
        [Description("Enter the vm size (standard value) e.g. Standard_A1 ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMSize { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Image Sku")]
        [Description("Enter the image sku. Maps to the sku in the Azure Stack Platform Image Repository manifest file Eg: 14.04.3-LTS, 12.SP1, 6.7 , 7.2")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ImageSku { get; set; }

        /// <summary>
        /// Set only after every step of the inner try succeeds; it stays unset when Enabled is not
        /// Yes or when any error is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }
        #endregion
        #region logic

        /// <summary>
        /// Opens a WSMan runspace to uri with the given shell schema and a credential built from
        /// username and livePass, runs command as one script, and returns the non-null output
        /// objects. Needs no activity context, so it can be called on its own.
        /// </summary>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {
            var ssLivePassword = new System.Security.SecureString();

            // PSCredential takes its password as a SecureString, so the plain string is copied in
            // one char at a time; a null livePass throws NullReferenceException here.
            foreach (char c in livePass.ToCharArray())
                ssLivePassword.AppendChar(c);

            PSCredential credentials = new PSCredential(username, ssLivePassword);

            WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(uri), schema, credentials);
            // Default uses the remoting layer's default authentication scheme for the supplied
            // credential.
            connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Default;
            // Creating the runspace does not connect; the connection and login happen at Open, so
            // a wrong address or credential throws there.
            Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo);
            Collection<PSObject> results = new Collection<PSObject>();

            // open it
            runspace.Open();

            using (PowerShell powershell = PowerShell.Create())
            {
                powershell.Runspace = runspace;
                // AddScript treats command as script text rather than a command name, so the whole
                // string is parsed and run on the remote side.
                powershell.AddScript(command);
                Collection<PSObject> pssOutput = powershell.Invoke();
                // Closing straight after Invoke does not affect the results, because Invoke has
                // already returned its complete output collection.
                runspace.Close();
                // Null entries are dropped: remote output a, null, b becomes a, b, so callers can
                // use each item without a null check.
                foreach (PSObject o in pssOutput.Where(o => o != null))
                {
                    results.Add(o);
                }
            }
            return results;
        }

        /// <summary>
        /// Enabled is checked outside any try, so a disabled activity returns at once without
        /// reading its arguments. Two nested try blocks split error handling: the outer one covers
        /// reading and casting session, the inner one covers template work, file writing and the
        /// remote call.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A direct cast: a value of any other type throws InvalidCastException into
                    // the outer catch, while null passes and fails at the first member access
                    // inside the inner try.
                    var azureStackConn = (AzureStackConnection)session.Get(context);
                   
                    try
                    {
                        // Both templates are embedded resources of this assembly, found by full
                        // manifest name; a name that does not match gives a null stream, and
                        // StreamReader then throws ArgumentNullException into the inner catch.
                        var assembly = Assembly.GetExecutingAssembly();

                        string templatejson;
                        using (var reader = new StreamReader(assembly.GetManifestResourceStream(
                                        "RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.adjoindomain.json")))
                        {
                            // Each Replace swaps every occurrence of a literal token; a token
                            // absent from the template is left alone, and a null replacement value
                            // removes the token.
                            var template = reader.ReadToEnd();

                            // Admin credentials, VM name and resource group come from the
                            // connection object; the image, disk and prefix tokens below come from
                            // this activity's own arguments.
                            template = template.Replace("<adminusername>", azureStackConn.Username);
                            template = template.Replace("<adminpassword>", azureStackConn.Password);
                            template = template.Replace("<vmname>", azureStackConn.VmName);
                            template = template.Replace("<resourcegroup>", azureStackConn.ResourcesGroupName);
                            template = template.Replace("<imgpublisher>", ImagePublisher.Get(context));
                            template = template.Replace("<imageoffer>", ImageOffer.Get(context));
                            template = template.Replace("<imagesku>", ImageSku.Get(context));
                            template = template.Replace("<osdiskname>", OSDiskName.Get(context));
                            // The same SubnetPrefix value fills both the addressprefix and the
                            // subnetprefix tokens.
                            template = template.Replace("<addressprefix>", SubnetPrefix.Get(context));
                            template = template.Replace("<subnetprefix>", SubnetPrefix.Get(context));
                            templatejson = template;
                        }

                        //write the template to file, to be be used by ps script
                        var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Flowster Solutions\Flowster Studio\Designer", @"tpl.json");

                        // The file has one fixed name under CommonApplicationData, so every run
                        // replaces the previous run's file; a missing parent folder makes
                        // WriteAllText throw DirectoryNotFoundException into the inner catch.
                        if (File.Exists(path))
                            File.Delete(path);

                        File.WriteAllText(path, templatejson);

                        var psScriptOriginal = "";
                        using (var reader = new StreamReader(assembly.GetManifestResourceStream(
                                        "RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")))
                        {
                            psScriptOriginal = reader.ReadToEnd();

                            psScriptOriginal = psScriptOriginal.Replace("<num>", Guid.NewGuid().ToString());
                            psScriptOriginal = psScriptOriginal.Replace("<rgname>", azureStackConn.ResourcesGroupName);
                            psScriptOriginal = psScriptOriginal.Replace("<location", azureStackConn.Location);
                            psScriptOriginal = psScriptOriginal.Replace("<vmname>", azureStackConn.VmName);
                            psScriptOriginal = psScriptOriginal.Replace("<templatefile", path);
                            psScriptOriginal = psScriptOriginal.Replace("<username>", azureStackConn.Username);
                            psScriptOriginal = psScriptOriginal.Replace("<password>", azureStackConn.Password);
                        }

                        // Targets the WinRM HTTP listener on port 5985 at the connection's
                        // IpAddress, with the wsman path where the remoting endpoint answers.
                        string url = string.Format("http://{0}:5985/wsman", azureStackConn.IpAddress);

                        // The schema URI selects the standard Microsoft.PowerShell session
                        // configuration on the remote host; the connection's username and
                        // decrypted password become the remote credential.
                        var iResults = getResults(url, "http://schemas.microsoft.com/powershell/Microsoft.PowerShell", 
                            azureStackConn.Username, azureStackConn.Password
                            , templatejson);

                        Output.Set(context, iResults);
                    }

                    catch (Exception ex)
                    {
                        // Errors from the inner try end here: they are tracked only when
                        // TrackOutputs is Yes and never reach the outer handler, so StopOnError
                        // does not stop the workflow for them.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("Error", ex.ToString(), context);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // For Message Timeout with no inner exception this gives: An error has
                    // occurred. The error is "Timeout"; an inner exception adds a new line with
                    // its full ToString text.
                    string iError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        iError = iError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    base.TrackData("", iError, context);


                    // The new Exception carries only the composed text, so the original exception
                    // object is not attached; when StopOnError is not Yes the activity ends
                    // normally with Output unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(iError);
                    }
                }
            }
        }
        #endregion
    }

    #region connect to azure stack
    /// <summary>
    /// Activity that builds an AzureStackConnection from its arguments and a decrypted password and
    /// hands it on through Output; it makes no network call, so a wrong address or credential only
    /// shows up in the activity that uses the connection.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Azure Stack")]
    [CustomDescriptionAttribute("Connects to Azure Stack")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [Designer(typeof(ConnectToAzureDesigner))]
    [ShowInToolbox(true)]
    public sealed class ConnectToAzureStack : RALVIDORActivityBase
    {
        public ConnectToAzureStack()
        {
        }

        #region properties

        /// <summary>
        /// Copied into IpAddress, from which AdJoinDomain builds the WSMan URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the Azure Stack ip address e.g. 192.168.1.102")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPADDRESS { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the username e.g. Domain\\Demouser")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource Group Name")]
        [Description("Enter the resource group name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ResourceGroupName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Location")]
        [Description("Enter the location name where the resource group name will be created e.g. \\\\MyLocations\\location1\\")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Location { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Enter the vm name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        /// <summary>
        /// A plain property rather than an InArgument, so it is fixed at design time through the
        /// password editor; Execute passes it to Decrypt.TripleDES only when PasswordBinding yields
        /// null.
        /// </summary>
        [Description("Enter the password for the Azure Stack username")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Takes precedence over Password whenever its value is non-null; an empty string still
        /// counts as non-null and is the value decrypted.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the Azure Stack. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<System.String> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Typed as object so it can bind to AdJoinDomain's session; the only value set here is an
        /// AzureStackConnection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of Azure Stack connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }
        #endregion

        #region logic
        /// <summary>
        /// Unlike AdJoinDomain, the Enabled check sits inside the try, so one catch covers
        /// decryption and argument reads alike.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            try
            {
                if (Enabled == YesNoEditor.YesNo.Yes.ToString())
                {
                    string decryptedPassword = "";

                    // Chooses the password source; both branches decrypt with the same key,
                    // produced by GetString from Globals.lsb as a SecureString.
                    if (PasswordBinding.Get(context) == null)
                    {
                        decryptedPassword = Decrypt.TripleDES(Password, ActivityLibrary.Cloud.Azure.Classes.Globals.GetString(ActivityLibrary.Cloud.Azure.Classes.Globals.lsb));
                    }
                    else
                    {
                        decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), ActivityLibrary.Cloud.Azure.Classes.Globals.GetString(ActivityLibrary.Cloud.Azure.Classes.Globals.lsb));
                    }

                    // The decrypted password is stored as plain text in the connection, so
                    // AdJoinDomain can put it into its template and its remote credential.
                    AzureStackConnection oAS = new AzureStackConnection()
                    {
                        IpAddress = IPADDRESS.Get(context),
                        Password = decryptedPassword,
                        Username = Username.Get(context),
                        Location = Location.Get(context),
                        ResourcesGroupName = ResourceGroupName.Get(context),
                        VmName = VMName.Get(context),
                    };

                    Output.Set(context, oAS);
                }
            }
            catch (Exception ex)
            {
                // The short message is tracked first and the full composed one at the next
                // TrackData call, so each failure yields two tracked entries.
                base.TrackData("", "Error: " + ex.Message, context);
                string iError = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    iError = iError + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                base.TrackData("", iError, context);

                // Rethrows only when StopOnError is Yes; otherwise the workflow continues with
                // Output left unset.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(iError);
                }
            }
        }

        #endregion

    }
    #endregion
}
