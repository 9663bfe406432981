/*
 * Edits a database connection string in a themed dialog. The constructor stores the incoming
 * string and translates the labels. Window_Loaded applies the theme, selects Windows
 * authentication and, if a string was given, splits it into the host, instance, database, user and
 * password boxes and picks the database type. Changing the type shows or hides the host, instance,
 * database and file-browse panels. On OK the inputs are checked per type and authentication mode.
 * ComposeSQLString then builds an ODBC-style or PostgreSQL key/value string into sCnString, and
 * the dialog closes with DialogResult true, while Cancel closes with false.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.Administrator.Classes;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Dialogs
{
    /// <summary>
    /// Interaction logic for dlgDatabaseConnection.xaml
    /// </summary>
    public partial class dlgDatabaseConnection : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Carries the string in both directions. The constructor stores the caller's string here
        /// for Window_Loaded to parse, and btnOK_Click overwrites it with the composed string just
        /// before closing. After Cancel it still holds the value that was passed in.
        /// </summary>
        public string sCnString = string.Empty;

        /// <summary>
        /// Stores the string without parsing it. Parsing waits for Window_Loaded, which runs after
        /// the theme is applied and Windows authentication is preselected.
        /// </summary>
        public dlgDatabaseConnection(string sConnectionString)
        {
            this.InitializeComponent();
            this.sCnString = sConnectionString;
            this.S_txtSQLHost.Focus();

            TranslateDBConnection();
        }

        #region Form Event

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            AdministratorThemeManager.ApplyTheme(this);
            // Windows authentication is checked first as the default, and its Checked handler
            // disables the credentials group. ParseSQLString may then switch to SQL
            // authentication, which re-enables the group.
            radSQLWinAuth.IsChecked = true;

            // A null or empty string skips parsing and leaves Windows authentication and the
            // current combo box selection in place.
            if (!string.IsNullOrEmpty(sCnString))
            {
                ParseSQLString(sCnString);
            }
        }

        #endregion

        #region Private Member

        /// <summary>
        /// Sets the title, labels, group header, cancel text and radio captions from LMC lookups.
        /// Labels in front of input boxes get a trailing colon appended.
        /// </summary>
        private void TranslateDBConnection()
        {           
            this.Title = LMC.Word["connection", LMC.TranslateTypes.UpperFirstLetters];

            lblHostName.Content = LMC.Word["hostname_ip_address", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label11.Content = LMC.Word["instance_name", LMC.TranslateTypes.UpperFirstLetters] + ":";

            grpAuth.Header = LMC.Word["authentication_properties", LMC.TranslateTypes.UpperFirstLetters];
            label12.Content = LMC.Word["user", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label13.Content = LMC.Word["password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label14.Content = LMC.Word["confirm_password", LMC.TranslateTypes.UpperFirstLetters] + ":";
            label1.Content = LMC.Phrase["Database"] + ":";

            btnCancelTXT.Text = LMC.Word["cancel", LMC.TranslateTypes.UpperFirstLetters];

            radSQLWinAuth.Content = LMC.Phrase["Windows Authentication"];
            radSQLAuth.Content = LMC.Phrase["SQL Authentication"];
        }

        /// <summary>
        /// Fills the input controls from an existing connection string. The string is split on ';'
        /// with empty pieces dropped, and each trimmed piece is matched by a case-insensitive
        /// prefix, taking the value as everything after the first '='. For example, 'Driver={SQL
        /// Server};Server=srv01\SQLEXPRESS;Database=Flow;UID=sa;PWD=x' fills host srv01, instance
        /// SQLEXPRESS, database Flow, user sa and both password boxes with x, then selects SQL
        /// authentication. Pieces with other prefixes, such as Driver, are ignored.
        /// </summary>
        private void ParseSQLString(string sSQLString)
        {
            string[] arrSQLString = sSQLString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string str = string.Empty;

            foreach (string s in arrSQLString)
            {
                str = s.Trim();
                if (str.StartsWith("Server", StringComparison.OrdinalIgnoreCase))
                {
                    #region Host
                    // If a piece has no '=', IndexOf gives -1, so Substring(0) takes the whole
                    // piece, prefix included.
                    int positionOfEqualSign = str.IndexOf('=');
                    string hostName = str.Substring(positionOfEqualSign + 1);
                    hostName = hostName.Trim();

                    // Only the first two parts after splitting on the backslash are used. A host
                    // without a backslash leaves the instance box as it was.
                    if (hostName.Contains('\\'))
                    {
                        //host name and instance
                        string[] arrHostName = hostName.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
                        S_txtSQLHost.Text = arrHostName[0];
                        S_txtSQLInstance.Text = arrHostName[1];
                    }
                    else
                    {
                        //host only
                        S_txtSQLHost.Text = hostName;
                    }
                    #endregion
                }
                else if (str.StartsWith("Database", StringComparison.OrdinalIgnoreCase))
                {
                    #region Database
                    // The value is trimmed before it is stored, so 'Database = Flow ' yields
                    // 'Flow'.
                    int positionOfEqualSign = str.IndexOf('=');
                    string database = str.Substring(positionOfEqualSign + 1);
                    S_txtDatabase.Text = database.Trim();
                    #endregion
                }
                else if (str.StartsWith("DSN", StringComparison.OrdinalIgnoreCase))
                {
                    #region DSN
                    // The data source name goes into the same database box. FindName looks up the
                    // element named dsn in the combo box's name scope, and that element becomes
                    // the selection.
                    int positionOfEqualSign = str.IndexOf('=');
                    string dsn = str.Substring(positionOfEqualSign + 1);
                    S_txtDatabase.Text = dsn.Trim();

                    cbx_DatabaseType.SelectedItem = cbx_DatabaseType.FindName("dsn");
                    #endregion
                }
                else if (str.StartsWith("DBQ", StringComparison.OrdinalIgnoreCase))
                {
                    #region
                    int positionOfEqualSign = str.IndexOf('=');
                    string db = str.Substring(positionOfEqualSign + 1);
                    // DBQ holds the Access file path, which ComposeSQLString writes back as DBQ
                    // when the access type is selected.
                    S_txtDatabase.Text = db.Trim();

                    cbx_DatabaseType.SelectedItem = cbx_DatabaseType.FindName("access");
                    #endregion
                }
                else if (str.StartsWith("UID", StringComparison.OrdinalIgnoreCase))
                {
                    #region User
                    int positionOfEqualSign = str.IndexOf('=');
                    string user = str.Substring(positionOfEqualSign + 1);
                    S_txtSQLUser.Text = user.Trim();
                    #endregion
                }
                else if (str.StartsWith("PWD", StringComparison.OrdinalIgnoreCase))
                {
                    #region Password
                    int positionOfEqualSign = str.IndexOf('=');
                    string password = str.Substring(positionOfEqualSign + 1);
                    // Both the password and its confirmation get the same value, so the match
                    // check in btnOK_Click passes unless the user edits one of them.
                    S_txtSQLPass.Password = S_txtSQLConfirm.Password = password.Trim();

                    #endregion
                }
            }

            //set authentication mode
            if (sSQLString.Contains("PWD"))
            {
                // The mode is decided from the whole original string with an ordinal Contains, not
                // from the parsed pieces. Any occurrence of PWD selects SQL authentication.
                radSQLAuth.IsChecked = true;
            }
            else
            {
                radSQLWinAuth.IsChecked = true;
            }

            //set database type
            if (sSQLString.Contains("MySQL"))
            {
                // These checks run after the loop and search the whole string, including the
                // Driver piece, so a driver name containing MySQL selects mysql. When such a word
                // is present, it replaces a dsn or access choice made inside the loop.
                cbx_DatabaseType.SelectedItem = cbx_DatabaseType.FindName("mysql");
            }
            else if (sSQLString.Contains("Oracle"))
            {
                cbx_DatabaseType.SelectedItem = cbx_DatabaseType.FindName("oracle");
            }
            else if (sSQLString.Contains("PostgreSQL"))
            {
                cbx_DatabaseType.SelectedItem = cbx_DatabaseType.FindName("postgres");
            }
        }

        /// <summary>
        /// Builds the connection string from the current controls for the selected type. The combo
        /// item's Name picks the branch, and the radio buttons then choose between a trusted
        /// connection and UID/PWD credentials. A filled instance is appended to the host after a
        /// backslash. The mysql, oracle and access types take their driver name from the local ODBC
        /// driver list.
        /// </summary>
        private string ComposeSQLString()
        {
            string sqlInstance = S_txtSQLInstance.Text;
            string sqlHost = S_txtSQLHost.Text;
            string database = S_txtDatabase.Text;

            string sqlUser = S_txtSQLUser.Text;
            string sqlPass = S_txtSQLPass.Password;
            string dbType = (cbx_DatabaseType.SelectedItem as System.Windows.Controls.ComboBoxItem).Name;

            string[] dbDrivers;
            // Driver names are the value names under HKLM SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers.
            // They are read from the 64-bit registry view on a 64-bit OS and from the 32-bit view
            // otherwise. The key is read on every call, even for types that never use the list.
            using (var driversKey = (Environment.Is64BitOperatingSystem ? Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry64)
                                                                        : Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, RegistryView.Registry32)).OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers"))
            {
                dbDrivers = driversKey.GetValueNames();
            }


            switch (dbType)
            {
                // The format indexes differ from the argument order. With sqlHost=srv01,
                // sqlUser=sa, sqlPass=x, database=Flow and no instance, SQL authentication gives
                // 'Driver={SQL Server};Server=srv01;Database=Flow;UID=sa;PWD=x'.
                case "sql":
                    {
                        // SQL Windows Authentication
                        if (radSQLWinAuth.IsChecked == true)
                        {
                            if (string.IsNullOrEmpty(sqlInstance))
                            {
                                return @"Driver={SQL Server};" + string.Format(@"Server={0};Database={1}; Trusted_Connection=yes", sqlHost, database);
                            }
                            else
                            {
                                return @"Driver={SQL Server};" + string.Format(@"Server={0}\{1};Database={2}; Trusted_Connection=yes", sqlHost, sqlInstance, database);
                            }
                        }
                        // SQL Server Authentication
                        else
                        {
                            if (string.IsNullOrEmpty(sqlInstance))
                            {
                                return @"Driver={SQL Server};" + string.Format(@"Server={0};Database={3};UID={1};PWD={2}", sqlHost, sqlUser, sqlPass, database);
                            }
                            else
                            {
                                return @"Driver={SQL Server};" + string.Format(@"Server={0}\{1};Database={4};UID={2};PWD={3}", sqlHost, sqlInstance, sqlUser, sqlPass, database);
                            }
                        }
                    }
                case "mysql":
                    {
                        // MySQL Windows Authentication
                        if (radSQLWinAuth.IsChecked == true)
                        {
                            if (string.IsNullOrEmpty(sqlInstance))
                            {
                                // The first installed driver whose name contains MySQL goes inside
                                // the braces. FirstOrDefault yields null when none matches, and
                                // concatenating null gives 'Driver={};'.
                                return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("MySQL")) + "};" + string.Format(@"Server={0};Database={1}; Trusted_Connection=yes", sqlHost, database);
                            }
                            else
                            {
                                return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("MySQL")) + "};" + string.Format(@"Server={0}\{1};Database={2}; Trusted_Connection=yes", sqlHost, sqlInstance, database);
                            }
                        }
                        // MySQL Server Authentication
                        else
                        {
                            if (string.IsNullOrEmpty(sqlInstance))
                            {
                                return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("MySQL")) + "};" + string.Format(@"Server={0};Database={3};UID={1};PWD={2}", sqlHost, sqlUser, sqlPass, database);
                            }
                            else
                            {
                                return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("MySQL")) + "};" + string.Format(@"Server={0}\{1};Database={4};UID={2};PWD={3}", sqlHost, sqlInstance, sqlUser, sqlPass, database);
                            }
                        }
                    }
                case "oracle":
                    {
                        // Oracle Windows Authentication
                        if (radSQLWinAuth.IsChecked == true)
                        {
                            // Oracle strings carry only the host and, under SQL authentication,
                            // the credentials. The database and instance boxes are not read,
                            // matching the panels hidden for this type.
                            return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("Oracle")) + "};" + string.Format(@"Server={0};", sqlHost);
                        }
                        // Oracle Server Authentication
                        else
                        {
                            return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("Oracle")) + "};" + string.Format(@"Server={0};UID={1};PWD={2}", sqlHost, sqlUser, sqlPass);
                        }
                    }
                case "access":
                    {
                        // MS Access Windows Authentication
                        if (radSQLWinAuth.IsChecked == true)
                        {
                            // The driver is the first one whose name contains accdb. The database
                            // box holds the file path, either chosen with btn_DB_Browser_Click or
                            // typed in.
                            return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("accdb")) + "};" + string.Format(@"DBQ={0}; Trusted_Connection=yes", database);
                        }
                        // MS Access Server Authentication
                        else
                        {
                            return @"Driver={" + dbDrivers.FirstOrDefault(x => x.Contains("accdb")) + "};" + string.Format(@"DBQ={0};UID={1};PWD={2}", database, sqlUser, sqlPass);
                        }
                    }
                case "dsn":
                    {
                        // DSN Windows Authentication
                        if (radSQLWinAuth.IsChecked == true)
                        {
                            // A DSN string names only the data source. No driver name is used, and
                            // the host and instance are ignored.
                            return string.Format(@"DSN={0};", database);
                        }
                        // DSN Server Authentication
                        else
                        {
                            return string.Format(@"DSN={0};UID={1};PWD={2}", database, sqlUser, sqlPass);
                        }
                    }
                case "postgres":
                    {
                        // PostgreSQL Server Authentication
                        if (radSQLAuth.IsChecked == true)
                        {
                            // The port is the text after the first ':' in the host, or "5433" if
                            // there is none. For "pg01:5432" this gives Port=5432, but Server
                            // stays "pg01:5432" because the host is passed unchanged. The password
                            // goes through Encrypt.TripleDES, so the Password value
                            // is not the typed text.
                            return string.Format(@"Server={0};Port={1};User Id={2};Password={3};Database={4};",
                                sqlHost, (sqlHost.Contains(":")) ? sqlHost.Remove(0, sqlHost.IndexOf(":") + 1) : "5433", sqlUser, Encrypt.TripleDES(sqlPass, ServiceInterface.GetString(GlobalData.Instance.lsb)), database);
                        }
                        // PostgreSQL without credentials
                        else
                        {
                            // Without SQL authentication no user or password is written, and the
                            // port is derived from the host in the same way.
                            return string.Format(@"Server={0};Port={1};Database={2};",
                                sqlHost, (sqlHost.Contains(":")) ? sqlHost.Remove(0, sqlHost.IndexOf(":") + 1) : "5433", database);
                        }
                    }
                // Reached when the selected item's Name matches none of the cases, so btnOK_Click
                // stores an empty string in sCnString.
                default:
                    {
                        return "";
                    }
            }
        }
        #endregion

        #region Object Event

        /// <summary>
        /// Disabling the group leaves any typed user and password in place. The Windows
        /// authentication branches of ComposeSQLString simply do not read them.
        /// </summary>
        private void radSQLWinAuth_Checked(object sender, RoutedEventArgs e)
        {
            grpAuth.IsEnabled = false;
        }

        private void radSQLAuth_Checked(object sender, RoutedEventArgs e)
        {
            // Re-enables the user, password and confirmation inputs that SQL authentication needs
            // and btnOK_Click validates.
            grpAuth.IsEnabled = true;
        }

        /// <summary>
        /// Validates in a fixed order and stops at the first failure, showing a translated warning.
        /// Except on a confirmation mismatch, it also focuses the box that failed. A host is
        /// required for sql, oracle and mysql, and a database for every type except dsn and oracle.
        /// Under SQL authentication a user is required for every type, but a password only for sql.
        /// Only when all checks pass is the string composed and the dialog closed.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string dbType = ((System.Windows.Controls.ComboBoxItem)cbx_DatabaseType.SelectedItem).Name;

            // sql / oracle / mysql
            if (dbType == "sql" || dbType == "oracle" || dbType == "mysql")
            {
                // hostname verification
                if (string.IsNullOrEmpty(S_txtSQLHost.Text))
                {
                    MessageBox.Show(LMC.Word["MG44", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    S_txtSQLHost.Focus();
                    return;
                }
            }

            // sql / mysql / access / postgres
            if (dbType != "dsn" && dbType != "oracle")
            {
                // database name verification         
                if (string.IsNullOrEmpty(S_txtDatabase.Text))
                {
                    MessageBox.Show(LMC.Word["MG45", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    S_txtDatabase.Focus();
                    return;
                }
            }

            if (radSQLAuth.IsChecked == true)
            {
                // username verification
                if (string.IsNullOrEmpty(S_txtSQLUser.Text))
                {
                    MessageBox.Show(LMC.Word["MG46", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    S_txtSQLUser.Focus();
                    return;
                }

                // Other types accept an empty password. With both password boxes empty, the match
                // check below still passes.
                if (dbType == "sql")
                {
                    // password verification
                    if (string.IsNullOrEmpty(S_txtSQLPass.Password))
                    {
                        MessageBox.Show(LMC.Word["MG47", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                        S_txtSQLPass.Focus();
                        return;
                    }
                }

                //confirm password match-up
                if (S_txtSQLPass.Password != S_txtSQLConfirm.Password)
                {
                    MessageBox.Show(LMC.Word["MG48", LMC.TranslateTypes.UpperFirstLetters], LMC.Word["error", LMC.TranslateTypes.UpperFirstLetters], MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }            

            // sCnString is written before DialogResult is set, because setting DialogResult on a
            // window shown with ShowDialog closes it.
            sCnString = ComposeSQLString();
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaves sCnString holding the string the dialog was opened with.
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Shows only the panels each type uses. Access shows the database box and the file browse
        /// button, and dsn shows only the database box, which then holds the DSN name. Oracle shows
        /// only the host, while mysql and postgres show the host and the database. Any other name,
        /// including sql, shows host, instance and database. The instance panel is visible only in
        /// that last group.
        /// </summary>
        private void cbx_DatabaseType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string dbType = (cbx_DatabaseType.SelectedItem as System.Windows.Controls.ComboBoxItem).Name;

            if (dbType == "access")
            {
                sp_instance.Visibility = Visibility.Collapsed;
                sp_database.Visibility = Visibility.Visible;
                sp_sql_host.Visibility = Visibility.Collapsed;
                btn_DB_Browser.Visibility = Visibility.Visible;
            }
            else if (dbType == "dsn")
            {
                sp_instance.Visibility = Visibility.Collapsed;
                sp_sql_host.Visibility = Visibility.Collapsed;
                sp_database.Visibility = Visibility.Visible;
                btn_DB_Browser.Visibility = Visibility.Collapsed;
            }
            else if (dbType == "oracle")
            {
                sp_instance.Visibility = Visibility.Collapsed;
                sp_sql_host.Visibility = Visibility.Visible;
                btn_DB_Browser.Visibility = Visibility.Collapsed;
                sp_database.Visibility = Visibility.Collapsed;
            }
            else if (dbType == "mysql")
            {
                sp_instance.Visibility = Visibility.Collapsed;
                sp_sql_host.Visibility = Visibility.Visible;
                btn_DB_Browser.Visibility = Visibility.Collapsed;
                sp_database.Visibility = Visibility.Visible;
            }
            else if (dbType == "postgres")
            {
                sp_instance.Visibility = Visibility.Collapsed;
                sp_sql_host.Visibility = Visibility.Visible;
                btn_DB_Browser.Visibility = Visibility.Collapsed;
                sp_database.Visibility = Visibility.Visible;
            }
            else
            {
                btn_DB_Browser.Visibility = Visibility.Collapsed;
                sp_instance.Visibility = Visibility.Visible;
                sp_sql_host.Visibility = Visibility.Visible;
                sp_database.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Lets the user pick an .accdb file, whose full path goes into the database box for
        /// ComposeSQLString to write as DBQ. Cancelling the file dialog leaves the box unchanged.
        /// </summary>
        private void btn_DB_Browser_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Access Files (*.accdb) | *.accdb";
            if (dlg.ShowDialog() == true)
            {
                S_txtDatabase.Text = dlg.FileName;
            }
        }

        #endregion
    }
}
