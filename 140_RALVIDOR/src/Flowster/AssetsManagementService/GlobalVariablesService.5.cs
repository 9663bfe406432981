/*
 * Rebuilds the links between one global variable, given by name and id, and the workflow
 * parameters through the shared _flowsterContext. It first deletes the variable's datasource,
 * attribute-datasource and timestamp mapping rows and saves. It then loads every workflow
 * parameter and, for each one whose timestamp is not deleted, passes the text fields of its data
 * sources, values and some config entries to AssignGlobalVariable. Stored passwords are decrypted
 * before being passed on, and AssignGlobalVariablesFromSources runs once after the scan. Any
 * exception is logged through _loggingService and rethrown, and a run that completes returns true.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.AssetsManagementService
{
    public partial class GlobalVariablesService : IGlobalVariablesService
    {
        /// <summary>
        /// Compute global variable on all its sources (db/manual)
        /// </summary>
        public async Task<bool> ComputeGlobalVariable(string name, int globalVariableId)
        {
            try
            {
                // The query does not run here: RemoveRange enumerates it and marks each matching
                // row for deletion, and nothing leaves the database until SaveChangesAsync. If
                // variable 7 has three datasource mapping rows, all three are marked.
                var gvmapping = _flowsterContext.GvDatasourceMapping.Where(a => a.GlobalVariableId == globalVariableId);
                _flowsterContext.GvDatasourceMapping.RemoveRange(gvmapping);

                var gvAttributemapping = _flowsterContext.GvAttributeDatasourceMapping.Where(a => a.GlobalVariableId == globalVariableId);
                _flowsterContext.GvAttributeDatasourceMapping.RemoveRange(gvAttributemapping);

                // Timestamp mappings key the variable by IdGlobalVariable rather than
                // GlobalVariableId, but they are filtered by the same id.
                var gvTimestampMapping = _flowsterContext.GvTimestampMapping.Where(a => a.IdGlobalVariable == globalVariableId);

                _flowsterContext.GvTimestampMapping.RemoveRange(gvTimestampMapping);

                // One save commits all three sets of removals before any parameter is read; if it
                // throws, the catch logs and rethrows and no AssignGlobalVariable call is made.
                await _flowsterContext.SaveChangesAsync();

                // Every parameter in the table is loaded, not only those already linked to this
                // variable. AsNoTracking fits because the entities are only read. The Include
                // calls load the child collections that the loops below walk.
                var wfParameters = await _flowsterContext.WfParameter
                    .AsNoTracking()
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
                    .Include(x => x.WfParameterPythonDataSource)
                    .Include(x => x.WfParameterJavaScriptDataSource)
                    .ToListAsync();

                // Each call below passes the parameter's IdWfTimestamp and Id, so every piece of
                // text is sent along with the parameter and timestamp it came from.
                foreach (var wfParam in wfParameters)
                {
                    // Parameters whose timestamp CheckIfTimestampIsDeleted reports as deleted are
                    // skipped whole, and that check runs once per parameter.
                    if (!await CheckIfTimestampIsDeleted(wfParam.IdWfTimestamp))
                    {
                        var paramsSQL = wfParam.WfParameterSqlDataSource;

                        // Each SQL data source row contributes its command and its connection
                        // string; a parameter with no SQL rows makes no calls here.
                        foreach (var paramSQL in paramsSQL)
                        {
                            await AssignGlobalVariable(paramSQL.Command, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(paramSQL.ConnectionString, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsAD = wfParam.WfParameterAdDataSource;
                        foreach (var paramAD in paramsAD)
                        {
                            await AssignGlobalVariable(paramAD.Filter, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(paramAD.Ldap, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(paramAD.LdapDisplayName, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(paramAD.Filter, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsPowershell = wfParam.WfParameterPowershell;
                        foreach (var ps in paramsPowershell)
                        {
                            await AssignGlobalVariable(ps.Script, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            // Passwords are stored encrypted, so the text is decrypted with
                            // Decrypt.WithAES and the key from Globals before being passed on; the
                            // plain password is what AssignGlobalVariable receives.
                            var password = Decrypt.WithAES(ps.Password, Globals.GetString(Globals.lsb));
                            await AssignGlobalVariable(password, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(ps.Servername, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(ps.Username, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsSSH = wfParam.WfParameterSsh;
                        foreach (var pSSH in paramsSSH)
                        {
                            await AssignGlobalVariable(pSSH.Script, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(pSSH.Username, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            var password = Decrypt.WithAES(pSSH.Password, Globals.GetString(Globals.lsb));
                            await AssignGlobalVariable(password, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(pSSH.Machine, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(pSSH.Host, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);

                            // This lookup sits inside the SSH loop, so it runs once per SSH row; a
                            // parameter with no SSH rows never has its GVCertificate entry passed
                            // on.
                            var certificate = wfParam.WfParameterConfig.FirstOrDefault(x => x.Name == "GVCertificate");

                            // Only a certificate entry that exists and whose value is not the
                            // empty string is passed on.
                            if (certificate != null && certificate.Value != "")
                            {
                                GlobalVariablesMatches(certificate.Value);
                                await AssignGlobalVariable(certificate.Value, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            }
                        }

                        // Stored parameter values are passed as they are, one call per value row.
                        var paramsValue = wfParam.WfParameterValue;
                        foreach (var param in paramsValue)
                        {
                            await AssignGlobalVariable(param.Value, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsVMpicker = wfParam.WfParameterVmpickerDataSource;
                        foreach (var vmpicker in paramsVMpicker)
                        {
                            // Full path, user, server and the decrypted password of each VM picker
                            // row are each passed once.
                            await AssignGlobalVariable(vmpicker.FullPath, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(vmpicker.User, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(vmpicker.Server, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            var password = Decrypt.WithAES(vmpicker.Pass, Globals.GetString(Globals.lsb));

                            await AssignGlobalVariable(password, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsVmwareHostPicker = wfParam.WfParameterVmwareHostPickerDataSource;
                        foreach (var hostPicker in paramsVmwareHostPicker)
                        {
                            // Host picker rows pass the datacenter, user, decrypted password and
                            // server.
                            await AssignGlobalVariable(hostPicker.Datacenter, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(hostPicker.User, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            var password = Decrypt.WithAES(hostPicker.Pass, Globals.GetString(Globals.lsb));
                            await AssignGlobalVariable(password, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(hostPicker.Server, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramsWmi = wfParam.WfParameterWmiDataSource;
                        foreach (var wmi in paramsWmi)
                        {
                            // The WMI password is decrypted before the other fields are passed on,
                            // and it is passed last.
                            var password = Decrypt.WithAES(wmi.Password, Globals.GetString(Globals.lsb));
                            await AssignGlobalVariable(wmi.Machine, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(wmi.Query, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(wmi.Username, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            await AssignGlobalVariable(password, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramJavascript = wfParam.WfParameterJavaScriptDataSource;
                        foreach (var js in paramJavascript)
                        {
                            // Script bodies of JavaScript and Python data sources are passed whole
                            // as a single text.
                            await AssignGlobalVariable(js.Code, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        var paramPython = wfParam.WfParameterPythonDataSource;
                        foreach (var python in paramPython)
                        {
                            await AssignGlobalVariable(python.Code, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                        }

                        // The control type picks which single config entry is also passed on. The
                        // branches are else-if, so a parameter has at most one entry passed here,
                        // and FirstOrDefault takes only the first entry with the matching name.
                        // Type 17 uses Message, types 5 and 16 use Script, type 14 uses
                        // DropDownListContent, and any other type passes none.
                        if (wfParam.IdCustomControlType == 17)
                        {
                            var message = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "Message");
                            if (message != null)
                            {
                                await AssignGlobalVariable(message.Value, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            }
                        }
                        else if (wfParam.IdCustomControlType == 5 || wfParam.IdCustomControlType == 16)
                        {
                            var script = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "Script");
                            if (script != null)
                            {
                                await AssignGlobalVariable(script.Value, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            }
                        }
                        else if (wfParam.IdCustomControlType == 14)
                        {
                            var markdown = wfParam.WfParameterConfig.FirstOrDefault(a => a.Name == "DropDownListContent");
                            if (markdown != null)
                            {
                                await AssignGlobalVariable(markdown.Value, name, wfParam.IdWfTimestamp, globalVariableId, wfParam.Id);
                            }
                        }
                    }
                }

                // Runs once, after every parameter has been handled, with the same id and name.
                await AssignGlobalVariablesFromSources(globalVariableId, name);

                // A run that finishes returns true; failures do not return false but leave through
                // the catch below.
                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged under the method's name and then rethrown, so the caller
                // still gets the exception; removals already saved by then stay saved.
                await _loggingService.LogException("ComputeGlobalVariable()", ex);
                throw ex;
            }
        }
    }
}
