/*
 * Builds a Windows guest customization specification from the activity's arguments and registers
 * it on the vCenter server reached through the bound connection. Execute first decrypts the admin
 * and domain passwords, preferring bound encrypted values over the design-time ones. It then
 * assembles the spec in order: Windows options with the SID flag, a global DNS list, and one
 * network adapter mapping for DHCP or a fixed address. Last comes a Sysprep identity with time
 * zone, admin password and either a domain join or a workgroup. The finished item goes to the
 * customization spec manager and the connection is closed; any failure takes the shared
 * tracked-error path.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel.Design;
using VMware.Vim;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.IPPickerEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.TimeZonePickerEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities.Cluster
{
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/CustomSpecification")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CustomSpecificationWindowsCreate")]
    [CustomDescription("Create a Custom Specification Windows")]
    [ShowInToolbox(true)]
    [Designer(typeof(CustomSpecificationWindowsCreateDesigner))]
    public sealed class CustomSpecificationWindowsCreate : RALVIDORActivityBase
    {
        /// <summary>
        /// Decrypted passwords, filled at the start of Execute and read later when the Sysprep
        /// identity is built. Both are decrypted on every run, even when no domain is joined.
        /// </summary>
        private string domainPassword;
        private string adminPassword;

        /// <summary>
        /// A new activity starts with DHCP addressing and the text "True" for the SID option.
        /// Execute later compares IPType against IpTypes.UseDhcp and parses ChangeSIDprop with
        /// bool.TryParse.
        /// </summary>
        public CustomSpecificationWindowsCreate()
        {
            IPType = IpTypes.UseDhcp.ToString();
            ChangeSIDprop = true.ToString();
        }

        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Customization Name")]
        [Description("Enter the Name of the Customization")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> CustomizationName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Full Name")]
        [Description("Enter the Full Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> FullName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Organization Name")]
        [Description("Enter the Organization Name")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Organization { get; set; }

        /// <summary>
        /// Design-time admin password, expected in encrypted form. It goes through
        /// Decrypt.TripleDES and is used only when AdminPasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [Description("Enter password for Admin")]
        [Browsable(true)]
        [DisplayName("AdminPassword")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string AdminPassword { get; set; }

        /// <summary>
        /// An encrypted value supplied from outside the workflow; whenever it evaluates to non-null
        /// it replaces AdminPassword.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("AdminPassword Binding")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> AdminPasswordBinding { get; set; }

        /// <summary>
        /// Holds a name or number that Enum.TryParse must map onto TimeZoneIndexGuiUnattended.
        /// Anything it rejects stops the run with the time zone error.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("TimeZone")]
        [Description("Choose TimeZone")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TimeZonePickerEditor), typeof(PropertyValueEditor))]
        public string TimeZone { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Workgroup Name")]
        [Description("Enter the Name of the Workgroup")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Workgroup { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Domain Name")]
        [Description("Enter the Name of the Domain")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Domain { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("UserDomain")]
        [Description("Enter the User of the Domain")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UserDomain { get; set; }

        [Category("Parameters")]
        [Description("Enter password for DomainUser")]
        [Browsable(true)]
        [DisplayName("DomainUserPassword")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string DomainUserPassword { get; set; }

        /// <summary>
        /// When this evaluates to non-null, it replaces DomainUserPassword as the source of the
        /// domain password.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("DomainUserPassword Binding")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DomainUserPasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DNS Server")]
        [Description("Multiple DNS Server comma seperated")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DNSServer { get; set; }

        /// <summary>
        /// Stored as text and parsed with bool.TryParse in Execute. "True" or "false" in any casing
        /// work; any other text stops the run.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Change SID")]
        [Description("Change SID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string ChangeSIDprop { get; set; }

        /// <summary>
        /// Only the exact text of IpTypes.UseDhcp selects DHCP. Every other value builds a fixed-IP
        /// adapter from IPAddress, Subnetmask and DefaultGateway.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Configuration")]
        [Description("Choose IP type")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(IPPickerEditor), typeof(PropertyValueEditor))]
        public string IPType { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the IP address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> IPAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subnetmask")]
        [Description("Enter the Subnetmask")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Subnetmask { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Gateway")]
        [Description("Enter the Default Gateway")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> DefaultGateway { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    // A non-null binding wins over the design-time property even when the property
                    // is also filled. Both sources go through the same TripleDES decryption with
                    // the key text taken from Globals.
                    if (DomainUserPasswordBinding.Get(context) == null)
                    {
                        domainPassword = Decrypt.TripleDES(DomainUserPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        domainPassword = Decrypt.TripleDES(DomainUserPasswordBinding.Get(context), Globals.GetString(Globals.lsb));                 
                    }


                    if (AdminPasswordBinding.Get(context) == null)
                    {
                        adminPassword = Decrypt.TripleDES(AdminPassword, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        adminPassword = Decrypt.TripleDES(AdminPasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    

                    // The bound connection object becomes a session through the shared helper and
                    // is handed back to CloseConnection after the spec is created.
                    Classes.VMwareSVC.Connect c = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // Gets a view of the server's customization spec manager, the only server
                    // object this activity calls to store its result.
                    CustomizationSpecManager customSpecManager = (CustomizationSpecManager)c.client.GetView(c.client.ServiceContent.CustomizationSpecManager, null);
                    CustomizationSpec specification = new CustomizationSpec();
                    // Info carries the spec's name; Type "Windows" goes with the Sysprep identity
                    // built below.
                    CustomizationSpecInfo info = new CustomizationSpecInfo()
                    {
                        Name = CustomizationName.Get(context),
                        Description = "",
                        Type = "Windows"
                    };
                    bool changeBool;
                    // Parsed before any network settings are built, so a bad SID value fails early
                    // with its own message.
                    if (!bool.TryParse(ChangeSIDprop, out changeBool))
                    {
                        throw new Exception("ChangeSID value cannot be processed");
                    }
                    specification.Options = new CustomizationWinOptions()
                    {
                        ChangeSID = changeBool
                    };

                    // The global DNS list applies to the whole spec. DNSServer is split here and
                    // again for a static adapter, so a null DNSServer value throws here and ends
                    // in the catch block.
                    specification.GlobalIPSettings = new CustomizationGlobalIPSettings
                    {
                        DnsServerList = DNSServer.Get(context).Split(',')
                    };

                    // Each branch produces exactly one adapter mapping, so the spec configures a
                    // single network adapter in the guest.
                    if (IPType == IpTypes.UseDhcp.ToString())
                    {
                        if (TrackOutputs == YesNo.Yes.ToString()) TrackData("CustomSpecification:", "Using DHCP", context); 

                        specification.NicSettingMap = new CustomizationAdapterMapping[] {
                            new CustomizationAdapterMapping
                            {
                            Adapter = new CustomizationIPSettings
                             {
                               Ip = new CustomizationDhcpIpGenerator()
                             }
                            }
                        };
                    } else
                    {
                        if (TrackOutputs == YesNo.Yes.ToString()) TrackData("CustomSpecification:", "Using static IP", context);

                        specification.NicSettingMap = new CustomizationAdapterMapping[] {
                            new CustomizationAdapterMapping
                            {
                            // Static addressing takes one IP, one subnet mask and a one-element
                            // gateway array, and repeats the DNS list on the adapter itself.
                            Adapter = new CustomizationIPSettings
                             {
                                 Ip = new CustomizationFixedIp
                                {
                                    IpAddress = IPAddress.Get(context)
                                },
                                SubnetMask = Subnetmask.Get(context),
                                Gateway = new string[] { DefaultGateway.Get(context) },
                                DnsServerList = DNSServer.Get(context).Split(',')
                             }
                            }
                        };
                    }

                    if (TrackOutputs == YesNo.Yes.ToString()) TrackData("CustomSpecification:", "Windows Configuration", context);

                    // The Sysprep identity is built in parts: GuiUnattended for time zone and
                    // admin password, Identification for domain or workgroup membership, and
                    // UserData for owner details.
                    CustomizationSysprep ws = new CustomizationSysprep();
                    TimeZoneIndexGuiUnattended timeZoneIndex;
                    // The parsed enum value is cast to int for the TimeZone field, so the chosen
                    // entry reaches vCenter as its numeric index.
                    if (!Enum.TryParse(TimeZone, out timeZoneIndex))
                    {
                        throw new Exception("TimeZone value cannot be processed");
                    }

                    // PlainText true sends the decrypted admin password unchanged inside the spec.
                    ws.GuiUnattended = new CustomizationGuiUnattended()
                    {
                        TimeZone = (int)timeZoneIndex,
                        Password = new CustomizationPassword()
                        {
                            PlainText = true,
                            Value = adminPassword,
                        }
                    };

                    // A non-empty Domain takes precedence: the VM joins it with UserDomain and the
                    // domain password, and Workgroup is ignored even if it is set.
                    if (!String.IsNullOrEmpty(Domain.Get(context)))
                    {
                        ws.Identification = new CustomizationIdentification()
                        {
                            DomainAdmin = UserDomain.Get(context),
                            DomainAdminPassword = new CustomizationPassword()
                            {
                                PlainText = true,
                                Value = domainPassword,
                            },
                            JoinDomain = Domain.Get(context)
                        };                        
                    } else
                    {
                        // Without a domain the VM joins the named workgroup, and no domain
                        // credentials are sent.
                        ws.Identification = new CustomizationIdentification()
                        {
                            JoinWorkgroup = Workgroup.Get(context),
                        };
                    }
                    // CustomizationVirtualMachineName makes the guest take the virtual machine's
                    // name as its computer name.
                    ws.UserData = new CustomizationUserData()
                    {
                        ProductId = "",
                        ComputerName = new CustomizationVirtualMachineName(),
                        FullName = FullName.Get(context),
                        OrgName = Organization.Get(context)
                    };

                    // Info and the assembled spec are paired into one item, the form
                    // CreateCustomizationSpec takes.
                    specification.Identity = ws;
                    CustomizationSpecItem item = new CustomizationSpecItem()
                    {
                        Info = info,
                        Spec = specification
                    };

                    // The server rejects a spec whose name already exists. That fault, like any
                    // other, is reported through the catch block.
                    customSpecManager.CreateCustomizationSpec(item);
                    if (TrackOutputs == YesNo.Yes.ToString()) TrackData("CustomSpecification:", "Completed", context);

                    Classes.Utils.CloseConnection(connection.Get(context), c);
                }
                catch (Exception e)
                {
                    // Same reporting as in CustomSpecificationCheck: the message, with the inner
                    // exception text added when there is one, is always tracked and is rethrown
                    // only when StopOnError is Yes.
                    string errorMessage = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorMessage += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorMessage, context);
                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }
}
