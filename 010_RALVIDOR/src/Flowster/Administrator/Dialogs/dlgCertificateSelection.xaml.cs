/*
 * Lets the user browse a Windows certificate store, chosen by name and location in two combo
 * boxes, and pick one certificate from it. Changing either combo box or the expired-certificates
 * checkbox calls refreshCertificateList. That method turns the combo texts into StoreName and
 * StoreLocation, reads the store, optionally keeps only currently valid certificates, and refills
 * the bound list of CertificateInfo rows. Selecting a row reopens the same store and looks up the
 * certificate by the row's thumbprint, storing it in selectedCertificate. The store name and
 * location fields are the state these two steps share, and result tells the caller whether OK was
 * pressed with a row selected.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Security.Cryptography.X509Certificates;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgCertificateSelection.xaml
    /// </summary>
    public partial class dlgCertificateSelection : MetroWindow
    {
        /// <summary>
        /// The list box is bound to this instance in the constructor, and refreshes clear and
        /// refill it in place, so assigning a new collection through CertInfoCollection would not
        /// change what the list shows.
        /// </summary>
        ObservableCollection<CertificateInfo> _certInfoCollection = new ObservableCollection<CertificateInfo>() { };
        public ObservableCollection<CertificateInfo> CertInfoCollection
        {
            get
            {
                return _certInfoCollection;
            }
            set
            {
                _certInfoCollection = value;
            }
        }
        /// <summary>
        /// These defaults hold until the first refresh reads the combo boxes; a store name the
        /// switch does not recognise keeps the previous value.
        /// </summary>
        private StoreName clientStoreName = StoreName.My;
        private StoreLocation clientStoreLocation = StoreLocation.LocalMachine;
        /// <summary>
        /// Set whenever the list selection changes, whether or not OK is later pressed, so callers
        /// check result before using it.
        /// </summary>
        public X509Certificate2 selectedCertificate;
        /// <summary>
        /// Becomes true only when OK is clicked with a row selected; cancel sets it false, and
        /// closing the window any other way leaves it as it was.
        /// </summary>
        public Boolean result = false;

        public dlgCertificateSelection()
        {
            InitializeComponent();
            UI_listboxCertSelection.ItemsSource = _certInfoCollection;
            this.Title = Classes.LMC.Word["certificate_selection", Classes.LMC.TranslateTypes.UpperFirstLetters];
            label21.Content = Classes.LMC.Word["store_name", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            label24.Content = Classes.LMC.Word["store_location", Classes.LMC.TranslateTypes.UpperFirstLetters] + ":";
            UI_chkExpiredCerts.Content = Classes.LMC.Word["show_expired_certificates", Classes.LMC.TranslateTypes.UpperFirstLetters];
            btnCancel.Text = Classes.LMC.Word["cancel", Classes.LMC.TranslateTypes.UpperFirstLetters];
        }

        /// <summary>
        /// Method to Lock certificate selection
        /// </summary>
        public void LockSelections()
        {
            // Disabling both combo boxes fixes the store to whatever name and location they
            // currently show, so only the certificate row can still be chosen.
            s_cmbClientStoreName.IsEnabled = false;
            s_cmbClientStoreLocation.IsEnabled = false;
        }

        private void ui_buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (UI_listboxCertSelection.SelectedItem != null)
            {
                result = true;
                this.Close();
            }
            else
            {
                MessageBox.Show(Classes.LMC.Word["please_select_a_certificate", Classes.LMC.TranslateTypes.OnlyFirst]);
            }
        }

        private void ui_buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            result = false;
            this.Close();
        }

        private void s_cmbStoreName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refreshCertificateList();
        }

        private void s_cmbStoreLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            refreshCertificateList();
        }

        /// <summary>
        /// Method to refresh certificates list
        /// </summary>
        private void refreshCertificateList()
        {

            // Combo box SelectionChanged can fire while InitializeComponent is still building the
            // window, before this field is assigned; the guard skips the refresh until the control
            // exists.
            if (s_cmbClientStoreLocation != null)
            {

                // The selected item's ToString text, e.g. "System.Windows.Controls.ComboBoxItem:
                // CurrentUser", has its type prefix removed to leave the item's content; any
                // content other than CurrentUser selects LocalMachine.
                if (s_cmbClientStoreLocation.SelectedItem.ToString().Replace("System.Windows.Controls.ComboBoxItem: ", "").Equals("CurrentUser"))
                {
                    clientStoreLocation = StoreLocation.CurrentUser;
                }
                else
                {
                    //Local Machine
                    clientStoreLocation = StoreLocation.LocalMachine;
                }

                // The store name gets the same prefix stripping; the case labels must match the
                // combo items' content exactly, and unmatched text leaves clientStoreName
                // unchanged.
                switch (s_cmbClientStoreName.SelectedItem.ToString().Replace("System.Windows.Controls.ComboBoxItem: ", ""))
                {
                    case "Root":
                        clientStoreName = StoreName.Root;
                        break;
                    case "AuthRoot":
                        clientStoreName = StoreName.AuthRoot;
                        break;
                    case "CertificateAuthority":
                        clientStoreName = StoreName.CertificateAuthority;
                        break;
                    case "My":
                        clientStoreName = StoreName.My;
                        break;
                    case "TrustedPeople":
                        clientStoreName = StoreName.TrustedPeople;
                        break;
                    case "TrustedPublisher":
                        clientStoreName = StoreName.TrustedPublisher;
                        break;
                }

                X509Store store = new X509Store(clientStoreName, clientStoreLocation);
                // OpenExistingOnly opens the store without creating it when it does not exist.
                store.Open(OpenFlags.OpenExistingOnly);
                X509Certificate2Collection collection = (X509Certificate2Collection)store.Certificates;
                X509Certificate2Collection fcollection;

                //If to show expired certificates
                if (UI_chkExpiredCerts != null)
                {
                    if (UI_chkExpiredCerts.IsChecked == false)
                    {
                        // With the box unchecked, FindByTimeValid with the current time keeps
                        // certificates whose validity period contains now; the final false means
                        // they are not filtered by chain validation.
                        fcollection = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                    }
                    else
                    {
                        fcollection = collection;
                    }
                }
                else
                {
                    // Without the checkbox control, the list falls back to hiding expired
                    // certificates.
                    fcollection = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                }

                CertInfoCollection.Clear();

                foreach (X509Certificate2 x509 in fcollection)
                {
                    CertificateInfo cert;

                    // The row shows the friendly name when one is set and the subject otherwise;
                    // the thumbprint is stored as Hash for the later lookup.
                    if (x509.FriendlyName != "")
                    {

                        CertInfoCollection.Add(cert = new CertificateInfo()
                        {
                            CertName = x509.FriendlyName,
                            CertIssuer = x509.Issuer,
                            CertValid = "Valid from " + x509.NotBefore + " to " + x509.NotAfter,
                            Hash = x509.Thumbprint

                        });
                    }
                    else
                    {

                        CertInfoCollection.Add(cert = new CertificateInfo()
                        {
                            CertName = x509.Subject,
                            CertIssuer = x509.Issuer,
                            CertValid = "Valid from " + x509.NotBefore + " to " + x509.NotAfter,
                            Hash = x509.Thumbprint

                        });
                    }

                }
                store.Close();
            }
        }

        private void UI_listboxCertSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //Pick the certificate
            if (UI_listboxCertSelection.SelectedItem != null)
            {
                // Opens the store the list was last filled from, since clientStoreName and
                // clientStoreLocation are updated only by refreshCertificateList, and finds the
                // chosen certificate by its thumbprint.
                X509Store store = new X509Store(clientStoreName, clientStoreLocation);
                store.Open(OpenFlags.OpenExistingOnly);
                var find = store.Certificates
                            .Find(X509FindType.FindByThumbprint, ((CertificateInfo)UI_listboxCertSelection.SelectedItem).Hash, false);
                if (find[0] != null)
                {
                    selectedCertificate = find[0];
                }
                store.Close();
            }
        }

        private void UI_chkExpiredCerts_Click(object sender, RoutedEventArgs e)
        {
            refreshCertificateList();
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Classes.AdministratorThemeManager.ApplyTheme(this);
        }

    }

    /// <summary>
    /// Display row for one certificate in the selection list; Hash holds the thumbprint used to
    /// find the certificate again in the store.
    /// </summary>
    public class CertificateInfo
    {
        private BitmapImage _icon = new BitmapImage();
        public BitmapImage Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private string _hash = "";
        public string Hash
        {
            get { return _hash; }
            set { _hash = value; }
        }

        private string _certName = "";
        public string CertName
        {
            get { return _certName; }
            set { _certName = value; }
        }

        private string _certIssuer = "";
        public string CertIssuer
        {
            get { return _certIssuer; }
            set { _certIssuer = value; }
        }

        private string _certValid = "";
        public string CertValid
        {
            get { return _certValid; }
            set { _certValid = value; }
        }
    }
}
