/*
 * Starts, stops or restarts a Windows service through ServiceController, locally or on a named
 * computer, optionally under impersonated credentials. When RemoteUsername is filled in, Execute
 * first decrypts a password and calls impersonationStart. It then stores a ServiceController in
 * the service field, which StartService, StopService and RestartService all read, so that field
 * must be assigned before any of them runs. The chosen helper's bool result goes to Output.
 * impersonationStop is called on both the success and the error path, and errors are rethrown only
 * when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System; 
using System.Activities;
using System.ComponentModel;
using System.ServiceProcess;
using System.Management.Automation;


namespace RALVIDOR.Flowster.OperatingSystem.Activities 
{ 

[ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
[DisplayName("Windows Service Tasks")]
[CustomDescription("Starts stops or restarts a windows service locally or remote")]
[ActivityTreePath("Flowster Solutions/Windows Server")]
[ShowInToolbox(true)]
[Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.windowsServiceTasksDesigner))]
public sealed class windowsServiceTasks : RALVIDORActivityBase
{
    
	/// <summary>
	/// Total wait in milliseconds for the stop phase of a restart. RestartService polls in 100
	/// steps of RestartTimeout / 100 = 100 ms each.
	/// </summary>
	private const int RestartTimeout = 10000; // 10 seconds
    /// <summary>
    /// Replaced by Execute on each run and shared with the three service helpers.
    /// </summary>
    System.ServiceProcess.ServiceController service;   
    /// <summary>
    /// Filled by impersonationStart with fixed enum names, which are then parsed back to integers
    /// for the logon call.
    /// </summary>
    string logonType;
    string logonTypeProvider;
    /// <summary>
    /// Holds the object created by impersonationStart so that impersonationStop can end the
    /// impersonation; it stays null while no run has supplied a RemoteUsername.
    /// </summary>
    RALVIDOR.Flowster.Common.Utils.Impersonation impers;

	public windowsServiceTasks()
	{
		// The default is the Start enum name, because Execute compares the evaluated Operation
		// against the literals "Start", "Stop" and "Restart".
		Operation = StartStopServiceActionEditor.ServiceActionType.Start.ToString();
	}

	#region Arguments

		/// <summary>
		/// Passed to the ServiceController constructor, which accepts either a service name or a
		/// display name such as the example shown.
		/// </summary>
		[DefaultValue("")]		
        [RequiredArgument]
        [Category("Parameters")]        
        [DisplayName("Service name")]
		[Description("The service name. For example : 'Flowster Email trigger' ")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> ServiceName
		{ get; set; }	
		
		/// <summary>
		/// Null or empty means the local machine; any other value is passed as the machine name.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]        
        [DisplayName("Computer name")]
		[Description("Enter computer name or IP. For example '10.10.10.10'")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> ComputerName
		{ get; set; }
		
        
		/// <summary>
		/// Evaluated at run time. A value other than the three literals runs no helper and leaves
		/// Output false.
		/// </summary>
		[DefaultValue("")]		
        [RequiredArgument]
        [Category("Parameters")]        
        [DisplayName("Operation")]
		[Description("Choose the operation you want to be executed on the windows service")]
		[Editor(typeof(StartStopServiceActionEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
		[ShowDropDown(true)]
		[Browsable(true)]
		public InArgument<string> Operation{ get; set; }

     		
		/// <summary>
		/// Must contain a backslash between domain and user. Without one, impersonationStart
		/// returns false and Execute throws "Invalid credentials".
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Remote Full Username")]
		[Description("The domain and username that has rights on the remote machine. Not required on local machine. E.g. 'DemoDomain\\demo_user'")]
		[Browsable(true)]
		[ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> RemoteUsername
		{ get; set; }	
		
         		
		/// <summary>
		/// Decrypted by Execute when RemotePasswordBinding is blank.
		/// </summary>
		[DefaultValue("")]		
        [Category("Parameters")]
        [DisplayName("Remote Password")]
		[Description("The username password on the remote machine. Not required on local machine")]
		[Browsable(true)]
		[Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public string RemotePassword
		{ get; set; }
		
		/// <summary>
		/// Used instead of RemotePassword only when RemotePassword is blank.
		/// </summary>
		[Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
		[Category("Parameters")]
		[Browsable(true)]
		[DisplayName("Remote Password Binding")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public InArgument<string> RemotePasswordBinding
		{ get; set; }

        /// <summary>
        /// True when the chosen helper issued its start or stop request. Apart from the stop phase
        /// of a restart, nothing waits for the service to reach its final state.
        /// </summary>
        [Category("Read-Only Output")]
		[DisplayName("Output status")] 
		[Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
		[ShowDropDown(true)]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]		
		public OutArgument<bool> Output
		{ get; set;}



	#endregion
	
    /// <summary>
    /// Refreshes first so Status reflects the current state. Only a Stopped service is started, and
    /// any other status, including pending or paused, is tracked as already started and returns
    /// false. Exceptions are tracked and also return false, so the result alone cannot tell a
    /// failure from a no-op.
    /// </summary>
    public bool StartService(NativeActivityContext context)
    {
        try
        {
            service.Refresh();
            if (service.Status == ServiceControllerStatus.Stopped)
            {
                service.Start();
                return true;
            }
            else
            {
                 TrackData("", string.Format("{0} --> already started", service.DisplayName), context);
            }
        }
        catch (Exception ex)
        {
            TrackData("", "Error Starting Service: " + ex.Message + " | " + ex.InnerException, context);
        }
        return false;
    }

    /// <summary>
    /// Mirrors StartService: only a Running service is stopped. Any other status is tracked as
    /// already stopped, and exceptions are tracked and return false.
    /// </summary>
    public bool StopService(NativeActivityContext context)
    {
        try
        {
            service.Refresh();
            if (service.Status == ServiceControllerStatus.Running)
            {
                service.Stop();
                return true;
            }
            else
            {
                TrackData("", string.Format("{0} --> already stopped", service.DisplayName), context);
            }
        }
        catch (Exception ex)
        {
            TrackData("", "Error Stopping Service: " + ex.Message + " | " + ex.InnerException , context);
        }
        return false;
    }

    /// <summary>
    /// Any status other than Stopped triggers a stop, then a poll until the service is Stopped,
    /// then a start. A service that is already stopped is simply started and counts as success.
    /// </summary>
    public bool RestartService(NativeActivityContext context)
    {
        try
        {
            service.Refresh();
            if (service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                service.Stop();

                int restartTimeout = 0;
                // With RestartTimeout at 10000, each pass sleeps 100 ms. If the 100th pass still
                // has not seen Stopped, the method gives up after about 10 seconds and returns
                // false without calling Start.
                while (service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    // Refresh makes Status be re-read on each pass; without it the loop would keep
                    // seeing the value read before the stop.
                    service.Refresh();
                    System.Threading.Thread.Sleep(RestartTimeout / 100);
                    restartTimeout++;

                    if (restartTimeout >= 100)
                    {
                        TrackData("", "Restart Stop Timeout Exceeded", context);
                        return false;
                    }
                }
                // Start only issues the request and returns without waiting for Running.
                service.Start();
                return true;
            }
            else
            {
                service.Start();
                TrackData("", string.Format("{0} --> was stopped, service has been started", service.DisplayName), context);
                return true;
            }
        }
        catch (Exception ex)
        {
            TrackData("", "Error Restarting Service: " + ex.Message + " | " + ex.InnerException, context);
            return false;
        }
        
    }

    protected override void Execute(NativeActivityContext context)
	{
		if (Enabled == YesNoEditor.YesNo.Yes.ToString())		
		{
			try
			{
                bool status = false;

                String computername = ComputerName.Get(context); 
                String servicename = ServiceName.Get(context);
                // Impersonation is used only when RemoteUsername has non-whitespace text;
                // otherwise the service is reached under the process's own identity.
                if(!string.IsNullOrWhiteSpace(RemoteUsername.Get(context)))
                {
                    string password = "";
                    // A blank binding falls back to RemotePassword, and the binding is used when
                    // RemotePassword is blank. When both have text, neither branch runs and the
                    // empty password is what impersonationStart receives.
                    if (string.IsNullOrWhiteSpace(RemotePasswordBinding.Get(context)))
                    {
                        password = Decrypt.TripleDES(RemotePassword, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }
                    else if (string.IsNullOrWhiteSpace(RemotePassword))
                    {
                        password = Decrypt.TripleDES(RemotePasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    }


                    // Impersonation begins before the ServiceController is created, so the service
                    // calls run under the impersonated identity.
                    if (!impersonationStart(RemoteUsername.Get(context), password))
                    {
                        throw new Exception("Invalid credentials");
                    }
                    //RUN IMPERSONATION START
                }


                // A null or empty computer name uses the single-argument constructor, which
                // targets the local machine.
                if (!string.IsNullOrEmpty(computername))
                {
                    service = new ServiceController(servicename, computername);
                }
                else
                {
                    service = new ServiceController(servicename);
                }

                String operation = Operation.Get(context);

                // The three literals are compared exactly and case-sensitively, so any other text
                // leaves status false.
                if (operation == "Start") { status = StartService(context);}
                else if (operation == "Stop") { status = StopService(context);}
                else if (operation == "Restart") { status = RestartService(context);}

				Output.Set(context, status);
				if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
				{TrackData("Output", status.ToString(), context); }
                // RUN IMPERSONATION STOP
                impersonationStop();
				
			}
			catch (Exception ex)
			{
                //RUN IMPERSONATION STOP
                impersonationStop();
				// impersonationStop has already run above, so the error is formatted and tracked
				// after reverting to the original identity.
				string info = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    info = info + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }
                TrackData("", "Error : " + info, context);
				// When StopOnError is not Yes the error is only tracked, and Output keeps whatever
				// value it had.
				if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
				{
					throw new Exception(info);
				}
			}
		}
	}

    /// <summary>
    /// Splits username at the first backslash, so "DemoDomain\demo_user" gives domainname
    /// "DemoDomain" and membername "demo_user". With no backslash, IndexOf returns -1, the domain
    /// Substring call throws, and the catch returns false. Logon type and provider are fixed to
    /// INTERACTIVE and DEFAULT, and their enum names are parsed back to integers for impers.start,
    /// whose result is returned.
    /// </summary>
    public bool impersonationStart(string username, string password)
    {
        try
        {
            string membername = username.Substring(username.IndexOf(@"\") + 1);
            string domainname = username.Substring(0, username.IndexOf(@"\"));

            logonType = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
            logonTypeProvider = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();


            impers = new RALVIDOR.Flowster.Common.Utils.Impersonation();
            int intLogonType = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonTypeEditor.ADLogonType), logonType);
            int intLogonProvider = (int)Enum.Parse(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ADLogonProviderEditor.ADLogonProvider), logonTypeProvider);

            return impers.start(membername, domainname, password, intLogonType, intLogonProvider, impers.accessToken);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the result of impers.stop, or false when no impersonation object exists or stop
    /// throws. Exceptions are swallowed so that Execute's catch block can call it without replacing
    /// the original error.
    /// </summary>
    public bool impersonationStop()
    {
        try
        {
            if (impers != null)
            {
                return impers.stop();
            }
        }
        catch { }
        return false;
    }
    }
}
