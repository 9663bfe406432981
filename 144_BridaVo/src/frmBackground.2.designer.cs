using System;
using System.Windows.Forms;
using NorreLor;

namespace BridaVo
{
    partial class frmBackground
    {
        #region Designer Event Handlers
        private void btnRSAKeysBrowse_Click(object sender, EventArgs e) { Browse_RSAKeysFile(); }
        private void Browse_RSAKeysFile()
        {
            OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            if (string.IsNullOrWhiteSpace(txtRSAKeysPath.Text) || (txtRSAKeysPath.Text.Trim() == "0")) openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;
            else openFileDialog1.InitialDirectory = txtRSAKeysPath.Text.Trim();
            openFileDialog1.Filter = "txt files (*.txt)|*.txt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtRSAKeysPath.Text = openFileDialog1.FileName;
            }
        }

        private void btnRsaKeysPathUninstall_Click(object sender, EventArgs e) { Browse_RSAKeysFile_Uninstall(); }
        private void Browse_RSAKeysFile_Uninstall()
        {
            OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            if (string.IsNullOrWhiteSpace(txtRsaKeysPathUninstall.Text) || (txtRsaKeysPathUninstall.Text.Trim() == "0")) openFileDialog1.InitialDirectory = System.Environment.CurrentDirectory;
            else openFileDialog1.InitialDirectory = txtRsaKeysPathUninstall.Text.Trim();
            openFileDialog1.Filter = "txt files (*.txt)|*.txt";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.Multiselect = false;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtRsaKeysPathUninstall.Text = openFileDialog1.FileName;
            }
        }

        private void rbMaintenanceChange_CheckedChanged(object sender, EventArgs e) {
            if (rbMaintenanceChange.Checked)
            {
                _uninstallCondition = false;
                _changeCondition = true;
            }
            else
            {
                _uninstallCondition = true;
                _changeCondition = false;
            }
        }
        private void rbMaintenanceUninstall_CheckedChanged(object sender, EventArgs e) {
            if (rbMaintenanceUninstall.Checked) {
                _uninstallCondition = true;
                _changeCondition = false;
            } else {
                _uninstallCondition = false;
                _changeCondition = true;
            }
        }
        private void btnUninstallBack_Click(object sender, EventArgs e) { tabControl1.SelectedTab = tabMaintenance; }
        private void lblCompatibilityPort_Click(object sender, EventArgs e) { }
        private void txtCompatibilityPort_TextChanged(object sender, EventArgs e) { }
        private void txtEventPort_TextChanged(object sender, EventArgs e) { }
        private void txtRestAPIPortHttp_TextChanged(object sender, EventArgs e) { }
        private void txtLoggingPort_TextChanged(object sender, EventArgs e) { }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
