/*
 * Manages the license, network share and SSL client certificate sections of the settings page.
 * DisplayLicense loads the license from the service, caches it in the shared GlobalData singleton
 * and shows or hides the detail groups for its status. The license apply and clear handlers change
 * the stored license through the service, then call DisplayLicense and act on the refreshed
 * status, so that call must come before their follow-up checks. The network share box is validated
 * as the user types, but the folder's existence is checked only when the share is applied. In
 * certificate handling, fillDlgCert preselects the selection dialog from saved settings,
 * btnClientCert_Click copies the user's choice into page fields, and setSSLCommunication writes
 * those fields back as settings.
 */
using RALVIDOR.Flowster.Administrator.TemplateSelectors;
#region

using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel.Description;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using RALVIDOR.Flowster.Administrator.Dialogs;
using Microsoft.Win32;
using RALVIDOR.Classes.Products;

#endregion

namespace RALVIDOR.Flowster.Administrator.Pages {
    /// <summary>
    ///     Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings : Page {
        #region DISPLAY-FUNKTIONEN

        /// <summary>
        ///     Anzeigefunktion für die Lizenz
        /// </summary>
        private void DisplayLicense() {
            // Fetches the current license and caches it in GlobalData before anything is
            // displayed; the apply and clear handlers read GlobalData.Instance.License right after
            // calling this method, so this assignment is what refreshes their view.
            GlobalData.Instance.License = ServiceInterface.GetLicense();
            LicenseInfo lic = GlobalData.Instance.License;
            // Stays empty unless one of the three non-licensed statuses below matches, so a
            // Licensed status clears the status text.
            string licensestatus = "";

            // Trial, Unlicensed and UnlicensedNoFilePresent are handled the same way: the status
            // label and text are shown and the customer, license type and dCenter groups are
            // collapsed. Only the message differs.
            if (lic.Status == Constants.LicenseStatus.Trial) {
                label17.Visibility = Visibility.Visible;
                S_txtCurrentLicense.Visibility = Visibility.Visible;
                licensestatus = "Trial Version. If you wish to purchase a license for this product please visit www.vendor.example";
                grp_CustomerInfo.Visibility = Visibility.Collapsed;
                grp_LicenseType.Visibility = Visibility.Collapsed;
                grp_DatacoreDCenter.Visibility = Visibility.Collapsed;
            }

            if (lic.Status == Constants.LicenseStatus.Unlicensed) {
                label17.Visibility = Visibility.Visible;
                S_txtCurrentLicense.Visibility = Visibility.Visible;
                licensestatus = "Unlicensed Version. If you wish to purchase more operations for this product please visit www.vendor.example";
                grp_CustomerInfo.Visibility = Visibility.Collapsed;
                grp_LicenseType.Visibility = Visibility.Collapsed;
                grp_DatacoreDCenter.Visibility = Visibility.Collapsed;
            }

            if (lic.Status == Constants.LicenseStatus.UnlicensedNoFilePresent) {
                label17.Visibility = Visibility.Visible;
                S_txtCurrentLicense.Visibility = Visibility.Visible;
                licensestatus = "Unlicensed Version. FLOWSTER STUDIO has no license applied.";
                grp_CustomerInfo.Visibility = Visibility.Collapsed;
                grp_LicenseType.Visibility = Visibility.Collapsed;
                grp_DatacoreDCenter.Visibility = Visibility.Collapsed;
            }
            // Set after all three status checks, so the message of whichever check matched is
            // used; for Licensed this writes an empty string into a box that is hidden next.
            S_txtCurrentLicense.Text = licensestatus;

            // A status matching none of the four checks changes no visibility, so the controls
            // keep whatever state the previous call left them in.
            if (lic.Status == Constants.LicenseStatus.Licensed) {
                label17.Visibility = Visibility.Collapsed;
                S_txtCurrentLicense.Visibility = Visibility.Collapsed;
                grp_CustomerInfo.Visibility = Visibility.Visible;
                grp_LicenseType.Visibility = Visibility.Visible;
                grp_DatacoreDCenter.Visibility = Visibility.Visible;

                txt_CIName.Text = lic.Client.Name;
                txt_CAUser.Text = lic.Client.Username;
                txt_CAPassword.Text = lic.Client.Password;

                // The Uri constructor throws on a null or empty string, so an empty client URL is
                // replaced by a fixed fallback address for the link target.
                if (string.IsNullOrEmpty(lic.Client.Url))
                    txt_CALink.NavigateUri = new Uri("http://vendor.example/");
                else
                    txt_CALink.NavigateUri = new Uri(lic.Client.Url);

                // The visible link text is the raw client URL, so it stays blank when the fallback
                // target is used.
                link_Name.Text = lic.Client.Url;
                grp_LicenseType.Header = lic.Product.Name + " " + lic.Product.LicenseType;
                txt_Version.Text = lic.Product.Version;
                txt_ReleaseDate.Text = lic.Product.ReleaseDate;
                txt_Company.Text = lic.Product.Developer;
                txt_Partner.Text = lic.Product.Partner;

                // A perpetual subscription hides the "to" label and the end date and shows only
                // the start date. Both branches set visibility explicitly because the page is
                // redrawn after every apply or clear.
                if (lic.IsPerpetualSubscription) // keine Endzeit anzeigen
                {
                    lbl_To.Visibility = Visibility.Collapsed;
                    txt_SubscriptionEnd.Visibility = Visibility.Collapsed;
                    txt_SubscriptionStart.Text = lic.StartDate.ToString();
                } else {
                    lbl_To.Visibility = Visibility.Visible;
                    txt_SubscriptionEnd.Visibility = Visibility.Visible;
                    txt_SubscriptionStart.Text = lic.StartDate.ToString();
                    txt_SubscriptionEnd.Text = lic.EndDate.ToString();
                }

                // Support and maintenance use the same pattern: when available, all five controls
                // are shown and then trimmed for a perpetual term; when not available, all five
                // are collapsed, which undoes any earlier display.
                if (lic.supportAvailable) {
                    txt_SupportName.Visibility = Visibility.Visible;
                    txt_SupportType.Visibility = Visibility.Visible;
                    txt_SupportStart.Visibility = Visibility.Visible;
                    txt_SupportEnd.Visibility = Visibility.Visible;
                    lbl_To_Support.Visibility = Visibility.Visible;

                    txt_SupportName.Text = lic.SupportName;
                    txt_SupportType.Text = lic.SupportType;
                    // The end date and "to" label were just made visible above, so this perpetual
                    // branch collapses them again. The end date text is not updated here and may
                    // still hold an older value while hidden.
                    if (lic.supportPerpetual) {
                        txt_SupportStart.Text = lic.SupportStartDate.ToString();
                        txt_SupportEnd.Visibility = Visibility.Collapsed;
                        lbl_To_Support.Visibility = Visibility.Collapsed;
                    } else {
                        txt_SupportEnd.Visibility = Visibility.Visible;
                        lbl_To_Support.Visibility = Visibility.Visible;
                        txt_SupportStart.Text = lic.SupportStartDate.ToString();
                        txt_SupportEnd.Text = lic.SupportEndDate.ToString();
                    }
                } else {
                    txt_SupportName.Visibility = Visibility.Collapsed;
                    txt_SupportType.Visibility = Visibility.Collapsed;
                    txt_SupportStart.Visibility = Visibility.Collapsed;
                    txt_SupportEnd.Visibility = Visibility.Collapsed;
                    lbl_To_Support.Visibility = Visibility.Collapsed;
                }

                // Same show, trim and hide pattern as support, applied to the maintenance fields.
                if (lic.MaintenanceAvailable) {
                    txt_MaintenanceName.Visibility = Visibility.Visible;
                    txt_MaintenanceType.Visibility = Visibility.Visible;
                    txt_MaintenanceStart.Visibility = Visibility.Visible;
                    txt_MaintenanceEnd.Visibility = Visibility.Visible;
                    lbl_To_Maintenance.Visibility = Visibility.Visible;

                    txt_MaintenanceName.Text = lic.MaintenanceName;
                    txt_MaintenanceType.Text = lic.MaintenanceType;
                    if (lic.MaintenancePerpetual) {
                        txt_MaintenanceStart.Text = lic.MaintenanceStartDate.ToString();
                        txt_MaintenanceEnd.Visibility = Visibility.Collapsed;
                        lbl_To_Maintenance.Visibility = Visibility.Collapsed;
                    } else {
                        txt_MaintenanceEnd.Visibility = Visibility.Visible;
                        lbl_To_Maintenance.Visibility = Visibility.Visible;
                        txt_MaintenanceStart.Text = lic.MaintenanceStartDate.ToString();
                        txt_MaintenanceEnd.Text = lic.MaintenanceEndDate.ToString();
                    }
                } else {
                    txt_MaintenanceName.Visibility = Visibility.Collapsed;
                    txt_MaintenanceType.Visibility = Visibility.Collapsed;
                    txt_MaintenanceStart.Visibility = Visibility.Collapsed;
                    txt_MaintenanceEnd.Visibility = Visibility.Collapsed;
                    lbl_To_Maintenance.Visibility = Visibility.Collapsed;
                }

                // The dCenter group was already made visible for Licensed above. This branch fills
                // it when present and collapses it otherwise.
                if (lic.dCenterInfo.IsPresent) {
                    grp_DatacoreDCenter.Visibility = Visibility.Visible;

                    // The feature pack collection is bound directly as the list's ItemsSource, so
                    // the list shows whatever that collection holds.
                    lv_FeaturePacks.ItemsSource = lic.dCenterInfo.FeaturePacks;
                    grp_DatacoreDCenter.Header = lic.dCenterInfo.Product.Name;
                    txt_dcCompany.Text = lic.dCenterInfo.Product.Developer;
                    txt_dcPartner.Text = lic.dCenterInfo.Product.Partner;
                    // The number of available runtimes is shown as plain text in the execution
                    // agents field.
                    txt_dcExecutionAgents.Text = lic.dCenterInfo.AvailableRuntimes.ToString();

                    // dCenter support follows the same available/perpetual pattern as the main
                    // support block.
                    if (lic.dCenterInfo.dCenterSupportAvailable) {
                        txt_dcSupportName.Visibility = Visibility.Visible;
                        txt_dcSupportType.Visibility = Visibility.Visible;
                        txt_dcSupportStart.Visibility = Visibility.Visible;
                        txt_dcSupportEnd.Visibility = Visibility.Visible;
                        lbl_To_dcSupport.Visibility = Visibility.Visible;

                        txt_dcSupportName.Text = lic.dCenterInfo.dCenterSupportName;
                        txt_dcSupportType.Text = lic.dCenterInfo.dCenterSupportType;
                        if (lic.dCenterInfo.dCenterSupportPerpetual) {
                            txt_dcSupportStart.Text = lic.dCenterInfo.dCenterSupportStartDate.ToString();
                            txt_dcSupportEnd.Visibility = Visibility.Collapsed;
                            lbl_To_dcSupport.Visibility = Visibility.Collapsed;
                        } else {
                            txt_dcSupportEnd.Visibility = Visibility.Visible;
                            lbl_To_dcSupport.Visibility = Visibility.Visible;
                            txt_dcSupportStart.Text = lic.dCenterInfo.dCenterSupportStartDate.ToString();
                            txt_dcSupportEnd.Text = lic.dCenterInfo.dCenterSupportEndDate.ToString();
                        }
                    } else {
                        txt_dcSupportName.Visibility = Visibility.Collapsed;
                        txt_dcSupportType.Visibility = Visibility.Collapsed;
                        txt_dcSupportStart.Visibility = Visibility.Collapsed;
                        txt_dcSupportEnd.Visibility = Visibility.Collapsed;
                        lbl_To_dcSupport.Visibility = Visibility.Collapsed;
                    }

                    // dCenter maintenance follows the same available/perpetual pattern as the main
                    // maintenance block.
                    if (lic.dCenterInfo.dCenterMaintenanceAvailable) {
                        txt_dcMaintenanceName.Visibility = Visibility.Visible;
                        txt_dcMaintenanceType.Visibility = Visibility.Visible;
                        txt_dcMaintenanceStart.Visibility = Visibility.Visible;
                        txt_dcMaintenanceEnd.Visibility = Visibility.Visible;
                        lbl_To_dcMaintenance.Visibility = Visibility.Visible;

                        txt_dcMaintenanceName.Text = lic.dCenterInfo.dCenterMaintenanceName;
                        txt_dcMaintenanceType.Text = lic.dCenterInfo.dCenterMaintenanceType;
                        if (lic.dCenterInfo.dCenterMaintenancePerpetual) {
                            txt_dcMaintenanceStart.Text = lic.dCenterInfo.dCenterMaintenanceStartDate.ToString();
                            txt_dcMaintenanceEnd.Visibility = Visibility.Collapsed;
                            lbl_To_dcMaintenance.Visibility = Visibility.Collapsed;
                        } else {
                            txt_dcMaintenanceEnd.Visibility = Visibility.Visible;
                            lbl_To_dcMaintenance.Visibility = Visibility.Visible;
                            txt_dcMaintenanceStart.Text = lic.dCenterInfo.dCenterMaintenanceStartDate.ToString();
                            txt_dcMaintenanceEnd.Text = lic.dCenterInfo.dCenterMaintenanceEndDate.ToString();
                        }
                    } else {
                        txt_dcMaintenanceName.Visibility = Visibility.Collapsed;
                        txt_dcMaintenanceType.Visibility = Visibility.Collapsed;
                        txt_dcMaintenanceStart.Visibility = Visibility.Collapsed;
                        txt_dcMaintenanceEnd.Visibility = Visibility.Collapsed;
                        lbl_To_dcMaintenance.Visibility = Visibility.Collapsed;
                    }

                } else {
                    grp_DatacoreDCenter.Visibility = Visibility.Collapsed;
                }

                // The workflow and execution agent limits are written for every licensed display,
                // whether or not dCenter data is present.
                txt_Workflows.Text = lic.MaxWorkflows.ToString();
                txt_ExecutionAgents.Text = lic.MaxExecutionAgents.ToString();
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Only selects a file; nothing is read or applied until the apply button is pressed. The
        /// full path is kept in m_sLicenseFilePath for the apply and clear handlers, and only the
        /// file name without its extension is shown.
        /// </summary>
        private void S_btnBrowseLic_Click(object sender, RoutedEventArgs e) {
            var ofd = new OpenFileDialog();
            ofd.Filter = "RALVIDOR License File(*.key)|*.key";
            ofd.Multiselect = false;
            ofd.Title = "Select license file";
            ofd.CheckPathExists = true;

            // ShowDialog returns a nullable bool, so comparing with true treats both null and
            // false as a cancel, which leaves the stored path unchanged.
            if (ofd.ShowDialog() == true) {
                m_sLicenseFilePath = ofd.FileName;
                S_txtLicenseFile.Text = Path.GetFileNameWithoutExtension(m_sLicenseFilePath);
            }
        }

        private void S_btnApplyLicense_Click(object sender, RoutedEventArgs e) {
            // File.Exists returns false for an empty or null path, so pressing Apply before
            // browsing, or again after a previous apply cleared the path, shows MG225 and stops.
            if (!File.Exists(m_sLicenseFilePath)) {
                MessageBox.Show(LMC.Word["MG225", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            
            // The whole key file is read as one string and sent to the service as-is. An empty
            // file is rejected here with MG226.
            string licHtml = File.ReadAllText(m_sLicenseFilePath);
            if (string.IsNullOrEmpty(licHtml)) {
                MessageBox.Show(LMC.Word["MG226", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The service's test result string is shown as the message text. The page does not
            // interpret it; it learns the outcome by re-reading the license through
            // DisplayLicense.
            MessageBox.Show(ServiceInterface.TestLicenseFile(licHtml), LMC.Word["new_license", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
            S_txtLicenseFile.Text = string.Empty;
            DisplayLicense();
            // The path is cleared so that a second Apply fails the existence check until a new
            // file is browsed.
            m_sLicenseFilePath = string.Empty;

            // Uses the license just refreshed by DisplayLicense; dCenter workflows are enabled
            // only when dCenter info exists and reports itself present.
            if (GlobalData.Instance.License.dCenterInfo != null && GlobalData.Instance.License.dCenterInfo.IsPresent) {
                ServiceInterface.EnableDCWFs();
            }


            // Main pages are reinitialised only when a Licensed result lifts the locked unlicensed
            // mode; if the page was not locked, nothing is rebuilt.
            if (GlobalData.Instance.License.Status == Constants.LicenseStatus.Licensed) {
                if (GlobalData.Instance.LockedUnlicensedMode == true) {
                    GlobalData.Instance.LockedUnlicensedMode = false;
                    App.mainView.InitializePages();
                }
            }

        }

        /// <summary>
        /// An empty stored license body means there is nothing to clear, so MG227 is shown and
        /// nothing changes. The empty string compared here is the same value written when clearing
        /// below.
        /// </summary>
        private void S_btnClearLicense_Click(object sender, RoutedEventArgs e) {
            string licString = ServiceInterface.GetSettingValue(SETTING.LicenseBody);
            if (licString == "") {
                MessageBox.Show(LMC.Word["MG227", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


            MessageBoxResult result = MessageBox.Show(LMC.Word["MG228", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["warning", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.YesNo,
                                                      MessageBoxImage.Warning);


            // Any answer other than Yes, including closing the box, returns before any setting is
            // changed.
            if (result != MessageBoxResult.Yes) return;


            // Removes the license by storing an empty body. DisplayLicense then reloads the status
            // from the service, and the checks below use that result.
            ServiceInterface.SetSettingValue(SETTING.LicenseBody, "");
            m_sLicenseFilePath = string.Empty;
            MessageBox.Show(LMC.Word["MG229", LMC.TranslateTypes.UpperFirstLetters], "Info", MessageBoxButton.OK, MessageBoxImage.Information);
            DisplayLicense();

            // When the refreshed license has no dCenter data present, dCenter workflows are
            // disabled on the service.
            if (GlobalData.Instance.License.dCenterInfo.IsPresent == false) {
                ServiceInterface.DisableDCWFs();
            }

            // Pages are reinitialised for any status other than Trial or Licensed, such as
            // Unlicensed or UnlicensedNoFilePresent.
            if (GlobalData.Instance.License.Status != Constants.LicenseStatus.Trial && GlobalData.Instance.License.Status != Constants.LicenseStatus.Licensed) {
                App.mainView.InitializePages();
            }
        }

        /// <summary>
        /// Runs on every text change, including changes made in code by the browse and cancel
        /// handlers. It marks the basic settings dirty and pushes the text into the bound source
        /// immediately instead of waiting for focus loss.
        /// </summary>
        private void S_txtNetworkShare_TextChanged(object sender, TextChangedEventArgs e) {
            m_bDirtyBasicSettings = true;
            S_txtNetworkShare.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            var pathValidator = new PathValidator();
            // Apply is enabled only when PathValidator accepts the text; whether the folder
            // actually exists is checked later in the apply handler.
            if (pathValidator.Validate(S_txtNetworkShare.Text, System.Globalization.CultureInfo.InvariantCulture).IsValid) {
                S_btnApplyNetworkShare.IsEnabled = true;
            } else {
                S_btnApplyNetworkShare.IsEnabled = false;
            }
        }

        private void S_btnBrowseNetworkShare_Click(object sender, RoutedEventArgs e) {
            // Setting S_txtNetworkShare.Text from the chosen folder raises TextChanged, which
            // revalidates the path and enables or disables the apply button.
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                S_txtNetworkShare.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void S_btnApplyNetworkShare_Click(object sender, RoutedEventArgs e) {
            try {
                // The DirectoryInfo constructor throws on an empty or malformed path; the catch
                // below shows that exception message instead of letting it propagate.
                var dirInfo = new DirectoryInfo(S_txtNetworkShare.Text);
                // Exists is false for a missing folder and also for one that cannot be accessed;
                // both cases show MG232 and nothing is saved.
                if (dirInfo.Exists) {
                    // Saved only after the existence check passes; the boolean result of
                    // SetSettingValue selects the success message MG230 or the failure message
                    // MG231.
                    if (ServiceInterface.SetSettingValue(AdministrationService.SETTING.NetworkShare, S_txtNetworkShare.Text))
                        MessageBox.Show(LMC.Word["MG230", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["success", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                    else
                        MessageBox.Show(LMC.Word["MG231", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["failed", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                } else {
                    MessageBox.Show(LMC.Word["MG232", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["failed", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Information);
                }

            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Failed", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }


        private void S_btnCancelNetworkShare_Click(object sender, RoutedEventArgs e) {
            // Restores the stored share path. This raises TextChanged again, so the page is marked
            // dirty and the apply button is revalidated against the restored value.
            S_txtNetworkShare.Text = ServiceInterface.GetSettingValue(AdministrationService.SETTING.NetworkShare);
        }
        #endregion

        #region CERTIFICATE HANDLING

        /// <summary>
        /// Each click creates a new dialog and keeps it in dlgCert, and setSSLCommunication later
        /// reads its combo boxes. fillDlgCert must run before ShowDialog so the stored store is
        /// preselected.
        /// </summary>
        private void btnClientCert_Click(object sender, RoutedEventArgs e) {
            dlgCert = new dlgCertificateSelection();
            fillDlgCert();
            dlgCert.ShowDialog();

            // When the dialog's result flag is false, every certificate field keeps its previous
            // value.
            if (dlgCert.result) {
                // Reset before mapping the combo text; if the text matches none of the six cases
                // below, clientStoreName stays at this default.
                clientStoreName = default(StoreName); // an unspecific init...
                clientStoreLocation = default(StoreLocation); // an unspecific init...

                // Only the exact text "CurrentUser" selects the current-user store; any other text
                // maps to LocalMachine.
                if (dlgCert.s_cmbClientStoreLocation.Text.Equals("CurrentUser"))
                    clientStoreLocation = StoreLocation.CurrentUser;
                else
                    clientStoreLocation = StoreLocation.LocalMachine;

                switch (dlgCert.s_cmbClientStoreName.Text) {
                    case "AuthRoot":
                        clientStoreName = StoreName.AuthRoot;
                        break;
                    case "CertificateAuthority":
                        clientStoreName = StoreName.CertificateAuthority;
                        break;
                    case "My":
                        clientStoreName = StoreName.My;
                        break;
                    case "Root":
                        clientStoreName = StoreName.Root;
                        break;
                    case "TrustedPeople":
                        clientStoreName = StoreName.TrustedPeople;
                        break;
                    case "TrustedPublisher":
                        clientStoreName = StoreName.TrustedPublisher;
                        break;
                }

                // The thumbprint is kept as the certificate identifier. The display name uses
                // FriendlyName and falls back to Subject when it is empty; that name is later
                // saved as SSLCertName.
                clientCertificate = dlgCert.selectedCertificate;
                clientThumbprint = clientCertificate.Thumbprint;
                if (clientCertificate.FriendlyName != "") {
                    sslCertName = clientCertificate.FriendlyName;
                    lblSelectedCertName.Content = clientCertificate.FriendlyName;
                } else {
                    sslCertName = clientCertificate.Subject;
                    lblSelectedCertName.Content = clientCertificate.Subject;
                }
            }
        }

        /// <summary>
        /// Preselects the dialog's combo boxes from saved settings and mirrors them into
        /// clientStoreLocation and clientStoreName. The item indices assume the location combo
        /// lists LocalMachine then CurrentUser, and the name combo lists Root, AuthRoot,
        /// CertificateAuthority, My, TrustedPeople, TrustedPublisher.
        /// </summary>
        protected void fillDlgCert() {
            string osn = ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLClientStoreName);
            // Any stored location other than "LocalMachine", including an empty value, selects
            // item 1 and CurrentUser.
            if (ServiceInterface.GetSettingValue(AdministrationService.SETTING.SSLClientStoreLocation) ==
                "LocalMachine") {
                dlgCert.s_cmbClientStoreLocation.SelectedItem = dlgCert.s_cmbClientStoreLocation.Items[0];
                clientStoreLocation = StoreLocation.LocalMachine;
            } else {
                dlgCert.s_cmbClientStoreLocation.SelectedItem = dlgCert.s_cmbClientStoreLocation.Items[1];
                clientStoreLocation = StoreLocation.CurrentUser;
            }

            // A stored store name matching none of the six cases leaves the combo selection and
            // clientStoreName unchanged.
            switch (osn) {
                case "Root":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[0];
                    clientStoreName = StoreName.Root;
                    break;
                case "AuthRoot":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[1];
                    clientStoreName = StoreName.AuthRoot;
                    break;
                case "CertificateAuthority":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[2];
                    clientStoreName = StoreName.CertificateAuthority;
                    break;
                case "My":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[3];
                    clientStoreName = StoreName.My;
                    break;
                case "TrustedPeople":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[4];
                    clientStoreName = StoreName.TrustedPeople;
                    break;
                case "TrustedPublisher":
                    dlgCert.s_cmbClientStoreName.SelectedItem = dlgCert.s_cmbClientStoreName.Items[5];
                    clientStoreName = StoreName.TrustedPublisher;
                    break;
            }
        }

        /// <summary>
        /// Collects the result of each write with &amp;=, which does not short-circuit, so every
        /// write is still attempted after a failure. For example, results true, false and true give
        /// false overall.
        /// </summary>
        private bool setSSLCommunication(bool enabled) {
            bool saveOk = true;

            // The flag is saved as "True" or "False" through bool.ToString.
            saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLCommunication, enabled.ToString());

            // When SSL is disabled, only the flag is written and any previously stored certificate
            // settings are left as they were.
            if (enabled) {
                // If the dialog was opened, its combo text is saved; otherwise the enum name from
                // the field is saved, for example StoreName.My becomes "My", which matches the
                // strings fillDlgCert compares against.
                if (dlgCert != null)
                    saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLClientStoreName,
                                                               dlgCert.s_cmbClientStoreName.Text);
                else
                    saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLClientStoreName,
                                                               clientStoreName.ToString());

                // Location follows the same rule: combo text when the dialog exists, otherwise the
                // enum name, such as "LocalMachine".
                if (dlgCert != null)
                    saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLClientStoreLocation,
                                                               dlgCert.s_cmbClientStoreLocation.Text);
                else
                    saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLClientStoreLocation,
                                                               clientStoreLocation.ToString());

                // clientThumbprint and sslCertName are set only by btnClientCert_Click, so they
                // are saved with whatever value they held before this call.
                saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLClientThumbprint,
                                                           clientThumbprint);

                // httpsPort is saved as-is alongside the certificate settings whenever SSL is
                // enabled.
                saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.HttpsPort, httpsPort);

                saveOk &= ServiceInterface.SetSettingValue(AdministrationService.SETTING.SSLCertName,
                                                              sslCertName);
            }

            return saveOk;
        }
        #endregion
    }
}
