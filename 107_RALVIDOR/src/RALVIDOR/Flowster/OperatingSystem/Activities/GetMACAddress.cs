/*
 * Workflow activity that returns the name and MAC address of each network adapter whose WMI
 * AdapterType is "Ethernet 802.3" on a given machine. Execute decrypts the password from
 * PasswordBinding or from the designer-set Password. It passes that password, with Machine and
 * Username, to GetMACList and stores the resulting list in Output, optionally tracking each pair.
 * GetMACList connects to root\CIMV2 on the machine, lists the matching adapters, then looks each
 * one up again by name to read its MACAddress. Any exception becomes a tracked error message,
 * which is rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using System;
using System.Activities;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Management;
using System.Security.Principal;
using System.Security.Permissions;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [DisplayName("Get MAC Address"), CustomDescription("Retrieves the MAC Address locally or remote")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.GetMACAddressDesigner))]
    [ShowInToolbox(true)]
    public sealed class GetMACAddress : RALVIDORActivityBase
    {
        public GetMACAddress()
        {
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("The username that has rights on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine")]
        [Description("The ip or name of the machine you want to do the operation on")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }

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
        public InArgument<String> PasswordBinding { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a list of pairs containing adaptor name and MAC address. Type is List<Tuple<string, string>>, result(0).Item1 and result(0).Item2 may be used to retrieve the values")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<Tuple<string, string>>> Output { get; set; }

        /// <summary>
        /// Returns one (adapter name, MAC address) tuple per match. The list is empty when no
        /// adapter has AdapterType 'Ethernet 802.3'.
        /// </summary>
        public List<Tuple<string, string>> GetMACList(string computername, string username, string password)
        {
            List<Tuple<string, string>> returnValue = new List<Tuple<string, string>>();

            try
            {
                string machine = computername;

                // EnablePrivileges asks WMI to enable the caller's privileges on this connection.
                ConnectionOptions conn = new ConnectionOptions();
                conn.EnablePrivileges = true;
                conn.Username = username;
                conn.Password = password;

                // Without credentials, the connection uses the caller's own identity.
                ManagementScope scope = new ManagementScope("\\\\" + machine + "\\root\\CIMV2");

                // Credentials are attached only when both the machine and the password are
                // non-empty. The username alone does not trigger their use.
                if (machine != string.Empty && machine != null && password != string.Empty && password != null)
                {
                    scope = new ManagementScope("\\\\" + machine + "\\root\\CIMV2", conn);
                }
                // Connect throws on an unreachable machine or rejected credentials. Those
                // exceptions reach the catch blocks below.
                scope.Connect();

                SelectQuery selectQuery = new SelectQuery("select * from Win32_NetworkAdapter Where AdapterType='Ethernet 802.3'");
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(scope, selectQuery);
                ManagementBaseObject managementObject;

                foreach (ManagementObject moReturn in moSearcher.Get())
                {
                    // Backslashes and single quotes are escaped for the WQL string literal in the
                    // next query. For example, a name of Adapter 'A' becomes Adapter \'A\'.
                    string escapedName = moReturn["Name"].ToString().Replace("\\", "\\\\").Replace("'", "\\'");
                    // Second query by exact name. Adapters that share a name each match all of
                    // them, so n adapters with the same name add n×n pairs.
                    ManagementObjectSearcher moSearcher1 = new ManagementObjectSearcher(scope, new SelectQuery("select * from Win32_NetworkAdapter where Name='" + escapedName + "'"));
                    ManagementObjectCollection colMs1 = moSearcher1.Get();
                    if (colMs1.Count > 0)
                    {
                        foreach (ManagementBaseObject oReturn in colMs1)
                        {
                            managementObject = oReturn;
                            // Adapters with no MACAddress value give a null string here, which is
                            // kept in the tuple.
                            string macAddress = (string)((System.Management.ManagementObject)managementObject)["MACAddress"];

                            // The name comes from the outer adapter and the MAC address from the
                            // matched one.
                            returnValue.Add(new Tuple<string, string>(moReturn["Name"].ToString(), macAddress));

                        }
                    }
                }

                return returnValue;
            }
            catch (System.Management.ManagementException ex)
            {
                // Both exception types propagate to Execute, which tracks them and applies
                // StopOnError.
                throw ex;
            }
            catch (UnauthorizedAccessException unauthorizedErr)
            {
                throw unauthorizedErr;
            }
        }

        #region Methods

        protected override void Execute(NativeActivityContext context)
        {
            // The activity does nothing unless Enabled is "Yes".
            if (Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string k = "";
                    // A null bound value means no PasswordBinding was supplied, so the
                    // designer-set Password is decrypted instead. Both use the same key from
                    // Globals.
                    if (PasswordBinding.Get(context) == null)
                    {
                        k = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }
                    else
                    {
                        k = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }

                    string _machine = Machine.Get(context);
                    string _username = Username.Get(context);

                    // The result is stored first and then read back from the context for tracking.
                    Output.Set(context, GetMACList(_machine, _username, k));

                    // With TrackOutputs "Yes", one line is tracked per adapter, in the order
                    // GetMACList returned them.
                    if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        foreach(var item in Output.Get(context))
                        {
                            TrackData("Output", "Adapter Name: " + item.Item1 + " MAC: " + item.Item2, context);
                        }
                    }
                }
                catch (Exception exc)
                {
                    string strTrackMessage = "An error has occurred. The error is \"" + exc.Message.ToString() + "\"";
                    // Adds the inner exception's full text when there is one.
                    if (exc.InnerException != null && exc.InnerException.ToString().Length > 0)
                        strTrackMessage = strTrackMessage + "\nAdditional error info: \"" + exc.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + strTrackMessage, context);

                    // Otherwise, the error is only tracked and the workflow continues with Output
                    // unset.
                    if (StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(strTrackMessage);
                    }
                }
            }
        }

        #endregion
    }
}
