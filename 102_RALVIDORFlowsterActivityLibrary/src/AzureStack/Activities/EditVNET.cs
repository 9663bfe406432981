/*
 * Defines a workflow activity that fills an embedded JSON template (azuredeploy.json) with network
 * settings taken from its arguments, writes it to a fixed tpl.json file under the common
 * application data folder, and runs a script on the session's host over WinRM. Execute does this
 * work only when Enabled is "Yes". It casts the session argument to AzureStackConnection, builds
 * the template and a PowerShell command from embedded resources, and stores what getResults
 * returns in Output. getResults opens a remote runspace with the session's credentials, runs one
 * script and returns its non-null objects. Errors are reported through TrackData, and only the
 * outer catch can rethrow.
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

using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Classes;
namespace RALVIDOR.Flowster.ActivityLibrary.AzureStack.Activities
{
   [ActivityTreePathAttribute(@"Flowster Solutions/Cloud/Infrastructure/Azure Stack")]
   [DisplayName("Edit Virtual Network")]
   [CustomDescriptionAttribute("Edit a virtual network by resource guid")]
   [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
   [ShowInToolbox(true)]
   [Designer(typeof(UpdateImageDesigner))]
   public sealed class EditVNET : RALVIDORActivityBase
   {
      public EditVNET()
      {

      }

      /// <summary>
      /// Bound in the designer to a connection activity's output. At run time Execute casts the
      /// value to AzureStackConnection, so any other type throws InvalidCastException, which the
      /// outer catch reports.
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

      /// <summary>
      /// Each string argument here replaces one placeholder in the embedded template. An unbound
      /// argument reads as null, and String.Replace with a null replacement removes the placeholder
      /// instead of failing.
      /// </summary>
      [ShowDropDownAttribute(true)]
      [DefaultValue("")]
      [Category("Parameters")]
      [DisplayName("NIC")]
      [Description("Enter the NIC (network interface controller)")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> NIC { get; set; }



      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("IPAddress")]
      [Description("Enter the virtual network IPAddress")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> IPAddress { get; set; }


      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("Name")]
      [Description("Enter the virtual network name")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> VNName { get; set; }

      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("NSG Name")]
      [Description("Enter the virtual network NSG (network security group) name. You can create a NSG using CreateNSG activity")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> NSGName { get; set; }


      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("Subnet Name")]
      [Description("Enter the subnet name")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> SubnetName { get; set; }

      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("Subnet Prefix")]
      [Description("Enter the subnet prefix. e.g. 10.0.0.0/24")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> SubnetPrefix { get; set; }


      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("Resource guid")]
      [Description("Enter the resource guid associated with virtual network")]
      [RequiredArgument]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> ResGuid { get; set; }


      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DefaultValue("")]
      [DisplayName("Address Prefix")]
      [Description("Enter the addres prefix e.g. 10.0.0.0/24")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      public InArgument<string> AddressPrefix { get; set; }

      /// <summary>
      /// Assigned only after getResults returns. If anything in the inner try throws, Output is not
      /// assigned on this run.
      /// </summary>
      [ShowDropDownAttribute(true)]
      [Category("Read-Only Output")]
      [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      [DisplayName("Output")]
      [Description("Outputs a collection of 'PSObject' type objects")]
      public OutArgument<Collection<PSObject>> Output { get; set; }

      [ShowDropDownAttribute(true)]
      [Category("Parameters")]
      [DisplayName("Username")]
      [Description("Enter the username e.g. Domain\\Demouser")]
      [DefaultValue("")]
      [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
      [Browsable(true)]
      public InArgument<string> Username { get; set; }

      /// <summary>
      /// Copies the password character by character into a SecureString for PSCredential, so a null
      /// livePass throws NullReferenceException before any connection is made. The WSMan connection
      /// uses the given URI and shell schema with default authentication, and a single PowerShell
      /// instance runs the script in that runspace.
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
            // Closing before the loop loses nothing, because Invoke has already built the full
            // output collection. Non-terminating script errors go to the PowerShell error stream,
            // not into psOutput, and a script with no output yields an empty collection.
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
      /// Does nothing unless Enabled equals "Yes", the string form of YesNoEditor.YesNo.Yes. The
      /// outer try covers reading and casting the session, and the inner try covers all template,
      /// file and remote work.
      /// </summary>
      protected override void Execute(NativeActivityContext context)
      {
         if (Enabled == YesNoEditor.YesNo.Yes.ToString())
         {
            try
            {
               // A null session passes this cast. It then fails on first use inside the inner try,
               // where only TrackOutputs decides whether the error is recorded.
               AzureStackConnection session = (AzureStackConnection)this.session.Get(context);

               try
               {
                  Assembly assembly = Assembly.GetExecutingAssembly();
                  // If the resource name matches nothing, GetManifestResourceStream returns null
                  // and the StreamReader constructor throws ArgumentNullException.
                  string tpl = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.Templates.azuredeploy.json")).ReadToEnd();
                  // Every occurrence of a placeholder is replaced. For example, NIC "nic1" turns
                  // each "<nickname>" into "nic1".
                  tpl = tpl.Replace("<nickname>", NIC.Get(context));
                  tpl = tpl.Replace("<ipaddress>", IPAddress.Get(context));
                  tpl = tpl.Replace("<vnetname>", VNName.Get(context));
                  tpl = tpl.Replace("<nsgname>", NSGName.Get(context));
                  tpl = tpl.Replace("<addressprefix>", AddressPrefix.Get(context));
                  tpl = tpl.Replace("<subnetname>", SubnetName.Get(context));
                  tpl = tpl.Replace("<subnetprefix>", SubnetPrefix.Get(context));

                  // On a default Windows install this resolves to C:\ProgramData\Flowster
                  // Solutions\Flowster Studio\Designer\tpl.json. The folder must already exist,
                  // because WriteAllText does not create directories, and other activities in this
                  // library write the same path.
                  string templatefile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", @"tpl.json");

                  // Replaces any earlier run's file, so the file holds only this run's template.
                  if (File.Exists(templatefile)) File.Delete(templatefile);
                  File.WriteAllText(templatefile, tpl);

                  // The second resource is a PowerShell template. Its placeholders get a fresh
                  // GUID on every run, plus the resource group, location, VM name, template path
                  // and credentials from the session.
                  string tplcommand = new StreamReader(assembly.GetManifestResourceStream("RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureStack.Activities.PSTemplates.PSTemplate.ps")).ReadToEnd();
                  tplcommand = tplcommand.Replace("<num>", Guid.NewGuid().ToString()).Replace("<rgname>", session.ResourcesGroupName).Replace("<location", session.Location).Replace("<vmname>", session.VmName).Replace("<templatefile", templatefile).Replace("<username>", session.Username).Replace("<password>", session.Password);
                  Collection<PSObject> results = getResults(@"http://" + session.IpAddress + ":5985/wsman", "http://schemas.microsoft.com/powershell/Microsoft.PowerShell", session.Username, session.Password, tpl);

                  Output.Set(context, results);
               }
               catch (Exception ex)
               {
                  // Inner errors end here. They are recorded only when TrackOutputs is "Yes" and
                  // are never rethrown, so StopOnError has no effect on them.
                  if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                     TrackData("Error", ex.ToString(), context);
               }
            }
            catch (Exception ex)
            {
               // Appends the inner exception's full text, stack trace included, when one is
               // present.
               string additionalinfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
               if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                  additionalinfo += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
               // Recorded regardless of TrackOutputs. It is rethrown as a plain Exception with the
               // same text only when StopOnError is "Yes"; otherwise the workflow continues.
               TrackData("", additionalinfo, context);
               if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                  throw new Exception(additionalinfo);
            }
         }
      }
      #endregion

   }


}
