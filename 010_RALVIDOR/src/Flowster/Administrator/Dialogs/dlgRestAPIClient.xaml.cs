/*
 * Turns an entered password into a REST API token for a user, stores it through the service for
 * the given client and copies it onto the passed user object. The token is a SHA-256 of two joined
 * SHA-256 hex strings: one from a value decrypted with AES, one from the password. The static
 * helpers hash UTF-8 text and format the digest as uppercase hex.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.AdministrationService;
using RALVIDOR.Flowster.Administrator.Classes;
using MahApps.Metro.Controls;
using System.Text;
using System.Windows;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgRestAPIClient.xaml
    /// </summary>
    public partial class dlgRestAPIClient : MetroWindow
    {
        /// <summary>
        /// Client ID passed to SetAsRestAPICLient together with the user's ID.
        /// </summary>
        private int client { get; set; }
        private GroupChild user = new GroupChild();
        public dlgRestAPIClient(int clientID, GroupChild sentUser)
        {
            client = clientID;
            user = sentUser;
            InitializeComponent();
            txtPass.Focus();
            //Translate
            Title = LMC.Word["set_rest_api_client", LMC.TranslateTypes.UpperFirstLetters];
            label3.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            setTOken.Text = LMC.Word["set_token", LMC.TranslateTypes.UpperFirstLetters];
            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // An empty password shows an error and keeps the window open without saving anything.
            if (!string.IsNullOrEmpty(txtPass.Password))
            { 
                string sha256 = sha256encrypt(txtPass.Password);
                // The decrypted value is hashed and the password hash appended, giving 128 hex
                // characters from two 64-character digests.
                string token = sha256encrypt(Decrypt.WithAES(RestAPIEncryption.getGuid(ServiceInterface.GetString(GlobalData.Instance.lsb)), ServiceInterface.GetString(GlobalData.Instance.lsb))) + sha256;
                // Hashing the joined string again makes the stored token 64 hex characters long.
                token = sha256encrypt(token);
                ServiceInterface.SetAsRestAPICLient(client, token, user.ID);
                // The service call comes first, then the user object gets the same token, so the
                // caller's copy matches what was stored.
                user.RestAPIToken = token;
                DialogResult = true;
                Close();
            }
            else
            {
                MessageBox.Show(LMC.Word["MG111", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }

        private void MetroWindow_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
        }

        /// <summary>
        /// Encodes phrase as UTF-8, hashes it with SHA-256 and returns the 32-byte digest as 64
        /// uppercase hex characters.
        /// </summary>
        public static string sha256encrypt(string phrase)
        {
            UTF8Encoding encoder = new UTF8Encoding();
            System.Security.Cryptography.SHA256Managed sha256hasher = new System.Security.Cryptography.SHA256Managed();
            byte[] hashedDataBytes = sha256hasher.ComputeHash(encoder.GetBytes(phrase));
            return byteArrayToString(hashedDataBytes);
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits through "X2", for example 10 becomes "0A" and
        /// 255 becomes "FF". An empty array returns "".
        /// </summary>
        private static string byteArrayToString(byte[] inputArray)
        {
            System.Text.StringBuilder output = new System.Text.StringBuilder("");
            for (int i = 0; i < inputArray.Length; i++)
            {
                output.Append(inputArray[i].ToString("X2"));
            }
            return output.ToString();
        }
    }
}
