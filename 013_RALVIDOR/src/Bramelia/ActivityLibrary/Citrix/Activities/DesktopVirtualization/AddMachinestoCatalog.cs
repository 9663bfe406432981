/*
 * Provisions one new machine from an identity pool and registers it in a broker catalog by
 * building and running a single PowerShell script over a XenDesktop connection. Execute resolves
 * the connection argument, decrypts its server address and concatenates a chain of statements in
 * which each step reads variables set by earlier ones. The chain creates one AD account, finds the
 * provisioning scheme tied to the pool, creates and locks the VM, then adds it to the catalog
 * through the named hypervisor connection. The first pipeline result becomes OutputSuccessCode.
 * Failures are written as tracking records and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Management.Automation;
using System.Resources;
using System.Threading;
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    //Activity Properties Metadata
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [Designer(typeof(AddMachinestoCatalogDesigner))]
    [DisplayName("Add Machine to Pooled Catalog")]
    [CustomDescription("Adds a random machine to a pooled catalag out of a specified identity pool")]
    [ActivityTreePath(@"Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ShowInToolbox(true)]    

    //Activity
    public sealed class AddMachinestoCatalog : RALVIDORActivityBase
    {
        public AddMachinestoCatalog()
        {
        }

        #region Activity Designer Properties
        //Arg properties
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Name of the broker catalog the new machine joins; single quotes are doubled before it is
        /// placed in the script.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Catalog Name")]
        [Description("Catalog Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CatalogName { get; set; }

        /// <summary>
        /// Identity pool the AD account is created in; its IdentityPoolUid also selects the
        /// provisioning scheme used for the new VM.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Identity Pool")]
        [Description("Identity Pool name.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IdentityPool { get; set; }

        /// <summary>
        /// Name of the broker hypervisor connection whose Uid is passed to New-BrokerMachine.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HypervisiorName")]
        [Description("HypervisiorName")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HypervisiorName { get; set; }
        
        /// <summary>
        /// Receives the string form of the first object the script returns. It stays unset when the
        /// script returns nothing, when the activity is disabled, or when an error is not rethrown.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("SuccessCode")]
        [Description("SuccessCode")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> OutputSuccessCode { get; set; }
        #endregion

        #region Track Data
        //Tracking the outputs from the Activity
        private void TrackData(String title, String data, NativeActivityContext context)
        {
            // Wraps the text in a custom tracking record and passes it to the workflow runtime's
            // tracking through the context.
            System.Activities.Tracking.CustomTrackingRecord record = new System.Activities.Tracking.CustomTrackingRecord("*");
            record.Data.Add("",data);
            context.Track(record);
        }
        #endregion

        #region Script Helpers
        //Escapes a value for use inside a single-quoted PowerShell string
        private static string EscapeSingleQuotes(string value)
        {
            // Doubling each quote keeps a value inside a '...' PowerShell literal: O'Brien becomes
            // O''Brien, which PowerShell reads back as O'Brien. Null stays null, and concatenating
            // null gives an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Execute Logic
        //Main body of the activity is here
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled, TrackOutputs and StopOnError are inherited string settings compared with
            // the text "Yes". Any other value skips the whole activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    #region Open Connecting to XenDesktop
                    // The connection is resolved first because its Server value feeds every
                    // -AdminAddress. A failure here bypasses the inner catch and goes straight to
                    // the outer handler with its inner exception intact.
                    DesktopVirtualizationConnection conn = HelperXenapp.CheckPersistanceConnection(connection.Get(context));                    
                    #endregion

                    try
                    {
                        #region Build Powershell script
                        // The server is stored encrypted on the connection, decrypted once here,
                        // and reused for every cmdlet below.
                        string server = Decrypt.TripleDES(conn.Server, Globals.GetString(Globals.lsb));

                        // Statements are joined with semicolons into one script so variables such
                        // as $IdentityPool survive from step to step. The order matters because
                        // each line reads values set by earlier lines.
                        string script = @"$IdentityPool = Get-AcctIdentityPool -IdentityPoolName '" + EscapeSingleQuotes(IdentityPool.Get(context)) + "' -AdminAddress '" + server + "'; ";
                        // -Count 1 creates a single AD account. Its name, read through
                        // .SuccessfulAccounts, links the VM creation and the VM lookup below.
                        script += @"$SuccessfulAccounts = New-AcctADAccount -IdentityPoolUid $IdentityPool.IdentityPoolUid -Count 1 -AdminAddress '" + server + "'; ";
                        // The provisioning scheme is chosen by matching its IdentityPoolUid to the
                        // pool, not by name.
                        script += @"$ProvisioningScheme = Get-ProvScheme -AdminAddress '" + server + "' | Where-Object {$_.IdentityPoolUid -eq $IdentityPool.IdentityPoolUid};";
                        script += @"$TaskID = New-ProvVM -ProvisioningSchemeName $ProvisioningScheme.ProvisioningSchemeName -ADAccountName $SuccessfulAccounts.SuccessfulAccounts -AdminAddress '" + server + "'; ";
                        // The new VM is found again by matching the AD account name it was created
                        // with.
                        script += @"$ProvisionedVirtualMachine = Get-ProvVM -AdminAddress '" + server + "' | Where-Object {$_.ADAccountName -eq $SuccessfulAccounts.SuccessfulAccounts};";
                        // VMId becomes the hosted machine id and ADAccountSID the machine name
                        // passed to the broker.
                        script += @"$VMId = $ProvisionedVirtualMachine.VMId;";
                        script += @"$ADAccountSID = $ProvisionedVirtualMachine.ADAccountSID;";
                        // The VM is locked with the 'Brokered' tag before it is registered with
                        // the broker.
                        script += @"Lock-ProvVM -ProvisioningSchemeName $ProvisioningScheme.ProvisioningSchemeName -VMID @($VMId) -Tag 'Brokered' -AdminAddress '" + server + "';";
                        // The catalog and hypervisor connection are looked up by the supplied
                        // names so their Uids can be passed to New-BrokerMachine.
                        script += @"$Catalog = Get-BrokerCatalog -Name '" + EscapeSingleQuotes(CatalogName.Get(context)) + "' -AdminAddress '" + server + "';";
                        script += @"$HypConn = Get-BrokerHypervisorConnection -Name '" + EscapeSingleQuotes(HypervisiorName.Get(context)) + "' -AdminAddress '" + server + "'; ";
                        script += @"$SuccessCode = New-BrokerMachine -CatalogUid $Catalog.Uid -HostedMachineId $VMId -HypervisorConnectionUid $HypConn.Uid -MachineName $ADAccountSID -AdminAddress '" + server + "';";
                        // Writing $SuccessCode alone sends the New-BrokerMachine result to the
                        // output pipeline, so it appears in the results read below.
                        script += @"$SuccessCode";
                        #endregion

                        #region Run the Powershell Script
                        Collection<PSObject> results = conn.RunScript(script,false);                        
                        #endregion

                        #region Output Properties
                        // Only the first result is used. An empty collection leaves
                        // OutputSuccessCode unset without raising an error.
                        if (results.Count > 0)
                        {
                            if (results[0] != null)
                            {
                                // BaseObject unwraps the PSObject, and its ToString() text is what
                                // the output receives.
                                OutputSuccessCode.Set(context,results[0].BaseObject.ToString());

                                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                                {
                                    TrackData("Success Code", results[0].BaseObject.ToString(), context);
                                }
                            }
                        }                        
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Script errors are tracked here and rethrown with a prefix. The new
                        // exception carries no inner exception, so the outer handler adds no extra
                        // info and tracks the message a second time.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new Exception(" Powershell invoke error: " + ex.Message);
                    }
                    #region Close connection to XenDesktop
                    // Reached only when the script step finishes without throwing, because the
                    // inner catch always rethrows.
                    HelperXenapp.CloseConnection(connection.Get(context),conn);                    
                    #endregion
                    
                }
                catch (Exception ex)
                {
                    // For a script failure with message X, this yields: An error has occurred. The
                    // error is " Powershell invoke error: X".
                    String errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Inner exception text is appended only when one exists and its string form is
                    // not empty.
                    if ((ex.InnerException != null) && (ex.InnerException.ToString().Length > 0))
                    {
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);                    
                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // carries on.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
        #endregion
    }
}
