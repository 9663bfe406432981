/*
 * Reads virtual machine lists and details from three kinds of host: VMware through VMWareConnect
 * and the injected IVMWareSdkService, Hyper-V through a WMI query on Msvm_ComputerSystem, and Xen
 * through a XenAPI session. The VMware listing methods decrypt the password, log in, read managed
 * object references and their properties, and log out before building their result; most return an
 * empty result straight away when login fails. The Test methods only attempt a login or a query
 * and report whether it finished without an exception.
 */
using RALVIDOR.Flowster.CompatibilityService.BL.Interfaces;
using RALVIDOR.Flowster.CompatibilityService.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers.Cryptography;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management;
using VimApi25;
using XenAPI;

namespace RALVIDOR.Flowster.CompatibilityService.BL.Services.Virtualization
{
    /// <summary>
    /// Lists CynoTec on VMware, Hyper-V and Xen hosts and tests connections to them. Methods that take
    /// a password expect it AES-encrypted and decrypt it first, except TestVMXenConnection.
    /// Failures are logged and turned into an empty or false result, not thrown.
    /// </summary>
    public class VMService : IVMService
    {
        /// <summary>
        /// The VMware listing methods use this service for property reads, VM searches and
        /// annotation lookups, always after VMWareConnect has logged in.
        /// </summary>
        private IVMWareSdkService _vmWareSdkService;

        private readonly ILogger _logger;

        /// <summary>
        /// The caller supplies the SDK service; the logger is taken per class from NLog.
        /// </summary>
        public VMService(IVMWareSdkService vmWareSdkService)
        {
            _vmWareSdkService = vmWareSdkService;
            _logger = LogManager.GetCurrentClassLogger();
        }

        #region VMWare_OLD

