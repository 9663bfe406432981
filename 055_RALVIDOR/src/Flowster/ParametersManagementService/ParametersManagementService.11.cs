using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Helper;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;


namespace RALVIDOR.Flowster.ParametersManagementService
{
    /// <summary>
    /// The ParametersManagementService that contains methods to access and saves parameters in the database.
    /// </summary>
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Replaces the gv values in data sources.
        /// </summary>
        /// <param name="wfParameterId">The wf parameter identifier.</param>
        /// <param name="oldName">The old name.</param>
        /// <param name="newName">The new name.</param>
        private async Task ReplaceGVValuesInDataSources(int wfParameterId, string oldName, string newName)
        {

            // The data source is chosen by DataSourceType, so at most one of the branches below
            // runs. The control type blocks after them are checked on their own. This method only
            // changes entities loaded through _flowsterContext and never calls SaveChanges itself.
            WorkflowParameterDto wfParam = await GetParameterValues(wfParameterId, false, true);

            // An unknown parameter id leaves everything untouched.
            if (wfParam != null)
            {
                // Each branch loads the single data source row for this parameter with
                // FirstOrDefaultAsync. If no row exists, nothing in that branch changes.
                if (wfParam.DataSourceType == DataSourceTypeEnum.AD)
                {
                    WfParameterAdDataSource ad =
                        await _flowsterContext.WfParameterAdDataSource.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (ad != null)
                    {
                        ad.AdobjectType = ParameterGVReplace.ReplaceGVName(ad.AdobjectType, oldName, newName);
                        ad.Filter = ParameterGVReplace.ReplaceGVName(ad.Filter, oldName, newName);
                        ad.Ldap = ParameterGVReplace.ReplaceGVName(ad.Ldap, oldName, newName);
                        ad.LdapDisplayName = ParameterGVReplace.ReplaceGVName(ad.LdapDisplayName, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.JavaScript)
                {
                    WfParameterJavaScriptDataSource js =
                        await _flowsterContext.WfParameterJavaScriptDataSource.FirstOrDefaultAsync(
                            a => a.IdWorkflowParameter == wfParam.Id);

                    if (js != null)
                    {
                        js.Code = ParameterGVReplace.ReplaceGVName(js.Code, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.None)
                {
                    WfParameter wf =
                        await _flowsterContext.WfParameter.FirstOrDefaultAsync(
                            a => a.Id == wfParam.Id);

                    if (wf != null)
                    {
                        // A null default value is kept as null instead of being passed to the
                        // replacement.
                        wf.DefaultValue = wf.DefaultValue == null ? null : ParameterGVReplace.ReplaceGVName(wf.DefaultValue, oldName, newName);
                    }

                    // Only the first value row found for the parameter is rewritten, and a null
                    // value stays null.
                    WfParameterValue val =
                        await _flowsterContext.WfParameterValue.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (val != null)
                    {
                        val.Value = val.Value == null ? null : ParameterGVReplace.ReplaceGVName(val.Value, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.PS)
                {
                    WfParameterPowershell ps =
                        await _flowsterContext.WfParameterPowershell.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (ps != null)
                    {
                        ps.Script = ParameterGVReplace.ReplaceGVName(ps.Script, oldName, newName);
                        ps.Servername = ParameterGVReplace.ReplaceGVName(ps.Servername, oldName, newName);
                        ps.Username = ParameterGVReplace.ReplaceGVName(ps.Username, oldName, newName);

                        // The stored password is encrypted, so a variable name inside it cannot be
                        // matched until it is decrypted. It is then re-encrypted with the same
                        // key, so the column keeps holding ciphertext in the form the other
                        // password fields use.
                        string decPass = Decrypt.WithAES(ps.Password, Globals.GetString(Globals.lsb));

                        decPass = ParameterGVReplace.ReplaceGVName(decPass, oldName, newName);

                        decPass = Encrypt.WithAES(decPass, Globals.GetString(Globals.lsb));

                        ps.Password = decPass;
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.Python)
                {
                    WfParameterPythonDataSource py =
                        await _flowsterContext.WfParameterPythonDataSource.FirstOrDefaultAsync(
                            a => a.IdWorkflowParameter == wfParam.Id);

                    if (py != null)
                    {
                        py.Code = ParameterGVReplace.ReplaceGVName(py.Code, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    WfParameterSqlDataSource sql =
                        await _flowsterContext.WfParameterSqlDataSource.FirstOrDefaultAsync(
                            a => a.IdWorkflowParameter == wfParam.Id);

                    if (sql != null)
                    {
                        sql.Command = ParameterGVReplace.ReplaceGVName(sql.Command, oldName, newName);
                        sql.ConnectionString = ParameterGVReplace.ReplaceGVName(sql.ConnectionString, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    WfParameterSsh ssh =
                        await _flowsterContext.WfParameterSsh.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (ssh != null)
                    {
                        ssh.Script = ParameterGVReplace.ReplaceGVName(ssh.Script, oldName, newName);
                        ssh.Host = ParameterGVReplace.ReplaceGVName(ssh.Host, oldName, newName);
                        ssh.Passphrase = ParameterGVReplace.ReplaceGVName(ssh.Passphrase, oldName, newName);
                        ssh.Username = ParameterGVReplace.ReplaceGVName(ssh.Username, oldName, newName);
                        ssh.Machine = ParameterGVReplace.ReplaceGVName(ssh.Machine, oldName, newName);

                        // Same decrypt, replace and re-encrypt sequence as the PowerShell
                        // password. The passphrase above is rewritten directly, without
                        // decryption.
                        string decPass = Decrypt.WithAES(ssh.Password, Globals.GetString(Globals.lsb));

                        decPass = ParameterGVReplace.ReplaceGVName(decPass, oldName, newName);

                        decPass = Encrypt.WithAES(decPass, Globals.GetString(Globals.lsb));

                        ssh.Password = decPass;
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    WfParameterWmiDataSource wmi =
                        await _flowsterContext.WfParameterWmiDataSource.FirstOrDefaultAsync(
                            a => a.IdWorkflowParameter == wfParam.Id);

                    if (wmi != null)
                    {
                        wmi.Machine = ParameterGVReplace.ReplaceGVName(wmi.Machine, oldName, newName);
                        wmi.Query = ParameterGVReplace.ReplaceGVName(wmi.Query, oldName, newName);
                        wmi.Username = ParameterGVReplace.ReplaceGVName(wmi.Username, oldName, newName);
                        // Same decrypt, replace and re-encrypt sequence for the WMI password.
                        string decPass = Decrypt.WithAES(wmi.Password, Globals.GetString(Globals.lsb));

                        decPass = ParameterGVReplace.ReplaceGVName(decPass, oldName, newName);

                        decPass = Encrypt.WithAES(decPass, Globals.GetString(Globals.lsb));

                        wmi.Password = decPass;
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                {
                    WfParameterVmwareHostPickerDataSource vmHost =
                        await _flowsterContext.WfParameterVmwareHostPickerDataSource.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (vmHost != null)
                    {
                        vmHost.User = ParameterGVReplace.ReplaceGVName(vmHost.User, oldName, newName);
                        // The host picker keeps its password in Pass. It goes through the same
                        // decrypt, replace and re-encrypt sequence before the server name is
                        // rewritten.
                        string decPass = Decrypt.WithAES(vmHost.Pass, Globals.GetString(Globals.lsb));

                        decPass = ParameterGVReplace.ReplaceGVName(decPass, oldName, newName);

                        decPass = Encrypt.WithAES(decPass, Globals.GetString(Globals.lsb));

                        vmHost.Pass = decPass;
                        vmHost.Server = ParameterGVReplace.ReplaceGVName(vmHost.Server, oldName, newName);
                    }
                }
                else if (wfParam.DataSourceType == DataSourceTypeEnum.VM)
                {
                    WfParameterVmpickerDataSource vm =
                        await _flowsterContext.WfParameterVmpickerDataSource.FirstOrDefaultAsync(
                            a => a.IdWfParameter == wfParam.Id);

                    if (vm != null)
                    {
                        vm.User = ParameterGVReplace.ReplaceGVName(vm.User, oldName, newName);
                        vm.Server = ParameterGVReplace.ReplaceGVName(vm.Server, oldName, newName);
                        // Same decrypt, replace and re-encrypt sequence for the VM picker
                        // password.
                        string decPass = Decrypt.WithAES(vm.Pass, Globals.GetString(Globals.lsb));

                        decPass = ParameterGVReplace.ReplaceGVName(decPass, oldName, newName);

                        decPass = Encrypt.WithAES(decPass, Globals.GetString(Globals.lsb));

                        vm.Pass = decPass;
                    }
                }

                // The message text is rewritten in two places, the in-memory configuration of the
                // loaded parameter and the stored "Message" config row. If that row does not
                // exist, only the in-memory copy changes.
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                if (wfParam.ControlTypeID == CustomControlTypeEnum.Information)
                {
                    string valueToDo = ParameterHelper.GetValueFromConfig(wfParam, "Message", false);

                    valueToDo = ParameterGVReplace.ReplaceGVName(valueToDo, oldName, newName);

                    ParameterHelper.SetValueToConfig(wfParam, "Message", valueToDo, false);

                    WfParameterConfig paramConfig = await _flowsterContext.WfParameterConfig.FirstOrDefaultAsync(a => a.IdWfParameter == wfParam.Id && a.Name == "Message");

                    if (paramConfig != null)
                    {
                        paramConfig.Value = valueToDo;
                    }
                }
#endif

                // Yes/no and script controls share the "Script" config key, so one block serves
                // both. The parameter returned by SetValueToConfig replaces wfParam before the row
                // lookup, which uses wfParam.Id.
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                if (wfParam.ControlTypeID == CustomControlTypeEnum.Yesno || wfParam.ControlTypeID == CustomControlTypeEnum.Script)
                {
                    string valueToDo = ParameterHelper.GetValueFromConfig(wfParam, "Script", false);

                    valueToDo = ParameterGVReplace.ReplaceGVName(valueToDo, oldName, newName);

                    wfParam = ParameterHelper.SetValueToConfig(wfParam, "Script", valueToDo, false);

                    WfParameterConfig paramConfig = await _flowsterContext.WfParameterConfig.FirstOrDefaultAsync(a => a.IdWfParameter == wfParam.Id && a.Name == "Script");

                    if (paramConfig != null)
                    {
                        paramConfig.Value = valueToDo;
                    }
                }
#endif

                // The list content is treated like the message and script blocks: it is read from
                // the configuration, rewritten, written back to it, and then copied into the
                // stored config row if one exists.
                if (wfParam.ControlTypeID == CustomControlTypeEnum.ComboBox)
                {
                    string valueToDo = ParameterHelper.GetValueFromConfig(wfParam, "DropDownListContent", false);

                    valueToDo = ParameterGVReplace.ReplaceGVName(valueToDo, oldName, newName);

                    wfParam = ParameterHelper.SetValueToConfig(wfParam, "DropDownListContent", valueToDo, false);

                    WfParameterConfig paramConfig = await _flowsterContext.WfParameterConfig.FirstOrDefaultAsync(a => a.IdWfParameter == wfParam.Id && a.Name == "DropDownListContent");

                    if (paramConfig != null)
                    {
                        paramConfig.Value = valueToDo;
                    }
                }
            }
        }
    }
}
