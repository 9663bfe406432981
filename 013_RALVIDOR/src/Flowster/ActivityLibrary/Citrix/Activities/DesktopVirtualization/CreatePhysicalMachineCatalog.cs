/*
 * Creates a Citrix broker catalog of physical machines and adds the named machines to it by
 * building one PowerShell script and running it on the connection from
 * HelperXenapp.CheckPersistanceConnection. MachineOS and DeployingMethod choose one of four
 * New-BrokerCatalog shapes: multi-session or single-session support, combined with PVS or manual
 * provisioning. Each shape stores the new catalog in $pcat and then adds one New-BrokerMachine
 * command per comma-separated machine name against $pcat.Uid, so the catalog command has to come
 * first in the script. PVS shapes also load the PVS snap-ins and open a PVS connection before the
 * machines are added. Failures are tracked, set OutputResult to false, and are rethrown only when
 * StopOnError is "Yes".
 */
using System;
using System.ComponentModel;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Tracking;
using RALVIDOR.Helpers.Cryptography;
using System.Activities.Presentation.PropertyEditing;
using System.Security.Cryptography.X509Certificates;
using System.Linq;
using System.Management.Automation;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Physical Machine Catalog")]
    [CustomDescriptionAttribute("Creates a new machine catalog which is not power managed")]
    [ActivityTreePathAttribute("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(CreateMachineCatalogDesigner))]
    public sealed class CreatePhysicalMachineCatalog : RALVIDORActivityBase
    {
        public CreatePhysicalMachineCatalog() : base()
        {
            // These defaults select the server-OS, manual-provisioning branch of Execute.
            // MachineOS and DeployingMethod are matched by exact string, so a value that differs
            // only in case goes to the other branch.
            MachineOS = "Windows Server OS";
            DeployingMethod = "Another Service or Technology";
        }

        #region INPUTS
        /// <summary>
        /// Passed to CheckPersistanceConnection, and after the script runs, to CloseConnection
        /// together with the connection that call returned.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// A blank value leaves the -Description parameter out of the script instead of passing an
        /// empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Specify a description for the new catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Catalog Name")]
        [Description("Specify the new catalog name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        /// <summary>
        /// Split on commas only. Each piece, including any spaces it contains, becomes its own
        /// New-BrokerMachine command.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Machines/Devices Names")]
        [Description("Specify the Device(s) Name(s) to be added to the new Machine Catalog. If more than one, separate them by comma. E.g. \"DemoDomain\\Testing,DemoDomain\\Testing1\" . When using 'Other' Deploying Method, specify the Computer Accounts to be added separated by comma")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName { get; set; }

        /// <summary>
        /// Placed in the script only on the PVS branches, where a blank value makes Execute throw
        /// before anything runs.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pvs Address")]
        [Description("Specify the Provisioning Services server address. Only applicable to machine catalogs deployed using the Citrix Provisioning Services (PVS)")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PvsAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Pvs Domain")]
        [Description("Specifies the Active Directory domain of the Provisioning Services server. Only applicable to machine catalogs deployed using the Citrix Provisioning Services (PVS) ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PvsDomain { get; set; }

        /// <summary>
        /// Only the exact text "Windows Server OS" selects the multi-session catalogs; any other
        /// value, empty included, builds a single-session desktop catalog.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Operating System")]
        [Description("Specify the operating system for the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(CitrixMachineCatalogOSTypeEditor), typeof(PropertyValueEditor))]
        public string MachineOS { get; set; }

        /// <summary>
        /// Only "Citrix Provisioning Services (PVS)" selects PVS provisioning; every other value,
        /// including the default, builds a manual catalog.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Deploying Method")]
        [Description("Specify the method to be used to deploy the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(CitrixDeployingMethodEditor), typeof(PropertyValueEditor))]
        public string DeployingMethod { get; set; }

        /// <summary>
        /// Read only on the desktop-OS, non-PVS branch of Execute.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Desktop Experience")]
        [Description("Specify the desktop experience that the users will have. This option is available only for Desktop OS deployed machines with another service or technology.\r\n" +
            "- 'Random' : users will connect to a new random desktop each time they log on\r\n" +
            "- 'Static' : users will connect to the same static desktop each time they log on\r\n" +
            "If left empty, the default value 'Static' will be set")]
        [ShowDropDown(true)]
        [Editor(typeof(CitrixDesktopExperienceEditor), typeof(PropertyValueEditor))]
        public string DesktopExperience { get; set; }

        #endregion INPUTS

        #region OUTPUTS

        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult { get; set; }
        #endregion OUTPUTS

        #region HELPER FUNCTIONS
        /// <summary>
        /// Emits one custom tracking record named "*" whose single data entry holds the text under
        /// an empty key.
        /// </summary>
        private void TrackData(String title, String data, NativeActivityContext context)
        {
            CustomTrackingRecord customTrackingRecord1 = new CustomTrackingRecord("*");
            customTrackingRecord1.Data.Add("", data);
            context.Track(customTrackingRecord1);
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a PowerShell single-quoted literal:
        /// O'Brien becomes O''Brien. Null stays null, and String.Format renders it as an empty
        /// string.
        /// </summary>
        private static String EscapeForScript(String value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion HELPER FUNCTIONS

        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are inherited string settings compared with
            // "Yes"; for any other Enabled value nothing runs and OutputResult is left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    //Check persistance connection
                    DesktopVirtualizationConnection currentConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));
                    try
                    {
                        String psScript = "";
                        // The admin address is the connection's Server value passed through
                        // Decrypt.TripleDES with a key obtained from Globals. It is then
                        // quote-escaped like every other value placed in the script and reused in
                        // each command below.
                        String AdminAddress = EscapeForScript(Decrypt.TripleDES(currentConnection.Server, Globals.GetString(Globals.lsb)));
                        // Each optional parameter becomes either an empty string or a complete
                        // fragment, so it can go into a format slot unconditionally. For example,
                        // Description "Lab" gives " -Description 'Lab' ", while a blank
                        // description adds nothing.
                        String DescriptionScriptInput = String.IsNullOrWhiteSpace(this.Description.Get(context)) ? "" : String.Format(" -Description '{0}' ", EscapeForScript(this.Description.Get(context)));
                        String PvsAddressScriptInput = String.IsNullOrWhiteSpace(this.PvsAddress.Get(context)) ? "" : String.Format(" -PvsAddress '{0}' ", EscapeForScript(this.PvsAddress.Get(context)));
                        String PvsDomainScriptInput = String.IsNullOrWhiteSpace(this.PvsDomain.Get(context)) ? "" : String.Format(" -PvsDomain '{0}' ", EscapeForScript(this.PvsDomain.Get(context)));
                        // CatalogName is a required argument, so it is escaped directly with no
                        // blank check.
                        String CatalogNameScriptInput = EscapeForScript(this.CatalogName.Get(context));
                        // The server-OS catalogs below use MultiSession support; the else branch
                        // builds SingleSession desktop catalogs.
                        if (MachineOS == "Windows Server OS")
                        {
                            // PVS server catalog: random allocation, user changes discarded, and
                            // the PVS address and domain fragments appended.
                            if (DeployingMethod == "Citrix Provisioning Services (PVS)")
                            {
                                // These checks throw inside the inner try, so the message is
                                // tracked twice: first as " Powershell invoke error: Please give a
                                // valid PVS Address", then wrapped by the outer catch as An error
                                // has occurred. The error is " Powershell invoke error: ...".
                                if (String.IsNullOrWhiteSpace(this.PvsAddress.Get(context))) { throw new Exception("Please give a valid PVS Address"); }
                                if (String.IsNullOrWhiteSpace(this.PvsDomain.Get(context))) { throw new Exception("Please give a valid PVS Domain"); }
                                psScript += String.Format(" $pcat=New-BrokerCatalog " +
                                    " -AdminAddress '{0}'" +
                                    " -AllocationType 'Random'" +
                                    " {1}" +
                                    " -IsRemotePC $False " +
                                    " -MachinesArePhysical $True" +
                                    " -MinimumFunctionalLevel 'L7'" +
                                    " -Name '{2}'" +
                                    " -PersistUserChanges 'Discard'" +
                                    " -ProvisioningType 'PVS'" +
                                    " {3} {4}" +
                                    " -SessionSupport 'MultiSession' " +
                                    " ; ",
                                    AdminAddress, DescriptionScriptInput, CatalogNameScriptInput, PvsAddressScriptInput, PvsDomainScriptInput);
                                // Loads snap-ins matching pvs* and connects them to the given PVS
                                // domain and server before any machine is added.
                                psScript += " Add-PSSnapin pvs* ; ";
                                psScript += String.Format(" Set-PvsConnection " +
                            " -domain '{0}'" +
                            " -port 54321" +
                            " -server '{1}';", EscapeForScript(this.PvsDomain.Get(context)), EscapeForScript(this.PvsAddress.Get(context)));
                                // Each name adds a command that refers to $pcat.Uid, which is set
                                // by the New-BrokerCatalog command earlier in the same script.
                                foreach (String Machine in this.MachineName.Get(context).Split(','))
                                {
                                    psScript += String.Format(" New-BrokerMachine " +
                            " -AdminAddress '{0}'" +
                            " -CatalogUid $pcat.Uid" +
                            " -MachineName '{1}';", AdminAddress, EscapeForScript(Machine));
                                }
                            }
                            else
                            {
                                // Manual server catalog: random allocation, user changes kept on
                                // the local machine, and no PVS parameters.
                                psScript += String.Format(" $pcat=New-BrokerCatalog " +
                       " -AdminAddress '{0}'" +
                       " -AllocationType 'Random'" +
                       " {1}" +
                       " -IsRemotePC $False " +
                       " -MachinesArePhysical $True" +
                       " -MinimumFunctionalLevel 'L7'" +
                       " -Name '{2}'" +
                       " -PersistUserChanges 'OnLocal'" +
                       " -ProvisioningType 'Manual'" +
                       " -SessionSupport 'MultiSession' " +
                       " ; ",
                       AdminAddress, DescriptionScriptInput, CatalogNameScriptInput);
                                foreach (String Machine in this.MachineName.Get(context).Split(','))
                                {
                                    psScript += String.Format(" New-BrokerMachine " +
                            " -AdminAddress '{0}'" +
                            " -CatalogUid $pcat.Uid" +
                            " -MachineName '{1}';", AdminAddress, EscapeForScript(Machine));
                                }
                            }
                        }
                        else //Desktop OS
                        {
                            // PVS desktop catalog: permanent allocation, with user changes kept
                            // through OnPvd.
                            if (DeployingMethod == "Citrix Provisioning Services (PVS)")
                            {
                                if (String.IsNullOrWhiteSpace(this.PvsAddress.Get(context))) { throw new Exception("Please give a valid PVS Address"); }
                                if (String.IsNullOrWhiteSpace(this.PvsDomain.Get(context))) { throw new Exception("Please give a valid PVS Domain"); }
                                psScript += String.Format(" $pcat=New-BrokerCatalog " +
                                    " -AdminAddress '{0}'" +
                                    " -AllocationType 'Permanent'" +
                                    " {1}" +
                                    " -IsRemotePC $False " +
                                    " -MachinesArePhysical $True" +
                                    " -MinimumFunctionalLevel 'L7'" +
                                    " -Name '{2}'" +
                                    " -PersistUserChanges 'OnPvd'" +
                                    " -ProvisioningType 'PVS'" +
                                    " {3} {4}" +
                                    " -SessionSupport 'SingleSession' " +
                                    " ; ",
                                    AdminAddress, DescriptionScriptInput, CatalogNameScriptInput, PvsAddressScriptInput, PvsDomainScriptInput);
                                psScript += " Add-PSSnapin pvs* ; ";
                                psScript += String.Format(" Set-PvsConnection " +
                            " -domain '{0}'" +
                            " -port 54321" +
                            " -server '{1}';", EscapeForScript(this.PvsDomain.Get(context)), EscapeForScript(this.PvsAddress.Get(context)));
                                foreach (String Machine in this.MachineName.Get(context).Split(','))
                                {
                                    psScript += String.Format(" New-BrokerMachine " +
                            " -AdminAddress '{0}'" +
                            " -CatalogUid $pcat.Uid" +
                            " -MachineName '{1}';", AdminAddress, EscapeForScript(Machine));
                                }
                            }
                            else //Other Deployment type
                            {
                                // Only the exact text "Random" gives Random allocation. Null,
                                // empty, "Static" or any other text gives Permanent, which matches
                                // the documented default of Static.
                                String desktopExperience = (this.DesktopExperience == "Random") ? "Random" : "Permanent";
                                psScript += String.Format(" $pcat=New-BrokerCatalog " +
                       " -AdminAddress '{0}'" +
                       " -AllocationType '{1}'" +
                       " {2}" +
                       " -IsRemotePC $False " +
                       " -MachinesArePhysical $True" +
                       " -MinimumFunctionalLevel 'L7'" +
                       " -Name '{3}'" +
                       " -PersistUserChanges 'OnLocal'" +
                       " -ProvisioningType 'Manual'" +
                       " -SessionSupport 'SingleSession' " +
                       " ; ",
                       AdminAddress, desktopExperience, DescriptionScriptInput, CatalogNameScriptInput);
                                foreach (String Machine in this.MachineName.Get(context).Split(','))
                                {
                                    psScript += String.Format(" New-BrokerMachine " +
                            " -AdminAddress '{0}'" +
                            " -CatalogUid $pcat.Uid" +
                            " -MachineName '{1}';", AdminAddress, EscapeForScript(Machine));
                                }
                            }
                        }

                        // The whole multi-command script runs in one call; if it throws,
                        // OutputResult is not set to true here and control moves to the catch.
                        currentConnection.RunScript(psScript, true);
                        this.OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The new catalog has been created", context);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Tracks the raw message, then throws a new exception with the same prefix
                        // and no InnerException, so the outer catch sees only the prefixed text.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                    // Reached only after the inner block completes; an exception from this call
                    // also goes to the outer catch.
                    HelperXenapp.CloseConnection(this.connection.Get(context), currentConnection);
                }
                catch (Exception ex)
                {
                    // Catches errors from the connection check, the inner block and
                    // CloseConnection; OutputResult is false in every failure case.
                    this.OutputResult.Set(context, false);
                    String exMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Exceptions re-created by the inner catch carry no InnerException, so this
                    // extra text can appear only for errors raised outside it.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        exMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", exMessage, context);
                    // With StopOnError set to anything other than "Yes", the error is only tracked
                    // and the workflow continues with OutputResult false.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exMessage);
                    }
                }
            }
        }
    }
}
