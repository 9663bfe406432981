/*
 * Turns the installer form's entries into msiexec property strings, removes legacy products, and
 * keeps dependent controls in step with the user's choices. GenerateCommandLineComponentsChange
 * reads nearly every field on the form and emits one long property list.
 * GenerateCommandLineMainEngineChange emits only the feature lists and the install path. Both read
 * the maintenance feature lists and the _changeCondition flag that other parts of the class set
 * beforehand. UninstallLegacyComponents works from a static set of installed legacy products. The
 * event handlers enable, fill or show controls that the builders read later, such as the execution
 * group list and the logging source.
 */
using NorreLor.RestApi;
using RenviRio;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BridaVo
{
    public partial class frmBackground : Form
    {
        /// Summary:
        ///     Function GenerateCommandLineComponentsChange builds the msiexec property list for Flowster Services
        ///     from the values entered on the form. When components are changed it also adds the features to be
        ///     added, removed or reinstalled. The output thus formatted is returned back and invoking event uses it
        ///     for executing the respective msi.
        public string GenerateCommandLineComponentsChange(string callingFrom)
        {
            // The declaring type plus method name is used as the source tag on every log entry
            // written below.
            var _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";
            Cursor.Current = Cursors.WaitCursor;

            // These three load-balancer values stay "0" throughout this method and are written
            // as-is into the MAINRESTAPIUSELB, MAINRESTAPILOADBALANCER and MAINLOGGINGUSELB
            // properties.
            string useMainRestApiLB = "0";
            string mainRestApiLB = "0";
            string mainLoggingLB = "0";

            // "0" is the placeholder for "not set" throughout, so every property below still gets
            // a value when its feature is not selected.
            string _dNSEngineSelectChecked = "0";
            string dNSRecordChecked = "0";
            string dNSRecordAddress = "0";

            // These three stay "0" unless the execution agent feature is selected.
            string executionGroupName = "0";
            string executionAgentName = "0";
            string interactiveAgentPort = "0";

            // Web apps values stay at these defaults unless the web apps feature is selected;
            // authentication defaults to "forms" and the insert/update mode to "insert".
            string webAppsName = "0";
            string webAppsDescription = "0";
            string webAppsPortHTTP = "0";
            // The web apps load-balancer pair (useWebAppsLB and webAppsLB) is never reassigned in
            // this method and is always emitted as "0".
            string webAppsAuthentication = "forms";
            string webAppsHash = "0";
            // The web portal block mirrors the web apps defaults, with an extra network share
            // value, and its load-balancer pair likewise stays "0".
            string webAppsInsertUpdate = "insert";
            string useWebAppsLB = "0";
            string webAppsLB = "0";

            string webPortalName = "0";
            string webPortalDescription = "0";
            string webPortalPortHTTP = "0";
            string webPortalAuthentication = "forms";
            string webPortalHash = "0";
            string webPortalInsertUpdate = "insert";
            string webPortalNetworkShare = "0";
            string useWebPortalLB = "0";
            string webPortalLB = "0";

            // Each feature list is flattened to a comma-separated string, e.g. ["A","B"] becomes
            // "A,B"; a null or empty list leaves "0", which the builder below treats as "nothing
            // to do".
            string maintenanceFeaturesToBeRemoved = "0";
            string maintenanceFeaturesToBeAdded = "0";
            string maintenanceFeaturesToBeReinstalled = "0";

            string extraEngineEnable = "0";
            // The maintenance lists are read only when a change is being made; otherwise all three
            // stay "0" and no ADDLOCAL, REMOVE or REINSTALL is emitted.
            if (_changeCondition)
            {
                if(_maintenanceFeaturesToBeRemoved != null && _maintenanceFeaturesToBeRemoved.Count >= 1)
                {
                    maintenanceFeaturesToBeRemoved = string.Join(",", _maintenanceFeaturesToBeRemoved);
                }
                if (_maintenanceFeaturesToBeAdded != null && _maintenanceFeaturesToBeAdded.Count >= 1)
                {
                    maintenanceFeaturesToBeAdded = string.Join(",", _maintenanceFeaturesToBeAdded);
                }
                if (_maintenanceFeaturesToBeReinstalled != null && _maintenanceFeaturesToBeReinstalled.Count >= 1)
                {
                    maintenanceFeaturesToBeReinstalled = string.Join(",", _maintenanceFeaturesToBeReinstalled);
                }
            }
            // EXTRAENGINE is "1" only when the extra engine feature is selected.
            if (_featureExtraEngine)
            {
                extraEngineEnable = "1";
            }
            // SelectedItem.ToString() throws if nothing is selected; this read and the other
            // control reads above the try block are not caught in this method, so such exceptions
            // reach the caller.
            string mainRestApiProtocol = cbMainRestAPIProtocol.SelectedItem.ToString();
            // Blank or whitespace-only host and port become "0" rather than an empty value.
            string mainRestApiHost = !string.IsNullOrWhiteSpace(txtMainRestAPIHost.Text.Trim()) ? txtMainRestAPIHost.Text.Trim() : "0";
            string mainRestApiPort = !string.IsNullOrWhiteSpace(txtMainRestAPIPort.Text.Trim()) ? txtMainRestAPIPort.Text.Trim() : "0";
            // The RSA key path is not trimmed, unlike the host and port; only an empty or
            // whitespace value becomes "0".
            string rsaKeyPath = !string.IsNullOrWhiteSpace(txtRSAKeysPath.Text) ? txtRSAKeysPath.Text : "0";
            string mainLoggingAddress = "0";
            // The logging address comes from the dropdown when "retrieve" is chosen, otherwise
            // from the manual text box. It is used only for the execution agent or web portal
            // features and stays "0" for the others.
            if (_featureExecutionAgent || _featureWebPortal)
            {
                if (rbLoggingRetrieve.Checked)
                    mainLoggingAddress = cbLoggingServices.SelectedItem.ToString();
                else
                    mainLoggingAddress = txtLoggingManualInput.Text.Trim();
            }
            string authType = "0";
            // USEFQDNAUTH is "1" when FQDN authentication is chosen and "0" otherwise.
            if (rbUseFQDNAuth.Checked)
            {
                authType = "1";
            }
            string installDir = txtInstalldir.Text.Trim();
            string domainFQ = "0";
            string domainNetBIOS = "0";
            // The fully qualified domain is passed only on a domain-joined machine; otherwise
            // DOMAINFQ stays "0" while the NetBIOS name is passed either way.
            if (_isMachineInDomain)
            {
                domainFQ = _domainFQ;
                domainNetBIOS = _domainNetBIOS;
            }
            else
            {
                domainNetBIOS = _domainNetBIOS;
            }
            string serviceUser = txtServiceUser.Text.Trim();
            var superadminPass = "0";
            // An empty password becomes "0". Otherwise each apostrophe is replaced by the literal
            // text APOSTROPHEPH, e.g. "it's" becomes "itAPOSTROPHEPHs". Double quotes are handled
            // later, when SUPASS is written.
            if(!string.IsNullOrEmpty(txtServiceUserPassword.Text))
                superadminPass = txtServiceUserPassword.Text.Replace("'", "APOSTROPHEPH");

            string restApiPortHttp = txtRestAPIPortHttp.Text.Trim();
            string loggingPort = txtLoggingPort.Text.Trim();
            string compatibilityPort = txtCompatibilityPort.Text.Trim();
            string sslCertificateUsed = string.Empty;
            string sslCertificateCustomName = "0";
            string sslCertificateCustomPath = "0";
            string sslCertificateCustomPassword = "0";
            // The three certificate options are checked in turn and each sets all four certificate
            // values. If none is checked, SSLCERTIFICATEUSED is written empty, and the name, path
            // and password stay "0".
            if (rbSSLCertificateDefault.Checked)
            {
                sslCertificateUsed = "default";
                sslCertificateCustomPath = "0"; //set custom path as empty since you are using default cert
                sslCertificateCustomName = "FlowsterStudioDefaultCert.pfx";
                sslCertificateCustomPassword = "<DEFAULT_CERT_PASSWORD>";//default
            }
            // For a custom certificate, path, name and password all get the same apostrophe
            // replacement as the other free-text values.
            if (rbSSLCertificateCustom.Checked)
            {
                RenviRio.DebugFlowster.WriteInfo("BridaVo.frmBackground.ComposeFullInstallMsiArgs", $"setting customCertificate properties");
                sslCertificateUsed = "custom";
                // The log call just above tags itself with a fixed name rather than
                // fullMethodName, so its entries appear under that name.
                sslCertificateCustomPath = txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH");
                // A name recorded earlier in _customCertificatePathName (its second item) takes
                // precedence; otherwise the name is taken from the path text box.
                if (_customCertificatePathName != null)
                {
                    sslCertificateCustomName = _customCertificatePathName.Item2.Replace("'", "APOSTROPHEPH");
                }
                else
                {
                    if (Path.GetFileName(txtSSLCertificateCustomPath.Text.Trim()) != null)
                        sslCertificateCustomName = txtSSLCertificateCustomPath.Text.Trim().Replace("'", "APOSTROPHEPH");
                    else
                        sslCertificateCustomName = "0";
                }
                // The custom password is not trimmed, so leading or trailing spaces are kept as
                // typed.
                sslCertificateCustomPassword = txtSSLCertificateCustomPassword.Text.Replace("'", "APOSTROPHEPH");
            }
            // Keeping the existing certificate writes the same name and password values as the
            // default option, but under the mode "existing".
            if (rbSSLCertificateKeepExisting.Checked)
            {
                sslCertificateUsed = "existing";
                sslCertificateCustomPath = "0";
                sslCertificateCustomName = "FlowsterStudioDefaultCert.pfx";
                sslCertificateCustomPassword = "<DEFAULT_CERT_PASSWORD>";//default
            }
            string schUseStrongCrypto;
            // SCHUSESTRONGCRYPTO mirrors the checkbox as "1" or "0".
            if (chbSchUseStrongCrypto.Checked)
                schUseStrongCrypto = "1";
            else
                schUseStrongCrypto = "0";
            string centralizedRepoPath = "0";
            // The centralized repository path is needed by both the designer and the execution
            // agent; for other feature sets it stays "0".
            if (_featureDesigner || _featureExecutionAgent)
                centralizedRepoPath = txtCentralizedRepoPath.Text.Trim();
            string designerWorkspacePath = "0";
            if (_featureDesigner)
            {
                // Trailing backslashes are trimmed and then exactly one is appended, e.g.
                // "C:\ws\\" becomes "C:\ws\". An empty box yields "\".
                designerWorkspacePath = txtDesignerWorkspacePath.Text.Trim().TrimEnd('\\') + "\\";
                // Engine-select and DNS-record flags are read only while their group box is
                // enabled; otherwise they stay "0" whatever the checkboxes show.
                if (gbEngineSelect.Enabled)
                {
                    if (chbEngineSelect.Checked)
                        _dNSEngineSelectChecked = "1";
                    if (chbUseDNSRecords.Checked)
                    {
                        dNSRecordChecked = "1";
                        dNSRecordAddress = txtDNSRecordsAddress.Text.Trim();
                    }
                }
            }
            // The group name comes from the list when "existing" is chosen, or from the text box
            // when "new" is chosen. The list path throws if nothing is selected.
            if (_featureExecutionAgent)
            {
                if (rbExecutionGroupExisting.Checked)
                    executionGroupName = lbExecutionGroupList.SelectedItem.ToString().Replace("'", "APOSTROPHEPH");
                else
                    executionGroupName = txtExecutionGroupName.Text.Trim().Replace("'", "APOSTROPHEPH");
                executionAgentName = txtExecAgentName.Text.Trim();
                interactiveAgentPort = txtInteractiveAgentPort.Text.Trim();
            }
            // Web apps name and description get the apostrophe replacement. A missing _webAppsHash
            // becomes "0". _webAppsInsertUpdate must not be null here, since it is trimmed without
            // a check.
            if (_featureWebApps)
            {
                webAppsName = txtWebAppsName.Text.Trim().Replace("'", "APOSTROPHEPH");
                webAppsDescription = txtWebAppsDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                webAppsPortHTTP = txtWebAppsPortHTTP.Text.Trim();
                webAppsAuthentication = cbWebAppsAuthentication.SelectedItem.ToString();
                webAppsHash = !string.IsNullOrEmpty(_webAppsHash) ? _webAppsHash : "0";
                webAppsInsertUpdate = _webAppsInsertUpdate.Trim();
            }
            // Same handling as web apps, plus the network share path, which also gets the
            // apostrophe replacement.
            if (_featureWebPortal)
            {
                webPortalName = txtWebPortalName.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalDescription = txtWebPortalDescription.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalPortHTTP = txtWebPortalPortHTTP.Text.Trim();
                webPortalNetworkShare = txtWebPortalNetworkShare.Text.Trim().Replace("'", "APOSTROPHEPH");
                webPortalAuthentication = cbWebPortalAuthentication.SelectedItem.ToString();
                webPortalHash = !string.IsNullOrEmpty(_webPortalHash) ? _webPortalHash : "0";
                webPortalInsertUpdate = _webPortalInsertUpdate.Trim();
            }

            // Every property is appended as NAME=value followed by a space, so the caller receives
            // one space-separated string ending in a trailing space.
            string commandLine = string.Empty;

            try
            {
                // The whitespace test is always true here, because the string is "0" or a joined
                // list. With a change under way, ADDLOCAL is therefore always written: the feature
                // list when there is one, or an explicitly empty value when the list was "0".
                if (_changeCondition && !string.IsNullOrWhiteSpace(maintenanceFeaturesToBeAdded))
                {
                    // Example: added features ["A","B"] produce `ADDLOCAL=A,B `, while no added
                    // features produce `ADDLOCAL="" `.
                    if(!string.IsNullOrWhiteSpace(maintenanceFeaturesToBeAdded) && maintenanceFeaturesToBeAdded != "0")
                    {
                        commandLine += $"ADDLOCAL={maintenanceFeaturesToBeAdded} ";
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added ADDLOCAL from change: {maintenanceFeaturesToBeAdded}");
                    }
                    else
                    {
                        commandLine += "ADDLOCAL=\"\" ";
                    }
                    
                }
                // REMOVE and REINSTALL, unlike ADDLOCAL, are left out entirely when their list is
                // "0".
                if (_changeCondition && !string.IsNullOrWhiteSpace(maintenanceFeaturesToBeRemoved))
                {
                    if (!string.IsNullOrWhiteSpace(maintenanceFeaturesToBeRemoved) && maintenanceFeaturesToBeRemoved != "0")
                    {
                        commandLine += $"REMOVE={maintenanceFeaturesToBeRemoved} ";
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added REMOVE from change: {maintenanceFeaturesToBeRemoved}");
                    }
                }
                if (_changeCondition && !string.IsNullOrWhiteSpace(maintenanceFeaturesToBeReinstalled))
                {
                    if (!string.IsNullOrWhiteSpace(maintenanceFeaturesToBeReinstalled) && maintenanceFeaturesToBeReinstalled != "0")
                    {
                        commandLine += $"REINSTALL={maintenanceFeaturesToBeReinstalled} ";
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added REINSTALL from change: {maintenanceFeaturesToBeReinstalled}");
                    }
                }

                // The properties from here on are written on every call in a fixed order, whether
                // or not their feature is selected; unused ones carry "0".
                commandLine += $"MAINRESTAPIPROTOCOL={mainRestApiProtocol} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINRESTAPIPROTOCOL: {mainRestApiProtocol}");
                commandLine += $"MAINRESTAPIHOST={mainRestApiHost} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINRESTAPIHOST: {mainRestApiHost}");
                commandLine += $"MAINRESTAPIPORT={mainRestApiPort} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINRESTAPIPORT: {mainRestApiPort}");
                // Values that can hold spaces, such as paths and names, are wrapped in double
                // quotes, while numeric or keyword values are written bare.
                commandLine += $"RSAKEYSPATH=\"{rsaKeyPath}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added RSAKEYSPATH: {rsaKeyPath}");
                commandLine += $"MAINRESTAPIUSELB={useMainRestApiLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINRESTAPIUSELB: {useMainRestApiLB}");
                commandLine += $"MAINRESTAPILOADBALANCER={mainRestApiLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINRESTAPILOADBALANCER: {mainRestApiLB}");
                commandLine += $"MAINLOGGINGUSELB={mainLoggingLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINLOGGINGUSELB: {mainLoggingLB}");
                commandLine += $"LOGGINGADDRESS={mainLoggingAddress} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added MAINLOGGINGADDRESS: {mainLoggingAddress}");
                // _cmp_tenantName is inserted as-is, with no "0" fallback and no apostrophe
                // replacement.
                commandLine += $"TENANTNAME=\"{_cmp_tenantName}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added TENANTNAME: {_cmp_tenantName}");
                commandLine += $"EXTRAENGINE={extraEngineEnable} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added EXTRAENGINE: {extraEngineEnable}");

                commandLine += $"USEFQDNAUTH={authType} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added USEFQDNAUTH: {authType}");
                // The install directory is trimmed but not defaulted, so an empty box produces
                // INSTALLPATH="".
                commandLine += $"INSTALLPATH=\"{installDir}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added INSTALLPATH: {installDir}");
                // LOCALPROTOCOL is fixed to https regardless of any form setting.
                commandLine += "LOCALPROTOCOL=https ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added LOCALPROTOCOL: https");
                commandLine += $"DOMAINFQ={domainFQ} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added DOMAINFQ: {domainFQ}");
                commandLine += $"DOMAINNETBIOS={domainNetBIOS} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added DOMAINNETBIOS: {domainNetBIOS}");
                commandLine += $"SERVICEUSER={serviceUser} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SERVICEUSER: {serviceUser}");
                // Embedded double quotes are doubled inside the quoted value, e.g. a"b becomes
                // SUPASS="a""b". The log entry hides the value.
                commandLine += $"SUPASS=\"{superadminPass.Replace("\"", "\"\"")}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SUPASS: value hidden");
                commandLine += $"RESTAPIPORT={restApiPortHttp} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added RESTAPIPORT: {restApiPortHttp}");
                commandLine += $"LOGGINGPORT={loggingPort} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added LOGGINGPORT: {loggingPort}");
                commandLine += $"COMPATIBILITYPORT={compatibilityPort} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added COMPATIBILITYPORT: {compatibilityPort}");
                commandLine += $"SSLCERTIFICATEUSED={sslCertificateUsed} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SSLCERTIFICATEUSED: {sslCertificateUsed}");
                commandLine += $"SSLCERTNAME=\"{sslCertificateCustomName}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SSLCERTNAME: {sslCertificateCustomName}");
                commandLine += $"SSLCERTPATH=\"{sslCertificateCustomPath}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SSLCERTPATH: {sslCertificateCustomPath}");
                // The certificate password gets the same quote doubling, and its value is likewise
                // kept out of the log.
                commandLine += $"SSLCERTPASS=\"{sslCertificateCustomPassword.Replace("\"", "\"\"")}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SSLCERTPASS: value hidden");
                commandLine += $"SCHUSESTRONGCRYPTO={schUseStrongCrypto} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added SCHUSESTRONGCRYPTO: {schUseStrongCrypto}");
                commandLine += $"DESIGNERWORKSPACEPATH=\"{designerWorkspacePath}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added DESIGNERWORKSPACEPATH: {designerWorkspacePath}");
                commandLine += $"ENGINESELECT={_dNSEngineSelectChecked} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added ENGINESELECT: {_dNSEngineSelectChecked}");
                commandLine += $"USEDNSRECORDS={dNSRecordChecked} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added USEDNSRECORDS: {dNSRecordChecked}");
                commandLine += $"DNSRECADDR=\"{dNSRecordAddress}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added DNSRECADDR: {dNSRecordAddress}");
                commandLine += $"EXECUTIONGROUPNAME=\"{executionGroupName}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added EXECUTIONGROUPNAME: {executionGroupName}");
                commandLine += $"EXECUTIONAGENTNAME={executionAgentName} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added EXECUTIONAGENTNAME: {executionAgentName}");
                commandLine += $"INTERACTIVEAGENTPORT={interactiveAgentPort} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added INTERACTIVEAGENTPORT: {interactiveAgentPort}");
                // An empty execution agent tenant name becomes "0"; the tenant ID on the next
                // property is written unchanged.
                commandLine += $"EXECUTIONAGENTTENANTNAME=\"{(!string.IsNullOrEmpty(_cmp_ExecutionAgentTenantName) ? _cmp_ExecutionAgentTenantName : "0")}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added EXECUTIONAGENTTENANTNAME: \"{(!string.IsNullOrEmpty(_cmp_ExecutionAgentTenantName) ? _cmp_ExecutionAgentTenantName : "0")}\"");
                // _cmp_ExecutionAgentTenantId is the ID chosen when a tenant is picked in
                // lbExecutionAgentTenantsList_SelectedIndexChanged.
                commandLine += $"EXECUTIONAGENTTENANTID={_cmp_ExecutionAgentTenantId} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added EXECUTIONAGENTTENANTID: {_cmp_ExecutionAgentTenantId}");
                commandLine += $"CENTRALREPOPATH=\"{centralizedRepoPath}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added CENTRALREPOPATH: {centralizedRepoPath}");
                
                commandLine += $"WEBAPPSNAME=\"{webAppsName}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSNAME: {webAppsName}");
                commandLine += $"WEBAPPSDESCRIPTION=\"{webAppsDescription}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSDESCRIPTION: {webAppsDescription}");
                commandLine += $"WEBAPPSPORT={webAppsPortHTTP} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSPORT: {webAppsPortHTTP}");
                commandLine += $"WEBAPPSAUTHENTICATION={webAppsAuthentication} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSAUTHENTICATION: {webAppsAuthentication}");
                commandLine += $"WEBAPPSINSERTUPDATE={webAppsInsertUpdate} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSINSERTUPDATE: {webAppsInsertUpdate}");
                commandLine += $"WEBAPPSHASH={webAppsHash} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSHASH: {webAppsHash}");
                commandLine += $"WEBAPPSTENANTNAME=\"{(!string.IsNullOrEmpty(_cmp_WebAppsTenantName) ? _cmp_WebAppsTenantName : "0")}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSTENANTNAME: {(!string.IsNullOrEmpty(_cmp_WebAppsTenantName) ? _cmp_WebAppsTenantName : "0")}"  );
                commandLine += $"WEBAPPSTENANTID={_cmp_WebAppsTenantId} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSTENANTID: {_cmp_WebAppsTenantId}");
                commandLine += $"WEBAPPSUSELB={useWebAppsLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSUSELB: {useWebAppsLB}");
                commandLine += $"WEBAPPSLOADBALANCER={webAppsLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBAPPSLOADBALANCER: {webAppsLB}");

                commandLine += $"WEBPORTALNAME=\"{webPortalName}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALNAME: {webPortalName}");
                commandLine += $"WEBPORTALDESCRIPTION=\"{webPortalDescription}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALDESCRIPTION: {webPortalDescription}");
                commandLine += $"WEBPORTALPORT={webPortalPortHTTP} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALPORT: {webPortalPortHTTP}");
                commandLine += $"WEBPORTALNETWORKSHARE=\"{webPortalNetworkShare}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALNETWORKSHARE: {webPortalNetworkShare}");
                commandLine += $"WEBPORTALAUTHENTICATION={webPortalAuthentication} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALAUTHENTICATION: {webPortalAuthentication}");
                commandLine += $"WEBPORTALHASH={webPortalHash} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALHASH: {webPortalHash}");
                commandLine += $"WEBPORTALTENANTNAME=\"{(!string.IsNullOrEmpty(_cmp_WebPortalTenantName) ? _cmp_WebPortalTenantName : "0")}\" ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALTENANTNAME: {(!string.IsNullOrEmpty(_cmp_WebPortalTenantName) ? _cmp_WebPortalTenantName : "0")}");
                commandLine += $"WEBPORTALTENANTID={_cmp_WebPortalTenantId} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALTENANTID: {_cmp_WebPortalTenantId}");
                commandLine += $"WEBPORTALINSERTUPDATE={webPortalInsertUpdate} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALINSERTUPDATE: {webPortalInsertUpdate}");
                commandLine += $"WEBPORTALUSELB={useWebPortalLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALUSELB: {useWebPortalLB}");
                commandLine += $"WEBPORTALLOADBALANCER={webPortalLB} ";
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"added WEBPORTALLOADBALANCER: {webPortalLB}");
            }
            catch (System.Exception ex)
            {
                // On failure the partial string built so far is returned rather than an empty one.
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to generate command line arguments");
            }
            Cursor.Current = Cursors.Arrow;
            // The caller passes this string to msiexec as the property list of the install it
            // runs.
            return commandLine;
        }
        /// Summary:
        ///     Function GenerateCommandLineMainEngineChange builds the msiexec property list for a change of the
        ///     main engine (core without the extra engine): the features to be added, removed or reinstalled, as
        ///     its components twin above writes them, and the engine's own install path. The engine's other
        ///     settings stay as installed. Written from its callers and its twin (it was missing).
        public string GenerateCommandLineMainEngineChange(string callingFrom)
        {
            var _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";
            string commandLine = string.Empty;
            try
            {
                // Feature lists are joined directly here without the "0" intermediate, so a null
                // or empty added list yields ADDLOCAL="", and REMOVE and REINSTALL are left out
                // when empty.
                if (_changeCondition)
                {
                    // Example: added ["A"], removed ["B","C"] and nothing to reinstall give
                    // `ADDLOCAL=A REMOVE=B,C `.
                    if (_maintenanceFeaturesToBeAdded != null && _maintenanceFeaturesToBeAdded.Count >= 1)
                        commandLine += $"ADDLOCAL={string.Join(",", _maintenanceFeaturesToBeAdded)} ";
                    else
                        commandLine += "ADDLOCAL=\"\" ";
                    if (_maintenanceFeaturesToBeRemoved != null && _maintenanceFeaturesToBeRemoved.Count >= 1)
                        commandLine += $"REMOVE={string.Join(",", _maintenanceFeaturesToBeRemoved)} ";
                    if (_maintenanceFeaturesToBeReinstalled != null && _maintenanceFeaturesToBeReinstalled.Count >= 1)
                        commandLine += $"REINSTALL={string.Join(",", _maintenanceFeaturesToBeReinstalled)} ";
                }
                // EXTRAENGINE is always 0 here, and only the install path from the form is added,
                // with no other settings.
                commandLine += "EXTRAENGINE=0 ";
                commandLine += $"INSTALLPATH=\"{txtInstalldir.Text.Trim()}\" ";
                // The whole command line is logged under the caller-supplied callingFrom label; no
                // passwords are part of this string.
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"{callingFrom}: {commandLine}");
            }
            catch (System.Exception ex)
            {
                RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to generate command line arguments");
            }
            // On an exception the partial string is returned, as in the components builder.
            return commandLine;
        }
        /// Summary:
        ///     Function UninstallLegacyComponents uninstalls every legacy component found earlier by running
        ///     msiexec /x with its product code in passive mode. The exit code of each uninstall is returned,
        ///     -1 where the process could not be started.
        public static Dictionary<string, int> UninstallLegacyComponents()
        {
            var _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";
            // Results are keyed by the string form of each KeyValuePair, e.g. "[code, value]", not
            // by the product code alone.
            Dictionary<string, int> returnCodes = new Dictionary<string, int>();
            int iExitCode = 0;
            // With no legacy components recorded, nothing runs and an empty dictionary is
            // returned.
            if(_installedLegacyComponents.Count > 0)
            {
                //Set the information of the program that has to be started   
                ProcessStartInfo startInfo = new ProcessStartInfo("msiexec.exe");
                // The msiexec window is visible, and ErrorDialog asks Windows to show an error
                // dialog if the process cannot be started.
                startInfo.WindowStyle = ProcessWindowStyle.Normal;
                startInfo.CreateNoWindow = false;
                startInfo.ErrorDialog = true;
                // One ProcessStartInfo is reused for every product; only its Arguments change
                // inside the loop.
                startInfo.WorkingDirectory = Environment.CurrentDirectory.ToString();
                RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"working directory set to {startInfo.WorkingDirectory}");
                foreach (var msiToUninstall in _installedLegacyComponents)
                {
                    // Each dictionary key is passed to msiexec as the product code. For example,
                    // key K yields "/x K /passive", which shows progress but needs no user input.
                    startInfo.Arguments = "/x " + msiToUninstall.Key + " /passive";
                    Process exeProcess = new Process() { StartInfo = startInfo };
                    try
                    {
                        exeProcess.Start();
                        // Waiting for exit makes the uninstalls run one after another, each
                        // finishing before the next one starts.
                        exeProcess.WaitForExit();
                        iExitCode = exeProcess.ExitCode;
                    }
                    catch (System.Exception ex)
                    {
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, $"Failed to uninstall {msiToUninstall}");
                        // A start failure records -1 for this entry.
                        returnCodes.Add($"{msiToUninstall}", -1);
                    }
                    // iExitCode holds the last exit code read and is not reset per iteration; 0 is
                    // logged as success and any other value as failure.
                    if (iExitCode == 0)
                    {
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"{msiToUninstall} uninstalled successfully.");
                        returnCodes.Add($"{msiToUninstall}", iExitCode);
                    }
                    else
                    {
                        RenviRio.DebugFlowster.WriteInfo(fullMethodName, $"{msiToUninstall} uninstall failed.");
                        returnCodes.Add($"{msiToUninstall}", iExitCode);
                    }
                }
            }
            // The dictionary holds one entry per product that was processed, with its exit code or
            // -1.
            return returnCodes;
        }
        private void rbLoggingRetrieve_CheckedChanged(object sender, EventArgs e)
        {
            // Retrieving from the service list and typing an address manually exclude each other.
            // This handler and the next one switch the same three controls in opposite directions.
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
        private void rbLoggingInput_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors rbLoggingRetrieve_CheckedChanged, but keyed on the manual-input radio
            // button.
            if (rbLoggingManualInput.Checked)
            {
                cbLoggingServices.Enabled = false;
                btnGetLoggingServices.Enabled = false;
                txtLoggingManualInput.Enabled = true;
            }
            else
            {
                cbLoggingServices.Enabled = true;
                btnGetLoggingServices.Enabled = true;
                txtLoggingManualInput.Enabled = false;
            }
        }
        private void rbCustomSuperadmin_CheckedChanged(object sender, EventArgs e)
        {
            // The handler sets the same panel visibility whether its radio button was checked or
            // unchecked.
            pnlSuperadminCustom.Visible = true;
            pnlSuperadminAD.Visible = false;
        }
        private void rbAdSuperadmin_CheckedChanged(object sender, EventArgs e)
        {
            pnlSuperadminCustom.Visible = false;
            pnlSuperadminAD.Visible = true;
        }
        private void rbExecutionGroupNew_CheckedChanged(object sender, EventArgs e)
        {
            // Enables typing a new group name and disables picking from the existing list; the
            // handler below does the reverse.
            txtExecutionGroupName.Enabled = true;
            lbExecutionGroupList.Enabled = false;
        }
        private void rbExecutionGroupExisting_CheckedChanged(object sender, EventArgs e)
        {
            txtExecutionGroupName.Enabled = false;
            lbExecutionGroupList.Enabled = true;
        }
        async private void lbExecutionAgentTenantsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var _method = System.Reflection.MethodBase.GetCurrentMethod();
            string fullMethodName = $"{_method.DeclaringType}.{_method.Name}";

            // Runs for every feature set except core alone, i.e. when core is off, or core is on
            // together with the extra engine.
            if (!_featureCore || (_featureCore && _featureExtraEngine))
            {
                List<string> executionGroupsList = new List<string>();
                // The tenant ID is the dictionary key whose value matches the selected name,
                // compared without regard to case; with no match, FirstOrDefault gives the key
                // type's default.
                _cmp_ExecutionAgentTenantId = _cmp_tenantsDictionary.Where(x => x.Value.ToLower() == lbExecutionAgentTenantsList.SelectedItem.ToString().ToLower()).Select(x => x.Key).FirstOrDefault();

                try
                {
                    // If this request fails, the error is logged and executionGroupsList stays
                    // empty, which leads to the "new group" branch below.
                    executionGroupsList = await RestApiCalls.CMP_GetExecutionGroups(_cmp_mainRestApiAddress, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());
                }
                catch (Exception ex)
                {
                    // The inner exception is logged when present, since it usually carries the
                    // underlying cause of the failed call.
                    if (ex.InnerException != null)
                        RenviRio.DebugFlowster.WriteException(ex.InnerException, fullMethodName, "failed to get execution groups list");
                    else 
                        RenviRio.DebugFlowster.WriteException(ex, fullMethodName, "failed to get execution groups list");
                }

                // This second request looks up an existing agent registration for this host name
                // and IP under the chosen tenant. It is not inside the try block above.
                NorreLor.ViewModels.ExecutionAgentInstallerVM currentMachineExecutionAgent = await RestApiCalls.CMP_GetExecutionAgentParametersForLocalMachine(_cmp_mainRestApiAddress, _localHostName, _localIP, _cmp_ExecutionAgentTenantId.ToString(), txtRSAKeysPath.Text.Trim());

                // An agent named "default" is ignored; otherwise the previously known group name
                // is shown in the text box.
                if (currentMachineExecutionAgent != null && currentMachineExecutionAgent.ExecutionAgentName.ToLower() != "default")
                {
                    txtExecutionGroupName.Text = _executionGroupName;
                    if (executionGroupsList.Any(x => x.Equals(currentMachineExecutionAgent.ExecutionGroupName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        lbExecutionGroupList.SelectedItem = currentMachineExecutionAgent.ExecutionGroupName;
                    }
                }

                // Non-empty results replace the list items and switch the form to "existing group"
                // mode.
                if (executionGroupsList.Count > 0)
                {
                    lbExecutionGroupList.Items.Clear();
                    foreach (var executionGroup in executionGroupsList)
                        lbExecutionGroupList.Items.Add(executionGroup);
                    rbExecutionGroupExisting.Enabled = true;
                    rbExecutionGroupExisting.Checked = true;
                    lbExecutionGroupList.Enabled = true;
                    // A single group is selected automatically. With several, the index of
                    // _executionGroupName is used, and IndexOf returns -1 when it is absent, which
                    // leaves nothing selected.
                    if (lbExecutionGroupList.Items.Count == 1)
                    {
                        lbExecutionGroupList.SelectedIndex = 0;
                    }
                    else
                    {
                        // With nothing selected, GenerateCommandLineComponentsChange would fail on
                        // SelectedItem when "existing" is chosen.
                        lbExecutionGroupList.SelectedIndex = lbExecutionGroupList.Items.IndexOf(_executionGroupName);
                    }
                    txtExecutionGroupName.Enabled = false;
                }
                else
                {
                    // With no groups returned, the only option is to create a new group, so the
                    // "existing" choice is disabled and the list is cleared.
                    rbExecutionGroupNew.Checked = true;
                    txtExecutionGroupName.Enabled = true;
                    rbExecutionGroupExisting.Enabled = false;
                    lbExecutionGroupList.Items.Clear();
                    lbExecutionGroupList.Enabled = false;
                }
                // A final pass sets the text box and list enabled states from whichever radio
                // button ended up checked.
                if (rbExecutionGroupNew.Checked)
                {
                    txtExecutionGroupName.Enabled = true;
                    lbExecutionGroupList.Enabled = false;
                }
                else
                {
                    txtExecutionGroupName.Enabled = false;
                    lbExecutionGroupList.Enabled = true;
                }
            }
        }
        private void chbUseLdapConnection_CheckedChanged(object sender, EventArgs e)
        {
            // Applies only to a core install without the extra engine; in every other case the
            // checkbox changes nothing.
            if (_featureCore && !_featureExtraEngine)
            {
                // Checking fills the domain names and the current user into the service and REST
                // API client user boxes, and enables Active Directory superadmin.
                if (chbUseLdapConnection.Checked)
                {
                    pnlLdapConnection.Enabled = true;
                    gbDomainAuth.Enabled = true;
                    txtNetBiosDomainName.Text = _domainNetBIOS.Trim();
                    txtFQDomainName.Text = _domainFQ.Trim();
                    txtServiceUser.Text = _currentUser;
                    txtServiceUserPassword.Text = string.Empty;
                    rbAdSuperadmin.Enabled = true;
                    txtRestAPIClientUser.Text = _currentUser;
                }
                else
                {
                    // Unchecking switches to local-machine accounts. The NetBIOS box gets the host
                    // name, the FQDN box is cleared, and Active Directory superadmin is disabled.
                    pnlLdapConnection.Enabled = false;
                    gbDomainAuth.Enabled = false;
                    txtNetBiosDomainName.Text = _localHostName.Trim();
                    txtFQDomainName.Text = string.Empty;
                    // The user boxes are prefilled as "HOST\" so that only the account name needs
                    // typing; the password box is cleared in both branches.
                    txtServiceUser.Text = _localHostName + @"\";
                    txtServiceUserPassword.Text = string.Empty;
                    rbAdSuperadmin.Enabled = false;
                    txtRestAPIClientUser.Text = _localHostName + @"\";
                }
            }
        }
    }
}
