/*
 * Handles the installer wizard's buttons from the feature page through the SQL, users, engine and
 * component settings pages, and moves between pages by setting tabControl1.SelectedTab. The SQL
 * page's Next handler checks the connection, server version, database existence and login rights.
 * For existing databases it reads their type and settings, and it stores the results in form
 * fields such as _mainDBExists, _tenantDBExists, _existingDbType and _cleanupLegacyWorkflows. It
 * also enables or disables gbRestApi and gbDefaultInstance, and the engine page's Next handler
 * validates those groups only while they are enabled, so the SQL step has to run first. The browse
 * buttons fill a frmListDisplay dialog and tag it through _summonedFrom with the button that
 * opened it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorreLor;
using NorreLor.ViewModels;
using System.Security.Cryptography.X509Certificates;

using RenviRio;
using System.Reflection;
using System.ServiceProcess;
using System.Security.Principal;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// <summary>
        /// Cancel on the features page hands off to ExitInstaller, as every Cancel button in this
        /// file does.
        /// </summary>
        private void btnFeaturesCancel_Click(object sender, EventArgs e)
        {
            // Cancel installation
            ExitInstaller();

        }

        /// <summary>
        /// Asks SQLOperations.SQLServersList for the server names, adds each one to the dialog's
        /// list box, then shows the dialog modally with this form as owner.
        /// </summary>
        private void btnSQLServerBrowse_Click(object sender, EventArgs e)
        {
            // Display list of available sql servers
            frmListDisplay frm = new frmListDisplay(this);
            // The dialog reads this tag to know which browse button opened it; the database browse
            // handlers below set their own tags.
            frm._summonedFrom = "btnSqlServerBrowse";
            // The wait cursor covers the server enumeration, which runs on the UI thread; it is
            // set back to Default before ShowDialog so the dialog opens with a normal cursor.
            Cursor.Current = Cursors.WaitCursor;
            var lServers = SQLOperations.SQLServersList();
            foreach (string sName in lServers) { frm.lbListDisplay.Items.Add(sName); }
            Cursor.Current = Cursors.Default;
            // open form
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Cancel on the SQL page ends the installer through the same ExitInstaller path as the
        /// other pages.
        /// </summary>
        private void btnSQLCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Runs the SQL checks in a fixed order. On any failure it restores the arrow cursor, shows
        /// a message, focuses the field to correct and returns, so the wizard stays on the SQL
        /// page. Only when every check passes does it reach the end and switch to tabUsers.
        /// </summary>
        private void btnSQLNext_Click(object sender, EventArgs e)
        {
            // The "Type.Method" name built here labels the debug log entries written further down.
            MethodBase method = MethodBase.GetCurrentMethod();
            string methodFullName = $"{method.DeclaringType}.{method.Name}";

            // Validate info, check if database already exists (and retrieve info from it), check if database can be created
            Cursor.Current = Cursors.WaitCursor;

            // Validate input data
            if (string.IsNullOrEmpty(txtMSSQLServerInstance.Text.Trim()))
            {
                // Each early return first puts back the arrow cursor, because the wait cursor set
                // above would otherwise stay on after the message box.
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show("Please enter the SQL server(\\instance) before continuing.", "BridaVo");
                txtMSSQLServerInstance.Focus();
                return;
            }

            // User name and password are required only with SQL authentication; with Windows
            // authentication they are replaced by empty strings below and never checked.
            if (rbSQLAuthentication.Checked)
            {
                // Validate SQL auth info
                if (string.IsNullOrEmpty(txtSQLUser.Text.Trim()))
                {
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("Please enter the SQL authentication user before continuing.", "BridaVo");
                    txtSQLUser.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtSQLPassword.Text.Trim()))
                {
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("Please enter the SQL authentication password before continuing.", "BridaVo");
                    txtSQLPassword.Focus();
                    return;
                }
            }

            // Both database names are required whether the databases already exist or must be
            // created.
            if (string.IsNullOrEmpty(txtSQLMainDatabase.Text.Trim()))
            {
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show("Please enter the Flowster Studio SQL main database before continuing.", "BridaVo");
                txtSQLMainDatabase.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtSQLTenantDatabase.Text.Trim()))
            {
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show("Please enter the Flowster Studio SQL tenant database before continuing.", "BridaVo");
                txtSQLTenantDatabase.Focus();
                return;
            }

            // authentication settings for the sql server
            string sAuthType = rbSQLWindowsAuthentication.Checked ? "windows" : "sql";
            // These three auth values are passed unchanged to every SQLOperations call in this
            // method, so all the checks run with the same credentials.
            string sAuthUser = rbSQLWindowsAuthentication.Checked ? "" : txtSQLUser.Text.Trim();
            string sAuthPassword = rbSQLWindowsAuthentication.Checked ? "" : txtSQLPassword.Text.Trim();

            // check sql server connection
            string sCheckConn = SQLOperations.ValidateSQLServerConn(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
            // ValidateSQLServerConn reports success as an empty string; any returned text is
            // treated as a failed connection, and the text itself is not shown.
            if (sCheckConn != string.Empty)
            {
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show("The connection to the SQL server failed. Please check the input data and the connection to the SQL server and try again.", "BridaVo");
                txtMSSQLServerInstance.Focus();
                return;
            }

            // check sql server version
            string sSqlMajorVersion = SQLOperations.GetSQLServerVersion(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
            // The returned major version string is compared with "11" by String.Compare with
            // ignoreCase true; any result below zero stops the step.
            if (String.Compare(sSqlMajorVersion, "11", true) < 0)
            {
                Cursor.Current = Cursors.Arrow;
                MessageBox.Show("Flowster studio only supports MS SQL Server 2012 (version 11) or higher." + Environment.NewLine + "Please select another server before continuing.", "BridaVo");
                txtMSSQLServerInstance.Focus();
                return;
            }


            // check if the main and tenant databases exist
            _mainDBExists = SQLOperations.CheckDatabaseExists(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLMainDatabase.Text.Trim());
            // The existence flags are form fields rather than locals, so they stay set after this
            // handler returns; _mainDBExists also picks the branch further down.
            _tenantDBExists = SQLOperations.CheckDatabaseExists(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLTenantDatabase.Text.Trim());

            // If at least one database is missing, the creation checks apply; only when both exist
            // are the db_owner checks run instead.
            if (!_mainDBExists || !_tenantDBExists)
            {
                // one of the databases doesn't exist
                if (txtSQLMainDatabase.Text.Trim().ToLower() == txtSQLTenantDatabase.Text.Trim().ToLower())
                {
                    // Names are trimmed and lowercased before comparing, so " Main " and "main"
                    // count as the same database. This rule applies only when something must be
                    // created, and it is repeated for an existing empty database.
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("The tenant database cannot be the same as the main database. Please revise before continuing.", "BridaVo");
                    txtSQLMainDatabase.Focus();
                    return;
                }

                // one of them doesn't exist => we must check if the sql login has the db_creator role to create one or both databases.
                bool bHasDbCreator = SQLOperations.ValidateSQLRights_db_creator(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
                // Creating even one missing database needs the dbcreator role, so its absence
                // stops the step whichever database is missing.
                if (!bHasDbCreator)
                {
                    // the db creator role is not assigned and one of the databases doesn't exist
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("The specified main and/or tenant databases do not exist on the SQL server and the SQL login user does not have the dbcreator role assigned. One of the two conditions must be met before continuing.", "BridaVo");
                    txtMSSQLServerInstance.Focus();
                    return;
                }

                // check if the user has permissions to create the main and tenant databases
                string sCanCreate_Main = SQLOperations.CheckDatabaseCanBeCreated(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLMainDatabase.Text.Trim());
                // CheckDatabaseCanBeCreated returns "1" when the database can be created; any
                // other string is kept as the reason and shown under "Reason:" in the message.
                string sCanCreate_Tenant = SQLOperations.CheckDatabaseCanBeCreated(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLTenantDatabase.Text.Trim());
                string sCreateRights_error = string.Empty;

                if (sCanCreate_Main != "1")
                {
                    sCreateRights_error += "The database " + txtSQLMainDatabase.Text.Trim() + " cannot be created on SQL Server " + txtMSSQLServerInstance.Text.Trim() + "." + Environment.NewLine + "Reason:" + Environment.NewLine + sCanCreate_Main;
                }
                if (sCanCreate_Tenant != "1")
                {
                    // When both creations fail, a blank line separates the two reasons so one
                    // message box reports both.
                    if (!string.IsNullOrEmpty(sCreateRights_error)) sCreateRights_error += Environment.NewLine + Environment.NewLine;
                    sCreateRights_error += "The database " + txtSQLTenantDatabase.Text.Trim() + " cannot be created on SQL Server " + txtMSSQLServerInstance.Text.Trim() + "." + Environment.NewLine + "Reason:" + Environment.NewLine + sCanCreate_Tenant;
                }

                if (!string.IsNullOrEmpty(sCreateRights_error))
                {
                    Cursor.Current = Cursors.Arrow;
                    // Only one dialog is shown for both databases, and focus goes to the server
                    // field rather than to a database field.
                    MessageBox.Show(sCreateRights_error, "BridaVo");
                    txtMSSQLServerInstance.Focus();
                    return;
                }

                // it's okay => set default parameters
                ResetParametersToDefaultValues();

            }
            else
            {
                // both main and tenant databases exist

                // determine if the sql login has the db_owner database role for the existing databases
                bool bHasDbOwner_Main = SQLOperations.ValidateSQLRights_db_owner(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLMainDatabase.Text.Trim());
                // With both databases present, the login must hold db_owner on each. The main
                // database is tested first, so if both lack the role only the main database's
                // message appears.
                bool bHasDbOwner_Tenant = SQLOperations.ValidateSQLRights_db_owner(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword, txtSQLTenantDatabase.Text.Trim());

                if (!bHasDbOwner_Main)
                {
                    // the specified main database exists but the supplied credentials do not have db_owner rights for it
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("The specified Flowster Studio main database exists on the SQL server, but the SQL login does not have the db_owner database role assigned. Please revise before continuing.", "BridaVo");
                    txtSQLMainDatabase.Focus();
                    return;

                }

                // Reached only when the main database passed, so this message always concerns the
                // tenant database alone.
                if (!bHasDbOwner_Tenant)
                {
                    // the specified Tenant database exists but the supplied credentials do not have db_owner rights for it
                    Cursor.Current = Cursors.Arrow;
                    MessageBox.Show("The specified Flowster Studio tenant database exists on the SQL server, but the SQL login does not have the db_owner database role assigned. Please revise before continuing.", "BridaVo");
                    txtSQLTenantDatabase.Focus();
                    return;

                }
            }

            // Branches on the main database alone. For example, when main exists but tenant was
            // missing, the creation checks above have already passed and its type is still read
            // here.
            if (_mainDBExists)
            {
                //the databases exist: determine if this is a legacy database (older than 5.0) or an extant vnext database, and grab info accordingly
                string serverName = string.Empty;
                string instanceName = string.Empty;
                // The server text is split at the backslash for IsExistingDatabaseLegacy, which
                // takes server and instance separately.
                if (txtMSSQLServerInstance.Text.Trim().Contains("\\"))
                {
                    // For example, "SRV01\SQLEXPRESS" gives serverName "SRV01" and instanceName
                    // "SQLEXPRESS"; without a backslash instanceName stays empty and the whole
                    // text is the server name.
                    serverName = txtMSSQLServerInstance.Text.Trim().Split('\\')[0];
                    instanceName = txtMSSQLServerInstance.Text.Trim().Split('\\')[1];
                }
                else
                    serverName = txtMSSQLServerInstance.Text.Trim();

                // The result is matched against "vnext", "legacy" and "emptydb" below. Any other
                // value skips all three blocks and only the superadmin handling runs.
                _existingDbType = SQLOperations.IsExistingDatabaseLegacy(serverName, instanceName, txtSQLMainDatabase.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
                DebugFlowster.WriteInfo(methodFullName, "Existing database type: " + _existingDbType);

                // After GetParametersFromVNextDatabase, _instanceExists decides whether the
                // instance fields come from _firstFlowsterInstance and are locked, or come from
                // the form's default values and stay editable.
                if (_existingDbType == "vnext")
                {
                    GetParametersFromVNextDatabase(txtMSSQLServerInstance.Text.Trim(), txtSQLMainDatabase.Text.Trim(), txtSQLTenantDatabase.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
                    if (_instanceExists)
                    {
                        // The four instance text boxes are filled from the first instance found in
                        // the existing database.
                        txtFlowsterInstanceName.Text = _firstFlowsterInstance.InstanceName;
                        txtFlowsterInstanceDesc.Text = _firstFlowsterInstance.InstanceDescription;
                        txtFlowsterInstanceFolderName.Text = _firstFlowsterInstance.InstanceFolderName;
                        txtFlowsterInstanceFolderDesc.Text = _firstFlowsterInstance.InstanceFolderDescription;

                        // Because btnEngineNext_Click validates the RestAPI group only while it is
                        // enabled, disabling it here also skips those checks on the engine page.
                        gbRestApi.Enabled = false; // credentials can't be changed! WFS-27869, removed CoreService port after discutions

                        gbDefaultInstance.Enabled = false; // make the default instance settings read only for existing vnext database
                    }
                    else
                    {
                        // Without an instance in the database, the same four boxes get the form's
                        // default instance values.
                        txtFlowsterInstanceName.Text = _flowsterInstanceName;
                        txtFlowsterInstanceDesc.Text = _flowsterInstanceDesc;
                        txtFlowsterInstanceFolderName.Text = _flowsterInstanceFolderName;
                        txtFlowsterInstanceFolderDesc.Text = _flowsterInstanceFolderDesc;

                        gbRestApi.Enabled = true;
                        gbDefaultInstance.Enabled = true;
                    }

                    // The LDAP checkbox is disabled for an existing vnext database whether or not
                    // an instance exists; the legacy branch does the same.
                    chbUseLdapConnection.Enabled = false;                    
                }
                else if (_existingDbType == "legacy")
                {
                    // The data-loss warning is shown only when _upgradeCondition is false;
                    // choosing Cancel calls ExitInstaller.
                    if (!_upgradeCondition)
                    {
                        DialogResult userWarn = MessageBox.Show("The installer has detected that the Flowster Studio database is older than 5.0. "
                            + "If the environment contains persisted workflows, like approval requests, the persistence info/status will be lost. "
                            + "Please select OK to continue with the installation or Cancel to abort.", "BridaVo", MessageBoxButtons.OKCancel);
                        if (userWarn == DialogResult.Cancel)
                            ExitInstaller();
                    }

                    // Set for every legacy database that reaches this line, whether or not the
                    // warning was shown.
                    _cleanupLegacyWorkflows = true;

                    GetParametersFromLegacyDatabase(txtMSSQLServerInstance.Text.Trim(), txtSQLMainDatabase.Text.Trim(), txtSQLTenantDatabase.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
                    
                    if (_instanceExists)
                    {

                        // For a legacy database the RestAPI group is disabled in both cases; only
                        // the default instance group depends on _instanceExists.
                        gbRestApi.Enabled = false; // WFS-34597, after discussions
                        gbDefaultInstance.Enabled = false;
                    }
                    else
                    {
                        gbRestApi.Enabled = false;
                        gbDefaultInstance.Enabled = true;
                    }

                    chbUseLdapConnection.Enabled = false;
                }

                // A separate if rather than else-if, but the three type strings exclude each
                // other, so at most one of the three blocks runs.
                if (_existingDbType == "emptydb")
                {
                    // existing empty database
                    if (txtSQLMainDatabase.Text.Trim().ToLower() == txtSQLTenantDatabase.Text.Trim().ToLower())
                    {
                        // An existing empty database is handled like a new one, so the same rule
                        // that main and tenant must differ is applied again here.
                        Cursor.Current = Cursors.Arrow;
                        MessageBox.Show("The tenant database cannot be the same as the main database. Please revise before continuing.", "BridaVo");
                        txtSQLMainDatabase.Focus();
                        return;
                    }

                    // Defaults are loaded and the execution group is forced to "new", since an
                    // empty database has no existing group to join.
                    ResetParametersToDefaultValues();

                    rbExecutionGroupExisting.Enabled = false;
                    rbExecutionGroupNew.Enabled = true;
                    rbExecutionGroupNew.Checked = true;
                }

                // Logs the retrieved superadmin name, or a fixed marker when the value is null or
                // whitespace.
                DebugFlowster.WriteInfo(methodFullName, !string.IsNullOrWhiteSpace(_superadminDuo.Item1) ? "superadmin on existing db: " + _superadminDuo.Item1 : "superadmin on existing db: nullOrWhiteSpace");

                // The superadmin group is locked only when a real name was read. An empty value,
                // or the "notretrieved" marker in any letter case, leaves it editable.
                if (!string.IsNullOrWhiteSpace(_superadminDuo.Item1) && _superadminDuo.Item1.ToLower() != "notretrieved")
                {
                    gbSuperadmin.Enabled = false;
                    // An empty display name (Item2) marks an AD superadmin, shown as the only list
                    // entry. Otherwise it is a custom account, and Item1 and Item2 fill the
                    // username and display name boxes.
                    if (string.IsNullOrWhiteSpace(_superadminDuo.Item2))
                    {
                        rbAdSuperadmin.Checked = true;
                        pnlSuperadminAD.Visible = true;
                        pnlSuperadminCustom.Visible = false;
                        lbSuperAdminList.Items.Clear();
                        lbSuperAdminList.Items.Add(_superadminDuo.Item1);
                    }
                    else
                    {
                        rbCustomSuperadmin.Checked = true;
                        pnlSuperadminAD.Visible = false;
                        pnlSuperadminCustom.Visible = true;
                        txtCustomSuperadminUsername.Text = _superadminDuo.Item1;
                        txtCustomSuperadminDisplayName.Text = _superadminDuo.Item2;
                    }
                }

                // Restores the cursor at the end of the existing-database path before the shared
                // navigation below.
                Cursor.Current = Cursors.Arrow;
            }
            else
            {
                // the main database doesn't exist => use default instance settings
                rbExecutionGroupExisting.Enabled = false;
                // No main database means no existing execution group, so "new" is forced and the
                // default instance values are loaded into editable fields.
                rbExecutionGroupNew.Enabled = true;
                rbExecutionGroupNew.Checked = true;
                txtFlowsterInstanceName.Text = _flowsterInstanceName;
                txtFlowsterInstanceDesc.Text = _flowsterInstanceDesc;
                txtFlowsterInstanceFolderName.Text = _flowsterInstanceFolderName;
                txtFlowsterInstanceFolderDesc.Text = _flowsterInstanceFolderDesc;
                gbDefaultInstance.Enabled = true;

                Cursor.Current = Cursors.Arrow;
            }

            Cursor.Current = Cursors.Arrow;
            // Reached only after every check passed; the next page is the users page.
            tabControl1.SelectedTab = tabUsers;
        }

        /// <summary>
        /// Back from the SQL page always returns to the feature selection page.
        /// </summary>
        private void btnSQLBack_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabFeatures;
        }

        /// <summary>
        /// Like the server browse, but it first checks the connection with the current credentials.
        /// The database list is loaded and the dialog is shown only when that check returns an
        /// empty string.
        /// </summary>
        private void btnSQLMainDBBrowse_Click(object sender, EventArgs e)
        {
            // display form with list of sql databases
            frmListDisplay frm = new frmListDisplay(this);
            frm._summonedFrom = "btnSQLMainDBBrowse";
            Cursor.Current = Cursors.WaitCursor;

            // Same authentication mapping as the Next handler, so the listed databases are the
            // ones the entered login can see.
            string sAuthType = rbSQLWindowsAuthentication.Checked ? "windows" : "sql";
            string sAuthUser = rbSQLWindowsAuthentication.Checked ? "" : txtSQLUser.Text.Trim();
            string sAuthPassword = rbSQLWindowsAuthentication.Checked ? "" : txtSQLPassword.Text.Trim();

            // check sql server connection
            string sCheckConn = SQLOperations.ValidateSQLServerConn(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
            List<string> databases = new List<string>();
            if (sCheckConn != string.Empty)
            {
                MessageBox.Show("The connection to the SQL server failed. Please check the input data and the connection to the SQL server and try again.", "BridaVo");
                txtMSSQLServerInstance.Focus();
            }
            else
            { 
                // The list is requested only after a successful connection check; on failure only
                // the error message is shown and the dialog never opens.
                databases = SQLOperations.SQLDatabasesList(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);

                foreach (string dbName in databases) { frm.lbListDisplay.Items.Add(dbName); }
                Cursor.Current = Cursors.Default;
                // open form
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Same steps as the main database browse; only the _summonedFrom tag differs, and the
        /// dialog uses it to tell which field the chosen name belongs to.
        /// </summary>
        private void btnSQLTenantDBBrowse_Click(object sender, EventArgs e)
        {
            // display form with list of sql databases
            frmListDisplay frm = new frmListDisplay(this);
            frm._summonedFrom = "btnSQLTenantDBBrowse";
            Cursor.Current = Cursors.WaitCursor;

            string sAuthType = rbSQLWindowsAuthentication.Checked ? "windows" : "sql";
            string sAuthUser = rbSQLWindowsAuthentication.Checked ? "" : txtSQLUser.Text.Trim();
            string sAuthPassword = rbSQLWindowsAuthentication.Checked ? "" : txtSQLPassword.Text.Trim();

            // check sql server connection
            string sCheckConn = SQLOperations.ValidateSQLServerConn(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);
            List<string> databases = new List<string>();
            if (sCheckConn != string.Empty)
            {
                MessageBox.Show("The connection to the SQL server failed. Please check the input data and the connection to the SQL server and try again.", "BridaVo");
                txtMSSQLServerInstance.Focus();
            }
            else
            { 
                databases = SQLOperations.SQLDatabasesList(txtMSSQLServerInstance.Text.Trim(), sAuthType, sAuthUser, sAuthPassword);

                foreach (string dbName in databases) { frm.lbListDisplay.Items.Add(dbName); }
                Cursor.Current = Cursors.Default;
                // open form
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// The SQL login fields and chbSQLAuthInstallOnly are enabled together, exactly when
        /// Windows authentication is not selected.
        /// </summary>
        private void rbSQLWindowsAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            if (rbSQLWindowsAuthentication.Checked)
            {
                lblSQLUser.Enabled = false;
                txtSQLUser.Enabled = false;
                lblSQLPassword.Enabled = false;
                txtSQLPassword.Enabled = false;
                chbSQLAuthInstallOnly.Enabled = false;
            }
            else
            {
                lblSQLUser.Enabled = true;
                txtSQLUser.Enabled = true;
                lblSQLPassword.Enabled = true;
                txtSQLPassword.Enabled = true;
                chbSQLAuthInstallOnly.Enabled = true;
            }
        }

        /// <summary>
        /// Back route from the users page. The tests run in order, so core without the extra engine
        /// returns to the SQL page even if other features are also selected.
        /// </summary>
        private void btnUsersBack_Click(object sender, EventArgs e)
        {
            if (_featureCore && !_featureExtraEngine)
            {
                // if EXEs Engine is the only feature, don't display this page next to SQL page (as it's empty) - see flow here.
                tabControl1.SelectedTab = tabSQL;
            }
            else if (_featureExtraEngine || _featureDesigner || _featureExecutionAgent || _featureExecutionAgent || _featureWebApps || _featureWebPortal) // WFS-650, added _featureWebApps WFS-62405 added _featureExecutionAgent
            {
                // if Execution Agent is the only feature, don't display this page next to Feature page (as it's empty) - see flow here.
                tabControl1.SelectedTab = tabFeatures;
            }
            else
            {
                // Reached only when none of the listed features is selected.
                tabControl1.SelectedTab = tabMaintenance;
            }
        }

        // Forward route from the users page (wired by the designer), the mirror of the back routes
        // that lead to it: core goes on to the engine settings, the designer, agent or portal
        // without core to the component settings, web apps alone to the second component page.
        private void btnUsersNext_Click(object sender, EventArgs e)
        {
            // Checked in order, so a selected core feature sends the wizard to the engine settings
            // page even when other features are also selected.
            if (_featureCore)
                tabControl1.SelectedTab = tabEngineSettings;
            else if (_featureDesigner || _featureExecutionAgent || _featureWebPortal)
                tabControl1.SelectedTab = tabComponentSettings;
            else
                tabControl1.SelectedTab = tabComponentSettings1;
        }

        /// <summary>
        /// Cancel on the users page ends the installer.
        /// </summary>
        private void btnUsersCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Cancel on the engine settings page ends the installer.
        /// </summary>
        private void btnEngineCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        /// <summary>
        /// Validates the engine page field by field and stops at the first failure with a message
        /// and focus on that field. Only when everything passes does it choose the next page from
        /// the selected features.
        /// </summary>
        private void btnEngineNext_Click(object sender, EventArgs e)
        {
            // The active-task vote count is validated only when core is installed without the
            // extra engine.
            if (_featureCore && !_featureExtraEngine)
            {
                if (string.IsNullOrEmpty(txtActiveTaskVotes.Text.Trim()))
                {
                    MessageBox.Show("Please enter the number of votes required to turn a task active before continuing.", "BridaVo");
                    txtActiveTaskVotes.Focus();
                    return;
                }
                // A value such as "abc" fails parsing here; "0" parses but is rejected by the next
                // check, which requires at least 1.
                if (!int.TryParse(txtActiveTaskVotes.Text.Trim(), out int iActiveTaskValue))
                {
                    MessageBox.Show("The value for the number of votes required to turn a task active must be numerical. Please revise before continuing.", "BridaVo");
                    txtActiveTaskVotes.Focus();
                    return;
                }
                if (iActiveTaskValue < 1)
                {
                    MessageBox.Show("The value for the number of votes required to turn a task active must be at least 1. Please revise before continuing.", "BridaVo");
                    txtActiveTaskVotes.Focus();
                    return;
                }
            }

            if (string.IsNullOrEmpty(txtRestAPIPortHttp.Text.Trim()))
            {
                MessageBox.Show("Please enter the RestApi port before continuing.", "BridaVo");
                txtRestAPIPortHttp.Focus();
                return;
            }
            // Parsing and range are checked together. For example, "0", "70000" and "80a" all
            // fail, while "8080" passes on to the availability check.
            if (!int.TryParse(txtRestAPIPortHttp.Text.Trim(), out int iPortValue) || (iPortValue < 1) || (iPortValue > 65535))
            {
                MessageBox.Show("The RestApi port must be a numerical value in the [1-65535] range.", "BridaVo");
                txtRestAPIPortHttp.Focus();
                return;
            }
            // Availability is checked only after the range test, and the trimmed text is passed
            // rather than the parsed number.
            if (!SystemOperations.CheckPortAvailability(txtRestAPIPortHttp.Text.Trim()))
            {
                MessageBox.Show("The RestApi port you entered is already in use. Please revise before continuing.", "BridaVo");
                txtRestAPIPortHttp.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtLoggingPort.Text.Trim()))
            {
                MessageBox.Show("Please enter the logging service port before continuing.", "BridaVo");
                txtLoggingPort.Focus();
                return;
            }
            // iPortValue from the RestAPI check is reused; TryParse overwrites it, so each port is
            // tested on its own value.
            if (!int.TryParse(txtLoggingPort.Text.Trim(), out iPortValue) || (iPortValue < 1) || (iPortValue > 65535))
            {
                MessageBox.Show("The logging service port must be a numerical value in the [1-65535] range.", "BridaVo");
                txtLoggingPort.Focus();
                return;
            }
            if (!SystemOperations.CheckPortAvailability(txtLoggingPort.Text.Trim()))
            {
                MessageBox.Show("The logging service port you entered is already in use. Please revise before continuing.", "BridaVo");
                txtLoggingPort.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtCompatibilityPort.Text.Trim()))
            {
                MessageBox.Show("Please enter the compatibility port before continuing.", "BridaVo");
                txtCompatibilityPort.Focus();
                return;
            }
            if (!int.TryParse(txtCompatibilityPort.Text.Trim(), out iPortValue) || (iPortValue < 1) || (iPortValue > 65535))
            {
                MessageBox.Show("The compatibility port must be a numerical value in the [1-65535] range.", "BridaVo");
                txtCompatibilityPort.Focus();
                return;
            }
            if (!SystemOperations.CheckPortAvailability(txtCompatibilityPort.Text.Trim()))
            {
                MessageBox.Show("The compatibility port you entered is already in use. Please revise before continuing.", "BridaVo");
                txtCompatibilityPort.Focus();
                return;
            }
            // Validate restapi client settings
            if (gbRestApi.Enabled)
            {
                // The client fields are required only while gbRestApi is enabled, and that state
                // is set by the SQL page from what it found in the database.
                if (string.IsNullOrEmpty(txtRestAPIClientName.Text.Trim()))
                {
                    MessageBox.Show("Please enter the RestAPI client name before continuing.", "BridaVo");
                    txtRestAPIClientName.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtRestAPIClientDesc.Text.Trim()))
                {
                    MessageBox.Show("Please enter the RestAPI client description before continuing.", "BridaVo");
                    txtRestAPIClientDesc.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtRestAPIClientUser.Text.Trim()))
                {
                    MessageBox.Show("Please enter the RestAPI client username before continuing.", "BridaVo");
                    txtRestAPIClientUser.Focus();
                    return;
                }
                // The user must contain a backslash or an "@". For example, "svcuser" is rejected,
                // while "CORP\svcuser" and "svcuser@corp" pass this check.
                if (!txtRestAPIClientUser.Text.Trim().Contains("\\") && !txtRestAPIClientUser.Text.Trim().Contains("@")) // WFS 6670
                {
                    MessageBox.Show("The RestAPI user must be in UPN or [netbios\\username] or[machinename\\username] format.Please revise before continuing.", "BridaVo");
                    txtRestAPIClientUser.Focus();
                    return;
                }
                // Rejects a domain prefix with no user after it, such as "CORP\".
                if (txtRestAPIClientUser.Text.Contains("\\") && txtRestAPIClientUser.Text.Trim().EndsWith("\\"))
                {
                    MessageBox.Show("No username provided for the RestAPI user. Please revise before continuing.", "BridaVo");
                    txtRestAPIClientUser.Focus();
                    return;
                }

                
                // The directory lookup runs only on a domain-joined machine with the LDAP option
                // checked. A "false" result blocks the step; "noconnection" only shows a warning
                // and lets validation continue.
                if (_isMachineInDomain && chbUseLdapConnection.Checked)
                {
                    // search domain for user
                    if (ActiveDirectory.UserExistsOnDomain(txtLDAPServer.Text.Trim().ToUpper(), txtADUser.Text.Trim(), txtADPassword.Text, txtRestAPIClientUser.Text.Trim(), _ldapUseSSL) == "false") // WFS-6593: give domain user admin in input  // WFS-6512: forbid no-domain user for domain machine
                    {
                        // search domain for user shows failure
                        MessageBox.Show("The user " + txtRestAPIClientUser.Text.Trim() + " could not be found on the current domain. Please revise before continuing.", "BridaVo");
                        txtRestAPIClientUser.Focus();
                        return;
                    }

                    if (ActiveDirectory.UserExistsOnDomain(txtLDAPServer.Text.Trim().ToUpper(), txtADUser.Text.Trim(), txtADPassword.Text, txtRestAPIClientUser.Text.Trim(), _ldapUseSSL).ToLower() == "noconnection") // WFS-6593: give domain user admin in input  // WFS-6512: forbid no-domain user for domain machine
                    {
                        // connection to active directory couldn't be established
                        MessageBox.Show("Warning: The installer has failed to check if the entered RestAPI user is a member of the current Active Directory. Please be aware that if it is not a member of the AD, Flowster Studio will fail to function properly.", "BridaVo");
                    }
                }

                // The password is checked after the user and directory checks, so it is still
                // required even after a connection warning.
                if (string.IsNullOrEmpty(txtRestAPIClientPassword.Text.Trim()))
                {
                    MessageBox.Show("Please enter the RestAPI client password before continuing.", "BridaVo");
                    txtRestAPIClientPassword.Focus();
                    return;
                }
            }
            // Validate default Flowster Studio instance settings
            if (gbDefaultInstance.Enabled)
            {
                // All four default instance fields are required only while gbDefaultInstance is
                // enabled; the SQL page locks this group when an existing instance was loaded.
                if (string.IsNullOrEmpty(txtFlowsterInstanceName.Text.Trim()))
                {
                    MessageBox.Show("Please enter the defalt Flowster Studio instance name before continuing.", "BridaVo");
                    txtFlowsterInstanceName.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtFlowsterInstanceDesc.Text.Trim()))
                {
                    MessageBox.Show("Please enter the defalt Flowster Studio instance description before continuing.", "BridaVo");
                    txtFlowsterInstanceDesc.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtFlowsterInstanceFolderName.Text.Trim()))
                {
                    MessageBox.Show("Please enter the defalt Flowster Studio instance folder name before continuing.", "BridaVo");
                    txtFlowsterInstanceFolderName.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtFlowsterInstanceFolderDesc.Text.Trim()))
                {
                    MessageBox.Show("Please enter the defalt Flowster Studio instance folder description before continuing.", "BridaVo");
                    txtFlowsterInstanceFolderDesc.Focus();
                    return;
                }
            }

            // With the designer, the wizard goes to the component settings page with engine
            // selection enabled. Otherwise engine selection is disabled, and the agent or portal
            // lead to the component settings page, web apps alone to tabComponentSettings1, and
            // none of these to tabSSL.
            if (_featureDesigner)
            {
                // go to last page
                tabControl1.SelectedTab = tabComponentSettings;
                gbEngineSelect.Enabled = true;
            }
            else
            {
                gbEngineSelect.Enabled = false;
                // go to component settings if execution agent or web portal is installed
                if (_featureExecutionAgent || _featureWebPortal) // WFS-62405: add FeatureEA, WFS-641: add feature WebPortal
                {
                    //skip web apps tab
                    tabControl1.SelectedTab = tabComponentSettings;
                }
                else
                {
                    // go directly to SSL if only WebApps
                    if (_featureWebApps)
                    {
                        tabControl1.SelectedTab = tabComponentSettings1;
                    }
                    else
                    {
                        tabControl1.SelectedTab = tabSSL;
                    }
                }

            }

        }

        /// <summary>
        /// Back from the engine settings page always returns to the users page.
        /// </summary>
        private void btnEngineBack_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = tabUsers;
        }

        /// <summary>
        /// Back from the component settings page goes to the engine settings when core is selected,
        /// to the users page for the agent, web apps or portal, and otherwise to the feature
        /// selection page.
        /// </summary>
        private void btnComponentsBack_Click(object sender, EventArgs e)
        {
            if (_featureCore)
            {
                tabControl1.SelectedTab = tabEngineSettings;
            }
            else if (_featureExecutionAgent || _featureWebApps || _featureWebPortal) // WFS-650 added _featureWebApps
            {
                // if Execution Agent is the only feature, go back to Users Page. WFS-641 added WebPortal
                tabControl1.SelectedTab = tabUsers;
            }
            else
            {
                tabControl1.SelectedTab = tabFeatures;
            }
        }
    }
}
