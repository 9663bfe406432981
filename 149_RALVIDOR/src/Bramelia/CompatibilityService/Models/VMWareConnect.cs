using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using VimApi25;

namespace RALVIDOR.Flowster.CompatibilityService.Models
{
    public class VMWareConnect
    {
        public ManagedObjectReference svcRef = null;
        public VimService service = null;
        public ServiceContent sic = null;
        public UserSession session = null;
        public String strUrl = null;
        private String strUser = null;
        private String strPassword = null;

        /// <summary>
        /// Instantiates a connection with VMware.
        /// </summary>
        /// <param Name="url">The VMware host URL; e.g. "https://192.168.1.1/sdk".</param>
        /// <param Name="user">The VMware user to log in as.</param>
        /// <param Name="pwd">The password of the VMware user.</param>
        public VMWareConnect(String url, String user, String pwd)
        {
            strUrl = url;
            strUser = user;
            strPassword = pwd;
            ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

            /** BEGIN SSL/TLS handshake **/

            // Create the service reference
            svcRef = new ManagedObjectReference();
            svcRef.type = "ServiceInstance";
            svcRef.Value = "ServiceInstance";

            // Create the VimService object
            service = new VimService();
            service.Url = strUrl;

            // this is a workaround for SSL2.0 handshake problems
            service.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/34.0.1847.116 Safari/537.36";
            service.CookieContainer = new CookieContainer();

            // Retrieve the service content
            try
            {
                sic = service.RetrieveServiceContent(svcRef);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Validates a certificate.
        /// </summary>
        /// <param name="sender">
        /// The original HttpWebRequest sending the certificate.
        /// </param>
        /// <param name="certificate">
        /// Certificate to validate.
        /// </param>
        /// <param name="chain">
        /// Cert chain.
        /// </param>
        /// <param name="sslPolicyErrors">
        /// Errors.
        /// </param>
        /// <returns>
        /// True if the certificate passed the platform's validation without errors.
        /// </returns>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Logs into VMware.
        /// </summary>
        /// <returns>True if login was successful.</returns>
        public bool Login()
        {
            try
            {
                session = service.Login(sic.sessionManager, strUser, strPassword, null);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }
    }
}
