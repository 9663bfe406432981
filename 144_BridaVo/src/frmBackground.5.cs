/*
 * Button handlers: the welcome-page cancel button calls ExitInstaller, and the features-page back
 * button sets _welcomeBackFromFeatures and then shows the maintenance tab.
 */
using System;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        #region Event Handlers

        private void btnWelcomeCancel_Click(object sender, EventArgs e)
        {
            ExitInstaller();
        }

        private void btnFeaturesBack_Click(object sender, EventArgs e)
        {
            // The flag is set before the tab switch because changing SelectedTab raises the
            // TabControl's selection events at once.
            _welcomeBackFromFeatures = true;
            tabControl1.SelectedTab = tabMaintenance;
        }
        #endregion
    }
}
