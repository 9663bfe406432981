/*
 * Builds one PowerShell script and runs it through a DesktopVirtualizationConnection obtained from
 * the Connection argument. The script creates a manually provisioned broker catalog and registers
 * named hypervisor machines in it. Execute decrypts the server address and appends commands in a
 * fixed order: catalog creation, hypervisor connection lookup by hosting name, then one
 * lookup-and-register block per comma-separated machine name. The earlier commands store results
 * in $pcat, $chosenCon and $brokerHypCon, which the per-machine commands read, so they must come
 * first. Success sets OutputResult to true; a failure is tracked, sets it to false and is rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Linq;
using System.Text;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Helpers.Cryptography;
using System.Management.Automation;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    /// <summary>
    /// Activity that creates a manually provisioned, power-managed broker catalog and adds existing
    /// hosted CynoTec to it. Everything runs as a single PowerShell script over the supplied
    /// connection.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Other Machine Catalog")]
    [CustomDescription("Creates a new machine catalog that is power managed (virtual machine) and has its machines deployed using another service or technology")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop\\XenApp 7.x")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(ActivityLibrary.Citrix.Designers.DesktopVirtualization.CreateMachineCatalogDesigner))]
    public sealed class CreateOtherVirtualMachineCatalog : RALVIDORActivityBase
    {
        #region Constructors
        /// <summary>
        /// Defaults MachineOS to the exact value that selects the MultiSession branch in Execute,
        /// so a new instance builds a server catalog until the designer changes it.
        /// </summary>
        public CreateOtherVirtualMachineCatalog()
        {
            this.MachineOS = "Windows Server OS";
        }
        #endregion

        #region Arguments

        #region InArguments
        /// <summary>
        /// Execute passes this value to HelperXenapp.CheckPersistanceConnection to get the
        /// connection that runs the script, and again to HelperXenapp.CloseConnection afterwards.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection
        {
            get;
            set;
        }

        /// <summary>
        /// A null, empty or whitespace-only value leaves -Description out of the New-BrokerCatalog
        /// call entirely rather than sending an empty string.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Description")]
        [Description("Specify a description for the new catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Description
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Catalog Name")]
        [Description("Specify the new catalog name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName
        {
            get;
            set;
        }

        /// <summary>
        /// Used twice in the script: it is matched exactly against HypervisorConnectionName to find
        /// the connection Uid, and it names the folder under XDHyp:\Connections that is searched
        /// recursively for machines.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hosting Name")]
        [Description("Specify the name of the Hosting configured in citrix studio from which to retrieve the vm machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HostingName
        {
            get;
            set;
        }


        /// <summary>
        /// Split on commas only, with no trimming and no removal of empty entries, so 'VM1, VM2'
        /// searches for ' VM2' with its leading space, and 'VM1,' adds a search for an empty name.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Machines/Devices Names")]
        [Description("Specify the Virtual Machine(s) to be added to the new Machine Catalog. If more than one, separate them by comma. E.g. \"PVSVM1,PVSVM2\" ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineName
        {
            get;
            set;
        }

        /// <summary>
        /// Read only when MachineOS is not 'Windows Server OS'. Exactly 'Random' gives allocation
        /// type Random; any other value, including empty or null, gives Permanent.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Desktop Experience")]
        [Description("Specify the desktop experience that the users will have. This option is available only for Desktop OS deployed machines.\r\n- \'Random\' : users will connect to a new random desktop each time they log on\r\n- \'Static\' : users will connect to the same static desktop each time they log on\r\nIf left empty, the default value \'Static\' will be set")]
        [ShowDropDown(true)]
        [Editor(typeof(CitrixDesktopExperienceEditor), typeof(PropertyValueEditor))]
        public String DesktopExperience
        {
            get;
            set;
        }

        /// <summary>
        /// Compared with the literal 'Windows Server OS': that value gives a MultiSession catalog
        /// with Random allocation, and any other value gives SingleSession with the allocation
        /// taken from DesktopExperience.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Operating System")]
        [Description("Specify the operating system for the Machine Catalog")]
        [ShowDropDown(true)]
        [Editor(typeof(CitrixMachineCatalogOSTypeEditor), typeof(PropertyValueEditor))]
        public String MachineOS
        {
            get;
            set;
        }



        #endregion

        /// <summary>
        /// Set to true only after RunScript returns without throwing, and to false in the outer
        /// catch; it is never set when Enabled is not Yes.
        /// </summary>
        [DefaultValue("")]
        [Category("Read-Only Output")]
        [DisplayName("Output Result")]
        [Description("Outputs whether the operation succeeded or not")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputResult
        {
            get;
            set;
        }
        #endregion

        #region Tracking
        /// <summary>
        /// The title parameter is not used; each message becomes a CustomTrackingRecord named '*'
        /// with the text stored under an empty-string key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord ctr = new CustomTrackingRecord("*");
            ctr.Data.Add("", data);
            context.Track(ctr);

        }
        #endregion

        /// <summary>
        /// Doubles each single quote so that a value stays inside a PowerShell single-quoted
        /// literal, e.g. it's becomes it''s; null is returned as null.
        /// </summary>
        private static string EscapeSingleQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Execute
        protected override void Execute(NativeActivityContext context)
        {

            // When Enabled is anything other than Yes, Execute does nothing at all.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    DesktopVirtualizationConnection desktopVirtualization = HelperXenapp.CheckPersistanceConnection(connection.Get(context));
                    // Every exception raised in this block is reported as a PowerShell invoke
                    // error, including ones from argument reads or string building. It is rethrown
                    // as a new exception without an inner exception, so the outer catch adds no
                    // extra error info for it.
                    try
                    {
                        string thisScript = "";
                        // The stored Server value is encrypted; the decrypted address is reused as
                        // -AdminAddress in every cmdlet below.
                        string xdAddress = Decrypt.TripleDES(desktopVirtualization.Server, Globals.GetString(Globals.lsb));
                        String descriptionLine = String.IsNullOrWhiteSpace(Description.Get(context))? "" : String.Format(" -Description '{0}' ",EscapeSingleQuotes(Description.Get(context))); ;
                        if (MachineOS == "Windows Server OS")
                        {
                            thisScript = thisScript + String.Format(" $pcat=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType 'Random' {1} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{2}' -PersistUserChanges 'OnLocal' -ProvisioningType 'Manual' -SessionSupport 'MultiSession'  ; ",                       
                                        xdAddress,
                                        descriptionLine,
                                        EscapeSingleQuotes(CatalogName.Get(context)));
                        }
                        else {
                            String allocationType = DesktopExperience == "Random" ? "Random" : "Permanent";                          
                            thisScript = thisScript + String.Format(" $pcat=New-BrokerCatalog  -AdminAddress '{0}' -AllocationType '{1}' {2} -IsRemotePC $False  -MachinesArePhysical $False -MinimumFunctionalLevel 'L7' -Name '{3}' -PersistUserChanges 'OnLocal' -ProvisioningType 'Manual' -SessionSupport 'SingleSession'  ; ",
                                      
                                       xdAddress,
                                       allocationType,
                                       descriptionLine,
                                       EscapeSingleQuotes(CatalogName.Get(context)));
                        }
                       
                        thisScript = thisScript + " Add-PSSnapin pvs* ; ";
                        
                        // Points the XDHyp: provider queries below at the same controller address
                        // used by the broker cmdlets.
                        thisScript = thisScript + String.Format(" Set-HypAdminConnection  -AdminAddress '{0}' ;", xdAddress );
                        
                        thisScript = thisScript + " $HypCons=Get-ChildItem  -LiteralPath @('XDHyp:\\Connections') ;";
                        // $chosenCon holds each hosting connection whose name equals HostingName
                        // exactly. Its HypervisorConnectionUid is used to fetch the broker's
                        // matching connection record, whose Uid New-BrokerMachine needs.
                        thisScript = thisScript + "$chosenCon = $HypCons | Where-Object { $_.HypervisorConnectionName -eq '" + EscapeSingleQuotes(HostingName.Get(context)) + "'} ;";

                        thisScript = thisScript + String.Format(" $brokerHypCon=Get-BrokerHypervisorConnection  -AdminAddress '{0}' -HypHypervisorConnectionUid $chosenCon.HypervisorConnectionUid ;", xdAddress);    
              
                        // For each name, one block is appended that searches the hosting folder
                        // recursively for machine items with that exact name and calls
                        // New-BrokerMachine for each match, using the item's Id as
                        // HostedMachineId. A name with no match yields an empty pipeline, so
                        // nothing is added for it and no error is raised here.
                        foreach (String resource in MachineName.Get(context).Split(','))
                        {
                            
                            thisScript = thisScript + "Get-ChildItem -LiteralPath @('XDHyp:\\Connections\\" + EscapeSingleQuotes(HostingName.Get(context)) + "')  -recurse | ?{ $_.IsMachine -and $_.Name -eq '" + EscapeSingleQuotes(resource) + "' } | ForEach-Object { ";
                            thisScript = thisScript + String.Format(" New-BrokerMachine  -AdminAddress '{0}' -CatalogUid $pcat.Uid -HypervisorConnectionUid $brokerHypCon.Uid -MachineName '{1}' -HostedMachineId $_.Id ;",
                                xdAddress,
                                EscapeSingleQuotes(resource)) + "};";
                        }

                        // The whole script is sent in this single call; nothing reaches PowerShell
                        // before this point.
                        desktopVirtualization.RunScript(thisScript, true);
                      
                        OutputResult.Set(context, true);
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "The new catalog has been created", context);
                        }
                    }
                    catch (Exception exScript)
                    {

                        TrackData("", String.Format(" Powershell invoke error: {0}", exScript.Message), context);
                        throw new Exception(String.Format(" Powershell invoke error: {0}", exScript.Message));
                    }

                    // Reached only when the inner block succeeded, because its catch always
                    // rethrows.
                    HelperXenapp.CloseConnection(connection.Get(context), desktopVirtualization);
                   
                }
                catch (Exception ex)
                {
                    // Catches both the rethrown script error and failures in getting the
                    // connection, so a script failure is tracked twice: once as the PowerShell
                    // invoke error and once wrapped here.
                    OutputResult.Set(context, false);
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorMessage, context);

                    // When StopOnError is not Yes, the error is swallowed and the workflow
                    // continues with OutputResult set to false.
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
