/*
 * Registers a machine that already exists on a hypervisor in a broker catalog and assigns a user
 * to it. Execute does this with one PowerShell script run over the open XenDesktop connection. The
 * script resolves the hypervisor connection from its xdhyp path, looks up the catalog by name,
 * creates the broker machine from the hypervisor's machine id and an account name, then adds the
 * user to the new machine. Each step feeds the next through PowerShell variables, so the
 * statements must stay in this order. Errors are tracked and rethrown only when StopOnError is
 * Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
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
    /// Using an open PowerShell connection, this activity adds
    ///  an existing machine to the specified catalog.
    /// </summary>
    [DesignerAttribute(typeof(AddMachineToExistingCatalogDesigner))]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization/Citrix XenDesktop 5.x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(true)]
    [DisplayName(@"Add Machine To Existing Catalog")]
    [CustomDescription(@"Adds an existing machine from a given hypervisor connection to a specified catalog.")]
    public sealed class AddMachineToExistingCatalog : RALVIDORActivityBase
    {
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Catalog Name")]
        [Description("Name of the catalog you wish to add the machine to.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Catalog { get; set; }

        /// <summary>
        /// Must be a provider path such as xdhyp:\connections\Lab1, because it is passed to
        /// get-item. The constructor presets the prefix.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Hypervisor Connection Path")]
        [Description("Hypervisor connection path from where you wish to add the machine. Should be in the form 'xdhyp:\\connections\\<connName>'.")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> HypConnPath { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Account Name")]
        [Description("Name of the ad account you wish to associate the newly added machine with")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineAccountName { get; set; }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Machine Uid")]
        [Description("The uid by which the specified hypervisor identifies the machine. For example: a xenserver vm's UID")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> MachineUid { get; set; }

        /// <summary>
        /// Unlike the other inputs, this one is not required. The script still always contains
        /// Add-BrokerUser, so an unset value reaches it as ''.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User Name")]
        [Description("A user you wish to associate with the newly added machine")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> UserName { get; set; }

        /// <summary>
        /// Presets HypConnPath through InArgument's implicit conversion from string. The C# escapes
        /// yield xdhyp:\connections\, so a designer user only appends the connection name.
        /// </summary>
        public AddMachineToExistingCatalog()
        {
            HypConnPath = "xdhyp:\\connections\\";
        }

        /// <summary>
        /// Doubles single quotes (it's becomes it''s) so user values stay inside PowerShell
        /// single-quoted literals. Null passes through unchanged.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        
        /// <summary>
        /// Sends the message as a custom tracking record named "*" with one entry under an empty
        /// key.
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord log = new CustomTrackingRecord("*");
            log.Data.Add("", data);
            context.Track(log);
        }
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the Yes name skips the activity.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                DesktopVirtualizationConnection activeConnection = null;

                try
                {
                    

                    activeConnection = HelperXenapp.CheckPersistanceConnection(this.connection.Get(context));

                    try
                    {
                        // Decrypts the stored Server with TripleDES and the key string from
                        // Globals.GetString. The plain address is passed as -AdminAddress to every
                        // cmdlet.
                        string adminAddress = Decrypt.TripleDES(activeConnection.Server, Globals.GetString(Globals.lsb));

                        // get-item on the xdhyp path returns an item whose HypervisorConnectionUid
                        // links it to a broker hypervisor connection.
                        string commandResult =  "$connitem = get-item -Path '" + EscapeQuotes(HypConnPath.Get(context)) + "' -AdminAddress '" + adminAddress + "';";
                        // PowerShell variable names ignore case, so $connItem reads the $connitem
                        // set above. The value 2147483647 is Int32.MaxValue, which lifts the
                        // record-count cap.
                        commandResult += "$hypConn = Get-BrokerHypervisorConnection -HypHypervisorConnectionUid $connItem.HypervisorConnectionUid -MaxRecordCount 2147483647 -AdminAddress '" + adminAddress + "';";
                        commandResult += "$catalog = get-brokercatalog -name '" + EscapeQuotes(Catalog.Get(context)) + "' -AdminAddress '" + adminAddress + "';";
                        // New-BrokerMachine takes the uids from both lookups above. MachineUid
                        // becomes the hostedmachineid the hypervisor knows, and MachineAccountName
                        // becomes the machine name.
                        commandResult += "$machine = New-BrokerMachine -CatalogUid $catalog.uid -HypervisorConnectionUid $hypconn.uid -hostedmachineid '" + EscapeQuotes(MachineUid.Get(context)) + "' -machinename '" + EscapeQuotes(MachineAccountName.Get(context)) + "' -AdminAddress '" + adminAddress + "';";
                        // Uses the uid of the machine created on the previous line, so it relies
                        // on that call having returned an object in the same run.
                        commandResult += "Add-BrokerUser -Name '" + EscapeQuotes(UserName.Get(context)) + "' -Machine $machine.uid -AdminAddress '" + adminAddress + "';";

                        activeConnection.RunScript(commandResult, false);
                    }
                    catch (Exception ex)
                    {
                        // Tracks the PowerShell error, then rethrows its message for the outer
                        // catch to track and act on.
                        TrackData("", " Powershell invoke error: " + ex.Message, context);
                        throw new System.Exception(" Powershell invoke error: " + ex.Message);
                    }
                    
                    HelperXenapp.CloseConnection(this.connection.Get(context), activeConnection);
                }
                catch (Exception ex)
                {
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    // When present, the inner exception's ToString, including its stack trace, is
                    // appended on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    this.TrackData("", error, context);

                    // If StopOnError is not Yes, the failure is dropped after tracking and the
                    // workflow continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }

            }
        }

    }
}
