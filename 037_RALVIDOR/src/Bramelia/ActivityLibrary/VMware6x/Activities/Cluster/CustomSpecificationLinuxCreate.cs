/*
 * Builds a VMware guest customization specification for Linux virtual machines from workflow
 * arguments and registers it through vCenter's customization spec manager. The constructor seeds
 * the three plain string properties with defaults in the text form their picker editors produce.
 * Execute reads the remaining InArgument values from the activity context at run time. It resolves
 * a connection, assembles global DNS settings, one NIC mapping for either DHCP or a fixed address,
 * and a LinuxPrep identity, then creates the spec and closes the connection. Failures are reported
 * through TrackData and rethrown only when StopOnError is set to Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities.Cluster
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("CustomSpecificationCreate")]
    [CustomDescription("Create a Custom Specification")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/CustomSpecification")]
    [ShowInToolbox(true)]
    [Designer(typeof(CustomSpecificationWindowsCreateDesigner))]
    public sealed class CustomSpecificationLinuxCreate : RALVIDORActivityBase
    {

        /* Constructor */
        public CustomSpecificationLinuxCreate()
        {
            // Defaults are stored as the text of enum or bool values because these properties are
            // plain strings. Execute compares and parses against exactly these texts, so a
            // different format would break the DHCP check and both parses.
            this.IPType = IPPickerEditor.IpTypes.UseDhcp.ToString();
            // "True" is a form that bool.TryParse in Execute accepts.
            this.ChangeSIDprop = true.ToString(); 
            this.HWClockType = HWClockPickerEditor.HWTimeTypes.UTC.ToString();
        }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Customization Name")]
        [Description("Enter the Name of the Customization")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CustomizationName { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("TimeZone")]
        [Description("Choose TimeZone Format(Area/Location)\r\n                    https://pubs.vmware.com/vsphere-50/index.jsp?topic=%2Fcom.vmware.wssdk.apiref.doc_50%2Fvim.vm.customization.LinuxPrep.html")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> TimeZone { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Domain Name")]
        [Description("Enter the Name of the Domain")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Domain { get; set; }

        /// <summary>
        /// The value is split on commas as entered, spaces included, so "a,b" gives two entries. It
        /// is used both for the global DNS list and, on the static branch, for the adapter's own
        /// DNS list.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DNS Server")]
        [Description("Multiple DNS Server comma seperated")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DNSServer { get; set; }


        /// <summary>
        /// A plain string rather than an InArgument, so its value is fixed in the designer and
        /// cannot be bound to a workflow variable.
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
        /// Only the exact UseDhcp name selects DHCP in Execute; any other text, including an empty
        /// string, takes the static IP branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Configuration")]
        [Description("Choose IP type")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(IPPickerEditor), typeof(PropertyValueEditor))]
        public string IPType { get; set; }

        /// <summary>
        /// IPAddress, Subnetmask and DefaultGateway are read only on the static IP branch.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("IP Address")]
        [Description("Enter the IP address")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> IPAddress { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Subnetmask")]
        [Description("Enter the Subnetmask")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Subnetmask { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Default Gateway")]
        [Description("Enter the Default Gateway")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DefaultGateway { get; set; }

        /// <summary>
        /// Must parse as an HWTimeTypes name in Execute. Only UTC sets HwClockUTC to true; any
        /// other member yields a local-time hardware clock.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("HW Clock")]
        [Description("HW Clock configuration(UTC/Local time)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(HWClockPickerEditor), typeof(PropertyValueEditor))]
        public string HWClockType { get; set; }

        /* main Execute */
        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled matches the Yes name, the activity does nothing: no spec, no tracking
            // and no error.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The same connection argument is passed back to CloseConnection at the end of
                    // the try block, after the spec has been created.
                    Classes.VMwareSVC.Connect myConnect = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    // GetView is given the manager reference from the service content and a null
                    // property filter.
                    CustomizationSpecManager spcMgr =
                        (CustomizationSpecManager)myConnect.client.GetView(myConnect.client.ServiceContent.CustomizationSpecManager, null);

                    CustomizationSpec spec = new CustomizationSpec();

                    // Type "Linux" marks the spec as Linux, matching the LinuxPrep identity
                    // assigned below; Description is left empty.
                    CustomizationSpecInfo info = new CustomizationSpecInfo
                    {
                        Name = CustomizationName.Get(context),
                        Description = "",
                        Type = "Linux"
                    };

                    bool changeSID;
                    // Text other than true or false, compared case-insensitively, aborts here
                    // before anything is sent to the server.
                    if(!bool.TryParse(ChangeSIDprop, out changeSID))
                    {
                        throw new Exception("ChangeSID value cannot be processed");
                    }

                    // Linux options are created empty; nothing further is set on them.
                    spec.Options = new CustomizationLinuxOptions();

                    // set global IP settings
                    spec.GlobalIPSettings = new CustomizationGlobalIPSettings
                    {
                        DnsServerList = DNSServer.Get(context).Split(',')
                    };

                    // DHCP path: the adapter gets a DHCP generator and no subnet, gateway or
                    // per-adapter DNS values.
                    if (IPType == IPPickerEditor.IpTypes.UseDhcp.ToString())
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("CustomSpecification:", "Using DHCP", context);
                        }
                        // Exactly one adapter mapping is built, so the spec describes a single
                        // NIC.
                        spec.NicSettingMap = new CustomizationAdapterMapping[1]
                        {
                            new CustomizationAdapterMapping
                            {
                                Adapter = new CustomizationIPSettings
                                {
                                    Ip = new CustomizationDhcpIpGenerator()
                                }
                            }
                        };
                    }
                    else
                    {
                        if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            base.TrackData("CustomSpecification:", "Using static IP", context);
                        }
                        spec.NicSettingMap = new CustomizationAdapterMapping[1]
                        {
                            new CustomizationAdapterMapping
                            {
                                Adapter = new CustomizationIPSettings
                                {
                                    Ip = new CustomizationFixedIp
                                    {
                                        IpAddress = IPAddress.Get(context)
                                    },
                                SubnetMask = Subnetmask.Get(context),
                                Gateway = new string[] {DefaultGateway.Get(context)},
                                DnsServerList = DNSServer.Get(context).Split(',')
                                }
                            }
                        };
                    }

                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("CustomSpecification:", "Linus Configuration", context);
                    }


                    HWClockPickerEditor.HWTimeTypes hwtime;
                    // Enum.TryParse here is case-sensitive, and it also accepts numeric text.
                    if (!Enum.TryParse<HWClockPickerEditor.HWTimeTypes>(HWClockType, out hwtime))
                    {
                        throw new Exception("Parsing HWClockType failed");
                    }

                    CustomizationLinuxPrep linuxSettings = new CustomizationLinuxPrep
                    {
                        HostName = new CustomizationVirtualMachineName(),
                        Domain = Domain.Get(context),
                        TimeZone = TimeZone.Get(context),
                        HwClockUTC = (hwtime == HWClockPickerEditor.HWTimeTypes.UTC)
                    };
                    
                    // The LinuxPrep identity is what makes the guest apply the Linux customization
                    // at deployment.
                    spec.Identity = linuxSettings;

                    // create new Customization Spec
                    CustomizationSpecItem custSpec = new CustomizationSpecItem
                    {
                        Info = info,
                        Spec = spec
                    };

                    // Nothing is stored in vCenter until this call. Any exception it raises is
                    // handled by the catch block below.
                    spcMgr.CreateCustomizationSpec(custSpec);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("CustomSpecification:", "Completed", context);
                    }
                    // Reached only when creation succeeded. An exception before this line goes
                    // straight to the catch block.
                    Classes.Utils.CloseConnection(connection.Get(context), myConnect);
                }
                catch (Exception ex)
                {
                    // The message wraps the exception text in quotes. The inner exception's full
                    // ToString, which can include a stack trace, is appended when present.
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    { errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                    // Errors are tracked with an empty key regardless of TrackOutputs, unlike the
                    // progress messages above.
                    base.TrackData("", errorMessage, context);
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // When StopOnError is not Yes, the exception ends here and the workflow
                        // carries on after only the tracked message.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }
    }

}
