/*
 * Creates a Citrix machine catalog whose machines are deployed through Provisioning Services and
 * registers every device of a chosen PVS collection in it, as one workflow activity. Execute
 * checks the PVS inputs and reopens or reuses the XenDesktop connection. It then builds one long
 * PowerShell script in which each step relies on variables set by earlier ones: $pcat, $devCol,
 * $chosenCon, $brokerHypCon, $devices and $allVMIDs. The script runs in a single RunScript call,
 * and the outcome reaches the workflow through OutputResult and tracking records.
 */
namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
	using Globals = RALVIDOR.Globals;
	using HelperXenapp = RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.HelperXenapp;

	using System;

	using RALVIDOR.Helpers.Cryptography;
	using System.Activities;
	using System.Activities.Tracking;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using System.Text;

	using RALVIDOR.Flowster.Common.ActivityLibrary;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
	using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
	using System.Activities.Presentation.PropertyEditing;

	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
	using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
	#region CreatePVSVirtualMachineCatalog

	[System.ComponentModel.DisplayName("Create PVS Machine Catalog")]
	[Designer(typeof(CreateMachineCatalogDesigner))]
	[ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
	[CustomDescription("Creates a new machine catalog that is power managed (virtual machine) and has its machines deployed using PVS")]
	[ShowInToolbox(true)]
	[ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
	public sealed class CreatePVSVirtualMachineCatalog : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
	{
		/// <summary>
		/// Defaults MachineOS to the exact string Execute compares against, so a new activity takes
		/// the multi-session server branch until the designer changes it.
		/// </summary>
		public CreatePVSVirtualMachineCatalog()
		{
			this.MachineOS = "Windows Server OS";
		}
		/// <summary>
		/// The value is handed to HelperXenapp.CheckPersistanceConnection, and the Server field of
		/// the connection it returns supplies the -AdminAddress for every broker command.
		/// </summary>
		[DisplayName("Connection")]
		[Category("Parameters")]
		[Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<object> connection
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Description")]
		[Category("Parameters")]
		[Description("Specify a description for the new catalog")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public InArgument<string> Description
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Catalog Name")]
		[Category("Parameters")]
		[Description("Specify the new catalog name")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> CatalogName
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Pvs Address")]
		[Category("Parameters")]
		[Description("Specify the Provisioning Services server address")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> PvsAddress
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Pvs Domain")]
		[Category("Parameters")]
		[Description("Specifies the Active Directory domain of the Provisioning Services server ")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> PvsDomain
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Device Collection")]
		[Category("Parameters")]
		[Description("Specify the Collection containing the Devices to be added to the new Machine Catalog")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> DeviceCollection
		{
			get;
			set;
		}
		/// <summary>
		/// A plain design-time string, not an InArgument, so it cannot come from a workflow
		/// variable. Only the exact text "Windows Server OS" selects the MultiSession catalog, and
		/// any other value gives a SingleSession catalog.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("Operating System")]
		[Category("Parameters")]
		[Description("Specify the operating system for the Machine Catalog")]
		[Editor(typeof(CitrixMachineCatalogOSTypeEditor), typeof(PropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public string MachineOS
		{
			get;
			set;
		}
		[DefaultValue("")]
		[DisplayName("Hosting Name")]
		[Category("Parameters")]
		[Description("Specify the name of the Hosting configured in citrix studio from which to retrieve the vm machine")]
		[Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
		[RequiredArgument]
		[ShowDropDown(true)]
		public InArgument<string> HostingName
		{
			get;
			set;
		}
		/// <summary>
		/// Read only in the non-server branch: "Random" is passed through as is, and any other
		/// value, empty included, becomes the allocation type 'Permanent'.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("Desktop Experience")]
		[Category("Parameters")]
		[Description("Specify the desktop experience that the users will have. This option is available only for Desktop OS deployed machines with another service or technology.\r\n- 'Random' : users will connect to a new random desktop each time they log on\r\n- 'Static' : users will connect to the same static desktop each time they log on\r\nIf left empty, the default value 'Static' will be set")]
		[Editor(typeof(CitrixDesktopExperienceEditor), typeof(PropertyValueEditor))]
		[ShowDropDown(true)]
		public string DesktopExperience
		{
			get;
			set;
		}
		/// <summary>
		/// Set to true only after RunScript returns without error, and to false in the outer catch.
		/// </summary>
		[DefaultValue("")]
		[DisplayName("Output Result")]
		[Category("Read-Only Output")]
		[Description("Outputs whether the operation succeeded or not")]
		[Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
		[ShowDropDown(true)]
		public OutArgument<bool> OutputResult
		{
			get;
			set;
		}

		/// <summary>
		/// Emits a custom tracking record named "*" holding one entry. Every call in this class
		/// passes an empty title.
		/// </summary>
		private void TrackData(string title, string data, NativeActivityContext context)
		{
			CustomTrackingRecord customTrackingRecord = new CustomTrackingRecord("*");
			customTrackingRecord.Data.Add(title, data);
			context.Track(customTrackingRecord);
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside a PowerShell single-quoted literal,
		/// for example O'Brien becomes O''Brien. Null is returned unchanged.
		/// </summary>
		private static string EscapeQuotes(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		protected override void Execute(NativeActivityContext context)
		{
			// When the activity is disabled nothing runs and OutputResult is left unset.
			if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
			{
				try
				{
					// These checks throw before any connection is made, so their messages reach
					// the outer catch without the PowerShell prefix.
					if (string.IsNullOrWhiteSpace(PvsAddress.Get(context)))
					{
						throw new Exception("Please give a valid PVS Address");
					}
					if (string.IsNullOrWhiteSpace(PvsDomain.Get(context)))
					{
						throw new Exception("Please give a valid PVS Domain");
					}
					DesktopVirtualizationConnection desktopVirtualizationConnection = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
					try
					{
						string text = "";
						// The server address is stored encrypted. It is decrypted here once and
						// reused in every -AdminAddress argument below.
						string text2 = EscapeQuotes(Decrypt.TripleDES(desktopVirtualizationConnection.Server, Globals.GetString(Globals.lsb)));
						// With an empty or whitespace description the whole -Description flag is
						// left out rather than passed empty.
						string str = (string.IsNullOrWhiteSpace(Description.Get(context)) ? "" : string.Format(" -Description '{0}' ", EscapeQuotes(Description.Get(context))));
						string str2 = string.Format(" -PvsAddress '{0}' ", EscapeQuotes(PvsAddress.Get(context)));
						string str3 = string.Format(" -PvsDomain '{0}' ", EscapeQuotes(PvsDomain.Get(context)));
						// Both branches assign the new catalog to $pcat, whose Uid the device loop
						// at the end of the script needs.
						if (MachineOS == "Windows Server OS")
						{
							text += string.Format(" $pcat=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType 'Random' {1} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{2}' -PersistUserChanges 'Discard' -ProvisioningType 'PVS' {3} {4} -SessionSupport 'MultiSession'  ; ", new object[]
							{
								text2,
								str,
								EscapeQuotes(CatalogName.Get(context)),
								str2,
								str3
							});
						}
						else
						{
							string str4 = (DesktopExperience == "Random") ? "Random" : "Permanent";
							text += string.Format(" $pcat=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType '{1}' {2} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{3}' -PersistUserChanges 'OnPvd' -ProvisioningType 'PVS' {4} {5} -SessionSupport 'SingleSession'  ; ", new object[]
							{
								text2,
								str4,
								str,
								EscapeQuotes(CatalogName.Get(context)),
								str2,
								str3
							});
						}
						// From here the script loads the PVS snap-ins and connects to the PVS
						// server, so the PVS cmdlets after this point work.
						text += " Add-PSSnapin pvs* ; ";
						text += string.Format(" Set-PvsConnection  -domain '{0}' -port 54321 -server '{1}';", EscapeQuotes(PvsDomain.Get(context)), EscapeQuotes(PvsAddress.Get(context)));
						// If no collection name matches, $devCol is null and the later device
						// lookup receives no collection id.
						text = text + " $devCol= Get-SimplePvsCollection | Where-Object { $_.CollectionName -eq '" + EscapeQuotes(DeviceCollection.Get(context)) + "'}; ";
						// The hosting name is matched against the hypervisor connections under
						// XDHyp:, and the matching connection's Uid is then used to find the
						// broker's hypervisor connection.
						text += " $HypCons=Get-ChildItem  -LiteralPath @('XDHyp:\\Connections') ;";
						text = text + "$chosenCon = $HypCons | Where-Object { $_.HypervisorConnectionName -eq '" + EscapeQuotes(HostingName.Get(context)) + "'} ;";
						text += string.Format(" $brokerHypCon=Get-BrokerHypervisorConnection  -AdminAddress '{0}' -HypHypervisorConnectionUid $chosenCon.HypervisorConnectionUid ;", text2);
						text += " $devices=Get-SimplePvsDevice -collectionId $devCol.CollectionId ;  ";
						// Gathers VM MAC addresses from every hypervisor connection, not just the
						// chosen one, so a device is matched by MAC across all of them.
						text = text + " $allVMIDs= Get-ChildItem  -AdminAddress '" + text2 + "' -LiteralPath @('XDHyp:\\Connections') | ForEach-Object { Get-HypVMMacAddress  -AdminAddress '" + text2 + "' -LiteralPath $_.PSPath  } ; ";
						// For each PVS device the AD account supplies the machine SID. Its MAC is
						// rewritten to the hypervisor form, e.g. 00-15-5D-01-02-03 becomes
						// 00:15:5D:01:02:03, so the first VM with that MAC is found, and the
						// machine is then added to $pcat.
						text = text + " $devices | ForEach-Object { $pvsADAcc= Get-SimplePvsADAccount  -domain '" + EscapeQuotes(PvsDomain.Get(context)) + "' -name $_.DeviceName;  $currentMac= $_.DeviceMac; $currentVMID= $allVMIDs | Where-Object {$_.MacAddress -eq  $currentMac.Replace('-',':') } | Select-Object { $_.VMId } -First 1 ; New-BrokerMachine  -AdminAddress '" + text2 + "' -CatalogUid $pcat.Uid -HostedMachineId $currentVMID -HypervisorConnectionUid $brokerHypCon.Uid -MachineName $pvsADAcc.Sid }";
						// The whole script runs in one invocation, so any failure surfaces as a
						// single exception caught just below.
						desktopVirtualizationConnection.RunScript(text, true);
						OutputResult.Set(context, true);
						if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
						{
							TrackData("", "The new catalog has been created", context);
						}
						// Reached only after the script and the optional tracking have succeeded.
						HelperXenapp.CloseConnection(connection.Get(context), desktopVirtualizationConnection);
					}
					catch (Exception ex2)
					{
						// The failure is tracked here and rethrown with a prefix. The outer catch
						// then tracks it again, wrapped as An error has occurred. The error is "
						// Powershell invoke error: ...".
						TrackData("", " Powershell invoke error: " + ex2.Message, context);
						throw new Exception(" Powershell invoke error: " + ex2.Message);
					}
				}
				catch (Exception ex3)
				{
					OutputResult.Set(context, false);
					string text3 = "An error has occurred. The error is \"" + ex3.Message.ToString() + "\"";
					// Inner exception details are appended only when one exists and its text is
					// not empty.
					if (ex3.InnerException != null && ex3.InnerException.ToString().Length > 0)
					{
						text3 = text3 + "\nAdditional error info: \"" + ex3.InnerException.ToString() + "\"";
					}
					TrackData("", text3, context);
					// With StopOnError off, the failure is recorded only through OutputResult and
					// the tracking record, and the workflow continues.
					if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
					{
						throw new Exception(text3);
					}
				}
			}
		}
	}
	#endregion
}
