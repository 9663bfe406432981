/*
 * Reads an embedded storage-account JSON template and writes it unchanged to a fixed tpl.json file
 * under the common application data folder. It then fills an embedded PowerShell script template
 * with a fresh GUID, the connection's values and that file's path, and writes the script to
 * standard output. Execute runs these steps in that order because the script refers to the saved
 * file. getResults is a separate static helper that runs one command in a remote runspace over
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
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteDeploymentDesigner))]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [CustomDescription("Deletes NSG by resource Id")]
    [DisplayName("Delete NSG")]

    public sealed class DeleteNSG : RALVIDORActivityBase
    {

        #region Properties

        /// <summary>
        /// Execute casts this value to AzureStackConnection, so a value of any other type throws at
        /// the cast and is handled by the outer catch.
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
        /// Marked RequiredArgument, so workflow validation reports it when no value is bound.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Resource GUID")]
        [Description("Enter the resource GUID associated with NSG. You can get this GUID using GetNSGS activity")]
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

        public DeleteNSG()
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
            // PSCredential takes a SecureString, so the plain password is copied in character by
            // character; a null livePass throws here before any connection.
            var password = new SecureString();
            foreach (char c in livePass.ToCharArray()) password.AppendChar(c);
            var cred = new PSCredential(username, password);

            var url = new Uri(uri);
            // schema becomes the shell URI that selects the remote endpoint configuration; the
            // authentication method is left for WS-Management to negotiate.
            var connectionInfo = new WSManConnectionInfo(url, schema, cred);
            connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Default;

            var runspace = RunspaceFactory.CreateRunspace(connectionInfo);
            var psOutput = new Collection<PSObject>();
            // Open must succeed before Invoke; connection or credential failures propagate to the
            // caller.
            runspace.Open();

            using (var powershell = PowerShell.Create())
            {
                powershell.Runspace = runspace;

                powershell.AddScript(command);
                // Only output-stream objects are returned; non-terminating errors stay in the
                // unread error stream, so a failed command may just give an empty result.
                var result = powershell.Invoke();


                // Closing here is possible because Invoke has already returned its complete
                // collection.
                runspace.Close();

                // Null entries are skipped, so the returned collection can be shorter than the raw
                // result.
                foreach (var psObject in result.Where(o => o != null))
                {
                    psOutput.Add(psObject);
                }
            }
            return psOutput;
        }




        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is not the text of YesNoEditor.YesNo.Yes, nothing runs and nothing is
            // recorded.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {


                try
                {
                    var session = (AzureStackConnection)this.session.Get(context);

                    // Exceptions in this block are recorded only when TrackOutputs is Yes and are
                    // never rethrown, so StopOnError does not apply to them.
                    try
                    {

                        var assembly = Assembly.GetExecutingAssembly();

                        // A mismatched resource name makes GetManifestResourceStream return null,
                        // and the StreamReader constructor then throws ArgumentNullException into
                        // the inner handler.
                        var outtr = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json")).ReadToEnd();



                        // Same path as the other activities in this document, so the file holds
                        // whichever template was written last; a missing Designer folder makes
                        // WriteAllText throw.
                        string tpath = System.IO.Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json" });
                        if (System.IO.File.Exists(tpath))
                        {
                            System.IO.File.Delete(tpath);

                        }
                        System.IO.File.WriteAllText(tpath, outtr);
                        //make the ps1
                        var text = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();


                        // Replace swaps every occurrence of each token, and a null connection
                        // value simply removes its token.
                        text = text.Replace("<num>", Guid.NewGuid().ToString());
                        text = text.Replace("<rgname>", session.ResourcesGroupName);
                        text = text.Replace("<location", session.Location);
                        text = text.Replace("<vmname>", session.VmName);
                        text = text.Replace("<templatefile", tpath);
                        text = text.Replace("<username>", session.Username);
                        text = text.Replace("<password>", session.Password);

                        // The filled script goes to the process's standard output.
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
                    // The message quotes e.Message and adds the inner exception's full text on a
                    // new line only when it exists and is non-empty.
                    var errmsg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if ((e.InnerException != null) && (e.InnerException.ToString().Length > 0))
                        errmsg = errmsg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    this.TrackData("", errmsg, context);

                    // Only the composed text survives the rethrow; the original exception object
                    // is not attached.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errmsg);
                }
            }
        }
    }
}
