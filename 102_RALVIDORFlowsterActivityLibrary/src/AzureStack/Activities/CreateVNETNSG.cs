/*
 * Fills an embedded JSON deployment template with network, subnet, security group and NIC names
 * from workflow arguments, and saves it to a fixed file under the common application data folder.
 * It then fills an embedded PowerShell script template with values from the AzureStackConnection
 * passed in through session, and writes that script to standard output. The JSON file must be
 * written before the script is filled, because the script receives the file's path. getResults is
 * a separate static helper that runs one command in a remote PowerShell runspace over
 * WS-Management and returns its non-null output objects.
 */
using System;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.IO;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    /// <summary>
    /// Workflow activity listed in the designer toolbox under the Azure Stack tree path; its work
    /// happens in Execute, which the workflow runtime calls on each run.
    /// </summary>
    [ShowInToolbox(true)]
    [Designer(typeof(AddManagementCertificateDesigner))]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescription("Creates a virtual network only for NSG")]
    [DisplayName("Create Virtual Network NSG")]
    public sealed class CreateVNETNSG : RALVIDORActivityBase
    {

        #region Properties

        /// <summary>
        /// Typed as object so any workflow value can be bound, but Execute casts it to
        /// AzureStackConnection, so a value of another type throws at the cast and ends in the
        /// outer error handler.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }



        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("NIC")]
        [Description("Enter the NIC (Network Interface Controller)")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> NIC { get; set; }


        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Name")]
        [Description("Enter the virtual network name")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> VNName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("NSG Name")]
        [Description("Enter the virtual network NSG (Network Security Group) name. NSG can be created using CreateNSG")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> NSGName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subnet Name")]
        [Description("Enter the subnet name for the virtual network")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> SubnetName { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Subnet Prefix")]
        [Description("Enter the subnet prefix e.g. 10.0.0.0/24")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> SubnetPrefix { get; set; }


        /// <summary>
        /// Inserted as text only; nothing here checks that it is valid CIDR or that the subnet
        /// prefix lies inside it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Address Prefix")]
        [Description("Enter the addres prefix e.g. 10.0.0.0/24")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> AddressPrefix { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        #endregion


        #region Constructor

        public CreateVNETNSG()
        {
        }

        #endregion






        /// <summary>
        ///     Executes a script on a remote host.
        /// </summary>
        /// <param name="uri">
        ///     Host uri.
        /// </param>
        /// <param name="schema">
        ///     Schema type.
        /// </param>
        /// <param name="username">
        ///     Username.
        /// </param>
        /// <param name="livePass">
        ///     User password.
        /// </param>
        /// <param name="command">
        ///     Command to execute.
        /// </param>
        /// <returns>
        ///     Generate response from powershell command
        /// </returns>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {
            // PSCredential needs a SecureString, so the plain password is copied into one a
            // character at a time; a null livePass throws NullReferenceException here, before any
            // connection is attempted.
            var password = new SecureString();
            foreach (char c in livePass.ToCharArray()) password.AppendChar(c);
            var cred = new PSCredential(username, password);

            // new Uri throws UriFormatException unless uri is absolute, so it must carry scheme
            // and host.
            var url = new Uri(uri);
            // schema is passed as the shell URI, which selects the remote endpoint configuration;
            // Default lets WS-Management negotiate the authentication method.
            var connectionInfo = new WSManConnectionInfo(url, schema, cred);
            connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Default;

            // The runspace must be open before Invoke uses it; a failed Open, such as an
            // unreachable host or rejected credentials, propagates to the caller.
            var runspace = RunspaceFactory.CreateRunspace(connectionInfo);
            var psOutput = new Collection<PSObject>();
            runspace.Open();

            using (var powershell = PowerShell.Create())
            {
                powershell.Runspace = runspace;

                powershell.AddScript(command);
                // Invoke returns only output-stream objects; non-terminating errors go to the
                // error stream, which is not read here, so a failing command can yield an empty
                // collection instead of an exception.
                var result = powershell.Invoke();


                // Closing before the copy is possible because Invoke has already returned a
                // complete collection.
                runspace.Close();

                // Null entries are dropped, so three results with one null give a two-item
                // collection.
                foreach (var psObject in result.Where(o => o != null))
                {
                    psOutput.Add(psObject);
                }
            }
            return psOutput;
        }



        /// <summary>
        /// Runs only when Enabled equals the text of YesNoEditor.YesNo.Yes; any other value makes
        /// the activity do nothing.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {


                try
                {
                    // A null binding casts to null without error and only fails later, inside the
                    // inner try, when the connection's properties are read.
                    var session = (AzureStackConnection)this.session.Get(context);

                    // Exceptions here reach the inner handler, which records them only when
                    // TrackOutputs is Yes and never rethrows, so StopOnError does not apply to
                    // them.
                    try
                    {
                        var assembly = Assembly.GetExecutingAssembly();

                        // When the resource name does not match, GetManifestResourceStream returns
                        // null and the StreamReader constructor throws ArgumentNullException,
                        // which the inner handler catches.
                        var outtr = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.azuredeploynsg.json")).ReadToEnd();

                        // Each Replace swaps every occurrence, in this order, so a value
                        // containing a later token is rewritten too: a NIC of "<vnetname>" ends up
                        // holding the network name. A null argument removes its token, since a
                        // null replacement counts as empty.
                        outtr = outtr.Replace("<nickname>", this.NIC.Get(context));
                        outtr = outtr.Replace("<vnetname>", this.VNName.Get(context));
                        outtr = outtr.Replace("<nsgname>", this.NSGName.Get(context));
                        outtr = outtr.Replace("<addressprefix>", this.AddressPrefix.Get(context));
                        outtr = outtr.Replace("<subnetname>", this.SubnetName.Get(context));
                        outtr = outtr.Replace("<subnetprefix>", this.SubnetPrefix.Get(context));




                        // On Windows this is typically C:\ProgramData\Flowster Solutions\Flowster
                        // Studio\Designer\tpl.json; WriteAllText throws DirectoryNotFoundException
                        // if the Designer folder does not exist. The other activities in this
                        // document use the same path, so the file holds whichever template was
                        // written last.
                        string tpath = System.IO.Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json" });
                        if (System.IO.File.Exists(tpath))
                        {
                            System.IO.File.Delete(tpath);

                        }
                        System.IO.File.WriteAllText(tpath, outtr);
                        //make the ps1
                        var text = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();


                        // A new GUID each run makes the "<num>" value differ between executions,
                        // even with identical inputs.
                        text = text.Replace("<num>", Guid.NewGuid().ToString());
                        // These values come from the connection object rather than from this
                        // activity's arguments, and the template path inserted below is the file
                        // just written.
                        text = text.Replace("<rgname>", session.ResourcesGroupName);
                        text = text.Replace("<location", session.Location);
                        text = text.Replace("<vmname>", session.VmName);
                        text = text.Replace("<templatefile", tpath);
                        text = text.Replace("<username>", session.Username);
                        text = text.Replace("<password>", session.Password);

                        Console.Write(text);

                    }
                    catch (Exception ex)
                    {
                        // Records the full exception text, including stack trace, under the key
                        // "Error".
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Error", ex.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // For example, a failed session cast yields "An error has occurred. The error
                    // is" followed by the cast message in quotes; the inner exception's text is
                    // appended on a new line only when one exists and is non-empty.
                    var errmsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                        errmsg = errmsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // Recorded under an empty key, whatever TrackOutputs is set to.
                    this.TrackData("", errmsg, context);

                    // The new Exception carries only the composed text; the original exception's
                    // type and stack trace are not attached as its inner exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errmsg);
                }
            }
        }
    }
}
