/*
 * Defines a workflow activity that, when Enabled is "Yes", reads the connection from its session
 * argument and writes the embedded storage-account.json template to tpl.json under the common
 * application data folder. It fills the embedded PSTemplate.ps command with a new GUID and session
 * values, masks the password, and writes the result to the console. getResults opens a WinRM
 * runspace with the given credentials, runs one script and returns its non-null output. Inner
 * failures are tracked only if TrackOutputs is "Yes", and outer failures can stop the workflow
 * through StopOnError.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Security;
using System.Windows;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Activities.Presentation;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Management.Automation.Runspaces;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
   [ActivityTreePathAttribute(@"Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
   [DisplayName("Get Storage Accounts")]
   [CustomDescriptionAttribute("Get Azure Stack Storage Accounts")]
   [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_16x16.png")]
   [ShowInToolbox(true)]
   [Designer(typeof(GetDeploymentDesigner))]
   public sealed class GetStorageAccounts : RALVIDORActivityBase
   {
      public GetStorageAccounts()
      {

      }

      /// <summary>
      /// Expected to carry an AzureStackConnection. A value of another type fails the cast in
      /// Execute and is reported by the outer catch.
      /// </summary>
      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DisplayName("Connection")]
      [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
      [DefaultValue("")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      [RequiredArgument]
      [Browsable(true)]

      public InArgument<object> session { get; set; }

      [ShowDropDownAttribute(true)]
      [Category("Read-Only Output")]
      [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      [DisplayName("Output")]
      [Description("Outputs a collection of 'PSObject' type objects regarding Storage Accounts ")]
      public OutArgument<Collection<PSObject>> Output { get; set; }

      [ShowDropDownAttribute(true)]
      [Category("Read-Only Output")]
      [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      [DisplayName("Output")]
      [Description("Outputs a collection of resource guids")]
      public OutArgument<Collection<string>> ResGuids { get; set; }

      /// <summary>
      /// The password becomes a SecureString one character at a time, so null input throws at once.
      /// The connection uses default authentication against the given URI and schema.
      /// </summary>
      public static Collection<PSObject> getResults(string uri, string schema, string username, string livePass, string command)
      {
         SecureString secureString = new SecureString();
         foreach (Char c in livePass)
         {
            secureString.AppendChar(c);
         }
         PSCredential credential = new PSCredential(username, secureString);

         WSManConnectionInfo connectionInfo = new WSManConnectionInfo(new Uri(uri), schema, credential);

         connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Default;
         Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo);
         Collection<PSObject> results = new Collection<PSObject>();
         runspace.Open();

         using (PowerShell powershell = PowerShell.Create())
         {
            powershell.Runspace = runspace;
            powershell.AddScript(command);
            Collection<PSObject> psOutput = powershell.Invoke();
            // The output collection is complete once Invoke returns, so the runspace can close
            // before filtering. Non-terminating errors stay in the error stream, and null objects
            // are dropped.
            runspace.Close();
            foreach (PSObject PSO_result in psOutput.Where(o => o != null))
            {
               results.Add(PSO_result);
            }
            return results;
         }
      }
      #region Run

      /// <summary>
      /// Skipped entirely unless Enabled is "Yes". Errors in the session cast reach the outer
      /// catch, and later errors stay in the inner one.
      /// </summary>
      protected override void Execute(NativeActivityContext context)
      {
         if (Enabled == YesNoEditor.YesNo.Yes.ToString())
         {
            try
            {
               AzureStackConnection session = (AzureStackConnection)this.session.Get(context);

               try
               {
                  Assembly assembly = Assembly.GetExecutingAssembly();
                  // Read from this assembly's manifest resources. A wrong name yields a null
                  // stream, and constructing the StreamReader then throws.
                  string tpl = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.storage-account.json")).ReadToEnd();

                  // A fixed path shared with other activities in this library. The Designer folder
                  // must already exist for WriteAllText to succeed.
                  string templatefile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", @"tpl.json");

                  if (File.Exists(templatefile)) File.Delete(templatefile);
                  File.WriteAllText(templatefile, tpl);

                  string tplcommand = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();
                  // Each run gets a fresh GUID. The session supplies resource group, location, VM
                  // name and username, while the password is replaced by asterisks so the printed
                  // text holds no secret.
                  tplcommand = tplcommand.Replace("<num>", Guid.NewGuid().ToString()).Replace("<rgname>", session.ResourcesGroupName).Replace("<location", session.Location).Replace("<vmname>", session.VmName).Replace("<templatefile", templatefile).Replace("<username>", session.Username).Replace("<password>", "********");
                  // Printed to the console only. Nothing here feeds TrackData.
                  Console.Write(tplcommand);
               }
               catch (Exception ex)
               {
                  // Failures here are recorded only when TrackOutputs is "Yes" and are never
                  // rethrown.
                  if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                     TrackData("Error", ex.ToString(), context);
               }
            }
            catch (Exception ex)
            {
               // Adds the inner exception's full text when present. The message is always tracked
               // and is rethrown as a new Exception when StopOnError is "Yes".
               string additionalinfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
               if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                  additionalinfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
               TrackData("", additionalinfo, context);
               if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                  throw new Exception(additionalinfo);
            }
         }
      }
      #endregion

   }


}
