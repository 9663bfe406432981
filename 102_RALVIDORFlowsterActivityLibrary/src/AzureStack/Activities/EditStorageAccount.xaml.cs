/*
 * Defines a workflow activity that prepares a storage account deployment script for Azure Stack.
 * Execute fills the embedded storage account JSON template with the Description argument and
 * writes it to a tpl.json file. It then fills an embedded PowerShell template with connection
 * fields and that path, and writes the result to the console with the password masked. The static
 * getResults helper can run a script in a remote runspace over WS-Management. Inner failures are
 * tracked only when TrackOutputs is "Yes", while a failed connection cast goes to the outer
 * handler, which honours StopOnError.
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
    [DisplayName("Edit Storage Account")]
    [CustomDescriptionAttribute("Edit a Storage Account")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(UpdateImageDesigner))]
    public sealed class EditStorageAccount : RALVIDORActivityBase
    {
        public EditStorageAccount()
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
        /// Optional. When unbound it reads as null, and String.Replace then removes every
        /// &lt;description&gt; token from the template.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Enter the description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Description { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Resource guid")]
        [Description("Enter the resource guid associated with storage account")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> ResGuid { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result of the operation")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Copies the plain password into a SecureString for a PSCredential, opens a WS-Management
        /// runspace at uri with the given shell schema, runs command and closes the runspace. A
        /// null livePass throws at ToCharArray before any connection is made.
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

                // Null pipeline entries are skipped, so the returned collection holds only real
                // objects and may be empty.
                foreach(PSObject obj in resultsTmp.Where(o => o != null))
                {
                    results.Add(obj);
                }
            }

            return results;
        }

        /// <summary>
        /// Runs only when Enabled is "Yes". Work that reads templates and writes files sits in the
        /// inner try, so its failures never reach the StopOnError check.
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
                        // If the named resource is absent, GetManifestResourceStream returns null
                        // and the StreamReader constructor throws into the inner catch.
                        var stream = new StreamReader(myAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json")).ReadToEnd();
                        stream = stream.Replace("<description>", Description.Get(context));

                        // DeleteVirtualNetwork and EditNSG also write this path, so the file holds
                        // whatever the last run put there. WriteAllText throws if the Designer
                        // folder does not exist.
                        var destFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");

                        if (File.Exists(destFile))
                            File.Delete(destFile);

                        File.WriteAllText(destFile, stream);

                        var stream2 = new StreamReader(myAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();

                        // The tokens are filled with a new GUID, connection fields and the
                        // template path. The password token becomes asterisks, so the console
                        // never shows the connection's real password.
                        Console.Write(stream2.Replace("<num>", Guid.NewGuid().ToString()).Replace("<rgname>", azureConnection.ResourcesGroupName).Replace("<location", azureConnection.Location).Replace("<vmname>", azureConnection.VmName).Replace("<templatefile", destFile).Replace("<username>", azureConnection.Username).Replace("<password>", "********"));
                    }
                    catch (Exception exception)
                    {
                        // Writes the full exception text, including its stack trace, to tracking
                        // under "Error", but only when TrackOutputs is "Yes".
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            TrackData("Error", exception.ToString(), context);
                    }
                }
                catch (Exception ex)
                {
                    // Appends any inner exception text to the message, tracks the result, and
                    // throws it again as a plain Exception only when StopOnError is "Yes".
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
