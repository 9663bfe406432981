/*
 * Looks up a VM inside a vCloud Director organization and vApp by name and hands the SDK VM object
 * to later workflow steps. Execute builds a vCloudClient from the connection argument, installs a
 * certificate check that compares the server certificate with a local file, logs in, and then
 * calls FindVM, which walks the organization's vDCs through the static client. The client, the
 * loaded certificate and the validation callback are static, so every instance of the activity in
 * the process shares them. Failures of the caught exception types are reported through TrackData
 * rather than rethrown.
 */
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using com.vmware.vcloud.sdk;
using com.vmware.vcloud.sdk.utility;
using com.vmware.vcloud.sdk.constants;
using com.vmware.vcloud.api.rest.schema;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities.Cloud
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.search_16x16.png")]
    [DisplayName("Find Cloud VApp VM")]
    [CustomDescriptionAttribute("Finding the vm using the org name and the vapp name")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Cloud")]
    [ShowInToolbox(false)]
    [Designer(typeof(ListHostsDesigner))]
    public sealed class FindVCloudVM : RALVIDORActivityBase
    {
        /// <summary>
        /// Shared by FindVM and Execute; Execute must create and log in this client before FindVM
        /// runs, because FindVM reads the field directly and takes no client parameter.
        /// </summary>
        static vCloudClient client = null;

        public FindVCloudVM()
        {
        }

        /// <summary>
        /// Execute casts this value to VCloudConnection; an object of any other type throws
        /// InvalidCastException, which none of Execute's catch blocks handle.
        /// </summary>
        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VCloud connection")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("OrganzationName")]
        [Description("Enter the name of the organization")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> OrganizationName { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VAppName")]
        [Description("Enter the name of the VAppName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VAppName { get; set; }

        [DefaultValue("")]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VMName")]
        [Description("Enter the name of the VMName")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the VM found")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Output { get; set; }

        /// <summary>
        /// Returns the first VM whose resource name equals vmName, compared with Equals so case
        /// matters, or null when none matches. It searches each vDC of the organization that holds
        /// a vApp named vAppName. For example, if vApp "web" exists only in the second of two vDCs,
        /// the key check skips the first vDC and only the children of the second vDC's vApp are
        /// scanned.
        /// </summary>
        private static VM FindVM(string orgName, string vAppName, string vmName)
        {
            try
            {
                foreach (var orgRef in Organization.GetOrganizationByReference(client, client.GetOrgRefByName(orgName)).GetVdcRefs())
                {
                    var vdc = Vdc.GetVdcByReference(client, orgRef);
                    if (vdc.GetVappRefsByName().ContainsKey(vAppName))
                    {
                        var vApp = Vapp.GetVappByReference(client, vdc.GetVappRefByName(vAppName));
                        foreach (var vm in vApp.GetChildrenCynotec())
                        {
                            if (vm.GetResource().name.Equals(vmName))
                            {
                                Console.WriteLine("VM Found: " + vmName + " - " + vm.Reference.href);
                                return vm;
                            }
                        }
                    }
                }
                Console.WriteLine("VM " + vmName + " not found");
                return null;
            }
            catch (Exception ex)
            {
                // Any failure in the lookup is rethrown as a VCloudException that carries only the
                // original message, so Execute's VCloudException handler records it.
                throw new VCloudException(ex.Message);
            }
        }
        static string LocalCertificatePath = string.Empty;
        /// <summary>
        /// Loaded by CustomSSLCertificate and read by CustomCertificateValidation without a null
        /// check, so it must be set before any TLS handshake reaches the callback.
        /// </summary>
        static X509Certificate2 verifyCert = null;
        /// <summary>
        /// Accepts the server certificate only when its raw bytes equal the loaded file's bytes one
        /// for one; the chain and sslPolicyErrors play no part in the result.
        /// </summary>
        private static bool CustomCertificateValidation(
        object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Comparing lengths first keeps the index loop below within the bounds of both arrays.
            if (verifyCert.RawData.Length != certificate.GetRawCertData().Length)
            {
                Console.WriteLine("FAILED: Unauthenticated Access.");
                return false;
            }
            for (int i = 0; i < verifyCert.RawData.Length; i++)
            {
                if (verifyCert.RawData[i] != certificate.GetRawCertData()[i])
                {
                    Console.WriteLine("FAILED: Unauthenticated Access.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the certificate file at the given path and adds the validation callback to
        /// ServicePointManager, whose callback applies to HTTPS requests made through it across the
        /// application domain.
        /// </summary>
        public static void CustomSSLCertificate(string LocalCertificatePath)
        {
            verifyCert = new X509Certificate2(LocalCertificatePath);
            ServicePointManager.ServerCertificateValidationCallback += CustomCertificateValidation;            
        }


        protected override void Execute(NativeActivityContext context)
        {
            // Enabled must equal the text of YesNo.Yes; otherwise the activity does nothing and
            // leaves its outputs unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VCloudConnection cloudCon = (VCloudConnection)connection.Get(context);
                    // Creates a fresh client for the connection's host URL at API version 5.5 and
                    // replaces whatever the static field held before.
                    client = new vCloudClient(cloudCon.HostUrl, com.vmware.vcloud.sdk.constants.Version.V5_5);
                    #region Set Custom Certificate for certificate validation           
                    // Installed before Login so that the login request's TLS handshake is already
                    // checked against the loaded certificate.
                    CustomSSLCertificate(cloudCon.CertLocation);
                    #endregion
                    client.Login(cloudCon.Username, cloudCon.Password);
                    // FindVM uses the client logged in just above; a null result means no VM
                    // matched the three names.
                    var vappVm = FindVM(OrganizationName.Get(context), VAppName.Get(context), VMName.Get(context));
                    Output.Set(context, vappVm);

                    Output.Set(context, "true");
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Only these five exception types are caught; each is recorded through
                    // TrackData and Execute then returns normally, while any other exception type
                    // propagates out of Execute.
                    TrackData("", ex.Message, context);
                }
                catch (VCloudException ex)
                {
                    TrackData("", ex.Message, context);
                }
                catch (ArithmeticException ae)
                {
                    TrackData("", ae.Message, context);
                }
                catch (System.IO.IOException ioe)
                {
                    TrackData("", ioe.Message, context);
                }
                catch (ApplicationException aee)
                {
                    TrackData("", aee.Message, context);
                }
            }
        }

    }
}
