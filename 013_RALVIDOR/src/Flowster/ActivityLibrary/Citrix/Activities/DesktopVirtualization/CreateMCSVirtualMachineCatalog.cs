/*
 * Builds one PowerShell script that creates a Citrix MCS machine catalog from start to finish,
 * then runs it over an existing XenDesktop connection as a workflow activity step. Execute reads
 * the designer properties and workflow arguments and escapes each value with Escape. It then
 * appends statements in a fixed order: broker catalog, identity pool, catalog metadata, VM
 * snapshot, provisioning scheme, and finally one AD account, one VM and one broker machine. Later
 * statements use PowerShell variables such as $catalog, $identityPool, $hypVMSnapshot, $prov and
 * $newAcc that earlier statements set, so the order of the appends matters. Results and errors are
 * reported through OutputResult and TrackData.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System.ComponentModel;
using System.Management.Automation;
using System.Linq;
using System.Activities.Tracking;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
  /// <summary>
  /// The plain string properties (AllowUnicode, CleanOnBoot, UsePersonalVDiskStorage,
  /// DesktopExperience, MachineOS) are fixed at design time by their editors. The InArgument
  /// properties are evaluated on each run through the context.
  /// </summary>
  [CustomDescription("Creates a new machine catalog that is power managed (virtual machine) and has its machines deployed using Citrix Machine Creation Services (MCS)"), ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x"), Designer(typeof(CreateMachineCatalogDesigner)), ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png"), DisplayName("Create MCS Machine Catalog"), ShowInToolbox(true)]
  public sealed  class CreateMCSVirtualMachineCatalog : RALVIDORActivityBase
  {
      /// <summary>
      /// Sets the design-time defaults. NamingSchemeType is an InArgument, so the string "Numeric"
      /// becomes a literal argument through InArgument's implicit conversion. The toggles are
      /// stored as the enum names "True" or "False", which Execute compares against.
      /// </summary>
      public CreateMCSVirtualMachineCatalog()
      {
          AllowUnicode = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
          NamingSchemeType = "Numeric";
          CleanOnBoot = TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString();
          UsePersonalVDiskStorage = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
          // This is the exact string Execute tests to choose the multi-session branch; any other
          // value takes the single-session branch.
          MachineOS = "Windows Server OS";
      }

      /// <summary>
      /// Typed as Object. Execute passes it to HelperXenapp.CheckPersistanceConnection to get a
      /// DesktopVirtualizationConnection, and later passes it to CloseConnection together with that
      /// connection.
      /// </summary>
      [Category("Parameters"), DisplayName("Connection"), Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
      public InArgument<Object> connection { get; set; }

      [Category("Parameters"), DisplayName("Description"), Description("Specify a description for the new catalog"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> Description { get; set; }

      [Category("Parameters"), DisplayName("Catalog Name"), Description("Specify the new catalog name"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public InArgument<string> CatalogName { get; set; }

      [Category("IdentityPool"), DisplayName("OU"), Description("Specify the OU that computer accounts will be created into if this is not specified, then accounts will be created into the default account container specified by AD. This is the 'Computers' container for Out of the box installations of AD. The OU must be a valid AD container and of the domain specified for the pool. E.g. 'OU=Computers,OU=__DEV-Testing,DC=DemoDomain,DC=intern'"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> OU { get; set; }

      [Category("IdentityPool"), DisplayName("Domain"), Description("Specify the AD domain name for the pool. This must be specified in the form Domain\\account or account@domain. E.g. 'DemoDomain.intern'"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> Domain { get; set; }

      [Category("IdentityPool"), DisplayName("Naming Scheme"), Description("Specify the template name for AD accounts created in the identity pool. The scheme can consist of fixed characters and a variable part defined by '#' characters. There can only be one variable region defined. The number of '#' characters defines the minimum length of the variable region. For example, a naming scheme of H#### could create accounts called H0001, H0002 (for a numeric scheme type) or HAAAA, HAAAB (for an alphabetic type). It is recommended that a naming scheme is defined that will not clash with accounts that already exist in AD, otherwise account creation will fail to create accounts should a clash occur"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public InArgument<string> NamingScheme { get; set; }

      [Category("IdentityPool"), DisplayName("Naming Scheme Type"), Description("Specify the type of the naming scheme. This can be Numeric or Alphabetic. This defines the format of the variable part of the AD account names that will be created"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> NamingSchemeType { get; set; }

      /// <summary>
      /// Execute compares this only against "False": any other text, including an empty string,
      /// adds the -AllowUnicode switch.
      /// </summary>
      [Category("IdentityPool"), DisplayName("AllowUnicode"), Description("Allow the naming scheme to have characters other than alphanumeric characters"), ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor)), DefaultValue("")]
      public string AllowUnicode { get; set; }

      [Category("Snapshot"), DisplayName("Literal Path"), Description("Specifies the path within a hosting unit provider to the virtual machine item for which to create a new snapshot. The path specified must be in one of the following formats:\r\n<drive>:\\Connections\\<Connection Name>\\<Item Path of VM object>\r\nor <drive>:\\Connections\\{<connection Uid>\\<Item Path of VM object>}\r\nor <drive>:\\HostingUnits\\<HostingUnit Name>\\<Item Path of VM object>\r\nor <drive>:\\HostingUnits\\{<hostingUnit Uid>\\<Item Path of VM object>} \r\nE.g. 'XDHyp:\\HostingUnits\\KIVBF\\DemoWin7.vm'"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public InArgument<string> LiteralPath { get; set; }

      [Category("Snapshot"), DisplayName("Snapshot Name"), Description("Specifies the name to give the new snapshot. This will be visible in the hypervisor management console"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public InArgument<string> SnapshotName { get; set; }

      [Category("Snapshot"), DisplayName("Snapshot Description"), Description("Specifies the description to add to the snapshot. This will be visible in the hypervisor management console"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> SnapshotDescription { get; set; }

      [Category("Provisioning Scheme"), DisplayName("Hosting Unit Name"), Description("Specifies the name of the hosting unit used for the provisioning scheme"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public InArgument<string> HostingUnitName { get; set; }

      /// <summary>
      /// Only the exact value "True" adds -CleanOnBoot; anything else leaves the switch out.
      /// </summary>
      [Category("Provisioning Scheme"), DisplayName("CleanOnBoot"), Description("Indicates whether the virtual machines created from this provisioning scheme will be reset to their initial condition each time they are started"), ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public string CleanOnBoot { get; set; }

      [Category("Provisioning Scheme"), DisplayName("VMCpuCount"), Description("Specify the number of processors used by virtual machines created from the provisioning scheme. If left empty it will set by default the number of CPUs assigned to the base image VM snapshot"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> VMCpuCount { get; set; }

      [Category("Provisioning Scheme"), DisplayName("VMMemoryMB"), Description("Specify the maximum amount of memory used by virtual machines created from the provisioning scheme. If left empty it will set by default the amount of memory assigned to the base image VM snapshot"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> VMMemoryMB { get; set; }

      [Category("Provisioning Scheme"), DisplayName("Personal vDisk DriveSize"), Description("Specify the size of the personal vDisk"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> PersonalVDiskDriveSize { get; set; }

      /// <summary>
      /// As with CleanOnBoot, only the exact value "True" adds the -UsePersonalVDiskStorage switch.
      /// </summary>
      [Category("Provisioning Scheme"), DisplayName("UsePersonal vDisk Storage"), Description("Specify whether personal vDisks are used for the CynoTec in this provisioning scheme"), ShowDropDown(true), Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor)), DefaultValue("")]
      public string UsePersonalVDiskStorage { get; set; }

      /// <summary>
      /// Used only when MachineOS is not "Windows Server OS". "Random" maps to AllocationType
      /// Random, while empty, "Static" or any other value maps to Permanent.
      /// </summary>
      [Category("Parameters"), DisplayName("Desktop Experience"), Description("Specify the desktop experience that the users will have. This option is available only for Desktop OS deployed machines with another service or technology.\r\n- 'Random' : users will connect to a new random desktop each time they log on\r\n- 'Static' : users will connect to the same static desktop each time they log on\r\nIf left empty, the default value 'Static' will be set"), ShowDropDown(true), Editor(typeof(CitrixDesktopExperienceEditor), typeof(PropertyValueEditor)), DefaultValue("")]
      public string DesktopExperience { get; set; }

      [Category("Parameters"), DisplayName("Operating System"), Description("Specify the operating system for the Machine Catalog"), ShowDropDown(true), Editor(typeof(CitrixMachineCatalogOSTypeEditor), typeof(PropertyValueEditor)), DefaultValue(""), RequiredArgument()]
      public string MachineOS { get; set; }

      /// <summary>
      /// Unlike the other optional values, this parameter is never omitted: empty input makes
      /// Execute pass drive letter P.
      /// </summary>
      [Category("Provisioning Scheme"), DisplayName("Personal VDisk Drive Letter"), Description("Specify the letter for the vDisk drive"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public InArgument<string> PersonalVDiskDriveLetter { get; set; }

      /// <summary>
      /// Set to true after the script runs without throwing, and to false in the outer catch. It is
      /// left unset when the activity is disabled.
      /// </summary>
      [Category("Read-Only Output"), DisplayName("Output Result"), Description("Outputs whether the operation succeeded or not"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor)), DefaultValue("")]
      public OutArgument<bool> OutputResult { get; set; }

      /// <summary>
      /// Wraps the message in a CustomTrackingRecord and hands it to the workflow's tracking
      /// participants through context.Track. It is used both for the success note and for error
      /// text.
      /// </summary>
      void TrackData(string title, string data, NativeActivityContext context)
      {
          var customData = new CustomTrackingRecord("*");
          customData.Data.Add("", data);
          context.Track(customData);

      }

      /// <summary>
      /// Doubles each single quote so the value can sit between single quotes in the PowerShell
      /// script, where '' stands for one quote. For example, Sales'Team becomes Sales''Team, which
      /// reads back as Sales'Team inside '...'. A null value stays null, and string.Format then
      /// writes it as empty text.
      /// </summary>
      static string Escape(string value)
      {
          return value == null ? null : value.Replace("'", "''");
      }

      protected override void Execute(NativeActivityContext context)
      {
          // The whole body runs only when Enabled is "Yes"; otherwise the activity does nothing
          // and OutputResult is not written.
          if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
          {
              try
              {
                  // Resolves the connection argument into a live connection. An exception here
                  // skips the inner try and goes straight to the outer catch, where its
                  // InnerException, if any, is reported.
                  DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                  try
                  {
                      string script = "";
                      // The stored server value is decrypted before use. It is then inserted as
                      // -AdminAddress into every command, and also as the controller address
                      // further down.
                      string server = Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb));
                      string catalogName = Escape(CatalogName.Get(context));
                      // Optional values follow one pattern. Empty or whitespace input drops the
                      // whole parameter; otherwise it becomes a quoted, escaped parameter with
                      // spaces on both sides. For example, Pool A gives " -Description 'Pool A' ".
                      string description = string.IsNullOrWhiteSpace(Description.Get(context)) ? "" : string.Format(" -Description '{0}' ", Escape(Description.Get(context)));
                      // Server OS catalogs are multi-session, with random allocation and discarded
                      // user changes. Any other OS value creates a single-session catalog whose
                      // changes persist on the personal vDisk (OnPvd).
                      if (MachineOS == "Windows Server OS")
                        script += string.Format(" $catalog=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType 'Random' {1} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{2}' -PersistUserChanges 'Discard' -ProvisioningType 'MCS' -SessionSupport 'MultiSession'  ; ", server, description, catalogName);
                      else
                      {
                          string userPersistence = DesktopExperience == "Random" ? "Random" : "Permanent";
                          script += string.Format(" $catalog=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType '{1}' {2} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{3}' -PersistUserChanges 'OnPvd' -ProvisioningType 'MCS' -SessionSupport 'SingleSession'  ; ", server, userPersistence, description, catalogName);
                      }
                      // These locals reuse the property names, so this. is needed to reach the
                      // properties. From here on, the bare names refer to the formatted fragments.
                      string OU = string.IsNullOrWhiteSpace(this.OU.Get(context)) ? "" : string.Format(" -OU '{0}' ", Escape(this.OU.Get(context)));
                      string AllowUnicode = this.AllowUnicode == TrueFalseWithoutTextBoxEditor.TrueFalse.False.ToString() ? "" : " -AllowUnicode ";
                      string domain = string.IsNullOrWhiteSpace(Domain.Get(context)) ? "" : string.Format(" -Domain '{0}' ", Escape(Domain.Get(context)));
                      // Loads the snap-ins matching pvs* within the same script, before the
                      // identity pool and provisioning commands that follow.
                      script += " Add-PSSnapin pvs* ; ";
                      // The identity pool takes the catalog name, so the pool, the catalog and the
                      // provisioning scheme all share one name. New-ProvScheme below finds the
                      // pool by that name.
                      script += string.Format("$identityPool = New-AcctIdentityPool -IdentityPoolName '{0}' -AdminAddress '{1}' -NamingScheme '{2}' -NamingSchemeType  '{3}' {4} {5} {6};",
                        catalogName, server,
                        Escape(NamingScheme.Get(context)), Escape(NamingSchemeType.Get(context)),
                        OU, AllowUnicode, domain
                        );
                      // Links the pool to the catalog by storing the pool's Uid as catalog
                      // metadata. It needs both $catalog and $identityPool from earlier
                      // statements, so it must follow them.
                      script += string.Format("Set-BrokerCatalogMetadata -CatalogId $catalog.Uid -AdminAddress '{0}' -Name 'Citrix_DesktopStudio_IdentityPoolUid' -Value $identityPool.IdentityPoolUid ;", server);
                      string SnapshotDescription = string.IsNullOrWhiteSpace(this.SnapshotDescription.Get(context)) ? "" : string.Format(" -SnapshotDescription '{0}' ", Escape(this.SnapshotDescription.Get(context)));
                      // Takes a new snapshot of the VM at LiteralPath. $hypVMSnapshot is then
                      // passed to New-ProvScheme as the master image.
                      script += string.Format("$hypVMSnapshot = New-HypVMSnapshot -LiteralPath '{0}' -AdminAddress '{1}' -SnapshotName '{2}' {3} ;", Escape(LiteralPath.Get(context)), server, Escape(SnapshotName.Get(context)), SnapshotDescription);
                      // Checks the catalog name as a provisioning scheme name before
                      // New-ProvScheme uses that same name.
                      script += string.Format(" Test-ProvSchemeNameAvailable  -AdminAddress '{0}' -ProvisioningSchemeName  @('{1}')  ;", server, catalogName);
                      string cleanOnBoot = CleanOnBoot == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? " -CleanOnBoot " : "";
                      string VMMemoryMB = string.IsNullOrWhiteSpace(this.VMMemoryMB.Get(context)) ? "" : string.Format(" -VMMemoryMB '{0}' ", Escape(this.VMMemoryMB.Get(context)));
                      string VMCpuCount = string.IsNullOrWhiteSpace(this.VMCpuCount.Get(context)) ? "" : string.Format(" -VMCpuCount '{0}' ", Escape(this.VMCpuCount.Get(context)));
                      string PersonalVDiskDriveSize = string.IsNullOrWhiteSpace(this.PersonalVDiskDriveSize.Get(context)) ? "" : string.Format(" -PersonalVDiskDriveSize '{0}' ", Escape(this.PersonalVDiskDriveSize.Get(context)));
                      string UsePersonalVDiskStorage = this.UsePersonalVDiskStorage == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString() ? " -UsePersonalVDiskStorage " : "";
                      // Empty input gives " -PersonalVDiskDriveLetter P ", while input D gives "
                      // -PersonalVDiskDriveLetter 'D' ".
                      string PersonalVDiskDriveLetter = string.IsNullOrWhiteSpace(this.PersonalVDiskDriveLetter.Get(context)) ? " -PersonalVDiskDriveLetter P " : string.Format(" -PersonalVDiskDriveLetter '{0}' ", Escape(this.PersonalVDiskDriveLetter.Get(context)));

                      // Creates the provisioning scheme with both the pool and the scheme named
                      // after the catalog. Each of the fragments {4} to {9} is either empty or
                      // carries its own surrounding spaces, so leaving one out only adds extra
                      // spaces.
                      script += string.Format("$prov=  New-ProvScheme -IdentityPoolName '{0}' -AdminAddress '{1}'  -MasterImageVM $hypVMSnapshot -ProvisioningSchemeName '{2}' -HostingUnitName '{3}' {4} {5} {6} {7} {8} {9} ;",
                        catalogName, server,
                        catalogName, Escape(HostingUnitName.Get(context)),
                        cleanOnBoot, VMMemoryMB, VMCpuCount,
                        PersonalVDiskDriveSize, UsePersonalVDiskStorage, PersonalVDiskDriveLetter);
                      script += string.Format(" $provTask=Get-ProvTask -AdminAddress '{0}' -TaskId $prov.TaskId ;", server);
                      // Attaches the provisioning scheme to the broker catalog, which is found by
                      // name, using $prov.ProvisioningSchemeUid.
                      script += string.Format("Set-BrokerCatalog -AdminAddress '{0}' -Name '{1}' -ProvisioningSchemeId $prov.ProvisioningSchemeUid ;", server, catalogName);
                      // The same server address serves as both the admin address and the
                      // controller address.
                      script += string.Format("Add-ProvSchemeControllerAddress -AdminAddress '{0}' -ControllerAddress '{1}' -ProvisioningSchemeName $prov.ProvisioningSchemeName ;", server, server);
                      script += string.Format(" Get-AcctADAccount -AdminAddress '{0}' -IdentityPoolUid $prov.IdentityPoolUid -Lock $False -State 'Available' ;", server);
                      // Requests exactly one AD account from the pool (-Count 1). The next
                      // statement keeps only its SuccessfulAccounts, whose account name the last
                      // two commands use.
                      script += string.Format(" $newAcc=New-AcctADAccount -AdminAddress '{0}' -Count 1 -IdentityPoolUid $prov.IdentityPoolUid ;", server);
                      script += string.Format("  $newAcc=$newAcc.SuccessfulAccounts ; ");
                      // Creates the VM from the new account name, then the next statement
                      // registers a broker machine with that name in $catalog.
                      script += string.Format(" New-ProvVM -AdminAddress '{0}' -ProvisioningSchemeName $prov.ProvisioningSchemeName -ADAccountName  $newAcc.ADAccountName ; ", server);
                      script += string.Format(" New-BrokerMachine -AdminAddress '{0}' -CatalogUid $catalog.Uid -MachineName $newAcc.ADAccountName ;", server);
                      // Everything above only builds text; this single call runs the whole script
                      // over conn.
                      conn.RunScript(script,true);
                      // Reached only if RunScript did not throw.
                      OutputResult.Set(context, true);
                      if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                      {
                          TrackData("", "The new catalog has been created", context);
                      }
                  }
                  catch (Exception ex)
                  {
                      // Tracks the error, then throws a new exception with the same prefixed text
                      // and no InnerException. The outer catch therefore tracks it a second time,
                      // and its "Additional error info" branch does not apply. For example, a
                      // message X reaches the outer catch as " Powershell invoke error: X".
                      TrackData("", " Powershell invoke error: " + ex.Message, context);
                      throw new Exception(" Powershell invoke error: " + ex.Message);
                  }
                  // Runs only when the inner try completed, because the inner catch always
                  // rethrows.
                  HelperXenapp.CloseConnection(connection.Get(context),conn);
              }
              catch (Exception ex)
              {
                  // Any failure, whether from connecting, the script or closing, marks the result
                  // false before the message is tracked.
                  OutputResult.Set(context, false);
                  string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                  // Appends the full text of the inner exception when one exists, such as for
                  // exceptions raised outside the inner try.
                  if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                  {
                      message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                  }
                  TrackData("", message, context);
                  // With StopOnError set to "Yes", the error is rethrown to the workflow.
                  // Otherwise the activity completes with OutputResult false, and the tracked
                  // message is the only record of the failure.
                  if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                  {
                      throw new Exception(message);
                  }
              }
          }
      }
  }
}
