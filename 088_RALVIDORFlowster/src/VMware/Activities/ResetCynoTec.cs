/*
 * Resets the desktop VMs of a Horizon View pool through a remote PowerShell call and reports
 * success as a boolean. Execute picks and decrypts the password (binding first, then the static
 * value), opens a local runspace and runs Invoke-Command on the server, with a credential only
 * when a user is given. The remote script loads the vm* snap-ins and pipes the pool through
 * Get-DesktopVM into Send-VMReset. Output becomes true when no error records appear and false when
 * any exception is caught. Errors are tracked and rethrown only under StopOnError.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.VMware.Activities
{
	/// <summary>
	/// Flowster Server VMware ResetCynoTec Activity
	/// </summary>
	[ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png"), DisplayName("Reset Virtual Machines"), CustomDescription("Resets the virtual machines for the desktop pool with the given id."), ActivityTreePath("Flowster Solutions/Server virtualization/VMware/Horizon View"), Designer(typeof(ResetCynoTecDesigner)), ShowInToolbox(false)]
	public sealed class ResetCynoTec : RALVIDORActivityBase
	{
		public ResetCynoTec()
        { }

		/// <summary>
		/// Becomes ComputerName for Invoke-Command; the reset pipeline executes on this host.
		/// </summary>
		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Server"), Description("The Name or IP of the View Connections Server host"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> ServerName { get; set; }

		/// <summary>
		/// Bound to $poolId in the script block; every VM that Get-DesktopVM returns for this pool
		/// is reset.
		/// </summary>
		[DefaultValue(""), RequiredArgument, Category("Parameters"), DisplayName("Pool ID"), Description("The id of the desktop pool containing the CynoTec. E.g. 'mypool-1'"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> PoolID { get; set; }

		[Category("Parameters"), DisplayName("User"), Description("Enter the Domain and the Username with rights on the View Connections Server host. E.g. 'DemoDomain\\Username'"), DefaultValue(""), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> User { get; set; }

		/// <summary>
		/// Encrypted design-time password; ignored whenever PasswordBinding has a non-blank value.
		/// </summary>
		[Description("Enter the password for the specified user"), Category("Parameters"), Browsable(true), DisplayName("Password"), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor)), ]
		public string Password { get; set; }

		[Description("Bind to a variable containing the encrypted password for the specified user. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"), Category("Parameters"), Browsable(true), DisplayName("Password Binding"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		public InArgument<string> PasswordBinding { get; set; }

		/// <summary>
		/// True after the reset completes without error records, false in the catch, and unset when
		/// the activity is disabled.
		/// </summary>
		[Category("Read-Only Output"), DisplayName("Output"), Description("Outputs the status of the operation."), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		public OutArgument<bool> Output { get; set; }

		protected override void Execute(NativeActivityContext context)
		{
			if (Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					var server = ServerName.Get(context);
					var poolID = PoolID.Get(context);
					string pwd = "";

					// Selection order: non-blank binding first, then the static Password, else an
					// empty string. The same Globals key decrypts either value.
					if (String.IsNullOrWhiteSpace(PasswordBinding.Get(context)) && !String.IsNullOrWhiteSpace(Password))
						pwd = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));

					else if (!String.IsNullOrWhiteSpace(PasswordBinding.Get(context)))
						pwd = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));

					// Disposed at the end of the using block; it hosts only the Invoke-Command
					// call.
					using (var rs = RunspaceFactory.CreateRunspace(InitialSessionState.CreateDefault()))
					{
						rs.Open();
						var ps = PowerShell.Create();
						ps.Runspace = rs;
						ps.AddCommand("invoke-command");
						ps.AddParameter("ComputerName", server);
						// A credential is built only for a non-blank user; otherwise the call runs
						// as the workflow's identity.
						if (!String.IsNullOrWhiteSpace(User.Get(context)))
						{
							var cred = new PSCredential(User.Get(context), this.ConvertToSecureString(pwd));
							ps.AddParameter("Credential", cred);
						}

						// Each desktop VM from Get-DesktopVM flows into Send-VMReset within the
						// same remote call.
						ScriptBlock sb = ScriptBlock.Create("param($poolId)\nadd-pssnapin vm*;$res= Get-Pool -pool_id $poolId | Get-DesktopVM | Send-VMReset;$res;");
						ps.AddParameter("ScriptBlock", sb);
						ps.AddParameter("ArgumentList", new object[] { poolID });
						// The returned objects are not read; only HadErrors decides the outcome.
						ps.Invoke();
						// The first error record's exception is thrown so the catch reports it and
						// sets Output to false.
						if (ps.HadErrors)
							throw ps.Streams.Error.ReadAll().First().Exception;
						Output.Set(context, true);

					}
					// Tracks "True" only on the success path, since failures jump to the catch.
					if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
					{
						base.TrackData("Output", true.ToString(), context);

					}
				}
				catch (Exception ex)
				{
					// Output is false for any failure, including decryption or runspace errors
					// before the remote call.
					Output.Set(context, false);
					string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
					if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
						msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
					base.TrackData("", "Error : " + msg, context);
					// If StopOnError is not Yes, the error is only logged and the workflow keeps
					// going.
					if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
						throw new Exception(msg);
				}
			}
		}

		/// <summary>
		/// Blank input yields null; otherwise the characters are appended in order to a new
		/// SecureString used for PSCredential.
		/// </summary>
		public SecureString ConvertToSecureString(string Source)
		{
			if (String.IsNullOrWhiteSpace(Source))
				return null;

			SecureString secStr = new SecureString();
			foreach (char c in Source.ToCharArray())
				secStr.AppendChar(c);
			return secStr;
		}
	}
}
