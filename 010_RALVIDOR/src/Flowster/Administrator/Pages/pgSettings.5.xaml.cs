/*
 * Code-behind for the settings page: it issues certificates with BouncyCastle, handles settings
 * events, toggles the e-mail panels and runs connection tests. The certificate path goes from
 * btnGenerateSSC_Click through GenerateCACertificate, GenerateSelfSignedCertificate and
 * addCertToStore, and ends by filling the shared fields clientStoreName, clientStoreLocation,
 * clientCertificate, clientThumbprint and sslCertName that the rest of the class reads.
 * setDefaultFlowsterCertificate fills the same fields from a certificate already in the machine
 * store. Most other handlers validate a text box, then either write a setting through
 * ServiceInterface or set m_bDirtyBasicSettings and the Apply button state, reporting the outcome
 * in a MessageBox.
 */
using ActiveUp.Net.Mail;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Ionic.Zip;
using MahApps.Metro;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.VisualBasic;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;
using System;
using System.Activities.Presentation.Converters;
using System.Activities.Presentation.Model;
using System.Diagnostics;
using System.DirectoryServices;
using System.Linq;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
namespace RALVIDOR.Flowster.Administrator.Pages
{
    public partial class pgSettings
    {
        /// <summary>
        /// Builds a 2048-bit RSA certificate for subjectName with a fresh key pair, signed with
        /// issuerPrivKey under issuerName, and attaches the new private key to it. The issuer key
        /// is expected to be the CaPrivateKey returned by GenerateCACertificate, so the result
        /// chains to that CA. The serial number is random between 1 and Int64.MaxValue. Validity
        /// starts at midnight UTC of the current day and lasts two years, so a certificate made
        /// late in the day is already several hours into its validity.
        /// </summary>
        public static X509Certificate2 GenerateSelfSignedCertificate(string subjectName, string issuerName, AsymmetricKeyParameter issuerPrivKey)
        {
            const int keyStrength = 2048;
            SecureRandom SecureRandom = new SecureRandom(new CryptoApiRandomGenerator());
            X509V3CertificateGenerator V3CertGen = new X509V3CertificateGenerator();
            BigInteger SerialNumber = BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(Int64.MaxValue), SecureRandom);
            V3CertGen.SetSerialNumber(SerialNumber);
            V3CertGen.SetSignatureAlgorithm("SHA256WithRSA");
            X509Name Subject = new X509Name(subjectName);
            X509Name Issuer = new X509Name(issuerName);
            V3CertGen.SetIssuerDN(Issuer);
            V3CertGen.SetSubjectDN(Subject);
            DateTime StartDate = DateTime.UtcNow.Date;
            DateTime EndDate = StartDate.AddYears(2);
            V3CertGen.SetNotBefore(StartDate);
            V3CertGen.SetNotAfter(EndDate);

            AsymmetricCipherKeyPair SubjectKeyPair;
            KeyGenerationParameters KeyGenParam = new KeyGenerationParameters(SecureRandom, keyStrength);
            RsaKeyPairGenerator KeyPairGenerator = new RsaKeyPairGenerator();
            KeyPairGenerator.Init(KeyGenParam);
            SubjectKeyPair = KeyPairGenerator.GenerateKeyPair();
            V3CertGen.SetPublicKey(SubjectKeyPair.Public);
            // Only the signature uses the issuer key; the certificate carries the subject's own
            // public key.
            var NewCert = V3CertGen.Generate(issuerPrivKey, SecureRandom);
            // The private key is wrapped as PKCS#8 here because X509Certificate2 from GetEncoded
            // holds only the public part, and the private key must be rebuilt in .NET form below.
            PrivateKeyInfo privateKeyInfo = PrivateKeyInfoFactory.CreatePrivateKeyInfo(SubjectKeyPair.Private);

            X509Certificate2 Cert = new X509Certificate2(NewCert.GetEncoded());

            // ParsePrivateKey yields the inner PKCS#1 RSA key, whose DER sequence gives the
            // modulus, exponents, primes and CRT values needed for RsaPrivateCrtKeyParameters.
            Asn1Sequence seq = (Asn1Sequence)Asn1Object.FromByteArray(privateKeyInfo.ParsePrivateKey().GetDerEncoded());

