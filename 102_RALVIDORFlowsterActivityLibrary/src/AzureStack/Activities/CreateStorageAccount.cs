/*
 * Workflow activity that prepares an Azure Stack storage account deployment. Execute reads the
 * embedded storage-account.json template, replaces <description> with the Description argument,
 * and writes the result to tpl.json under the common application data folder. It then fills the
 * embedded PowerShell template from the AzureStackConnection in session. The finished script is
 * written to standard output; Execute does not run it and assigns no Output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using System.Management;
using System.Security;
using System.Management.Automation;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Management.Automation.Runspaces;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
    /// <summary>
    /// These designer attributes set the toolbox entry; Execute does not read them.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Storage Account")]
    [CustomDescription("Creates a new Storage Account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Azure.Designers.AddManagementCertificateDesigner))]
    public sealed class CreateStorageAccount : RALVIDORActivityBase
    {
        public CreateStorageAccount() { }

        /// <summary>
        /// Execute casts this value to AzureStackConnection. A value of another type throws
        /// InvalidCastException into the outer catch; a null value fails later, inside the inner
        /// catch.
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
        /// The only argument substituted into the JSON template. A null value removes every
        /// &lt;description&gt; token, because String.Replace with a null new value deletes the
        /// matches.
        /// </summary>
        [DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Description"), Description("Enter the description")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }


        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<System.Collections.ObjectModel.Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// Opens a WS-Management runspace with the given URI, schema and credentials. It then runs
        /// the script synchronously, closes the runspace and returns the non-null output objects.
        /// Exceptions from Open or Invoke reach the caller.
        /// </summary>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {

            //First we need to convert the password into a secure string
            System.Security.SecureString pw = new System.Security.SecureString();

            // Each password character goes into the SecureString in order. An empty password gives
            // an empty one, and a null password throws NullReferenceException.
            foreach (Char c in livePass.ToCharArray())
            {
                pw.AppendChar(c);
            }

            //Here we need to pass our credentials
            PSCredential pc = new PSCredential(username, pw);

            //Here we need to create a Runspace & pass the secure credentials as well as the WinRM parameters
            WSManConnectionInfo wsmc = new WSManConnectionInfo(new Uri(uri), schema, pc);
            wsmc.AuthenticationMechanism = AuthenticationMechanism.Default;

            // Creating the runspace does not contact the host; connection and login failures
            // appear at Open.
            Runspace rs = RunspaceFactory.CreateRunspace(wsmc);
            Collection<PSObject> results = new Collection<PSObject>();

            rs.Open(); //Open or connect the Runspace
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = rs; //Pass our WSMAN Runspace to our PowerShell object
                ps.AddScript(command); //Pass our command to our PowerShell object

                // Blocks until the script finishes. Only the output stream is returned; the error
                // stream is not read.
                var martsingle = ps.Invoke();

                rs.Close(); //Close our Runspace

                // Drops null entries. For example, outputs of $null, an object and $null give a
                // collection of one.
                foreach (PSObject ele in martsingle.Where(o => o != null))
                {
                    results.Add(ele);
                }
            }
            return results;
        }

        /// <summary>
        /// Acts only when Enabled equals the string form of YesNo.Yes. The outer try covers reading
        /// the connection and can rethrow under StopOnError. The inner try covers the file and
        /// template steps and records failures only when TrackOutputs is Yes.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //get azure stakc connection
                    AzureStackConnection connection = (AzureStackConnection)session.Get(context);

                    // Failures in this block never reach StopOnError. Examples are a missing
                    // embedded resource, a missing Designer folder or a null connection.
                    try
                    {
                        //load template
                        Assembly thisExe = Assembly.GetExecutingAssembly();
                        // GetManifestResourceStream returns null for an unknown name, and the
                        // StreamReader below then throws ArgumentNullException.
                        System.IO.Stream file = thisExe.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json");

                        System.IO.StreamReader psscriptReader = new System.IO.StreamReader(file);
                        string psscript = psscriptReader.ReadToEnd();

                        //replace parameters in template
                        psscript = psscript.Replace("<description>", Description.Get(context))
                            ;
                        
                        //write new temlate to temp location on the client
                        var deploymentLocation = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");
                        // This is the same tpl.json path that CreateNSG and CreateVNET write, so
                        // each run replaces the previous template. WriteAllText does not create a
                        // missing Designer folder.
                        if (File.Exists(deploymentLocation))
                        {
                            File.Delete(deploymentLocation);
                        }
                        File.WriteAllText(deploymentLocation, psscript);

                        // The PowerShell template is read into the same stream variable and filled
                        // from connection fields only.
                        file = thisExe.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps");

                        using (System.IO.StreamReader reader = new System.IO.StreamReader(file))
                        {
                            string powershnell = reader.ReadToEnd();
                            // Replacements run in sequence on the previous result. <num> gets a
                            // new GUID each run, and the template-file token gets the local
                            // tpl.json path.
                            string psexecfinal = powershnell.Replace("<num>", Guid.NewGuid().ToString())
                                .Replace("<rgname>", connection.ResourcesGroupName)
                                .Replace("<location", connection.Location)
                                .Replace("<vmname>", connection.VmName)
                                .Replace("<templatefile", deploymentLocation)
                                .Replace("<username>", connection.Username)
                                .Replace("<password>", connection.Password);

                            // Writes the assembled script to standard output. Nothing is sent to a
                            // remote host from this activity.
                            Console.Write(psexecfinal);
                        }
                    }
                    catch (Exception ex)
                    {
                        // When TrackOutputs is not Yes, the error is recorded nowhere and the
                        // workflow continues.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", ex.ToString(), context);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The message quotes ex.Message and, on a second line, the inner exception's
                    // full ToString when one exists.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Recorded with an empty key, whatever TrackOutputs is.
                    TrackData(string.Empty, errorMessage, context);
                    // When StopOnError is Yes, the rethrown Exception carries only the message
                    // text, not the original type or stack.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
