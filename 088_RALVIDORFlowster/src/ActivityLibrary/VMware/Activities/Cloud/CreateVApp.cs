/*
 * Creates a vApp of blank VMs in a vCloud virtual data center, run as a workflow activity. Execute
 * reads the arguments and the VCloudConnection, ties TLS validation to a certificate file and logs
 * in, then resolves the organization and VDC. It then uploads the embedded one-VM OVF descriptor
 * as a new vApp template, adds that template to a named catalog, and composes a vApp holding the
 * requested number of VMs sourced from it. The steps pass results to each other through static
 * fields (vcloudClient, vdc, vappTemplate, vapp), so the helpers only work in that order. A
 * failure of one of the five caught exception types is recorded with TrackData and leaves Output
 * unset; on success Output becomes "true".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using com.vmware.vcloud.api.rest.schema;
using com.vmware.vcloud.sdk;
using com.vmware.vcloud.sdk.constants;
using com.vmware.vcloud.sdk.functions;
using com.vmware.vcloud.sdk.functions.query;
using com.vmware.vcloud.sdk.utility;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Net.Security;


namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [CustomDescription("Creates Cloud VApp")]
    [DisplayName("Create Cloud VApp")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ShowInToolbox(false)]
    [Designer(typeof(CreateClusterDesigner))]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    public sealed class CreateVApp : RALVIDORActivityBase
    {
        /// <summary>
        /// These static fields are shared by every CreateVApp instance and by the static helpers.
        /// Execute assigns vcloudClient and vdc, UploadVappTemplate's result is stored in
        /// vappTemplate, and CreateVapp sets vapp. A helper called before its predecessor therefore
        /// sees null or a value left by an earlier run.
        /// </summary>
        public static vCloudClient vcloudClient = null;
        private static Vdc vdc = null;
        private static VappTemplate vappTemplate = null;
        private static Vapp vapp = null;
        /// <summary>
        /// Certificate loaded from the connection's CertLocation; CustomCertificateValidation
        /// accepts a server only if its raw bytes equal this certificate's bytes.
        /// </summary>
        private static System.Security.Cryptography.X509Certificates.X509Certificate2 verifyCert = null;
        private static String LocalCertificatePath = String.Empty;
        /// <summary>
        /// One-VM OVF envelope uploaded as the template descriptor. It holds a single virtual
        /// system named vmname with an IDE controller, CD/DVD and floppy drives, one virtual CPU
        /// and 512 MB of memory, and empty References and DiskSection. Every composed VM is sourced
        /// from this one virtual system.
        /// </summary>
        private static String blankVmXML = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ovf:Envelope xmlns:ovf=\"http://schemas.dmtf.org/ovf/envelope/1\" xmlns:rasd=\"http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData\" xmlns:vssd=\"http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_VirtualSystemSettingData\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_VirtualSystemSettingData http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2.22.0/CIM_VirtualSystemSettingData.xsd http://schemas.dmtf.org/ovf/envelope/1 http://schemas.dmtf.org/ovf/envelope/1/dsp8023_1.1.0.xsd http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2.22.0/CIM_ResourceAllocationSettingData.xsd\">    <ovf:References/>    <ovf:DiskSection>        <ovf:Info>Virtual disk information</ovf:Info>    </ovf:DiskSection>    <ovf:NetworkSection>        <ovf:Info>The list of logical networks</ovf:Info>    </ovf:NetworkSection>    <ovf:VirtualSystem ovf:id=\"vmname\">        <ovf:Info>A virtual machine: </ovf:Info>        <ovf:Name>vmname</ovf:Name>        <ovf:OperatingSystemSection xmlns:vmw=\"http://www.vmware.com/schema/ovf\" ovf:id=\"69\" vmw:osType=\"winNetStandardGuest\">            <ovf:Info>Specifies the operating system installed</ovf:Info>            <ovf:Description>Microsoft Windows Server 2003, Standard Edition (32-bit)</ovf:Description>        </ovf:OperatingSystemSection>        <ovf:VirtualHardwareSection ovf:transport=\"\">            <ovf:Info>Virtual hardware requirements</ovf:Info>            <ovf:System>                <vssd:ElementName>Virtual Hardware Family</vssd:ElementName>                <vssd:InstanceID>0</vssd:InstanceID>                <vssd:VirtualSystemIdentifier>vmname</vssd:VirtualSystemIdentifier>                <vssd:VirtualSystemType>vmx-07</vssd:VirtualSystemType>            </ovf:System>            <ovf:Item>                <rasd:Address>0</rasd:Address>                <rasd:Description>IDE Controller</rasd:Description>                <rasd:ElementName>IDE Controller 0</rasd:ElementName>                <rasd:InstanceID>1</rasd:InstanceID>                <rasd:ResourceType>5</rasd:ResourceType>            </ovf:Item>            <ovf:Item>                <rasd:AddressOnParent>0</rasd:AddressOnParent>                <rasd:AutomaticAllocation>false</rasd:AutomaticAllocation>                <rasd:Description>CD/DVD Drive</rasd:Description>                <rasd:ElementName>CD/DVD Drive 1</rasd:ElementName>                <rasd:HostResource/>                <rasd:InstanceID>3000</rasd:InstanceID>                <rasd:Parent>1</rasd:Parent>                <rasd:ResourceType>15</rasd:ResourceType>            </ovf:Item>            <ovf:Item>                <rasd:AddressOnParent>0</rasd:AddressOnParent>                <rasd:AutomaticAllocation>false</rasd:AutomaticAllocation>                <rasd:Description>Floppy Drive</rasd:Description>                <rasd:ElementName>Floppy Drive 1</rasd:ElementName>                <rasd:HostResource/>                <rasd:InstanceID>8000</rasd:InstanceID>                <rasd:ResourceType>14</rasd:ResourceType>            </ovf:Item>            <ovf:Item>                <rasd:AllocationUnits>hertz * 10^6</rasd:AllocationUnits>                <rasd:Description>Number of Virtual CPUs</rasd:Description>                <rasd:ElementName>1 virtual CPU(s)</rasd:ElementName>                <rasd:InstanceID>2</rasd:InstanceID>                <rasd:Limit>256</rasd:Limit>                <rasd:Reservation>2</rasd:Reservation>                <rasd:ResourceType>3</rasd:ResourceType>                <rasd:VirtualQuantity>1</rasd:VirtualQuantity>                <rasd:Weight>1000</rasd:Weight>            </ovf:Item>            <ovf:Item>                <rasd:AllocationUnits>byte * 2^20</rasd:AllocationUnits>                <rasd:Description>Memory Size</rasd:Description>                <rasd:ElementName>512 MB of memory</rasd:ElementName>                <rasd:InstanceID>3</rasd:InstanceID>                <rasd:Limit>512</rasd:Limit>                <rasd:Reservation>512</rasd:Reservation>                <rasd:ResourceType>4</rasd:ResourceType>                <rasd:VirtualQuantity>512</rasd:VirtualQuantity>                <rasd:Weight>5120</rasd:Weight>            </ovf:Item>        </ovf:VirtualHardwareSection>    </ovf:VirtualSystem></ovf:Envelope>";


        public CreateVApp()
        {

        }

        /// <summary>
        /// Base URL passed to the vCloudClient constructor; the login goes against it.
        /// </summary>
        [DisplayName("VCloudUrl")]
        [Description("Enter the VCloud URL")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VCloudUrl { get; set; }

        /// <summary>
        /// How many VMs CreateVapp composes. Zero or a negative value adds no source items.
        /// </summary>
        [DisplayName("NumberOfBlankCynoTec")]
        [Description("Enter the number of blank cynotec")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<short> NoOfBlankCynoTec { get; set; }

        /// <summary>
        /// Resolved through GetOrgRefByName; the organization also supplies the VDC and the catalog
        /// list.
        /// </summary>
        [DisplayName("OrganzationName")]
        [Description("Enter the name of the organization")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OrganizationName { get; set; }

        /// <summary>
        /// Looked up within the organization by GetVdcRefByName; the template is created in this
        /// VDC and the vApp is composed there.
        /// </summary>
        [DisplayName("VDCName")]
        [Description("Enter the name of VDC")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VDCName { get; set; }

        /// <summary>
        /// Used as both the name and the description of the uploaded template and of its catalog
        /// item.
        /// </summary>
        [DisplayName("VAppTemplateName")]
        [Description("Enter the name of VAppTemplateName")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VAppTemplateName { get; set; }

        /// <summary>
        /// Compared with String.Equals against the organization's catalog names, so the match is
        /// exact and case-sensitive. With no match the run stops with a "Catalog not found"
        /// VCloudException.
        /// </summary>
        [DisplayName("CatalogName")]
        [Description("Enter the name of CatalogName")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> CatalogName { get; set; }

        /// <summary>
        /// Name and description of the composed vApp.
        /// </summary>
        [DisplayName("VAppName")]
        [Description("Enter the name of VApp")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VAppName { get; set; }

        /// <summary>
        /// Prefix for each composed VM's source name, followed by -0, -1 and so on.
        /// </summary>
        [DisplayName("VMName")]
        [Description("Enter the name of Virtual Machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMNameValue { get; set; }

        /// <summary>
        /// Must hold a VCloudConnection; Execute casts it and takes Username, Password and
        /// CertLocation from it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VCloud connection")]
        [ShowDropDown(true)]
        [RequiredArgument()]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        //Output
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the resulting Cluster ID")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        /// <summary>
        /// Creates an empty template in the static vdc and uploads the descriptor stream. It then
        /// polls by reference until ovfDescriptorUploaded is true, and afterwards until status
        /// equals 8, and returns the last fetched template. It needs vdc and vcloudClient set
        /// beforehand and closes the caller's stream once the descriptor is reported uploaded.
        /// </summary>
        public static VappTemplate UploadVappTemplate(String vAppTemplateName, String vAppTemplateDesc, Stream descriptorInputStream)
        {
            try
            {
                UploadVAppTemplateParamsType uploadVappTemplateParams = new UploadVAppTemplateParamsType();
                uploadVappTemplateParams.Description = vAppTemplateDesc;
                uploadVappTemplateParams.name = vAppTemplateName;
                VappTemplate vappTemplate = vdc.CreateVappTemplate(uploadVappTemplateParams);
                // The upload takes the stream length up front, which the MemoryStream built in
                // Execute supplies.
                vappTemplate.UploadOVFFile(descriptorInputStream, descriptorInputStream.Length);

                // Each call to GetVappTemplateByReference yields a new VappTemplate, and its
                // Resource is what the loop conditions read.
                vappTemplate = VappTemplate.GetVappTemplateByReference(vcloudClient, vappTemplate.Reference);
                while (vappTemplate.Resource.ovfDescriptorUploaded == false)
                {
                    vappTemplate = VappTemplate.GetVappTemplateByReference(vcloudClient, vappTemplate.Reference);
                }
                descriptorInputStream.Close();

                vappTemplate = VappTemplate.GetVappTemplateByReference(vcloudClient, vappTemplate.Reference);
                // Second wait: the template is returned for cataloguing and composition only after
                // its status reaches 8.
                while (vappTemplate.Resource.status != 8)
                {
                    vappTemplate = VappTemplate.GetVappTemplateByReference(vcloudClient, vappTemplate.Reference);
                }
                return vappTemplate;
            }
            catch (IOException e)
            {
                // Rethrown as a new IOException carrying only the message, which Execute's
                // IOException handler records.
                throw new IOException(e.Message);
            }
            catch (Exception e)
            {
                // Any other failure, a VCloudException included, is rewrapped as a VCloudException
                // with the same message, so Execute's VCloudException handler catches it.
                throw new VCloudException(e.Message);
            }
        }

        /// <summary>
        /// TLS callback that accepts the server certificate only when its raw bytes equal
        /// verifyCert's, checked first by length and then byte by byte. The result depends only on
        /// this comparison.
        /// </summary>
        private static Boolean CustomCertificateValidation(Object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {

            // Unequal lengths reject at once, which also keeps the index loop below within both
            // arrays.
            if (verifyCert.RawData.Length != certificate.GetRawCertData().Length)
            {
                System.Console.WriteLine("FAILED: Unauthenticated Access.");
                return false;
            }

            for (int i = 0; i < verifyCert.RawData.Length; i++)
            {
                // The first differing byte rejects the certificate.
                if (verifyCert.RawData[i] != certificate.GetRawCertData()[i])
                {
                    System.Console.WriteLine("FAILED: Unauthenticated Access.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the certificate at the given path into verifyCert. It then adds
        /// CustomCertificateValidation to the process-wide ServicePointManager callback, so later
        /// HTTPS requests in the process are checked against that certificate.
        /// </summary>
        public static void CustomSSLCertificate(String LocalCertificatePath)
        {

            verifyCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(LocalCertificatePath);
            ServicePointManager.ServerCertificateValidationCallback += CreateVApp.CustomCertificateValidation;

        }

        /// <summary>
        /// Adds the static vappTemplate to the referenced catalog as an item named and described
        /// with vAppTemplateName. UploadVappTemplate must have set vappTemplate first.
        /// </summary>
        private static void AddVappTemplateToCatalog(ReferenceType catalogRef, String vAppTemplateName)
        {
            // A null reference means Execute found no catalog with the requested name. Throwing
            // here ends the run before Execute reads catalogRef.name.
            if (catalogRef == null)
            {
                System.Console.WriteLine("Catalog not found");
                throw new VCloudException("Catalog not found");
            }

            CatalogItemType catalogItemParam = new CatalogItemType();
            catalogItemParam.name = vAppTemplateName;
            catalogItemParam.Description = vAppTemplateName;
            catalogItemParam.Entity = vappTemplate.Reference;

            Catalog catalog = Catalog.GetCatalogByReference(vcloudClient, catalogRef);
            catalog.AddCatalogItem(catalogItemParam);
        }

        /// <summary>
        /// Composes a vApp in the static vdc from noOfBlankCynotec source items, all pointing at
        /// the template's first child VM. It waits for the compose task and stores the re-read vApp
        /// in the static vapp field. Timeouts surface as IOException and all other failures as
        /// VCloudException, each after its message is logged.
        /// </summary>
        private static void CreateVapp(String vAppName, String vmName, short noOfBlankCynotec)
        {
            try
            {
                ComposeVAppParamsType composeVappTemplateParams = new ComposeVAppParamsType();
                composeVappTemplateParams.name = vAppName;
                composeVappTemplateParams.Description = vAppName;
                // The vApp is created neither deployed nor powered on.
                composeVappTemplateParams.powerOn = false;
                composeVappTemplateParams.deploy = false;

                List<SourcedCompositionItemParamType> sourceItems = new List<SourcedCompositionItemParamType>();
                for (int i = 0; i < noOfBlankCynotec; i++)
                {
                    ReferenceType vAppTemplateRef = new ReferenceType();
                    // For vmName "BlankVM" and a count of 3, the items are named BlankVM-0,
                    // BlankVM-1 and BlankVM-2.
                    vAppTemplateRef.name = vmName + "-" + i.ToString();
                    // Every item points at the same first child of the template, so all blank CynoTec
                    // are copies of the single VM in the descriptor.
                    vAppTemplateRef.href = vappTemplate.GetChildren()[0].Reference.href;

                    SourcedCompositionItemParamType sourceItem = new SourcedCompositionItemParamType();
                    sourceItem.Source = vAppTemplateRef;
                    sourceItems.Add(sourceItem);
                    // Reassigned on each pass with an array of the list so far, so after the last
                    // pass it holds every item. With a count of zero or less the loop never runs
                    // and SourcedItem is never assigned.
                    composeVappTemplateParams.SourcedItem = sourceItems.ToArray();
                }
                vapp = vdc.ComposeVapp(composeVappTemplateParams);
                // Blocks on the first task returned by the compose call before the vApp is
                // re-read.
                vapp.Tasks[0].WaitForTask(0);
                // Fetched again after the compose task so GetChildrenCynotec in Execute sees the
                // composed CynoTec.
                vapp = Vapp.GetVappByReference(vcloudClient, vapp.Reference);
            }
            catch (System.TimeoutException ex)
            {
                Logger.Log(TraceLevel.Critical, ex.Message);
                throw new IOException(ex.Message);
            }
            catch (Exception exception)
            {
                Logger.Log(TraceLevel.Critical, exception.Message);
                throw new VCloudException(exception.Message);
            }
        }

        /// <summary>
        /// Prints to the console the expected argument order, with the certificate path as an
        /// optional last argument, and two example invocations.
        /// </summary>
        public static void Usage()
        {
            System.Console.WriteLine("vcloudUrl username password orgName vdcName newVappTemplateName existingCatalogName newVappName newVmName noOfBlankCynotec LocalCertificatePath[optional]");
            System.Console.WriteLine("https://vcloud.example vadmin@System <password> AutomationOrg AutomationVdc VappTemplate-BlankVM Catalog-VappTemplate-BlankVM Vapp-BlankCynoTec BlankVM 5");
            System.Console.WriteLine("https://vcloud.example vadmin@System <password> AutomationOrg AutomationVdc VappTemplate-BlankVM Catalog-VappTemplate-BlankVM Vapp-BlankCynoTec BlankVM 5 localcertificatepath");
        }

        /// <summary>
        /// Drives the whole run in a fixed order: login, organization and VDC lookup, template
        /// upload, catalog entry, vApp composition, then tracking of each VM name. Nothing happens
        /// unless Enabled is "Yes", and Output is set to "true" only after every step succeeds.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    // Obtain inputs from ux

                    VCloudConnection vCloudConnection = (VCloudConnection)connection.Get(context);

                    
                    String vcloudUrl = VCloudUrl.Get(context);
                    // Credentials come from the connection object, not from activity arguments.
                    String username = vCloudConnection.Username;
                    String password = vCloudConnection.Password;
                    String orgName = OrganizationName.Get(context);
                    String vdcName = VDCName.Get(context);
                    String vAppTemplateName = VAppTemplateName.Get(context);
                    String catalogName = CatalogName.Get(context);
                    String vAppName = VAppName.Get(context);
                    String vmName = VMNameValue.Get(context);
                    short noOfBlankCynotec = NoOfBlankCynoTec.Get(context);


                    //Runtime logic
                    Logger.SourceLevel(Levels.Critical);

                    Console.WriteLine("Blank VM's Sample");
                    Console.WriteLine("-----------------");

                    // A new client for API version V5_5 replaces the static one on every run; the
                    // later lookups and helper methods use it.
                    vcloudClient = new vCloudClient(vcloudUrl, com.vmware.vcloud.sdk.constants.Version.V5_5);

                    Console.WriteLine("Vcloud Login");
                    //Get the local certificate Path
                    LocalCertificatePath = vCloudConnection.CertLocation;
                    Console.WriteLine("\tValidating Certificate.");
                    // Registered before Login, so the login request's server certificate is
                    // already checked by CustomCertificateValidation.
                    CustomSSLCertificate(LocalCertificatePath);
                    vcloudClient.Login(username, password);
                    Console.WriteLine("\tLogin Success\n");

                    // Organization and VDC are resolved by name; vdc goes into the static field
                    // that UploadVappTemplate and CreateVapp rely on.
                    Organization org = Organization.GetOrganizationByReference(vcloudClient, vcloudClient.GetOrgRefByName(orgName));
                    Console.WriteLine("Organization :: " + org.Reference.name);
                    vdc = Vdc.GetVdcByReference(vcloudClient, org.GetVdcRefByName(vdcName));
                    Console.WriteLine("Vdc :: " + vdc.Reference.name);

                    // The embedded descriptor is wrapped as UTF-8 bytes; UploadVappTemplate closes
                    // this stream.
                    Stream descriptorInputStream = new MemoryStream(Encoding.UTF8.GetBytes(blankVmXML));
                    // The template name also serves as its description.
                    vappTemplate = UploadVappTemplate(vAppTemplateName, vAppTemplateName, descriptorInputStream);
                    Console.WriteLine("Created VappTemplate :: " + vAppTemplateName);

                    ReferenceType catalogRef = null;
                    // Linear search in which the first exact match wins; with no match catalogRef
                    // stays null.
                    foreach (ReferenceType cr in org.GetCatalogRefs())
                    {
                        if (cr.name.Equals(catalogName))
                        {
                            catalogRef = cr;
                            break;
                        }
                    }
                    // Throws when catalogRef is null, so the dereference on the next line only
                    // runs when a catalog was found.
                    AddVappTemplateToCatalog(catalogRef, vAppTemplateName);
                    TrackData("", "Added VappTemplate to Catalog :: " + catalogRef.name, context);

                    // Uses the vappTemplate uploaded above and sets vapp for the listing below.
                    CreateVapp(vAppName, vmName, noOfBlankCynotec);
                    TrackData("", "Created Vapp :: " + vapp.Reference.name, context);
                    TrackData("", "\t\tVM Names", context);
                    TrackData("", "\t\t--------", context);
                    // Each VM of the re-read vApp is tracked by name under the heading lines.
                    foreach (VM vm in vapp.GetChildrenCynotec())
                    {
                        TrackData("", "\t\t" + vm.Resource.name, context);
                    }
                    // Reached only if every step above completed; a caught failure leaves Output
                    // unset.
                    Output.Set(context, "true");
                }
                catch (UnauthorizedAccessException ex)
                {
                    // Each handler only records the message through TrackData, so these failures
                    // end the activity without Output. Exception types outside these five
                    // propagate out of Execute.
                    TrackData("", ex.Message, context);
                }
                catch (VCloudException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ArithmeticException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (IOException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ApplicationException ex)
                {
                    TrackData("", ex.Message, context);
                }

            }
        }
    }
}