            RsaPrivateKeyStructure rsa = new RsaPrivateKeyStructure(seq);
            RsaPrivateCrtKeyParameters rsaparams = new RsaPrivateCrtKeyParameters(rsa.Modulus, rsa.PublicExponent, rsa.PrivateExponent, rsa.Prime1, rsa.Prime2, rsa.Exponent1, rsa.Exponent2, rsa.Coefficient);
            // Attaching the RSA key gives the returned certificate a private key before it is
            // added to the store, so the stored copy can be used where one is required.
            Cert.PrivateKey = DotNetUtilities.ToRSA(rsaparams);
            return Cert;
        }
        /// <summary>
        /// Creates a 2048-bit RSA CA certificate whose issuer equals its subject and which is
        /// signed with its own private key. Serial range and the two-year validity from today's UTC
        /// midnight match GenerateSelfSignedCertificate. The returned certificate holds no private
        /// key; the key comes back through the ref parameter so the caller can sign a leaf
        /// certificate with it.
        /// </summary>
        public static X509Certificate2 GenerateCACertificate(string subjectName, ref AsymmetricKeyParameter CaPrivateKey)
        {
            const int keyStrength = 2048;
            SecureRandom random = new SecureRandom(new CryptoApiRandomGenerator());
            X509V3CertificateGenerator certGenerator = new X509V3CertificateGenerator();
            BigInteger SerialNumber = BigIntegers.CreateRandomInRange(BigInteger.One, BigInteger.ValueOf(Int64.MaxValue), random);
            certGenerator.SetSerialNumber(SerialNumber);
            certGenerator.SetSignatureAlgorithm("SHA256WithRSA");
            var Subject = new X509Name(subjectName);
            var Issuer = Subject;
            certGenerator.SetIssuerDN(Issuer);
            certGenerator.SetSubjectDN(Subject);
            DateTime StartDate = DateTime.UtcNow.Date;
            DateTime EndDate = StartDate.AddYears(2);
            certGenerator.SetNotBefore(StartDate);
            certGenerator.SetNotAfter(EndDate);
            AsymmetricCipherKeyPair SubjectKeyPair;
            KeyGenerationParameters keyGenerationParameters = new KeyGenerationParameters(random, keyStrength);
            RsaKeyPairGenerator keyPairGenerator = new RsaKeyPairGenerator();
            keyPairGenerator.Init(keyGenerationParameters);
            SubjectKeyPair = keyPairGenerator.GenerateKeyPair();
            certGenerator.SetPublicKey(SubjectKeyPair.Public);
            var NewCert = certGenerator.Generate(SubjectKeyPair.Private, random);
            X509Certificate2 Cert = new X509Certificate2(NewCert.GetEncoded());
            CaPrivateKey = SubjectKeyPair.Private;
            return Cert;
        }
        /// <summary>
        /// Adds cert to the given store, opened read-write, and returns true on success. Any
        /// exception from opening or adding is swallowed and yields false, so callers only learn
        /// that the add failed, not why.
        /// </summary>
        public static bool addCertToStore(X509Certificate2 cert, StoreName st, StoreLocation sl)
        {
            bool bRet = false;

            try
            {
                X509Store store = new X509Store(st, sl);
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);

                store.Close();
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// Ensures a certificate with subject name FLOWSTERSSC is in LocalMachine\My and makes it
        /// the selected client certificate. FindBySubjectName matches substrings and validOnly is
        /// false, so any matching certificate counts, expired ones included, and the first match
        /// wins.
        /// </summary>
        private void btnGenerateSSC_Click(object sender, RoutedEventArgs e)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            X509Certificate2Collection fcollection = store.Certificates.Find(X509FindType.FindBySubjectName, "FLOWSTERSSC", false);
            X509Certificate2 x509 = null;
            if (fcollection.Count > 0)
            {
                x509 = fcollection[0];
            }
            store.Close();
            if (x509 == null)
            {
                AsymmetricKeyParameter CaPrivateKey = null;
                // The CA goes into the trusted Root store so the leaf issued next chains to a
                // trusted root. This add's result is not checked, and the CA private key exists
                // only in CaPrivateKey for this call.
                addCertToStore(GenerateCACertificate("CN=FLOWSTERCA", ref CaPrivateKey), StoreName.Root, StoreLocation.LocalMachine);
                // The subject and issuer strings must match the CA's distinguished name so the
                // leaf's issuer points to the CA just added.
                var SelfSignedCert = GenerateSelfSignedCertificate("CN=FLOWSTERSSC", "CN=FLOWSTERCA", CaPrivateKey);
                // The selection fields are filled only when the leaf was stored; otherwise the
                // previous selection stays.
                if (addCertToStore(SelfSignedCert, StoreName.My, StoreLocation.LocalMachine))
                {
                    clientStoreName = new StoreName();
                    clientStoreLocation = new StoreLocation();
                    clientStoreLocation = StoreLocation.LocalMachine;
                    clientStoreName = StoreName.My;
                    clientCertificate = SelfSignedCert;
                    clientThumbprint = clientCertificate.Thumbprint;
                    // A freshly generated certificate has no friendly name, so the label falls
                    // back to the subject, for example "CN=FLOWSTERSSC".
                    if (clientCertificate.FriendlyName != "")
                    {
                        sslCertName = clientCertificate.FriendlyName;
                        lblSelectedCertName.Content = clientCertificate.FriendlyName;
                    }
                    else
                    {
                        sslCertName = clientCertificate.Subject;
                        lblSelectedCertName.Content = clientCertificate.Subject;
                    }
                    MessageBox.Show(LMC.Word["MG247", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(LMC.Word["MG248", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                // Existing certificate found: it is selected without generating anything, and no
                // new CA is added.
                clientStoreName = new StoreName();
                clientStoreLocation = new StoreLocation();
                clientStoreLocation = StoreLocation.LocalMachine;
                clientStoreName = StoreName.My;
                clientCertificate = x509;
                clientThumbprint = clientCertificate.Thumbprint;
                if (clientCertificate.FriendlyName != "")
                {
                    sslCertName = clientCertificate.FriendlyName;
                    lblSelectedCertName.Content = clientCertificate.FriendlyName;
                }
                else
                {
                    sslCertName = clientCertificate.Subject;
                    lblSelectedCertName.Content = clientCertificate.Subject;
                }
                MessageBox.Show(LMC.Word["MG249", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            return;
        }

        /// <summary>
        /// Returns the port of the first binding of the named IIS site. BindingInformation has the
        /// form address:port:host, so for "*:443:" the text after the first colon is "443:" and the
        /// text before the next colon is "443". Only Bindings[0] is read, whatever its protocol.
        /// </summary>
        private string getIISSitePort(string siteName)
        {
            Microsoft.Web.Administration.ServerManager sm = new Microsoft.Web.Administration.ServerManager();
            string bindingInfo = sm.Sites[siteName].Bindings[0].BindingInformation;
            bindingInfo = bindingInfo.Substring(bindingInfo.IndexOf(":") + 1);
            bindingInfo = bindingInfo.Substring(0, bindingInfo.IndexOf(":"));
            sm.Dispose();
            return bindingInfo;

        }
        private void s_txtHttpsPort_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The flag is a string rather than a bool, and any edit to the HTTPS port sets it to
            // "True".
            sslChanged = "True";
        }

        private void txt_CALink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link with the shell's default handler, and setting Handled stops the event
            // from being routed further.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void btnTooglePassword_Click(object sender, RoutedEventArgs e)
        {
            // The button text names the next action: while the password box is visible it reads
            // "hide", while collapsed it reads "show".
            if (txt_CAPassword.Visibility == Visibility.Collapsed)
            {
                txt_CAPassword.Visibility = Visibility.Visible;
                btnTooglePassword.Content = LMC.Word["hide_password", LMC.TranslateTypes.UpperFirstLetters];
            }
            else
            {
                txt_CAPassword.Visibility = Visibility.Collapsed;
                btnTooglePassword.Content = LMC.Word["show_password", LMC.TranslateTypes.UpperFirstLetters];
            }
        }

        private void btnClearLogs_Click(object sender, RoutedEventArgs e)
        {
            // A date must be chosen and must not be later than now. The comparison includes the
            // time of day, so today's date passes.
            if (dtpLogs.SelectedDate == null)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG250", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (dtpLogs.SelectedDate > DateTime.Now)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG251", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show(LMC.Word["MG252", LMC.TranslateTypes.UpperFirstLetters] + dtpLogs.SelectedDate.ToString(), LMC.Word["confirmation", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                // Runs only after the user answers Yes to the confirmation, which shows the chosen
                // date.
                ServiceInterface.ClearLogsOlderThan(dtpLogs.SelectedDate.Value);
                System.Windows.MessageBox.Show(LMC.Word["MG253", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Selects the first currently valid certificate in LocalMachine\My whose friendly name
        /// contains FlowsterSolutionsDefaultCertificate. The store location and name fields are set
        /// before the search, so they change even when no certificate is found; in that case an
        /// error is shown and clientCertificate is left as it was.
        /// </summary>
        private void setDefaultFlowsterCertificate()
        {
            clientStoreLocation = StoreLocation.LocalMachine;
            clientStoreName = StoreName.My;
            X509Store store = new X509Store(clientStoreName, clientStoreLocation);
            // OpenExistingOnly opens the store read-only and fails rather than creating it when it
            // does not exist.
            store.Open(OpenFlags.OpenExistingOnly);
            // FindByTimeValid with DateTime.Now keeps only certificates whose validity period
            // contains the current moment.
            X509Certificate2Collection fcollection = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            CertificateInfo cInfo = null;
            X509Certificate2 certificate = null;
            foreach (X509Certificate2 enumcertificate in fcollection)
            {
                // Certificates without a friendly name are skipped, so the marker text can only be
                // matched in FriendlyName.
                if (enumcertificate.FriendlyName != "")
                {
                    if (enumcertificate.FriendlyName.Contains("FlowsterSolutionsDefaultCertificate"))
                    {
                        CertificateInfo ci = new CertificateInfo();
                        ci.CertName = enumcertificate.FriendlyName;
                        ci.CertIssuer = enumcertificate.Issuer;
                        ci.CertValid = "Valid from " + enumcertificate.NotBefore + " to " + enumcertificate.NotAfter;
                        ci.Hash = enumcertificate.Thumbprint;

                        cInfo = ci;
                        certificate = enumcertificate;
                        break;
                    }
                }
            }
            store.Close();
            if (cInfo == null)
            {
                System.Windows.MessageBox.Show(LMC.Word["MG254", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (cInfo.CertName != "")
            {
                sslCertName = cInfo.CertName;
                lblSelectedCertName.Content = cInfo.CertName;
            }

            clientCertificate = certificate;
        }
        private void btnApplyHost_Click(object sender, RoutedEventArgs e)
        {
            // The text is stored as it is, without the host validation used for the mail hosts.
            ServiceInterface.SetSettingValue(AdministrationService.SETTING.ShowWebserviceHost, txtWebserviceHost.Text);
            MessageBox.Show(LMC.Word["MG255", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
        private void btnApplyToggleActiveCount_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToInt32 accepts surrounding spaces and leading zeros but throws on
                // empty, non-numeric or out-of-range text. Storing thenumsubm + "" writes the
                // parsed form, so " 05" is saved as "5".
                int thenumsubm = Convert.ToInt32(S_txtNotifyToggleActive.Text);
                ServiceInterface.SetSettingValue(AdministrationService.SETTING.RequiredActiveVotesCount, thenumsubm + "");
                MessageBox.Show(LMC.Phrase["Toggle active number has been changed"], LMC.Word["info", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "S_txtNotifyToggleActive_TextChanged");
                MessageBox.Show(LMC.Phrase["Toggle active must be a number"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                // On failure the box is reset to the stored value and selected, so the user can
                // type again at once.
                S_txtNotifyToggleActive.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.RequiredActiveVotesCount);
                S_txtNotifyToggleActive.Focus();
                S_txtNotifyToggleActive.SelectAll();
            }
        }

        /// <summary>
        /// Checks the count on every keystroke with the same parse as the apply handler. Clearing
        /// the box or typing a letter triggers the error and the reset to the stored value. That
        /// reset raises this handler again, and it passes as long as the stored value is numeric.
        /// </summary>
        private void S_txtNotifyToggleActive_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                int thenumsubm = Convert.ToInt32(S_txtNotifyToggleActive.Text);
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "S_txtNotifyToggleActive_TextChanged");
                MessageBox.Show(LMC.Phrase["Toggle active must be a number"], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                S_txtNotifyToggleActive.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.RequiredActiveVotesCount);
                S_txtNotifyToggleActive.Focus();
                S_txtNotifyToggleActive.SelectAll();
            }
        }

        private void btnUseDefaultCertificate_Click(object sender, RoutedEventArgs e)
        {
            setDefaultFlowsterCertificate();
        }

        private void cmbChooseServer_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so the indeterminate state falls into the "false"
            // branch. The setting is kept as a string and saved immediately.
            if (cmbChooseServer.IsChecked == true)
            {
                Administrator.Properties.Settings.Default.ChooseEngineStartup = "true";
                Administrator.Properties.Settings.Default.Save();
            }
            else
            {
                Administrator.Properties.Settings.Default.ChooseEngineStartup = "false";
                Administrator.Properties.Settings.Default.Save();
            }
        }

        private void btnSendTestMail_Click(object sender, RoutedEventArgs e)
        {
            // Interaction.InputBox returns an empty string when the user cancels, which ends the
            // handler without a message.
            string txtMail = Interaction.InputBox(Classes.LMC.Phrase["Please specify the email address where the test mail will be sent:"], Classes.LMC.Phrase["Email address"]);
            if (txtMail == "")
            {
                return;
            }

            // The pattern requires a local part that starts and ends with a letter or digit, an @,
            // one or more dot-terminated domain labels, and a final label of 2 to 9 letters. An
            // address with no dot after the @ is rejected.
            if (!Regex.IsMatch(txtMail, @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$"))
            {
                MessageBox.Show(Classes.LMC.Phrase["Email not sent. Please enter a valid email address!"]);
                return;

            }
            // The service call returns true when the mail was sent; subject and body are localised
            // phrases.
            if (Classes.ServiceInterface.SendTestMail(txtMail, Classes.LMC.Phrase["Flowster test mail"], Classes.LMC.Phrase["This is a test mail sent by Flowster."]))
            {
                MessageBox.Show(Classes.LMC.Phrase["An email was sent to the notification address!"], Classes.LMC.Phrase["Info"], System.Windows.MessageBoxButton.OK);
            }
            else
            {
                MessageBox.Show(Classes.LMC.Phrase["An email could not be sent. Please check settings again!"], Classes.LMC.Phrase["Info"], System.Windows.MessageBoxButton.OK);
            }
        }

        private void btnEnableDisableRestAPiSSL_Click(object sender, RoutedEventArgs e)
        {
            // The current SSL state is taken from the endpoint text: any "https" in it, in any
            // case, means SSL is on and this click turns it off.
            var status = Classes.ServiceInterface.GetAPIEndpoint().ToLower().Contains("https");
            if (status)
            {
                bool enable = false;
                // Disabling passes the thumbprint box as it is, even when it is empty.
                if (Classes.ServiceInterface.EnableSSLRestAPI(txtRestThumbprint.Text, enable))
                {
                    MessageBox.Show(Classes.LMC.Phrase["SSL disabled for REST API"], "Info", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(Classes.LMC.Phrase["An error has occured, please check logs."], "Error", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                // Enabling needs a thumbprint; with an empty box nothing is sent to the service.
                if (txtRestThumbprint.Text != "")
                {
                    bool enable = true;
                    if (Administrator.Classes.ServiceInterface.EnableSSLRestAPI(txtRestThumbprint.Text, enable))
                    {
                        MessageBox.Show(Classes.LMC.Phrase["SSL enabled for REST API"], "Info", System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(Classes.LMC.Phrase["An error has occured, please check logs."], "Error", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
                else
                {
                    MessageBox.Show(LMC.Phrase["No thumbprint provided. SSL will not be enabled for the REST API."], "Error", System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            // Reloads the settings after every branch so the page shows the endpoint state the
            // service now reports.
            LoadBasicSettings();
        }

        /// <summary>
        /// Index 0 shows the SMTP panel and index 1 the MAPI panel. The null checks skip the switch
        /// while the grids are not yet assigned, which can happen when the selection is set during
        /// page initialisation.
        /// </summary>
        private void emailSendConfigurationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (emailSendConfigurationType.SelectedIndex == 0 && gridSMTP != null)
            {
                //SMTP
                gridSMTP.Visibility = Visibility.Visible;
                gridMAPI.Visibility = Visibility.Collapsed;
                return;
            }
            if (emailSendConfigurationType.SelectedIndex == 1 && gridMAPI != null)
            {
                //MAPI
                gridMAPI.Visibility = Visibility.Visible;
                gridSMTP.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Index 0 shows MAPI. The final if/else then sets MAPI visible and IMAP collapsed for
        /// every index except 1, where, when the IMAP grid exists, IMAP is shown and MAPI hidden.
        /// </summary>
        private void emailReadConfigurationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (emailReadConfigurationType.SelectedIndex == 0 && gridMAPIRead != null)
            {
                //MAPI
                gridMAPIRead.Visibility = Visibility.Visible;
            }
            if (emailReadConfigurationType.SelectedIndex == 1 && gridIMAP4Read != null)
            {
                //IMAP
                gridMAPIRead.Visibility = Visibility.Collapsed;
                gridIMAP4Read.Visibility = Visibility.Visible;
            }
            else
            {
                gridMAPIRead.Visibility = Visibility.Visible;
                gridIMAP4Read.Visibility = Visibility.Collapsed;
            }
        }

        private void txtSMTPHost_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
            // The binding is pushed to its source at once, so the bound settings object holds the
            // text before the dirty settings are applied.
            txtSMTPHost.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // Apply is enabled for a valid IP address or host name, and also for an empty host.
            if (new TemplateSelectors.IPValidatorOrHost().Validate(txtSMTPHost.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid || txtSMTPHost.Text == "")
            {
                btnApplyBasic.IsEnabled = true;
            }
            else
            {
                btnApplyBasic.IsEnabled = false;
            }
        }

        private void txtSMTPport_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // An empty port is allowed. Text that is not an int, such as "abc", shows the
                // error, resets the box to "25" and selects it. The reset raises this handler
                // again and passes.
                if (txtSMTPport.Text != "")
                {
                    var port = Convert.ToInt32(txtSMTPport.Text);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "txtSMTPport_TextChanged");
                MessageBox.Show(LMC.Word["MG218", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                txtSMTPport.Text = "25";
                txtSMTPport.Focus();
                txtSMTPport.SelectAll();
            }
            // The settings are marked dirty even after a reset.
            m_bDirtyBasicSettings = true;
        }

        private void txtIMAP4Host_TextChanged(object sender, TextChangedEventArgs e)
        {
            m_bDirtyBasicSettings = true;
            txtIMAP4Host.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            // Unlike the SMTP host, an empty IMAP host does not pass, so it disables Apply.
            if (new TemplateSelectors.IPValidatorOrHost().Validate(txtIMAP4Host.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid)
            {
                btnApplyBasic.IsEnabled = true;
            }
            else
            {
                btnApplyBasic.IsEnabled = false;
            }
        }

        private void txtIMAP4port_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (txtIMAP4port.Text != "")
                {
                    var port = Convert.ToInt32(txtIMAP4port.Text);
                }
            }
            catch (Exception ex)
            {
                Logging.LogException(ex, "txtIMAP4port_TextChanged");
                MessageBox.Show(LMC.Word["MG218", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Hand);
                // An invalid IMAP port is also reset to "25".
                txtIMAP4port.Text = "25";
                txtIMAP4port.Focus();
                txtIMAP4port.SelectAll();
            }
            m_bDirtyBasicSettings = true;
        }

        /// <summary>
        /// Shows a localised help text describing SMTP sending.
        /// </summary>
        private void hlpSMTP_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Classes.LMC.Phrase["Configuring the SMTP options will send emails From Flowster using the SMTP protocol."],
                Classes.LMC.Phrase["Help"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Question);
        }

        /// <summary>
        /// Shows a localised help text describing MAPI sending and the optional EWS URL.
        /// </summary>
        private void hlpMAPI_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Classes.LMC.Phrase["Configuring the MAPI options will send emails From Flowster using the Exchange MAPI. Configuring the EWS url is optional, not setting it will require the autodiscovery to work."],
                Classes.LMC.Phrase["Help"], System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Question);
        }

        /// <summary>
        /// Tests the read connection only when MAPI (index 0) is chosen; with IMAP selected the
        /// click does nothing.
        /// </summary>
        private void btnMAPIsendRead_Click(object sender, RoutedEventArgs e)
        {
            if (emailReadConfigurationType.SelectedIndex == 0)
            {
                // A non-null inbox from ConnectToInbox for the current tenant counts as a working
                // connection.
                if (ConnectToInbox(Classes.GlobalData.Instance.tenantId) != null)
                {
                    MessageBox.Show(Classes.LMC.Phrase["MAPI connection OK."], Classes.LMC.Phrase["Info"], System.Windows.MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    MessageBox.Show(Classes.LMC.Phrase["Connection failed. Please check the settings."], Classes.LMC.Phrase["Info"], System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }
    }
}