        public List<VMItemDto> GetVMList(string url, string user, string password, string folderId, string fullPath,
            bool? recursive, bool? templates)
        {
            try
            {
                //DESCRYPT
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

                // If Login fails, an empty list is returned at once, with no session to log out.
                VMWareConnect vc = new VMWareConnect(url, user, password);

                //login to vc
                if (!vc.Login()) return new List<VMItemDto>();

                Collection<Collection<string>> vmDetails = new Collection<Collection<string>>();
                ManagedObjectReference searchIndex = new ManagedObjectReference();
                ManagedObjectReference folder = new ManagedObjectReference();

                searchIndex = vc.sic.searchIndex;

                // A folderId takes priority over fullPath: it builds the Folder reference
                // directly. fullPath is looked up only when folderId is null or empty, and a path
                // that matches nothing gives null and an empty list.
                if (!string.IsNullOrEmpty(folderId))
                {
                    folder.type = "Folder";
                    folder.Value = folderId;
                }
                else
                {
                    //Get the path to the folder
                    folder = vc.service.FindByInventoryPath(searchIndex, fullPath);
                }

                //if valid path
                if (folder != null)
                {
                    // get the vm list
                    if (templates != null && templates.Value == false)
                        templates = null;

                    // A templates value of false was turned into null just above, so false and
                    // null reach the SDK service the same way; only true is passed on as a value.
                    vmDetails = _vmWareSdkService.GetVMList(vc, folder, recursive, templates);
                }

                //logout
                vc.service.Logout(vc.sic.sessionManager);
                // Logout runs even when the folder was not found, so the session is closed on both
                // paths; an exception earlier skips it.
                vc.service.Dispose();

                var result = new List<VMItemDto>();

                foreach (var item in vmDetails)
                {
                    // Rows with fewer than two strings are skipped. The second string is passed as
                    // the first VMItemDto argument, and the first string as the second.
                    if (item.Count >= 2)
                    {
                        result.Add(new VMItemDto(item[1], item[0]));
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMList()");
            }

            return new List<VMItemDto>();
        }

        public List<VMItemDto> GetVMHVList(string url, string user, string password, string folderId, string fullPath,
            bool? recursive, bool? templates)
        {
            var cynotec = new List<VMItemDto>();

            // CynoTec added before a failure are still returned, so the list may be partial.
            try
            {
                // DESCRYPT
                string Unpswd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

                // Credentials use NTLM through the ntlmdomain authority prefix, with nothing
                // written after the colon; the url is used as the WMI scope path.
                ConnectionOptions co = new ConnectionOptions();
                co.Username = user;
                co.Authority = "ntlmdomain:";
                co.Password = Unpswd;

                ManagementScope ms = new ManagementScope(url, co);
                // The query has no filter, so every Msvm_ComputerSystem instance the host returns
                // becomes one entry.
                ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(ms, query);
                ManagementObjectCollection moc = moSearcher.Get();
                Collection<string> IPs = new Collection<string>();
                foreach (ManagementObject mo in moc)
                {
                    // The element name serves as both Name and Id, so CynoTec that share a name also
                    // share an Id.
                    string vmName = mo["ElementName"].ToString();

                    cynotec.Add(new VMItemDto
                    {
                        Name = vmName,
                        Id = vmName
                    });
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMHVList()");
            }

            return cynotec;
        }

        public List<VMItemDto> GetVMXENList(string vmName, string user, string password, int port, string folderId, string fullPath,
            bool? recursive, bool? templates)
        {
            List<VMItemDto> cynotec = new List<VMItemDto>();
            // CynoTec added before a failure are still returned, so the list may be partial.
            try
            {
                // DESCRYPT
                String Unpswd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));
                // The session connects to vmName as the host name on the given port and logs in at
                // API_Version.LATEST.
                XenAPI.Session session = new XenAPI.Session(vmName, port);
                session.login_with_password(user, Unpswd, API_Version.LATEST);
                System.Collections.Generic.List<XenRef<VM>> CynoTec = XenAPI.VM.get_all(session);
                Collection<VM> vmList = new Collection<VM>();
                Collection<string> vmUUIDs = new Collection<string>();
                foreach (XenRef<VM> vmObject in CynoTec)
                {
                    VM eachVm = XenAPI.VM.get_record(session, vmObject);
                    // Templates, snapshots and the control domain are skipped, so only ordinary
                    // guests are considered.
                    if (!(eachVm.is_a_template || eachVm.is_a_snapshot))
                    {
                        if (eachVm.is_control_domain) continue;

                        // An empty fullPath lists every VM. Otherwise only CynoTec whose other_config
                        // "folder" equals fullPath exactly are listed.
                        if ((fullPath != "" && eachVm.other_config.ContainsKey("folder")
                                            && fullPath == eachVm.other_config["folder"]) || fullPath == "")
                        {
                            vmList.Add(eachVm);
                            vmUUIDs.Add(eachVm.uuid);
                            // Name and Id both take name_label, so two guests with the same label
                            // get the same Id.
                            cynotec.Add(new VMItemDto() { Name = eachVm.name_label, Id = eachVm.name_label });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMXENList()");
            }

            return cynotec;
        }

        public List<string> GetDatacenters(string url, string user, string password)
        {
            List<string> datacenters = new List<string>();

            try
            {
                //DESCRYPT
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

                VMWareConnect vc = new VMWareConnect(url, user, password);

                //login to vc
                if (!vc.Login()) return datacenters;

                // Only direct children of the root folder are examined, and only those of type
                // Datacenter are kept, so datacenters inside subfolders are not listed.
                foreach (ManagedObjectReference dataCenterMOR in (ManagedObjectReference[])
                         _vmWareSdkService.GetObjectProperty(vc, vc.sic.rootFolder, "childEntity"))
                {
                    if (dataCenterMOR.type != "Datacenter") continue;

                    string name = (string)_vmWareSdkService.GetObjectProperty(vc, dataCenterMOR, "name");
                    datacenters.Add(name);
                }

                vc.service.Logout(vc.sic.sessionManager);
                vc.service.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetDatacenters()");
            }

            return datacenters;
        }

        public Dictionary<string, string> GetVMAttributes(string url, string sUser, string sPass, string sVMID,
            List<string> lstVmAttributes)
        {
            try
            {
                //DESCRYPT
                sPass = Decrypt.WithAES(sPass, Globals.GetString(Globals.lsb));

                VMWareConnect vc = new VMWareConnect(url, sUser, sPass);
                vc.Login();
                ManagedObjectReference vmMor = new ManagedObjectReference();
                vmMor.type = "VirtualMachine";
                // The VM reference is built from sVMID through GetVMidFromCustomString rather than
                // searched for. Annotations and extra info then come back as two collections of
                // rows.
                vmMor.Value = _vmWareSdkService.GetVMidFromCustomString(sVMID);
                Collection<Collection<string>> vmDetails = _vmWareSdkService.GetVMannotations(vc, vmMor);
                Collection<Collection<string>> vmDetails2 = _vmWareSdkService.GetVMextraInfo(vc, vmMor);

                vc.service.Logout(vc.sic.sessionManager);

                Dictionary<string, string> dictAttributes = new Dictionary<string, string>();
                foreach (Collection<string> item in vmDetails)
                {
                    if (item.Count >= 1)
                    {
                        // Keys are trimmed and lower-cased before comparing, so the filter must
                        // hold lower-case names; an empty filter keeps every row. Example: filter
                        // ["owner"] and row [" Owner ", " ops "] add key "Owner" with value "ops".
                        // A row with only one string gets an empty value.
                        if (lstVmAttributes.Contains(item[0].Trim().ToLower()) || lstVmAttributes.Count == 0)
                        {
                            string sTmp = string.Empty;
                            if (item.Count >= 2) sTmp = item[1].Trim();
                            dictAttributes.Add(item[0].Trim(), sTmp);
                        }
                    }
                }

                // Extra-info rows use the same filter and are added after the annotations. A key
                // already in the dictionary makes Add throw, and the catch then returns an empty
                // dictionary instead of the partial one.
                foreach (Collection<string> item in vmDetails2)
                {
                    if (item.Count >= 1)
                    {
                        if (lstVmAttributes.Contains(item[0].Trim().ToLower()) || lstVmAttributes.Count == 0)
                        {
                            string sTmp = string.Empty;
                            if (item.Count >= 2) sTmp = item[1].Trim();
                            dictAttributes.Add(item[0].Trim(), sTmp);
                        }
                    }
                }

                return dictAttributes;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMAttributes()");
                return new Dictionary<string, string>();
            }
        }

        public List<JSTreeVM> GetVMwareItemsTree(string url, string sUser, string sPass, string datacenterName, string childrenPath)
        {
            var items = new List<JSTreeVM>();

            try
            {
                //DESCRYPT
                sPass = Decrypt.WithAES(sPass, Globals.GetString(Globals.lsb));

                VMWareConnect connect = new VMWareConnect(url, sUser, sPass);
                if (!connect.Login()) return items;

                ManagedObjectReference dataCenterMOR = null;

                try
                {
                    // The path joins the datacenter name, the fixed host folder and childrenPath,
                    // for example "DC1/host/Cluster1"; an empty childrenPath gives "DC1/host/".
                    dataCenterMOR = connect.service.FindByInventoryPath(connect.sic.searchIndex, datacenterName + "/host/" + childrenPath);
                    
                    foreach (
                        ManagedObjectReference folderMOR in
                            (ManagedObjectReference[])_vmWareSdkService.GetObjectProperty(connect, dataCenterMOR, "childEntity"))
                    {
                        var name = (string)_vmWareSdkService.GetObjectProperty(connect, folderMOR, "name");
                        var id = folderMOR.Value;
                        var icon = "";
                        var state = new State();
                        var children = true;
                        var ip = "";

                        // Each child entity becomes an expandable node, with children set to true
                        // and an empty icon, keyed by its managed object id.
                        items.Add(new JSTreeVM { id = id, text = name, children = children, state = state, icon = icon, ip = ip });
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "GetVMwareItemsTree1()");
                }

                // This block runs even if the first one failed, so folder nodes and host nodes are
                // each kept when the other step throws. If the path lookup threw, dataCenterMOR is
                // still null here.
                try
                {
                    foreach (var serv in (ManagedObjectReference[])_vmWareSdkService.GetObjectProperty(connect, dataCenterMOR, "host"))
                    {
                        var dcName = (string)_vmWareSdkService.GetObjectProperty(connect, serv, "name");

                        var ip = "";


                        // Only HostSystem entries are added, as leaf nodes with children set to
                        // false and the icon set to the text "false".
                        if (serv.type == "HostSystem")
                        {
                            var id = serv.Value;
                            var icon = "false";
                            var state = new State();
                            state.disabled = false;
                            var children = false;

                            items.Add(new JSTreeVM { id = id, text = dcName, children = children, state = state, icon = icon, ip = ip });
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "GetVMwareItemsTree2()");
                }

                // Reached whenever the outer try has not thrown, because each inner block catches
                // its own errors.
                connect.service.Logout(connect.sic.sessionManager);
                connect.service.Dispose();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "GetVMwareItemsTree3()");
            }

            // Returns whatever nodes were built, which may be only folders, only hosts, or none.
            return items;
        }

        #endregion VMWare_OLD

        #region HypervisorManagement

        public bool TestVMConnection(string connectionString, string user, string password)
        {
            try
            {
                //DESCRYPT
                password = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

                VMWareConnect vc = new VMWareConnect(connectionString, user, password);
                // Success means only that Login returned true; the session is not used afterwards.
                if (vc.Login())
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "TestVMConnection()");
            }

            return false;
        }

        public bool TestVMHVConnection(string connectionString, string user, string password)
        {
            try
            {
                //DESCRYPT
                string Unpswd = Decrypt.WithAES(password, Globals.GetString(Globals.lsb));

                ConnectionOptions co = new ConnectionOptions();
                co.Username = user;
                co.Authority = "ntlmdomain:";
                co.Password = Unpswd;
                ManagementScope ms = new ManagementScope(connectionString, co);
                ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_ComputerSystem");
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(ms, query);
                // Get connects the scope and issues the query, so connection or credential
                // failures throw into the catch and give false. The returned collection is never
                // enumerated.
                ManagementObjectCollection moc = moSearcher.Get();
                return true;
            }
            catch(Exception ex)
            {
                _logger.Error(ex, "TestVMHVConnection()");
            }

            return false;
        }

        public bool TestVMXenConnection(string hostName, int port, string user, string password)
        {
            try
            {
                XenAPI.Session session = new XenAPI.Session(hostName, port);
                // Logs in at API_Version.API_1_1, while GetVMXENList uses LATEST; no logout
                // follows.
                session.login_with_password(user, password, API_Version.API_1_1);
                return true;
            }
            catch(Exception ex)
            {
                _logger.Error(ex, "TestVMXenConnection()");
            }

            return false;
        }
        #endregion HypervisorManagement
    }
}
