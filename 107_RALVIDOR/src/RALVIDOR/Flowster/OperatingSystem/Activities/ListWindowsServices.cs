/*
 * Lists Windows services on a local or remote machine through WMI, optionally filtered to one
 * service name, and returns each service as a dictionary of name, state and startup type. Execute
 * decrypts the password from the binding or the Password property and builds a root\cimv2 scope,
 * adding explicit credentials only when a username is given. It queries Win32_Service, copies
 * three properties of each result into the output collection, and can track each entry. Errors are
 * tracked, and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Management;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List Windows Services")]
    [CustomDescriptionAttribute("Lists windows services with their state and startup type")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [Designer(typeof(ListWindowsServicesDesigner))]
    [ShowInToolbox(true)]
    public sealed class ListWindowsServices : RALVIDORActivityBase
    {
        public ListWindowsServices()
        {
        }

        //Inputs
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("The username that has rights on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username {get;set;}

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("The username password on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Service name")]
        [Description("The service name. For example : 'Flowster Email trigger' ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ServiceName {get;set;}

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP. For example '10.10.10.10'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName {get;set;}

        //Outputs
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of dictionaries, each dictionary representing a Service and has three keys: 'Name','StartupType' and 'State'. E.g. To get the first service name use CollectionName(0).Item('Name')")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Dictionary<string,string>>> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and Output stays unset unless Enabled is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string vaultPassword = "";
                    // The password is decrypted even for local runs. A null binding means the
                    // designer-entered Password property is used, decrypted with the key from
                    // Globals.
                    if (PasswordBinding.Get(context) == null)
                    {
                        vaultPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        vaultPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string userName = Username.Get(context);
                    string computerName = ComputerName.Get(context);
                    
                    string scope=string.Empty;
                    // A blank computer name queries localhost.
                    if (!string.IsNullOrWhiteSpace(computerName))
                    {
                        scope = "\\\\" + computerName + "\\root\\cimv2";
                    }
                    else
                    {
                        scope = @"\\localhost\root\cimv2";
                    }

                    ManagementScope management;
                    // Without a username the scope carries no ConnectionOptions, so WMI connects
                    // as the account running the workflow.
                    if (string.IsNullOrWhiteSpace(userName))
                    {
                        management = new ManagementScope(scope);
                    }
                    else
                    {
                        ConnectionOptions co = new ConnectionOptions();
                        // EnablePrivileges turns on the caller's privileges for the WMI
                        // connection.
                        co.EnablePrivileges = true;
                        co.Username = userName;
                        co.Password = vaultPassword;
                        management = new ManagementScope(scope, co);
                    }

                    // A blank service name queries every service. Otherwise backslashes are
                    // doubled and single quotes escaped for the WQL string literal, e.g. my'svc
                    // becomes where Name='my\'svc'. The filter matches the service's Name key, not
                    // its display name.
                    string whereClause = string.IsNullOrWhiteSpace(ServiceName.Get(context))?string.Empty : string.Format(" where Name='{0}'",ServiceName.Get(context).Replace("\\", "\\\\").Replace("'", "\\'"));
                     
                    // Only Name, State and StartMode are selected, and StartMode is stored under
                    // the key StartupType.
                    ManagementObjectSearcher objectSearcher = new ManagementObjectSearcher("SELECT Name, State, StartMode FROM Win32_Service"+whereClause) { Scope = management };
                    ManagementObjectCollection objectCollection = objectSearcher.Get();
                    var result = new Collection<Dictionary<string, string>>();
                    
                    foreach (ManagementObject service in objectCollection)
                    {
                        var serviceDictionary = new Dictionary<string, string>();
                        // Each value is found by property name among the selected properties;
                        // FirstOrDefault gives null if the name is absent.
                        serviceDictionary.Add("Name", service.Properties.Cast<PropertyData>().Where(x => x.Name.Equals("Name")).Select(y => y.Value.ToString()).FirstOrDefault());
                        serviceDictionary.Add("State", service.Properties.Cast<PropertyData>().Where(x => x.Name.Equals("State")).Select(y => y.Value.ToString()).FirstOrDefault());
                        serviceDictionary.Add("StartupType", service.Properties.Cast<PropertyData>().Where(x => x.Name.Equals("StartMode")).Select(y => y.Value.ToString()).FirstOrDefault());
                        result.Add(serviceDictionary);
                    }

                    Output.Set(context, result);
                    // With TrackOutputs set to Yes, a separator line is tracked first. Three
                    // entries per service follow, labelled Service[i], e.g. Service[0] for its
                    // Name, State and StartupType.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", @"***************************************", context);
                        for(int i=0;i<result.Count;i++)
                        {
                            TrackData("Service["+i.ToString()+"]","Name: "+result[i]["Name"],context);
                            TrackData("Service["+i.ToString()+"]","State: "+result[i]["State"],context);
                            TrackData("Service["+i.ToString()+"]","StartupType: "+result[i]["StartupType"],context);
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Get entire error and track it
                    string errorStr = @"An error has occurred. The error is """ + ex.Message.ToString() + "\"";
                    // The inner exception's full text is appended when present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorStr, context);
                    //If the user chose so, throw an exception in order to terminate the workflow
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing ends the workflow only when StopOnError is Yes. Otherwise
                        // execution continues, and Output is not set if the failure came before
                        // the query finished.
                        throw new Exception(errorStr);
                    }

                }
            }
        }
    }
}
