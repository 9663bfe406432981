/*
 * Holds the state of a WPF settings page: change flags for three groups of settings, the stores
 * and certificates used for the service and client connections, and a few input flags.
 */
using System.ComponentModel;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Imaging;
using System.ServiceModel;
using System.Activities.Statements;

using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;

using Microsoft.Win32;
using Microsoft.Exchange.WebServices.Data;

using Microsoft.VisualBasic;


using MahApps.Metro.Controls;

using RALVIDOR.Flowster.Administrator.Dialogs;

using System.Activities;
using System.Activities.Debugger;
using System.Activities.XamlIntegration;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Activities.Presentation.Debug;



namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings : Page
    {
        /// <summary>
        /// Separate flags, each starting false, let each settings group track its own changes.
        /// </summary>
        protected bool m_bDirtyBasicSettings = false;
        protected bool m_bDirtyGroups = false;
        protected bool m_bDirtySQL = false;

        /// <summary>
        /// SSL staff
        /// </summary>
        /// 
        protected StoreName serviceStoreName = StoreName.My;
        /// <summary>
        /// Both certificates default to the local machine's personal (My) store, not the current
        /// user's.
        /// </summary>
        protected StoreLocation serviceStoreLocation = StoreLocation.LocalMachine;
        protected StoreName clientStoreName = StoreName.My;
        protected StoreLocation clientStoreLocation = StoreLocation.LocalMachine;
        /// <summary>
        /// Both stay null until assigned, so readers must allow for null.
        /// </summary>
        protected X509Certificate2 serviceCertificate = null;
        protected X509Certificate2 clientCertificate = null;

        public RALVIDOR.Flowster.Administrator.Dialogs.dlgCertificateSelection dlgCert = null;
        /// <summary>
        /// Static, so one value is shared by every instance of this page.
        /// </summary>
        public static bool IsSSLActivated { get; set; }

        /// <summary>
        /// These three private flags all start false.
        /// </summary>
        private bool badPort = false;
        private bool WaitFor_Input = false;
        // dialog stands in the piece Bramelia/Administrator/Pages/pgSettings.xaml.cs.
        private bool result = false;

    }
}
