/*
 * Activity that, when enabled, takes an Azure Stack connection from its session argument and
 * writes an embedded JSON template to a fixed tpl.json path under the common application data
 * folder. It then reads an embedded PowerShell script template, fills its placeholders with a new
 * GUID, the connection's values and the template path, and writes the finished script to the
 * console. Errors inside that work are recorded through TrackData. The static getResults helper
 * runs a script on a remote runspace over WS-Management and returns the non-null results.
 */
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Collections.Generic;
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
    /// Workflow activity listed in the toolbox under the Azure Stack tree path. The Enabled,
    /// TrackOutputs and StopOnError switches it reads, and TrackData, come from
    /// RALVIDORActivityBase.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Virtual Networks")]
    [CustomDescriptionAttribute("Get Azure Stack Virtual Networks")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetDeploymentDesigner))]
    public sealed class GetVirtualNetworks : RALVIDORActivityBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public GetVirtualNetworks()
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

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of 'PSObject' type objects regarding Storage Accounts ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<PSObject>> Output { get; set; }

        /// <summary>
        /// Output Parameter
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of network security groups informations. You can access the items using the following keys: name, location, resourceguid")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<Collection<KeyValuePair<String, String>>> ResGuids { get; set; }

        /// <summary>
        /// Runs command as a script in a remote runspace and returns the non-null result objects. A
        /// null livePass throws at ToCharArray, and a malformed uri throws when the Uri is built.
        /// </summary>
        public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
        {
            // PSCredential accepts only a SecureString, so the plain-text password is copied into
            // one character by character.
            SecureString password = new SecureString();
            foreach (char c in livePass.ToCharArray())
            {
                password.AppendChar(c);
            }
            PSCredential psCred = new PSCredential(username, password);
            // The schema argument is passed through as the shell URI of the WS-Management
            // connection.
            WSManConnectionInfo connection = new WSManConnectionInfo(new Uri(uri), schema, psCred);
            connection.AuthenticationMechanism = AuthenticationMechanism.Default;
            Runspace run = RunspaceFactory.CreateRunspace(connection);
            Collection<PSObject> o = new Collection<PSObject>(); ;

            // The runspace must be open before the PowerShell instance that is bound to it is
            // invoked.
            run.Open();
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = run;
                ps.AddScript(command);
                Collection<PSObject> output = ps.Invoke();
                // Invoke has already returned the full output into memory, so closing the runspace
                // here does not lose any results.
                run.Close();

                // Null entries are dropped. Empty output gives an empty collection, not null.
                foreach (var item in output.Where(I => I != null))
                {
                    o.Add(item);
                }
            }

            return o;
        }

        /// <summary>
        /// Does nothing unless Enabled is "Yes". A session object of the wrong type fails the cast
        /// and reaches the outer catch. A null session casts to null and fails later, at the first
        /// connection property, inside the inner try.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    AzureStackConnection connection = (AzureStackConnection)session.Get(context);

                    // Failures in this block, such as a missing resource or a missing Designer
                    // folder, are caught below. They never reach the StopOnError handling.
                    try
                    {
                        Assembly currentAssembly = Assembly.GetExecutingAssembly();

                        // GetManifestResourceStream returns null for an unknown name, and the
                        // StreamReader constructor then throws into the inner catch.
                        string wsSrc = new StreamReader(currentAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json")).ReadToEnd();

                        // Every run uses this same path, so each run replaces the file written by
                        // the one before it.
                        string templatefile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tpl.json");
                        if (File.Exists(templatefile)) { File.Delete(templatefile); }
                        File.WriteAllText(templatefile, wsSrc);

                        wsSrc = new StreamReader(currentAssembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();
                        // The replacements run in sequence, so text brought in by an earlier value
                        // is also searched by later ones. For example, a resource group name that
                        // contained "<username>" would also be replaced. A null property value
                        // removes its placeholder.
                        wsSrc = wsSrc.Replace("<num>", Guid.NewGuid().ToString())
                            .Replace("<rgname>", connection.ResourcesGroupName)
                            .Replace("<location", connection.Location)
                            .Replace("<vmname>", connection.VmName)
                            .Replace("<templatefile", templatefile)
                            .Replace("<username>", connection.Username)
                            .Replace("<password>", connection.Password);

                        Console.Write(wsSrc);
                    }
                    catch (Exception ex)
                    {
                        // With TrackOutputs not set to "Yes", the exception is swallowed and
                        // Execute finishes normally.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Error", ex.ToString(), context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Both the exception's message and its inner exception's full text go into one
                    // string for tracking and rethrowing.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // Unlike the inner catch, this one tracks the error whatever TrackOutputs is
                    // set to.
                    TrackData("", errorMessage, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new exception carries only the built message and has no inner
                        // exception.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
