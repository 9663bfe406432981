/*
 * Logs into one SSH host that runs Ansible and, for each name in a supplied list, runs an Ansible
 * ping against it, producing a list of host-to-status pairs. Execute first builds the credentials
 * through GetAnsibleConnection, which decrypts the password. It then uses key authentication from
 * a certificate path or from inline content, and falls back to the password when neither is given.
 * One SSH session is opened, reused for every host in list order, and disconnected before the
 * result list is written to Output. Errors are tracked, and they are rethrown only when
 * StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
#pragma warning disable CS1591
#pragma warning disable 419, 1574, 1584, 1581, 1580
using System;
using System.ComponentModel;
using System.Activities;
using System.Collections.Generic;
using System.Data;
using Renci.SshNet;
using RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary;
using RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible
{
#region
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.ansible.png")]
[DisplayName("Host Check")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Checks if host(s) exists(ansible command ping)")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Ansible")]
[System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.SSH.Designers.LinuxInstallDesigner))]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
public sealed class CheckHost : RALVIDORActivityBase
{
#region Constructors
/// <summary>
/// Class constructor
/// </summary>

public CheckHost()
{
// These defaults apply when the workflow leaves the arguments untouched: port 22 and a 60-second
// timeout, which Execute turns into a one-minute TimeSpan.
SSHPort=22;
SSHTimeout=60;
}

#endregion
#region Properties

[Description("Enter Username to connect to the SSH Ansible host")]
[Category("Connection Parameters")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Browsable(true)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[DisplayName("Username")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<string> Username { get; set;}

/// <summary>
/// This is held as encrypted text, not as a workflow argument. GetAnsibleConnection decrypts it
/// only when PasswordBinding yields null.
/// </summary>
[Description("Enter the password for the username provided")]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("Password")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public string Password { get; set;}

/// <summary>
/// When this yields a value it replaces Password entirely, and it is decrypted with the same
/// Decrypt.TripleDES call and key string.
/// </summary>
[Description("Bind to a variable containing the encrypted password for the SSH host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
[Category("Connection Parameters")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Browsable(true)]
[DisplayName("Password Binding")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<string> PasswordBinding { get; set;}

[RequiredArgument]
[DefaultValue("")]
[Description("Enter DNS name or IP address of the SSH host")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("Host name / IP address")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<String> Hostname { get; set;}

[RequiredArgument]
[DefaultValue("")]
[Description("Enter the SSH port")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("SSH Port")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<int> SSHPort { get; set;}

[RequiredArgument]
[DefaultValue("")]
[Description("Enter the SSH timeout (default 60 seconds)")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("SSH Timeout")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<int> SSHTimeout { get; set;}


/// <summary>
/// Execute checks this first. Any non-null path wins over CertificateContent and over password
/// authentication.
/// </summary>
[Description("Enter the path of the authentication certificate (OpenSSH /  SSH Type). This parameter takes precedence over the Certificate Content parameter")]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("Certificate Path")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.FileBrowserEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<String> Certificate { get; set;}

/// <summary>
/// Used only when Certificate yields null. The text is turned into bytes with Encoding.Default and
/// read by PrivateKeyFile through a MemoryStream.
/// </summary>
[Description("Enter the content of the authentication certificate (OpenSSH / SSH Type) or bind this to a global variable of type binary containing the certificate content. This parameter takes precedence over the Password parameter for the input username")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("Certificate Content")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<String> CertificateContent { get; set;}

/// <summary>
/// A non-null value here overrides Passphrase. The decrypted result is handed to PrivateKeyFile
/// only when it is not the empty string.
/// </summary>
[Description("Bind to a variable containing the encrypted passphrase for the certificate host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
[Category("Connection Parameters")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Browsable(true)]
[DisplayName("Passphrase Binding")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<string> PassphraseBinding { get; set;}

[Description("Enter the passphrase for the selected certificate")]
[Category("Connection Parameters")]
[Browsable(true)]
[DisplayName("Passphrase")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public string Passphrase { get; set;}

/// <summary>
/// Each element becomes one ansible ping and one output pair, in array order, so duplicate names
/// give duplicate pairs. A null element is sent as an empty quoted name but keeps null as its key.
/// </summary>
[RequiredArgument]
[Description("Enter hosts array of strings e.g. new String(){\"host1\", \"host2\"}")]
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Parameters")]
[Browsable(true)]
[DisplayName("Hosts")]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public InArgument<String[]> HostsList { get; set;}

/// <summary>
/// Each value is exactly one of "success", "unreachable" or "not found". The list is set only after
/// every host has been checked and the session is disconnected.
/// </summary>
[RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
[Category("Read-Only Output")]
[Description("Outputs a list of returned ansible command result(ping) for each host with 'success', 'unreachable' and 'not found' as results")]
[Browsable(true)]
[DisplayName("Output")]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
[Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
public OutArgument <List<KeyValuePair<string, string>>>Output { get; set;}
#endregion
#region GetAnsibleConnection

/// <summary>
/// Builds the connection record from the workflow arguments; key material is handled separately in
/// Execute. Decryption runs before the try, so a failing decrypt propagates to Execute's catch. A
/// failure while reading the arguments below returns null instead.
/// </summary>
public AnsibleConnectionCredentials GetAnsibleConnection(NativeActivityContext context)
{
string Pass = "";
if (this.PasswordBinding.Get(context) == null)
{
Pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
}
else
{
Pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
}

try
{
AnsibleConnectionCredentials connection = new AnsibleConnectionCredentials()
{
Host = Hostname.Get(context),
Port = SSHPort.Get(context),
TimedOut = SSHTimeout.Get(context),
Password = Pass,
Username = Username.Get(context),
};
return connection;
}
catch
{
return null;
}
}

#endregion

#region Execute
protected override void Execute(NativeActivityContext context)
{
// Enabled is compared with the string form of YesNo.Yes. With any other value the activity does
// nothing and Output stays unset.
if (this.Enabled == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
{
try
{
//Create connection instance
AnsibleConnectionCredentials connection = GetAnsibleConnection(context);

//Check certificate parameter
PrivateKeyFile keyFile = null;
//Check passphrase for authentication certificate
string CertificatePassphrase = "";
// The passphrase source mirrors the password logic: the binding if it yields a value, otherwise
// the stored Passphrase, both decrypted.
if (this.PassphraseBinding.Get(context) == null)
{
CertificatePassphrase = Decrypt.TripleDES(Passphrase, Globals.GetString(Globals.lsb));
}
else
{
CertificatePassphrase = Decrypt.TripleDES(PassphraseBinding.Get(context), Globals.GetString(Globals.lsb));
}
if (this.Certificate.Get(context) != null)
{
String CertificatePath = this.Certificate.Get(context);
// An empty decrypted passphrase makes PrivateKeyFile read the key as unencrypted.
if (CertificatePassphrase != "")
{
keyFile = new PrivateKeyFile(CertificatePath, CertificatePassphrase);
}
else
{
keyFile = new PrivateKeyFile(CertificatePath);
}
}
else if (CertificateContent.Get(context) != null)
{
String CertificateStringContent = CertificateContent.Get(context);
if (CertificatePassphrase != "")
{
keyFile = new PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(CertificateStringContent)), CertificatePassphrase);
}
else
{
keyFile = new PrivateKeyFile(new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(CertificateStringContent)));
}
}

//create SSH connection 
SshClient ssh = null;
// With no certificate from either source, the session authenticates with the decrypted password.
if (keyFile == null)
{
ssh = new SshClient(connection.Host, connection.Port, connection.Username, connection.Password);
}
else
{
ssh =  new SshClient(connection.Host, connection.Port, connection.Username,  new[] { keyFile });
}
// The timeout is in whole seconds: SSHTimeout 60 gives 00:01:00.
ssh.ConnectionInfo.Timeout = new TimeSpan(0, 0, connection.TimedOut);

// Connect must run before any RunCommand. A connect failure skips the loop and goes to the catch,
// so no partial output is set.
ssh.Connect();
String[] MyHostList = HostsList.Get(context);
List<KeyValuePair<string, string>> hostResult = new List<KeyValuePair<string, string>>();
foreach(string host in MyHostList )
{
// The host name is single-quoted for the remote shell, and each embedded quote becomes '\'' so the
// name stays one argument. For example, o'k is sent as 'o'\''k'.
SshCommand command = ssh.RunCommand("ansible '" + (host ?? "").Replace("'", "'\\''") + "' -m ping");
// Only the command's standard output text is inspected. SUCCESS plus pong counts as success and is
// tested before the unreachable case; anything else, including empty output, becomes not found.
if (command.Result.Contains("SUCCESS") && command.Result.Contains("pong"))
{
KeyValuePair<string, string> keyValPair = new KeyValuePair<string, string>(host, "success");
hostResult.Add(keyValPair);
}
else if (command.Result.Contains("UNREACHABLE!") && command.Result.Contains("=>"))
{
KeyValuePair<string, string> keyValPair = new KeyValuePair<string, string>(host, "unreachable");
hostResult.Add(keyValPair);
}
else
{
KeyValuePair<string, string> keyValPair = new KeyValuePair<string, string>(host, "not found");
hostResult.Add(keyValPair);
}
} 
// Each pair is tracked separately with the host as the key, and this happens before the session is
// disconnected.
if (TrackOutputs == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
{
foreach(KeyValuePair<string, string> hai in hostResult)
{
TrackData(hai.Key, hai.Value, context);
}
}

ssh.Disconnect();

Output.Set(context, hostResult);
}
catch (Exception ex)
{
// The bare message is tracked first. A longer string follows, which adds the inner exception's
// full text when one exists.
TrackData("", "Error: " + ex.Message, context);

string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
{
errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
}
TrackData("", errorString,  context);
// Only with StopOnError set to Yes does the failure escape, as a new Exception carrying
// errorString. Otherwise the activity completes with Output unset.
if (this.StopOnError == RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
{
throw new Exception(errorString);
}
}
}
}
#endregion
}

#endregion
}
