/*
 * Turns a chosen operation name into a Win32Shutdown flag value and invokes that WMI method on the
 * Win32_OperatingSystem instance of a local or remote machine, returning its ReturnValue as text.
 * Execute runs only when Enabled is Yes. It picks and decrypts a password, reads Machine and
 * Username from the workflow context, maps Operation to a flag, calls Restart and writes the
 * result to Output. Restart connects to root\CIMV2 on the target and uses explicit credentials
 * only when both the machine and the password are non-empty. Any failure is tracked as an error
 * message and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System; 
using System.Activities;
using System.ComponentModel;
using System.Management;

namespace RALVIDOR.Flowster.OperatingSystem.Activities 
{ 

[ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
[DisplayName("Server Boot Operations ")]
[CustomDescription("Server Boot Operations locally or remote")]
[ActivityTreePath("Flowster Solutions/Windows Server")]
[ShowInToolbox(true)]
[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.serverBootOperationsDesigner))]
public sealed class serverBootOperations : RALVIDORActivityBase
{
	public serverBootOperations()
	{
		// The default is the Reboot enum name, because Execute compares Operation against these
		// enum names as strings; any other text falls through to the forced-reboot branch.
		Operation = RestartMachineEditor.RestartMachineEnumType.Reboot.ToString();
	}

	#region Arguments   
	
	
        
		/// <summary>
		/// Passed unchanged into ConnectionOptions, and it takes effect only when Restart also
		/// receives a non-empty machine and password.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Username")]
		[Description("The username that has rights on the remote machine. Not required on local machine")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		
		public InArgument<string> Username
		{ get; set; }

	      
        [DefaultValue("")]		
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Machine")]
		[Description("The ip or name of the machine you want to do the operation on")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> Machine
		{ get; set; }
      

		/// <summary>
		/// Design-time value that Execute passes to Decrypt.TripleDES when PasswordBinding
		/// evaluates to null, so it must hold text in the form that call accepts.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Password")]
		[Description("The username password on the remote machine. Not required on local machine")]
		[Browsable(true)]
		[Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public string Password
		{ get; set; }
		
		/// <summary>
		/// When this evaluates to a non-null value it takes precedence over Password and is
		/// decrypted with the same call and key string.
		/// </summary>
		[Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Category("Parameters")]
		[Browsable(true)]
		[DisplayName("Password Binding")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public InArgument<string> PasswordBinding
		{ get; set; }
		

		/// <summary>
		/// A plain string rather than an InArgument, so the operation is fixed at design time and
		/// cannot come from a workflow variable.
		/// </summary>
		[DefaultValue("")]		
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Operation")]
		[Description("Choose the operation you want to be executed on the machine")]
		[Editor(typeof(RestartMachineEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
		[Browsable(true)]
		public string Operation{ get; set; }
	

        /// <summary>
        /// Receives ReturnValue as a string, or an empty string when the query returned no
        /// operating system instance.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
		[Description("Windows code for the operation result")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
		public OutArgument<string> Output
		{ get; set; }


	#endregion	
	
/// <summary>
/// Connects to root\CIMV2 on computername, runs Win32Shutdown with the given flag on the first
/// Win32_OperatingSystem instance and returns its ReturnValue as a string. Flag values follow
/// Win32Shutdown: 0 log off, 1 shutdown, 2 reboot, 8 power off, with 4 added to force, so 2 + 4 = 6
/// is a forced reboot.
/// </summary>
public string Restart(string computername, string username, string password, int flag)
{
    try 
    { 
        String computer = computername;

        ConnectionOptions connOptions = new ConnectionOptions();
        // Win32Shutdown needs the shutdown privilege enabled on the connection, which
        // EnablePrivileges requests.
        connOptions.EnablePrivileges = true;
        connOptions.Username = username;
        connOptions.Password = password;
        // This scope carries no options and so connects as the current process identity. It is
        // replaced by one carrying connOptions only when computer and password are both non-empty,
        // so a username given with an empty password is ignored.
        ManagementScope scope = new ManagementScope("\\\\" + computer + "\\root\\CIMV2");
			if (computer != String.Empty && computer != null && password != String.Empty && password != null)
			{
				scope = new ManagementScope("\\\\" + computer + "\\root\\CIMV2", connOptions);
			}
        // Connecting explicitly makes connection and access failures surface here, before the
        // query runs.
        scope.Connect();

        SelectQuery query = new SelectQuery("Win32_OperatingSystem");
        ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
        

        // The return inside the loop means only the first instance yielded is acted on; an empty
        // result reaches the empty-string return below.
        foreach (ManagementObject os in searcher.Get())
        {
            ManagementBaseObject inParams = os.GetMethodParameters("Win32Shutdown");
            inParams["Flags"] = flag;
            // ReturnValue is the method's status code, where 0 means the request was accepted.
            ManagementBaseObject outParams = os.InvokeMethod("Win32Shutdown", inParams, null);
            return outParams["ReturnValue"].ToString();
        }

        return string.Empty;
    
    } 
    catch (ManagementException err) 
    { 
                
       // Both catch blocks only rethrow, so the exception still reaches Execute's general handler,
       // which formats and tracks it.
       throw err;
    } 
    catch (System.UnauthorizedAccessException unauthorizedErr) 
    { 
        throw unauthorizedErr; 
    } 
    
}


		
	/// <summary>
	/// Operation is matched against the RestartMachineEditor enum names in order, and the branches
	/// differ only in the flag passed to Restart.
	/// </summary>
	protected override void Execute(NativeActivityContext context)
	{
		if (Enabled == YesNoEditor.YesNo.Yes.ToString())		
		{
			try
			{
                string password = "";
                // A null binding means no external encrypted password was supplied, so the
                // design-time Password is used instead. Either source goes through
                // Decrypt.TripleDES with the same key string.
                if (PasswordBinding.Get(context) == null)
                {
                    password = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                }
                else
                {
                    password = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                } 
                String operation = Operation;
				String machine = Machine.Get(context);
				String username = Username.Get(context);
				if (operation == RestartMachineEditor.RestartMachineEnumType.Log_Off.ToString())
				{
					Output.Set(context,Restart(machine, username, password, 0));		
					
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Forced_Log_Off.ToString())
				{
					// 4 is the force bit alone, so Forced_Log_Off sends 0 + 4.
					Output.Set(context,Restart(machine, username, password, 4));		
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Shutdown.ToString())
				{
					Output.Set(context,Restart(machine, username, password, 1));		
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Forced_Shutdown.ToString())
				{
					// Forced shutdown is 1 + 4 = 5.
					Output.Set(context,Restart(machine, username, password, 5));		
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Reboot.ToString())
				{
					Output.Set(context,Restart(machine, username, password, 2));		
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Forced_Reboot.ToString())
				{
					// Forced reboot is 2 + 4 = 6.
					Output.Set(context,Restart(machine, username, password, 6));		
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Power_Off.ToString())
				{
					Output.Set(context,Restart(machine, username, password, 8));		
					
				}
				else if (operation == RestartMachineEditor.RestartMachineEnumType.Forced_Power_Off.ToString())
				{
					// Forced power off is 8 + 4 = 12.
					Output.Set(context,Restart(machine, username, password, 12));		
				}
				else
				{
					// An unrecognised operation name falls back to 6, the forced reboot, rather
					// than raising an error.
					Output.Set(context,Restart(machine, username, password, 6));		
				}
				
				// Tracking happens after Output.Set, so the tracked value is exactly the one
				// written.
				if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{ TrackData("Output", Output.Get(context), context); }
			}
			catch (Exception ex)
			{
				// When present, the inner exception is appended in full through its ToString text.
				string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
				TrackData("", "Error : " + info, context);
				// When StopOnError is not Yes the error is only tracked, the workflow continues,
				// and Output is left unset.
				if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					throw new Exception(info);
				}
			}
		}
	}




}
}
