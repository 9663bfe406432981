/*
 * Defines a workflow activity that applies an embedded network security group template to Azure
 * Stack through remote PowerShell. Execute fills the JSON template with the group name, resource
 * group and display name from its arguments and writes it to a tpl.json file. It then fills an
 * embedded PowerShell template with connection fields and that file path, and runs the script
 * through getResults over WS-Management on port 5985. The returned non-null PSObjects become
 * Output. Errors in the template or remote work are tracked only when TrackOutputs is "Yes", while
 * a failed connection cast goes to the outer handler, which honours StopOnError.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit NSG")]
    [CustomDescriptionAttribute("Edit a specified Azure Stack NSG (Network Security Group)")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(UpdateImageDesigner))]
    public sealed class EditNSG : RALVIDORActivityBase
    {
        public EditNSG()
        {
        }

        /// <summary>
        /// Execute casts this to AzureStackConnection, so a bound value of another type fails there
        /// and reaches the outer catch.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> session { get; set; }

        /// <summary>
        /// Not marked RequiredArgument. An unbound value reads as null, and String.Replace with a
        /// null replacement removes the placeholder instead of failing. The same holds for the two
        /// properties below.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Resource Group Name")]
        [Description("Enter the resource group name for the network security group name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResourceGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Network Security Group Name")]
        [Description("Enter the Network Security Group Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> NetworkSecurityGroupName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Display Name")]
        [Description("Enter the display name for the network security group name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DisplayNameVL { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource guid")]
        [Description("Enter the resource guid associated with network security group")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResGuid { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// Builds a PSCredential from the plain password, opens a remote runspace for uri and
        /// schema, runs command, closes the runspace and returns the non-null outputs. An exception
        /// from Open or Invoke propagates to the inner catch in Execute.
        /// </summary>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {
            SecureString pass = new SecureString();
            foreach (char c in livePass.ToCharArray())
                pass.AppendChar(c);
            PSCredential creds = new PSCredential(username, pass);

            // spin up runspace to azure server
            WSManConnectionInfo connInfo = new WSManConnectionInfo(new Uri(uri), schema, creds);
            connInfo.AuthenticationMechanism = AuthenticationMechanism.Default;
            Runspace runspace = RunspaceFactory.CreateRunspace(connInfo);
            Collection<PSObject> results = new Collection<PSObject>();
            runspace.Open();

            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                ps.AddScript(command);
                Collection<PSObject> resultsTmp = ps.Invoke();
                runspace.Close();

                // If Invoke returns [a, null, b], results holds a and b in that order.
                foreach(PSObject obj in resultsTmp.Where(o => o != null))
                {
                    results.Add(obj);
                }
            }

            return results;
        }

        /// <summary>
        /// Runs only when Enabled is "Yes". Output is set only if the whole inner block succeeds,
        /// from reading templates to the remote call.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureStackConnection azureConnection = (AzureStackConnection)session.Get(context);
                    Assembly myAssembly;
                    try
                    {
                        myAssembly = Assembly.GetExecutingAssembly();
                        // Each placeholder is replaced everywhere it appears. For example,
                        // NetworkSecurityGroupName "web-nsg" turns every
                        // <network-security-group-name> into web-nsg.
                        var stream = new StreamReader(myAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.create-nsg.json")).ReadToEnd();
                        stream = stream.Replace("<network-security-group-name>", NetworkSecurityGroupName.Get(context));
                        stream = stream.Replace("<resource-name>", ResourceGroupName.Get(context));
                        stream = stream.Replace("<display-name>", DisplayNameVL.Get(context));

                        // DeleteVirtualNetwork and EditStorageAccount write this same path, so
                        // concurrent runs can replace each other's template. WriteAllText throws
                        // if the Designer folder does not exist.
                        var destFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");

                        if (File.Exists(destFile))
                            File.Delete(destFile);

                        File.WriteAllText(destFile, stream);

                        var stream2 = new StreamReader(myAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();

                        // The real password is substituted here because this script is executed,
                        // not just printed. A fresh GUID fills <num> on every run, so no two runs
                        // share that value.
                        stream2 = stream2.Replace("<num>", Guid.NewGuid().ToString()).Replace("<rgname>", azureConnection.ResourcesGroupName).Replace("<location", azureConnection.Location).Replace("<vmname>", azureConnection.VmName).Replace("<templatefile", destFile).Replace("<username>", azureConnection.Username).Replace("<password>", azureConnection.Password);

                        // Connects over HTTP to port 5985, the usual WinRM port, on the
                        // connection's IP address. It uses the default Windows PowerShell endpoint
                        // and the same username and password that went into the script.
                        Collection<PSObject> results = getResults($"http://{azureConnection.IpAddress}:5985/wsman", @"http://schemas.microsoft.com/powershell/Microsoft.PowerShell", azureConnection.Username, azureConnection.Password, stream2);

                        Output.Set(context, results);
                    }
                    catch (Exception exception)
                    {
                        // Failures here, including script errors thrown by Invoke, leave Output
                        // unset. They are tracked only when TrackOutputs is "Yes", and StopOnError
                        // is not checked.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", exception.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Builds one message from the exception and any inner exception text. It is
                    // always tracked and is thrown again as a plain Exception only when
                    // StopOnError is "Yes".
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", err, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
