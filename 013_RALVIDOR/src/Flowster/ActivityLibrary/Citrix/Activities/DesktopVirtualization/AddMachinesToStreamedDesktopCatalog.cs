/*
 * Turns every device of a PVS collection into a broker machine in a XenDesktop catalog. Execute
 * builds a single PowerShell script. It loads the PVS snap-in, looks up the catalog and hypervisor
 * connection, connects to the PVS server and finds the collection by site and name. Then, for each
 * device, it matches the MAC address to a hypervisor VM and the name to an AD account before
 * calling New-BrokerMachine. The script text goes to the comm output, and is also tracked when
 * TrackOutputs is Yes, before the script runs. Errors are tracked and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Presentation.PropertyEditing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    /// <summary>
    /// Adds the devices of a provisioning server collection as machines to a catalog.
    /// </summary>
    [DesignerAttribute(typeof(AddMachinesToStreamedDesktopCatalogDesigner))]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName(@"AddMachinesToStreamedDesktopCatalog")]
    [CustomDescription(@"")]
    public sealed class AddMachinesToStreamedDesktopCatalog : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("PVS Name")]
        [Description("PVS Name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PVSName { get; set; }

        /// <summary>
        /// Kept as a string and inserted in quotes after -port. DefaultValue only describes the
        /// designer default of 54321; it does not set the argument.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("PVSPort")]
        [Description("PVSPort")]
        [DefaultValue("54321")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PVSPort { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("PVSDomain")]
        [Description("PVSDomain")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PVSDomain { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("PVS Site")]
        [Description("PVS Site")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PVSSite { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("PVSCollection")]
        [Description("PVSCollection name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PVSCollection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("CatalogName")]
        [Description("CatalogName")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HypervisorName")]
        [Description("Hypervisor connection name")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HypervisorName { get; set; }

        /// <summary>
        /// Receives the full generated script. It is set before the script runs, so the text is
        /// still available when execution fails and StopOnError is not Yes.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Powershell Script")]
        [Description("Powershell Script")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> comm { get; set; }

        /// <summary>
        /// Doubles single quotes for PowerShell single-quoted literals; null passes through
        /// unchanged.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than Yes skips everything.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                DesktopVirtualizationConnection activeConnection = null;

                try
                {
                    activeConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));

                    try
                    {
                        // The decrypted admin address is used only by the broker and Hyp cmdlets.
                        // The PVS cmdlets take PVSName, PVSPort and PVSDomain instead.
                        string adminAddress = Decrypt.TripleDES(activeConnection.Server, Globals.GetString(Globals.lsb));

                        // Loads the PVS snap-in first so the PVS cmdlets used below are available.
                        // Its output is discarded with out-null.
                        string commandResult = "add-pssnapin pvspssnapin | out-null;";

                        // The catalog and hypervisor connection are looked up once, outside the
                        // device loop. Their Uid values are reused in every New-BrokerMachine
                        // call.
                        commandResult += "$Catalog = Get-BrokerCatalog -Name '" + EscapeQuotes(CatalogName.Get(context)) + "' -AdminAddress '" + adminAddress + "';";

                        commandResult += "$HypConn = Get-BrokerHypervisorConnection -Name '" + EscapeQuotes(HypervisorName.Get(context)) + "' -AdminAddress '" + adminAddress + "';";

                        //connect to PVS
                        commandResult += "try{" +
                                            "$PVSSession = Set-PvsConnection -server '" + EscapeQuotes(PVSName.Get(context)) + "' -port '" + EscapeQuotes(PVSPort.Get(context)) + "' -domain '" + EscapeQuotes(PVSDomain.Get(context)) + "';" +
                                       "}catch{$error[0];};";

                        // Picks the site's collection whose CollectionName equals PVSCollection;
                        // PowerShell's -eq compares strings case-insensitively. The CollectionId
                        // is also echoed to the output.
                        commandResult += "$PVSCollection = Get-SimplePvsCollection -siteName @('" + EscapeQuotes(PVSSite.Get(context)) + "') | Where-Object { $_.CollectionName -eq '" + EscapeQuotes(PVSCollection.Get(context)) + "'};" +
                                            "$PVSCollection.CollectionId;";

                        // Fetches the devices by the collection id found above, wrapped with @()
                        // as an array.
                        commandResult += "$PVSDevices = Get-SimplePvsDevice -collectionId @($PVSCollection.CollectionId);";

                        // For each device, the AD account is looked up by device name in
                        // PVSDomain. The MAC is rewritten from dashes to colons, so
                        // 00-1A-2B-3C-4D-5E becomes 00:1A:2B:3C:4D:5E and can be compared with the
                        // MacAddress values from Get-HypVMMacAddress; the rewritten MAC is also
                        // echoed. The matching VM's vmid and the account's sid then become the
                        // HostedMachineId and MachineName of the new broker machine.
                        commandResult += "foreach($device in $pvsDevices){" +
                                            "$PVSDeviceADAccount = Get-SimplePvsADAccount -domain '" + EscapeQuotes(PVSDomain.Get(context)) + "' -name $device.DeviceName;" +
                                            "$treatedDeviceMac = $device.DeviceMac.Replace('-',':');" +
                                            "$treatedDeviceMac;" +
                                            "$HostedMachine = Get-HypVMMacAddress -LiteralPath 'xdhyp:\\connections\\" + EscapeQuotes(HypervisorName.Get(context)) + "' -AdminAddress '" + adminAddress + "' | Where-Object {$_.MacAddress -eq $treatedDeviceMac};" +
                                            "$Code = New-BrokerMachine -CatalogUid $Catalog.Uid -HostedMachineId $HostedMachine.vmid -HypervisorConnectionUid $HypConn.Uid -MachineName $PVSDeviceADAccount.sid -AdminAddress '" + adminAddress + "';};";
                        
                        comm.Set(context, commandResult);
                        // When TrackOutputs is Yes, the script text is also written as a tracking
                        // record before RunScript.
                        if(TrackOutputs==YesNoEditor.YesNo.Yes.ToString()){
                            TrackData("Powershell Script", commandResult, context);
                        }
                        activeConnection.RunScript(commandResult, false);
                    }
                    catch (Exception ex)
                    {
                        // Tracks the PowerShell error and rethrows its message for the outer
                        // catch.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                    
                    // Closes through HelperXenapp, passing both the original argument and the
                    // resolved connection.
                    HelperXenapp.CloseConnection(this.connection.Get(context), activeConnection);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", error, context);

                    // Failures end the workflow only when StopOnError is Yes.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }

            }
        }

    }
}
