/*
 * Runs the installer's startup. A named mutex keeps a single copy running. The installed engine
 * version is then read and compared with the newest version this installer carries, and setup
 * stops if the installed one is newer. Windows, .NET and engine-version prerequisites are logged,
 * and all failures are gathered into one message shown before the process exits. After that it
 * records whether the machine is in a domain and collects legacy components. Finally it sets
 * frmBackground's static mode flags for maintenance, upgrade or new install before Application.Run
 * constructs that form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.DirectoryServices.ActiveDirectory;
using System.Threading;

namespace BridaVo
{
	static class Program
	{
		/// <summary>
		/// Kept in a static field so the mutex object, and the claim on its name, stays referenced
		/// while the process runs.
		/// </summary>
		private static Mutex mutex;
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			///////////////////////////////////////////////////////////////////////////////
			string lastVersionInFLW = Utils._flowsterStudioProductCodes.Keys.LastOrDefault();
			// "0" means no installed engine and also stays when the registry read below throws;
			// each later version test checks for it first.
			string installedVersion = "0";

			bool createdNew;
			// Requests initial ownership; createdNew is false when another process already holds a
			// mutex of this name, and this copy then returns without showing any form.
			mutex = new Mutex(true, "BridaVo", out createdNew);
			if( !createdNew )
			{
				MessageBox.Show("Another instance of the installer is already running.", "BridaVo");
				return;
			}

			try
			{
				// Get installed version
				installedVersion = Utils.InstalledEngineVersion().Key;
				RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: get installed version", installedVersion);
			}
			catch (Exception ep)
			{
				RenviRio.DebugFlowster.WriteException(ep, "BridaVo.Program.Main: get installed version", "Could not read registry or branch does not exist.");
			}

			// if exists a version higher than the installer, exit
			if( installedVersion != "0" && String.Compare( Utils.NormalizeVersion(lastVersionInFLW, 3), Utils.NormalizeVersion(installedVersion, 3) ) < 0 )
			{
				// String.Compare on the normalized forms gives a result below zero when the
				// carried version sorts before the installed one, which is treated as a newer
				// install.
				MessageBox.Show("A newer version of Flowster Studio is installed. The installer will now exit.", "BridaVo");
				return;
			}
      ///////////////////////////////////////////////////////////////////////////////
      // check prerequisites

      // Windows version
      string prereq_winV = NorreLor.SystemOperations.Prerequisites_WindowsVersion();
      RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "Windows version: " + prereq_winV);

      // .NET version
      string prereq_dotNetV = NorreLor.SystemOperations.Prerequisites_DotNetVersion();
      RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", ".NET version: " + prereq_dotNetV);

      // PowerShell version
      string prereq_powershellV = NorreLor.SystemOperations.Prerequisites_PowershellVersion();
      RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "PowerShell version: " + prereq_powershellV);

      // signal if OS or .NET frameworks are too old
      // Flowster 5 only supports OS 2012 R2 or newer (Windows server 6.2 or Windows client 10)
      // https://learn.microsoft.com/en-us/troubleshoot/windows/win32/operatingsystemversion
      string systemRequirementWarnings = string.Empty;
      // mssgR1 is cleared for a client OS whose version sorts below 10.0 and mssgR2 for a server
      // OS below 6.2; the OS message is added when both are false.
      bool mssgR1 = true;
      bool mssgR2 = true;
      // Expects three semicolon-separated fields with the version second and client or server
      // third, e.g. a second field of 6.1 and third of server sorts below 6.2 and clears mssgR2;
      // any other shape leaves both flags true.
      if( prereq_winV.Contains(";") )
      {
        string[] pWinV = prereq_winV.Split(new char[]{';'});
        if( pWinV.Count() == 3 )
        {
          if( pWinV[2].ToLower() == "client" && String.Compare( pWinV[1], "10.0", true) < 0 )
          {
            mssgR1 = false;
          }
          if( pWinV[2].ToLower() == "server" && String.Compare( pWinV[1], "6.2", true) < 0 )
          {
            mssgR2 = false;
          }
        }
      }
      else
      {
        RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "failed to verifiy Windows version based on retrieved data. allowing installation to continue.");
      }
      if( !mssgR1 && !mssgR2 )
      {
        // Each failed check appends its text after a blank line, so several failures appear
        // together in one dialog.
        if( String.IsNullOrEmpty(systemRequirementWarnings) ) systemRequirementWarnings += "Flowster Studio supports operating systems starting from Windows Server version 2012 R2 or Windows Client version 10.";
        else systemRequirementWarnings += Environment.NewLine + Environment.NewLine + "Flowster Studio supports operating systems starting from Windows Server version 2012 R2 or Windows Client version 10.";
        RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "Flowster Studio supports operating systems starting from Windows Server version 2012 R2 or Windows Client version 10.");  
      }

      // Flowster 5.1 only supports .NET framework 4.7.2 or newer
      // https://learn.microsoft.com/en-us/dotnet/framework/migration-guide/versions-and-dependencies
      if( String.Compare( prereq_dotNetV, "461808", true) < 0 )
      {
        // The .NET value is compared with 461808 as a case-insensitive string, so 460805 sorts
        // lower and adds this warning, as does an empty value.
        if( String.IsNullOrEmpty(systemRequirementWarnings) ) systemRequirementWarnings += "The lowest .NET Framework version required to install and run Flowster Studio is 4.7.2. Please revise before continuing.";
        else systemRequirementWarnings += Environment.NewLine + Environment.NewLine + "The lowest .NET Framework version required to install and run Flowster Studio is 4.7.2. Please revise before continuing.";
        RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "The lowest .NET Framework version required to install and run Flowster Studio is 4.7.2. Please revise before continuing.");
      }

      // Flowster only upgrades versions 4.8.47 and up
      if( installedVersion != "0" && String.Compare( installedVersion, "4.8.47", true) < 0 )
      {
        // An installed version below 4.8.47 blocks setup only when the helper reports a legacy
        // main engine.
        if( NorreLor.SystemOperations.Prerequisites_isLegacyMainEngine() )
        {
          if( String.IsNullOrEmpty(systemRequirementWarnings) ) systemRequirementWarnings += "Flowster Studio 5.2 only upgrades Flowster Studio Main engines versioned 4.8.47 and up. Currently installed main engine is version " + installedVersion + ". Please upgrade to version 4.8.47 (minimum) before continuing.";
          else systemRequirementWarnings += Environment.NewLine + Environment.NewLine + "Flowster Studio 5.1 only upgrades Flowster Studio Main engines versioned 4.8.47 and up. Currently installed main engine is version " + installedVersion + ". Please upgrade to version 4.8.47 (minimum) before continuing.";
          RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: Prerequisites", "Flowster Studio 5.1 only upgrades Flowster Studio Main engines versioned 4.8.47 and up. Currently installed main engine is version " + installedVersion + ". Please upgrade to version 4.8.47 (minimum) before continuing.");
        }
      }

      // signals if any incompatibility was found
      if( !String.IsNullOrEmpty(systemRequirementWarnings) )
			{
				// Environment.Exit ends the process after the dialog, so the domain and mode logic
				// below never runs.
				systemRequirementWarnings += Environment.NewLine + Environment.NewLine + "The current setup will now exit.";
        MessageBox.Show(systemRequirementWarnings, "BridaVo");
        Environment.Exit(0);
			}
      ///////////////////////////////////////////////////////////////////////////////

      string localMachine_domain = string.Empty;
      try
      {
        // GetComputerDomain throws when the machine is not joined to a domain, and the catch turns
        // that into _isMachineInDomain = false.
        localMachine_domain = Domain.GetComputerDomain().Name;
        RenviRio.DebugFlowster.WriteInfo("BridaVo.Program.Main: isMachineInDomain", "local machine domain name: " + localMachine_domain);
      }
      catch (Exception ep)
      {
        RenviRio.DebugFlowster.WriteException(ep, "BridaVo.Program.Main: isMachineInDomain", "the local machine is not part of a domain");
        frmBackground._isMachineInDomain = false;
      }

      // Starts empty so the Count test in the upgrade branch still has a value when the read below
      // throws.
      Dictionary<string, string> installedLegacyCollection = new Dictionary <string, string>();
      try
      {
        // Get installed special packages
        installedLegacyCollection = Utils.InstalledLegacyComponents();
        if( installedLegacyCollection != null )
        {
            RenviRio.DebugFlowster.WriteInfo("program.cs.main", "installed legacy components count: " + installedLegacyCollection.Count.ToString());
            RenviRio.DebugFlowster.WriteInfo("program.cs.main", "installed legacy components: " + String.Join(", ", installedLegacyCollection.Values.ToArray()));
        }
      }
      catch (Exception ep)
      {
        RenviRio.DebugFlowster.WriteException(ep, "BridaVo.Program.Main: get installed legacy components", "Could not read registry or branch does not exist.");
      }

      // if args equals "-m" then Program should run in maintenance mode
      if( (args.Length > 0 && args[0].ToLower().Equals("-m")) || ( installedVersion != "0" && String.Compare( Utils.NormalizeVersion(lastVersionInFLW, 3), Utils.NormalizeVersion(installedVersion, 3) ) == 0 ) )
      {
        // Tested first, so a -m first argument, matched case-insensitively, wins even where
        // upgrade would apply; an installed version equal to the carried one after normalization
        // also lands here.
        RenviRio.DebugFlowster.WriteInfo("program.cs.main", "entered maintenance mode");
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        frmBackground._maintenanceMode = true;
        frmBackground._uninstallCondition = false;
        frmBackground._upgradeCondition = false;
        Application.Run(new frmBackground());
      }
      else if( (args.Length > 0 && args[0].ToLower().Equals("-upg")) || ( installedVersion != "0" && String.Compare( Utils.NormalizeVersion(lastVersionInFLW, 3), Utils.NormalizeVersion(installedVersion, 3) ) == 1 ) || installedLegacyCollection.Count > 0 )
      {
        // Chosen by -upg, by a comparison result of 1 between carried and installed versions, or
        // by any installed legacy component even when no engine version was found.
        RenviRio.DebugFlowster.WriteInfo("program.cs.main", "entered upgrade mode");
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        frmBackground._maintenanceMode = false;
        frmBackground._uninstallCondition = false;
        frmBackground._upgradeCondition = true;

				// 5.1 and 5.2 warns if upgrading from a version lower than 5.0
				if( installedVersion != "0" && String.Compare( Utils.NormalizeVersion(Utils._installedEngineVersion.Key, 2), "5.0") < 0 )
				{
					// The installed engine version held in Utils, normalized to two parts and
					// sorting below 5.0, brings up this OK/Cancel prompt only for a legacy main
					// engine; Cancel exits before the form is created.
					if( NorreLor.SystemOperations.Prerequisites_isLegacyMainEngine() )
					{
						DialogResult dresult = MessageBox.Show("The installer has detected that a Flowster Studio Engine versioned lower than 5.0 that will be upgraded. If the Flowster environment contains persisted workflows, like approval requests, the persistence info/status will be lost. Please select OK to continue with the installation or Cancel to abort.", "BridaVo", MessageBoxButtons.OKCancel);
						if( dresult == System.Windows.Forms.DialogResult.Cancel ) System.Environment.Exit(0);
					}
				}

        Application.Run(new frmBackground());
      }
      else
      {
        // Reached with no mode argument, no legacy components, and either no installed engine or a
        // comparison result other than 0 or 1.
        RenviRio.DebugFlowster.WriteInfo("program.cs.main", "entered new install mode");
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        frmBackground._maintenanceMode = false;
        frmBackground._uninstallCondition = false;
        frmBackground._upgradeCondition = false;
        Application.Run(new frmBackground());
      }
    }
	}
}
