/*
 * Reads an embedded storage-account JSON template and saves it unchanged to a fixed tpl.json file
 * under the common application data folder. It then fills an embedded PowerShell script template
 * with a new GUID, values from the AzureStackConnection in session and the saved file's path, and
 * writes the script to standard output. The file has to be written first because its path goes
 * into the script. getResults is an independent static helper that runs a command in a remote
 * runspace over WS-Management and returns the non-null output objects.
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
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDeploymentDesigner))]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Deletes Storage Account by resource Id")]
    [DisplayName("Delete Storage Account")]

    public sealed class DeleteStorageAccount : RALVIDORActivityBase
    {

        #region Properties

        /// <summary>
        /// Bound as object and cast to AzureStackConnection in Execute; a null value passes the
        /// cast and only fails when its properties are read inside the inner try.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// RequiredArgument makes workflow validation flag this argument when it is left unbound.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource GUID")]
        [Description("Enter the resource GUID associated with Storage Account. You can get this GUID using GetStorageAccounts activity")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> resGUID { get; set; }




        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result of delete operation")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        public OutArgument<bool> Output { get; set; }

        #endregion


        #region Constructor

        public DeleteStorageAccount()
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
            // A SecureString is built from the plain text because PSCredential requires one; a
            // null livePass throws NullReferenceException at this point.
            var password = new SecureString();
            foreach (char c in livePass.ToCharArray()) password.AppendChar(c);
            var cred = new PSCredential(username, password);

            // uri must be absolute, or new Uri throws UriFormatException.
            var url = new Uri(uri);
            var connectionInfo = new WSManConnectionInfo(url, schema, cred);
            connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Default;

            // The runspace is opened before the PowerShell instance uses it; an Open failure
            // propagates to the caller.
            var runspace = RunspaceFactory.CreateRunspace(connectionInfo);
            var psOutput = new Collection<PSObject>();
            runspace.Open();

            using (var powershell = PowerShell.Create())
            {
                powershell.Runspace = runspace;

                powershell.AddScript(command);
                // Invoke yields output-stream objects only; non-terminating errors go to an error
                // stream that is not read, so failure can show up as an empty collection.
                var result = powershell.Invoke();


                // The results are already fully collected by Invoke, so closing the runspace
                // before copying them is possible.
                runspace.Close();

                // Null entries are filtered out: output of two objects and one null returns two
                // items.
                foreach (var psObject in result.Where(o => o != null))
                {
                    psOutput.Add(psObject);
                }
            }
            return psOutput;
        }




        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the text of YesNoEditor.YesNo.Yes skips the whole
            // activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {


                try
                {
                    var session = (AzureStackConnection)this.session.Get(context);

                    // Exceptions in this block are caught by the inner handler, logged only when
                    // TrackOutputs is Yes, and never rethrown, so StopOnError has no effect on
                    // them.
                    try
                    {

                        var assembly = Assembly.GetExecutingAssembly();

                        // GetManifestResourceStream returns null for an unknown name, which makes
                        // the StreamReader constructor throw ArgumentNullException.
                        var outtr = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json")).ReadToEnd();



                        // Shared with the other activities in this document, so the file holds
                        // whichever template was written last; WriteAllText throws if the Designer
                        // folder is missing.
                        string tpath = System.IO.Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json" });
                        if (System.IO.File.Exists(tpath))
                        {
                            System.IO.File.Delete(tpath);

                        }
                        System.IO.File.WriteAllText(tpath, outtr);
                        //make the ps1
                        var text = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();


                        // The GUID makes each run's "<num>" value different; the remaining values
                        // come from the connection, not from this activity's arguments.
                        text = text.Replace("<num>", Guid.NewGuid().ToString());
                        text = text.Replace("<rgname>", session.ResourcesGroupName);
                        text = text.Replace("<location", session.Location);
                        text = text.Replace("<vmname>", session.VmName);
                        text = text.Replace("<templatefile", tpath);
                        text = text.Replace("<username>", session.Username);
                        text = text.Replace("<password>", session.Password);

                        // Sends the filled script text to standard output.
                        Console.Write(text);

                    }
                    catch (Exception ex)
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            this.TrackData("Error", ex.ToString(), context);
                    }
                }
                catch (Exception e)
                {
                    // For example, a failed cast produces the fixed prefix followed by the quoted
                    // exception message, plus the inner exception's text on a new line when there
                    // is one.
                    var errmsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                        errmsg = errmsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    // Recorded under an empty key whether or not TrackOutputs is Yes.
                    this.TrackData("", errmsg, context);

                    // With StopOnError set to Yes, a new Exception carrying only the composed
                    // message is thrown, without the original as its inner exception.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errmsg);
                }
            }
        }
    }
}
