/*
 * Finds global-variable references in a workflow parameter's stored texts, removes a
 * variable-to-timestamp mapping, and lists the variables and folders a user may see. For the scan,
 * one parameter is loaded with its child collections, and each text field goes through
 * GlobalVariablesMatches and then PushVariables into a single shared list. The per-user queries
 * first return an empty list when the settings service has no LDAP value for the domain. After
 * that, a super-admin or master caller gets the unfiltered result, and any other caller gets a
 * result narrowed by admin group ids. Each public method logs an exception under its own name
 * through _loggingService and then rethrows it.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Scans every text-bearing field of the parameters whose timestamp id and id both match,
        /// and returns what PushVariables gathered from them. If no parameter row matches, the loop
        /// never runs and an empty list is returned.
        /// </summary>
        public async Task<List<object>> GetTimestampParameterGlobalVariablesById(int timestampId, int paramId)
        {
            // This single accumulator is passed to every PushVariables call, so results from all
            // fields and child rows end up in one list, in the order the fields are scanned.
            var globalVariables = new List<object>();
            try
            {
                // The query is read-only, so AsNoTracking is used. Each Include loads one child
                // collection that a loop below walks, so removing an Include would leave that
                // collection unloaded by this query and its fields unscanned.
                var wfParams = await _flowsterContext.WfParameter.AsNoTracking()
                    .Include(x => x.WfParameterAdDataSource)
                    .Include(x => x.WfParameterConfig)
                    .Include(x => x.WfParameterGroup)
                    .Include(x => x.WfParameterPowershell)
                    .Include(x => x.WfParameterSqlDataSource)
                    .Include(x => x.WfParameterSsh)
                    .Include(x => x.WfParameterTestValue)
                    .Include(x => x.WfParameterValue)
                    .Include(x => x.WfParameterVmpickerDataSource)
                    .Include(x => x.WfParameterVmwareHostPickerDataSource)
                    .Include(x => x.WfParameterWmiDataSource)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                    .Include(x => x.WfParameterPythonDataSource)
                    .Where(a => a.IdWfTimestamp == timestampId && a.Id == paramId).ToListAsync();

                // The loop handles however many rows the filter returns; each row's child
                // collections are scanned in turn, and then its control-type-specific config
                // entry.
                foreach (var wfParam in wfParams)
                {
                    // WfParameterSqlDataSource
                    foreach (var paramSQL in wfParam.WfParameterSqlDataSource)
                    {

                        #region backwards compatibility with 2.52

                        // The local named matches holds the source text, not a match result; here
                        // the command and then the connection string are each scanned separately.
                        var matches = paramSQL.Command;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);

                        matches = paramSQL.ConnectionString;
                        var matches2 = GlobalVariablesMatches(matches);
                        await PushVariables(matches2, globalVariables);
                        #endregion
                    }
                    //WfParameterAdDataSource
                    foreach (var paramAD in wfParam.WfParameterAdDataSource)
                    {
                        // Three AD fields are scanned for each data-source row: the filter, the
                        // LDAP path and the LDAP display name.
                        var matches = paramAD.Filter;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        matches = paramAD.Ldap;
                        var matches2 = GlobalVariablesMatches(matches);
                        await PushVariables(matches2, globalVariables);
                        var matches3 = GlobalVariablesMatches(paramAD.LdapDisplayName);
                        await PushVariables(matches3, globalVariables);
                    }
                    // WfParameterPowershell
                    foreach (var ps in wfParam.WfParameterPowershell)
                    {
                        #region backwards compatibility with 2.52

                        // Script, server name and username are scanned as they are stored; the
                        // password is handled differently below.
                        var matches = ps.Script;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        matches = ps.Servername;
                        var matches2 = GlobalVariablesMatches(matches);
                        await PushVariables(matches2, globalVariables);
                        // The password is stored encrypted, so it is decrypted with AES using a
                        // key taken from Globals before the scan, letting references inside the
                        // plain text be found.
                        matches = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(ps.Password, Globals.GetString(Globals.lsb));
                        var matches3 = GlobalVariablesMatches(matches);
                        await PushVariables(matches3, globalVariables);
                        matches = ps.Servername;
                        var matches4 = GlobalVariablesMatches(matches);
                        await PushVariables(matches4, globalVariables);
                        matches = ps.Username;
                        var matches5 = GlobalVariablesMatches(matches);
                        await PushVariables(matches5, globalVariables);
                        #endregion
                    }

                    // WfParameterSsh
                    foreach (var pSSH in wfParam.WfParameterSsh)
                    {

                        #region backwards compatibility with 2.52

                        // SSH rows follow the same pattern: script and username as stored, the
                        // password after decryption, then the host.
                        var matches = pSSH.Script;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        matches = pSSH.Username;
                        var matches2 = GlobalVariablesMatches(matches);
                        await PushVariables(matches2, globalVariables);
                        // The SSH password is decrypted with the same Globals key before it is
                        // scanned.
                        matches = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(pSSH.Password, Globals.GetString(Globals.lsb));
                        var matches3 = GlobalVariablesMatches(matches);
                        await PushVariables(matches3, globalVariables);
                        var matches4 = GlobalVariablesMatches(pSSH.Host);
                        await PushVariables(matches4, globalVariables);

                        // The certificate config is looked up on the parent parameter, not on the
                        // SSH row. With two SSH rows, the same value is therefore scanned and
                        // pushed twice.
                        var certificateConfig = wfParam.WfParameterConfig.FirstOrDefault(x => x.Name == "GVCertificate");
                        if (certificateConfig != null)
                        {
                            // An empty certificate value is skipped, so only a non-empty value
                            // reaches the scan.
                            if (certificateConfig.Value != "" && certificateConfig != null)
                            {
                                var matches5 = GlobalVariablesMatches(certificateConfig.Value);
                                await PushVariables(matches5, globalVariables);
                            }
                        }
                        #endregion
                    }

                    // WfParameterJavaScript
                    foreach (var paramJS in wfParam.WfParameterJavaScriptDataSource)
                    {
                        #region backwards compatibility with 2.52

                        // Only the JavaScript source text is scanned for this data source.
                        var matches = paramJS.Code;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        #endregion
                    }
                    //WfParameterPython
                    foreach (var paramPython in wfParam.WfParameterPythonDataSource)
                    {
                        #region backwards compatibility with 2.52

                        // Only the Python source text is scanned for this data source.
                        var matches = paramPython.Code;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        #endregion
                    }
                    //WfParameterValue
                    foreach (var value in wfParam.WfParameterValue)
                    {
                        #region backwards compatibility with 2.52

                        // Each stored value row of the parameter is scanned on its own.
                        var matches = value.Value;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        #endregion
                    }
                    // WfParameterVmpickerDataSource
                    foreach (var vmpicker in wfParam.WfParameterVmpickerDataSource)
                    {
                        #region backwards compatibility with 2.52
                        // The VM picker contributes its full path, server, user and decrypted
                        // password; the server is scanned before the user here.
                        var matches = vmpicker.FullPath;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        var username = vmpicker.User;
                        var matches2 = GlobalVariablesMatches(vmpicker.Server);
                        await PushVariables(matches2, globalVariables);
                        var matches3 = GlobalVariablesMatches(username);
                        await PushVariables(matches3, globalVariables);
                        // The stored password is decrypted with the Globals key before scanning,
                        // as with the other credential fields.
                        var pass = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(vmpicker.Pass, Globals.GetString(Globals.lsb));
                        var matches4 = GlobalVariablesMatches(pass);
                        await PushVariables(matches4, globalVariables);

                        #endregion
                    }
                    //// WfParameterVmwareHostPickerDataSource
                    foreach (var hostPicker in wfParam.WfParameterVmwareHostPickerDataSource)
                    {
                        #region backwards compatibility with 2.52
                        // The host picker contributes its datacenter, user, decrypted password and
                        // server, in that order.
                        var matches = hostPicker.Datacenter;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);
                        var username = hostPicker.User;
                        var matches2 = GlobalVariablesMatches(username);
                        await PushVariables(matches2, globalVariables);
                        var password = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(hostPicker.Pass, Globals.GetString(Globals.lsb));
                        var matches3 = GlobalVariablesMatches(password);
                        await PushVariables(matches3, globalVariables);
                        var matches4 = GlobalVariablesMatches(hostPicker.Server);
                        await PushVariables(matches4, globalVariables);

                        #endregion
                    }

                    //WfParameterWmiDataSource
                    foreach (var wmi in wfParam.WfParameterWmiDataSource)
                    {
                        #region backwards compatibility with 2.52

                        // WMI rows contribute the machine, query, username and decrypted password.
                        var matches = wmi.Machine;
                        var matches1 = GlobalVariablesMatches(matches);
                        await PushVariables(matches1, globalVariables);

                        matches = wmi.Query;
                        var matches2 = GlobalVariablesMatches(matches);
                        await PushVariables(matches2, globalVariables);

                        matches = wmi.Username;
                        var matches3 = GlobalVariablesMatches(matches);
                        await PushVariables(matches3, globalVariables);

                        matches = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(wmi.Password, Globals.GetString(Globals.lsb));
                        var matches4 = GlobalVariablesMatches(matches);
                        await PushVariables(matches4, globalVariables);
                        #endregion
                    }

                    // The control-type checks form an if/else-if chain on the id value. A
                    // parameter of type 17 scans only its "Message" config, and types other than
                    // 17, 5, 16 and 14 scan no config entry in this chain.
                    if (wfParam.IdCustomControlType == 17)
                    {
                        // FirstOrDefault takes the first config named "Message"; any later
                        // duplicates are ignored, and a missing entry adds nothing.
                        var confg = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "Message");
                        if (confg != null)
                        {
                            var message1 = confg.Value;
                            var t1 = GlobalVariablesMatches(message1);
                            await PushVariables(t1, globalVariables);
                        }
                    }
                    else if (wfParam.IdCustomControlType == 5 || wfParam.IdCustomControlType == 16)
                    {
                        // Types 5 and 16 share this branch and scan the config named "Script".
                        var confg = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "Script");
                        if (confg != null)
                        {
                            var message = confg.Value;
                            var t = GlobalVariablesMatches(message);
                            await PushVariables(t, globalVariables);
                        }
                    }
                    else if (wfParam.IdCustomControlType == 14)
                    {
                        // Type 14 scans the config named "DropDownListContent".
                        var confg = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "DropDownListContent");
                        if (confg != null)
                        {
                            var message = confg.Value;
                            var t = GlobalVariablesMatches(message);
                            await PushVariables(t, globalVariables);
                        }
                    }
                }
                // The list is returned after every matched parameter and all of its collections
                // have been scanned.
                return globalVariables;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name and then rethrown, so callers
                // still see the failure.
                await _loggingService.LogException("GetTimestampParameterGlobalVariablesById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when both the timestamp and the variable exist, whether or not a mapping
        /// between them was found, so repeating the call still returns true. It returns false when
        /// either id matches no row.
        /// </summary>
        public async Task<bool> UnassignGlobalVariableFromTimestamp(int gvID, int timestampID)
        {
            try
            {
                // This query is tracked (no AsNoTracking) because a mapping reached through this
                // context is removed and saved below.
                var selectedTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == timestampID);
                if (selectedTimestamp != null)
                {
                    // The Include loads the variable's mappings, so the in-memory search below can
                    // find the one for this timestamp.
                    var selectedVariable = await _flowsterContext.GvVariable
                        .Include(gv => gv.GvTimestampMapping)
                        .FirstOrDefaultAsync(x => x.Id == gvID);

                    if (selectedVariable != null)
                    {
                        // Only the first mapping for the timestamp is removed; if several exist,
                        // the others stay.
                        var selectedMapping = selectedVariable.GvTimestampMapping.FirstOrDefault(x => x.IdWfTimestamp == selectedTimestamp.Id);
                        if (selectedMapping != null)
                        {
                            _flowsterContext.GvTimestampMapping.Remove(selectedMapping);
                            // SaveChangesAsync runs only when a mapping was actually removed, so a
                            // call with nothing to delete writes nothing.
                            await _flowsterContext.SaveChangesAsync();
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UnassignGlobalVariableFromTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the variables of a folder visible to the caller. The isSuperAdminOrMaster flag
        /// chooses between the unfiltered folder query and one narrowed to the caller's admin
        /// groups.
        /// </summary>
        public async Task<List<CVariableDto>> GetGlobalVariablesForUserPerFolder(string folderName, string samAccount, string domain, bool isSuperAdminOrMaster, string groupIds = "")
        {
            try
            {
                List<CVariableDto> gvdtos = new List<CVariableDto>();
                // With no LDAP value for the domain, an empty list is returned before any user or
                // variable lookup.
                if (this._settingService.GetLDAPValue(domain) == null)
                {
                    return gvdtos;
                }

                if (isSuperAdminOrMaster)
                {
                    gvdtos = await GetVariablesForFolder(folderName);
                }
                else
                {
                    // Admin group ids come from the helper, using the supplied groupIds string
                    // together with the account and domain, and then narrow the folder query.
                    var groupAdmins = await Utils.UserOperations.GetAdminGroupIds(_userManagementService, _loggingService, groupIds, samAccount, domain);
                    gvdtos = await GetVariablesForFolderAndUser(folderName, groupAdmins);
                }
                return gvdtos;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGlobalVariablesForUserPerFolder()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Variant that works out admin rights itself from the user's groups instead of taking a
        /// super-admin flag and group ids.
        /// </summary>
        public async Task<List<CVariableDto>> GetGlobalVariablesForUserPerFolderDeprecated(string folderName, string samAccount, string domain)
        {
            try
            {
                List<CVariableDto> gvdtos = new List<CVariableDto>();
                if (this._settingService.GetLDAPValue(domain) == null)
                {
                    // As in the newer method, an unknown LDAP domain yields an empty list.
                    return gvdtos;
                }
                List<GroupUserBaseDto> groups = await this._userManagementService.GetGroupsForUser(samAccount, true, domain);
                List<GroupContainerDto> groupAdmins = new List<GroupContainerDto>();
                foreach (var item in groups)
                {
                    // The exact runtime type is compared, so only GroupContainerDto instances are
                    // kept; a subclass of it would not pass this check.
                    if (item.GetType() == typeof(GroupContainerDto))
                    {
                        if (((GroupContainerDto)item).GroupType == GroupTypeEnum.AdminGroup)
                            groupAdmins.Add((GroupContainerDto)item);
                    }
                }

                // Membership in an admin group whose Id is 1 gives the same unfiltered folder
                // query as the super-admin path of the newer method.
                if (groupAdmins.Any(x => x.Id.Equals(1)))
                {
                    gvdtos = await GetVariablesForFolder(folderName);
                }
                else
                {
                    // Otherwise only the ids of the user's admin groups are passed on; a user with
                    // no admin groups passes an empty id list.
                    var groupAdminIds = groupAdmins.Select(a => a.Id).ToList();
                    gvdtos = await GetVariablesForFolderAndUser(folderName, groupAdminIds);
                }
                return gvdtos;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetGlobalVariablesForUserPerFolderDeprecated()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the global-variable folders visible to the caller, following the same LDAP check
        /// and the same super-admin or group-filtered split as the variable lookup.
        /// </summary>
        public async Task<List<CFolderDto>> GetGVFoldersForUser(string samAccount, string domain, bool isSuperAdminOrMaster = false, string groupIds = "")
        {
            try
            {
                List<CFolderDto> gvFolders = new List<CFolderDto>();
                if (this._settingService.GetLDAPValue(domain) == null)
                {
                    // An unknown LDAP domain returns an empty folder list without querying.
                    return gvFolders;
                }

                if (isSuperAdminOrMaster)
                {
                    // Super-admin or master callers get every folder.
                    gvFolders = await GetFoldersAsync();
                }
                else
                {
                    // Other callers get only the folders reachable through the admin group ids
                    // returned by the helper.
                    var groupAdmins = await Utils.UserOperations.GetAdminGroupIds(_userManagementService, _loggingService, groupIds, samAccount, domain);
                   
                    gvFolders = await GetAllFoldersForUserAsync(groupAdmins);
                }
                return gvFolders;
            }
            catch (Exception ex)
            {
                // The exception is logged under this method's name and then rethrown to the
                // caller.
                await _loggingService.LogException("GetGVFoldersForUser()", ex);
                throw ex;
            }
        }
    }
}
