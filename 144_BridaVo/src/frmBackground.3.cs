/*
 * Keeps the form's controls consistent when the additional-engine box toggles. Checking it enables
 * the main REST API settings and forces the core-feature box on and locked. Unchecking disables
 * those settings and restores the core box from the _isCoreFeatureEnabled field.
 */
using System;
using System.Windows.Forms;
using Microsoft.Deployment.WindowsInstaller;
using System.ServiceProcess;
using NorreLor;
using RenviRio;
using System.Security.Principal;
using System.Security.AccessControl;

namespace BridaVo
{
    public partial class frmBackground : System.Windows.Forms.Form
    {
        private void chbAdditionalEngine_CheckedChanged(object sender, EventArgs e)
        {

            if (chbAdditionalEngine.Checked)
            {
                // This is saved before the core box is forced on below. For example, if core was
                // unchecked, checking the engine saves false and forces core on, and unchecking
                // restores it to false.
                if (chbFeatureCore.Checked)
                    _isCoreFeatureEnabled = true;                    
                else
                    _isCoreFeatureEnabled = false;

                gbMainRestAPI.Enabled = true;

                cbMainRestAPIProtocol.Enabled = true;
                lblMainRestAPIEndpoint1.Enabled = true;
                txtMainRestAPIHost.Enabled = true;
                lblMainRestAPIEndpoint2.Enabled = true;
                txtMainRestAPIPort.Enabled = true;

                chbFeatureCore.Checked = true;
                chbFeatureCore.Enabled = false;

                // Retrieve mode uses the service list and its button, while any other mode uses
                // the manual text box.
                if (pnlLoggingServices.Enabled)
                {
                    if (rbLoggingRetrieve.Checked)
                    {
                        cbLoggingServices.Enabled = true;
                        btnGetLoggingServices.Enabled = true;
                        txtLoggingManualInput.Enabled = false;
                    }
                    else
                    {
                        cbLoggingServices.Enabled = false;
                        btnGetLoggingServices.Enabled = false;
                        txtLoggingManualInput.Enabled = true;
                    }
                }
            }
            else
            {
                gbMainRestAPI.Enabled = false;
                chbFeatureCore.Enabled = true;

                // Restores the state captured when the engine box was checked.
                if (_isCoreFeatureEnabled)
                    chbFeatureCore.Checked = true;
                else
                    chbFeatureCore.Checked = false;
            }

        }

    }

}
