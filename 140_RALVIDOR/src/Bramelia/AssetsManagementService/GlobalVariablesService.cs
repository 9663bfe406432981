using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Helpers.Cryptography;

using System.Threading.Tasks;
using RALVIDOR.Flowster.SettingService.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RALVIDOR.Flowster.UserManagementService.Interfaces;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// This method is in charge to check if a global variable actually exist with the same naming
        /// </summary>
        public async Task<List<CVariableDto>> CheckMatchingGlobalVariables(List<string> matchingNames)
        {
            // Names are matched exactly against GvVariable.Name in one query. An empty list gives
            // an empty result without failing.
            try
            {
                //~~~~~~~~~~~~~~~~ MATCH GVS ~~~~~~~~~~~~~~~~\\
                return (await _flowsterContext.GvVariable.Where(s => matchingNames.Contains(s.Name)).ToListAsync())
                    .Select(item => new CVariableDto(item)).ToList();

            }
            catch (Exception ex)
            {
                // The failure is logged under the method name and then rethrown, so callers still
                // see it.
                await _loggingService.LogException("CheckMatchingGlobalVariables()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Same lookup as CheckMatchingGlobalVariables, but against variable attributes, so it
        /// returns attribute names rather than variables.
        /// </summary>
        public async Task<List<VariableAttributeDto>> CheckMatchingGlobalVariableAttributes(List<string> matchingNames)
        {
            try
            {
                //~~~~~~~~~~~~~~~~ MATCH GVS ~~~~~~~~~~~~~~~~\\
                return (await _flowsterContext.GvAttribute.Where(s => matchingNames.Contains(s.Name)).ToListAsync())
                    .Select(item => new VariableAttributeDto(item)).ToList();

            }
            catch (Exception ex)
            {
                // Logged and rethrown, like the other lookups.
                await _loggingService.LogException("CheckMatchingGlobalVariableAttributes()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Collects every global variable a workflow version uses. First it takes names referenced
        /// inside the text of its parameter settings, then adds the variables mapped to it
        /// directly. Scanned variables come first in the result.
        /// </summary>
        public async Task<List<CVariableDto>> GetTimestampGlobalVariablesById(int timestampId)
        {
            try
            {
                // Typed as object, but only CVariableDto entries ever leave this method (see the
                // final filter), so anything else PushVariables adds is dropped.
                var globalVariables = new List<object>();

                //~~~~~~~~~~~~~~~~ VARIABLES IN PARAMETERS ~~~~~~~~~~~~~~~~\\
                //Fetch params for all the workflow
                var parameters = _flowsterContext.WfParameter.AsNoTracking().Where(a => a.IdWfTimestamp == timestampId)
                    .Include(wp => wp.WfParameterAdDataSource)
                    .Include(wp => wp.WfParameterConfig)
                    .Include(wp => wp.WfParameterGroup)
                    .Include(wp => wp.WfParameterPowershell)
                    .Include(wp => wp.WfParameterSqlDataSource)
                    .Include(wp => wp.WfParameterSsh)
                    .Include(wp => wp.WfParameterTestValue)
                    .Include(wp => wp.WfParameterValue)
                    .Include(wp => wp.WfParameterVmpickerDataSource)
                    .Include(wp => wp.WfParameterVmwareHostPickerDataSource)
                    .Include(wp => wp.WfParameterWmiDataSource)
                    .Include(wp => wp.WfParameterPythonDataSource)
                    .Include(wp => wp.WfParameterJavaScriptDataSource);


                // The query runs when this loop starts. The Include calls load every child
                // collection scanned below in the same query. AsNoTracking keeps the context from
                // tracking these read-only rows.
                foreach (var wfParam in parameters)
                {
                    //Fetch Parameters sql
                    ICollection<WfParameterSqlDataSource> parametersSql = wfParam.WfParameterSqlDataSource;
                    // Both the command text and the connection string of each SQL data source can
                    // reference a variable, so both are scanned.
                    foreach (var paramSQL in parametersSql)
                    {
                        string sqlCommand = paramSQL.Command;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames = GlobalVariablesMatches(sqlCommand);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames, globalVariables);

                        // A variable used only in the connection string is still counted.
                        string scriptConnectionString = paramSQL.ConnectionString;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames2 = GlobalVariablesMatches(scriptConnectionString);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames2, globalVariables);
                    }
                    //Fetch Parameters AccountManagement
                    ICollection<WfParameterAdDataSource> parameterAds = wfParam.WfParameterAdDataSource;
                    foreach (var paramAD in parameterAds)
                    {
                        // The filter and the LDAP path are scanned separately because either can
                        // hold a reference.
                        string scriptFilter = paramAD.Filter;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames = GlobalVariablesMatches(scriptFilter);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames, globalVariables);

                        string scriptLDAP = paramAD.Ldap;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames2 = GlobalVariablesMatches(scriptLDAP);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames2, globalVariables);
                    }
                    //Fetch Parameters Powershell
                    ICollection<WfParameterPowershell> parameterPowerShell = wfParam.WfParameterPowershell;
                    // Script, server name and decrypted password are all scanned. A credential
                    // that is itself a variable reference is only visible after decryption.
                    foreach (var ps in parameterPowerShell)
                    {
                        //Fetch Powershell Script
                        string scriptPowershell = ps.Script;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames = GlobalVariablesMatches(scriptPowershell);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames, globalVariables);

                        //Fetch Powershell Server
                        string scriptPowershellServer = ps.Servername;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingPowershellServerNames = GlobalVariablesMatches(scriptPowershellServer);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingPowershellServerNames, globalVariables);

                        //Decrypt Powershell Password
                        string passwordPs = Decrypt.WithAES(ps.Password, Globals.GetString(Globals.lsb));
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesPowershellPass = GlobalVariablesMatches(passwordPs);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesPowershellPass, globalVariables);

                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesPowershellServer = GlobalVariablesMatches(ps.Servername);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesPowershellServer, globalVariables);
                    }
                    //Fetch Parameters SSH
                    ICollection<WfParameterSsh> parameterSSH = wfParam.WfParameterSsh;
                    // Every text field of an SSH source is scanned, including the decrypted
                    // password, host and machine.
                    foreach (var pSSH in parameterSSH)
                    {
                        //Fetch Script SSH
                        string scriptSSH = pSSH.Script;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNames = GlobalVariablesMatches(scriptSSH);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNames, globalVariables);

                        //Fetch Username SSH
                        string userSSH = pSSH.Username;
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesUser = GlobalVariablesMatches(userSSH);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesUser, globalVariables);

                        //Decrypt Password SSH
                        string passwordSSH = Decrypt.WithAES(pSSH.Password, Globals.GetString(Globals.lsb));
                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesPass = GlobalVariablesMatches(passwordSSH);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesPass, globalVariables);

                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesHost = GlobalVariablesMatches(pSSH.Host);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesHost, globalVariables);

                        //Fetch matching GV name including under curly brackets
                        List<string> matchingNamesMachine = GlobalVariablesMatches(pSSH.Machine);
                        //Fetch only names that actually are GVs and Push them
                        await PushVariables(matchingNamesMachine, globalVariables);

                        // The SSH certificate is read from the parent parameter's config entry
                        // named "GVCertificate", not from the SSH row. With several SSH rows it is
                        // scanned once per row, and only the first entry with that name is used.
                        var sshCert = wfParam.WfParameterConfig.FirstOrDefault(x => x.Name == "GVCertificate");
                        if (sshCert != null)
                        {
                            var matchGvs = GlobalVariablesMatches(sshCert.Value);
                            await PushVariables(matchGvs, globalVariables);
                        }
                    }
                    //Fetch Parameters value
                    ICollection<WfParameterValue> parameterValue = wfParam.WfParameterValue;
                    // Plain parameter values can hold a reference as well.
                    foreach (var param in parameterValue)
                    {
                        string value = param.Value;
                        List<string> matchingNames = GlobalVariablesMatches(value);
                        await PushVariables(matchingNames, globalVariables);
                    }
                    //Fetch Parameters vmPicker
                    ICollection<WfParameterVmpickerDataSource> parameterVMPicker = wfParam.WfParameterVmpickerDataSource;
                    // The VM picker's path, server, user and decrypted password are each scanned.
                    foreach (var vmpicker in parameterVMPicker)
                    {
                        string fullpath = vmpicker.FullPath;
                        List<string> matchingNames = GlobalVariablesMatches(fullpath);
                        await PushVariables(matchingNames, globalVariables);

                        List<string> matchingServerNames = GlobalVariablesMatches(vmpicker.Server);
                        await PushVariables(matchingServerNames, globalVariables);

                        string user = vmpicker.User;
                        List<string> matchingUserNames = GlobalVariablesMatches(user);
                        await PushVariables(matchingUserNames, globalVariables);

                        // Decrypted with the same key as the other passwords. The plain text is
                        // only held in this local variable while it is scanned.
                        string passVmPicker = Decrypt.WithAES(vmpicker.Pass, Globals.GetString(Globals.lsb));
                        List<string> matchingPassNames = GlobalVariablesMatches(passVmPicker);
                        await PushVariables(matchingPassNames, globalVariables);
                    }
                    //Fetch Parameters VmwareHostpicker
                    ICollection<WfParameterVmwareHostPickerDataSource> parameterVmwareHostPicker =
                        wfParam.WfParameterVmwareHostPickerDataSource;
                    // The host picker's datacenter, user, decrypted password and server are each
                    // scanned.
                    foreach (var hostPicker in parameterVmwareHostPicker)
                    {
                        string datacenter = hostPicker.Datacenter;
                        List<string> matchingDatacenterNames = GlobalVariablesMatches(datacenter);
                        await PushVariables(matchingDatacenterNames, globalVariables);

                        string vmwhp_user = hostPicker.User;
                        List<string> matchingVmwhp_userName = GlobalVariablesMatches(vmwhp_user);
                        await PushVariables(matchingVmwhp_userName, globalVariables);

                        string passHostPicker = Decrypt.WithAES(hostPicker.Pass, Globals.GetString(Globals.lsb));
                        List<string> matchingVmwhp_passNames = GlobalVariablesMatches(passHostPicker);
                        await PushVariables(matchingVmwhp_passNames, globalVariables);

                        List<string> matchingVmwhp_serverNames = GlobalVariablesMatches(hostPicker.Server);
                        await PushVariables(matchingVmwhp_serverNames, globalVariables);
                    }
                    //Fetch WMI
                    ICollection<WfParameterWmiDataSource> parameterWmiDataSources = wfParam.WfParameterWmiDataSource;
                    // The WMI machine, query, user and decrypted password are each scanned.
                    foreach (var wmi in parameterWmiDataSources)
                    {
                        string machine = wmi.Machine;
                        List<string> matchingWmiMachineNames = GlobalVariablesMatches(machine);
                        await PushVariables(matchingWmiMachineNames, globalVariables);

                        string query = wmi.Query;
                        List<string> matchingWmiQueryNames = GlobalVariablesMatches(query);
                        await PushVariables(matchingWmiQueryNames, globalVariables);

                        string userWmi = wmi.Username;
                        List<string> matchingWmiUserNames = GlobalVariablesMatches(userWmi);
                        await PushVariables(matchingWmiUserNames, globalVariables);

                        string passWmi = Decrypt.WithAES(wmi.Password, Globals.GetString(Globals.lsb));
                        List<string> matchingPassWmiNames = GlobalVariablesMatches(passWmi);
                        await PushVariables(matchingPassWmiNames, globalVariables);
                    }
                }

                //~~~~~~~~~~~~~~~~ GLOBAL VARIABLES ~~~~~~~~~~~~~~~~\\
                //Push directly the GVs
                List<CVariableDto> globalVariables1 =
                    await GetAllGlobalVariablesForTimestamp(timestampId);

                // Directly mapped variables are added only when no collected variable has the same
                // name. The comparison uses default string equality, so it is case-sensitive:
                // "DbHost" found in a script suppresses a mapped "DbHost" but not a mapped
                // "dbhost".
                foreach (var vGlobalVariable in globalVariables1)
                {
                    // The name list is rebuilt for every mapped variable, so cost grows with
                    // collected × mapped.
                    if (!globalVariables.Where(a => a is CVariableDto).Select(a => ((CVariableDto)a).Name)
                            .Contains(vGlobalVariable.Name))
                        globalVariables.Add(vGlobalVariable);
                }


                // Drops non-CVariableDto entries and returns the scanned variables followed by the
                // newly added mapped ones.
                return globalVariables.Where(a => a is CVariableDto).Cast<CVariableDto>().ToList();
            }
            catch (Exception ex)
            {
                // Logged and rethrown, so a failure in any scan or decryption aborts the whole
                // result.
                await _loggingService.LogException("GetTimestampGlobalVariablesById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the variables tied to a workflow version through three mappings. These are
        /// direct mappings, attribute-to-timestamp mappings, and attribute data-source mappings.
        /// The data-source mappings are filtered where WorkflowId equals timestampId.
        /// </summary>
        private async Task<List<CVariableDto>> GetAllGlobalVariablesForTimestamp(
            int timestampId)
        {
            // Any failure in the three id queries or the final load is logged and rethrown.
            try
            {
                //Fetch only Global Variables mapped to the timestamp once
                List<int> mappedGVS = await _flowsterContext.GvTimestampMapping
                    .Where(gvtm => gvtm.IdWfTimestamp == timestampId)
                    .Select(gvtm => gvtm.IdGlobalVariable).ToListAsync();

                //Fetch all mapped GV that are assigned to attributes
                List<int> mappedAttributesWithGvs = await _flowsterContext.GvAttributeTimestampMapping
                    .Where(gvtm => gvtm.TimestampId == timestampId).Select(x => x.VariableId).ToListAsync();

                //Fetch all the GV from data sources with an attribute
                mappedAttributesWithGvs.AddRange(await _flowsterContext.GvAttributeDatasourceMapping
                    .Where(gvtm => gvtm.WorkflowId == timestampId).Select(x => x.GlobalVariableId).ToListAsync());

                // The variable table is not queried when there are no mapped ids. An id that
                // appears in several mappings still yields the variable row once, because the
                // filter is applied per row. Attributes and group mappings are included for the
                // CVariableDto constructor.
                if (mappedGVS.Any() || mappedAttributesWithGvs.Any())
                {
                    //Cast them to cvariabledto
                    return (await _flowsterContext.GvVariable.
                        Include(gv => gv.GvAttribute).
                        Include(gv => gv.GvGroupMapping).
                        Where(gvtm => mappedGVS.Contains(gvtm.Id) || mappedAttributesWithGvs.Contains(gvtm.Id)).
                        ToListAsync()).Select(x => new CVariableDto(x)).ToList();
                }

                //Otherwise return a new one to not break things
                return new List<CVariableDto>();
            }
            catch (Exception ex)
            {
                // Logged here and again by the calling method when it rethrows.
                await _loggingService.LogException("GetAllGlobalVariablesForTimestamp()", ex);
                throw ex;
            }
        }
    }
}
