/*
 * Saves a workflow parameter's settings from an edit view model, through the shared
 * _flowsterContext, either by updating an existing WfParameter or by creating a new one. On
 * update, these rows are deleted and committed first: the parameter's config rows (except a set of
 * kept names, unless the call comes from a profile), its data source rows of the nine kinds
 * handled here, and its value rows. They are then rebuilt from the view model's lists and saved
 * together with the scalar fields. On create, the same child collections are built on a fresh
 * entity, which is added and saved in one go. When no parameterSource was supplied,
 * _globalVariablesService links global variables to the parameter's timestamp after the save, and
 * _loggingService records exceptions.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Returns false only in one early case: no parameterSource, isVirtual false and newParam
        /// false. Otherwise it returns the outcome of the final save. A supplied parameterSource (a
        /// profile clone) is updated in place. isVirtual forces the create path even when a row
        /// with SelectedParameterId exists. newParam lets a found row be updated or a missing one
        /// be created. fromProfile decides which configs are wiped and whether isOptional,
        /// isHidden, translations and Description are applied. newId, when given, receives the
        /// saved parameter's Id.
        /// </summary>
        public async Task<bool> SaveWFParameterConfigs(WorkflowParameterEditVM configVM, WfParameter? parameterSource = null, bool isVirtual = false, bool newParam = false, bool fromProfile = false, bool isOptional = false, bool isHidden = false, AsyncRef<int>? newId = null)
        {
            // Exceptions not handled inside are logged and rethrown by the outer catch. The inner
            // catch around the create path's child rows and the two catches around the
            // global-variable calls are the places where errors are not passed on.
            try
            {
                // selParamId is replaced by parameterSource.Id when a source is given. Child data
                // source rows use this local as their foreign key. Config rows read
                // configVM.SelectedParameterId instead, which is set to the same value in that
                // case.
                int selParamId = configVM.SelectedParameterId;
                // The update path skips config handling when this list is null. The create path
                // iterates it unconditionally.
                List<WfParameterConfigDto> paramConfigs = configVM.Configs;
                // hasDeps decides whether DependsOn and OrderIndex are copied from the view model.
                // It becomes true only for virtual parameters and for a supplied parameterSource.
                bool hasDeps = false;
                // When this ends up true and the call is not fromProfile, the stored DefaultValue
                // is not overwritten.
                bool hasPreselection = false;
                //Don't edit/save without selection
                WfParameter? wfParam = null;
                // The parameter is loaded by Id with its configs and translations included, so the
                // update path can match configs by Name and remove old translations from the
                // loaded collections.
                if (parameterSource == null)
                {
                    wfParam = await _flowsterContext.WfParameter
                    .Include(i => i.WfParameterConfig)
                    .Include(o => o.WfParameterTranslations)
                    .FirstOrDefaultAsync(a => a.Id == selParamId);
                    // A virtual parameter always takes the create path: the loaded entity is
                    // discarded and configVM.IsVirtual is forced on, so the create path stores
                    // IsVirtual as true.
                    if (isVirtual)
                    {
                        // parameter can be virtual parameter
                        configVM.IsVirtual = true;
                        // Virtual parameters keep DependsOn and OrderIndex from the view model.
                        hasDeps = true;
                        wfParam = null;
                    }
                    else if (!newParam)
                    {
                        // Example: with parameterSource null, isVirtual false and newParam false,
                        // the method returns false here without writing anything, even if a row
                        // with selParamId was found. With newParam true, a found row goes to the
                        // update path and a missing one (wfParam null) goes to the create path.
                        return false;
                    }
                }
                else
                {
                    //from profile clone
                    wfParam = parameterSource;
                    // The clone's own Id overrides SelectedParameterId. configVM is updated as
                    // well, so config rows written from configVM.SelectedParameterId get the same
                    // Id as the data source rows keyed by selParamId, and configVM carries the
                    // clone's timestamp.
                    selParamId = parameterSource.Id;
                    configVM.SelectedParameterId = selParamId;
                    configVM.IdWfTimestamp = parameterSource.IdWfTimestamp;
                    // A supplied source always reaches the update path below, with DependsOn and
                    // OrderIndex taken from the view model.
                    hasDeps = true;
                }
                int result;
                // Update path. It is reached with a supplied parameterSource, or with newParam
                // true when a row with selParamId exists.
                if (wfParam != null)
                {
                    //update
                    hasPreselection = wfParam.WfParameterConfig.Any(a => a.Name == "HasPreselection" && a.Value?.ToLower() == "true");
                    if (!hasPreselection || fromProfile)
                    {
                        // The same condition guards the DefaultValue assignment near the end of
                        // this branch, which replaces the value set here.
                        wfParam.DefaultValue = configVM.DefaultValue ?? "";
                    }
                    IQueryable<WfParameterConfig>? toBeRemoved;
                    //Delete
                    if (fromProfile)
                    {
                        // fromProfile deletes every config row of the parameter, including the
                        // names the other branch keeps.
                        toBeRemoved = _flowsterContext.WfParameterConfig?.Where(a => a.IdWfParameter == selParamId);
                    }
                    else
                    {
                        // Ordinary edits delete all config rows except those whose Name is in this
                        // list. Kept rows are updated in place below if the incoming Configs carry
                        // the same Name. Otherwise they keep their stored Value.
                        toBeRemoved = _flowsterContext.WfParameterConfig?.Where(a => a.IdWfParameter == selParamId && a.Name != "Regex" && a.Name != "Regex Textbox Value" && a.Name != "VisibilityExpression" && a.Name != "CustomRegexMessage" && a.Name != "HasPreselection" && a.Name != "PSUser" && a.Name != "PSPass" && a.Name != "PSMachine" && a.Name != "PSText" && a.Name != "DBCon" && a.Name != "DBCommand" && a.Name != "PADLdap" && a.Name != "PADAttribute" && a.Name != "PADFilter" && a.Name != "PWMIQ" && a.Name != "PWMIU" && a.Name != "PWMIP" && a.Name != "PWMIM" && a.Name != "PSSHH" && a.Name != "PSSHU" && a.Name != "PSSHP" && a.Name != "PSSHS" && a.Name != "PSSHSC" && a.Name != "PWMIQ" && a.Name != "PSJavaScript" && a.Name != "PSPython");
                    }
                    // IsPassword is cleared here and set again below only when configVM.IsPassword
                    // is true, so the net result equals configVM.IsPassword.
                    wfParam.IsPassword = false;
                    // RemoveRange enumerates the query, so each of these lines loads the matching
                    // rows and marks them Deleted. Nothing is written until the SaveChangesAsync
                    // that follows.
                    _flowsterContext.WfParameterConfig.RemoveRange(toBeRemoved);
                    // Data source rows of each kind and the value rows are removed wholesale. The
                    // data source lists are recreated from the view model below, so a kind whose
                    // list is null in configVM ends up with no rows.
                    var authToBeRemoved = _flowsterContext.WfParameterAdDataSource?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterAdDataSource.RemoveRange(authToBeRemoved);
                    var powershellToBeRemoved = _flowsterContext.WfParameterPowershell?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterPowershell.RemoveRange(powershellToBeRemoved);
                    //Delete the rest of types
                    var sqlToBeRemoved = _flowsterContext.WfParameterSqlDataSource?.Where(a => a.IdWorkflowParameter == selParamId);
                    // The SQL, WMI, JavaScript and Python tables key on IdWorkflowParameter, and
                    // the others on IdWfParameter. All are compared against selParamId.
                    _flowsterContext.WfParameterSqlDataSource.RemoveRange(sqlToBeRemoved);
                    var wmiToBeRemoved = _flowsterContext.WfParameterWmiDataSource?.Where(a => a.IdWorkflowParameter == selParamId);
                    _flowsterContext.WfParameterWmiDataSource.RemoveRange(wmiToBeRemoved);
                    var sshToBeRemoved = _flowsterContext.WfParameterSsh?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterSsh.RemoveRange(sshToBeRemoved);
                    var vmToBeRemoved = _flowsterContext.WfParameterVmwareHostPickerDataSource?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterVmwareHostPickerDataSource.RemoveRange(vmToBeRemoved);
                    var vmwareToBeRemoved = _flowsterContext.WfParameterVmpickerDataSource?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterVmpickerDataSource.RemoveRange(vmwareToBeRemoved);
                    var jsToBeRemoved = _flowsterContext.WfParameterJavaScriptDataSource?.Where(a => a.IdWorkflowParameter == selParamId);
                    _flowsterContext.WfParameterJavaScriptDataSource?.RemoveRange(jsToBeRemoved);
                    var pythonToBeRemoved = _flowsterContext.WfParameterPythonDataSource?.Where(a => a.IdWorkflowParameter == selParamId);
                    _flowsterContext.WfParameterPythonDataSource?.RemoveRange(pythonToBeRemoved);
                    var wpvToBeRemoved = _flowsterContext.WfParameterValue?.Where(a => a.IdWfParameter == selParamId);
                    _flowsterContext.WfParameterValue?.RemoveRange(wpvToBeRemoved);

                    // The deletions are written here, in their own save, before any replacement
                    // rows are attached to the parameter.
                    await _flowsterContext.SaveChangesAsync();
                    // newId already receives the Id here, before the second save. It is set again
                    // after that save.
                    if (newId != null && wfParam != null)
                    {
                        newId.Value = wfParam.Id;
                    }
                    //Save Configs
                    if (paramConfigs != null)
                    {
                        // configs is the same collection that new configs are added to, so a later
                        // incoming entry whose Name was already added in this loop updates that
                        // new row. Example: incoming [("Mode","a"),("Mode","b")] with no stored
                        // "Mode" yields one new row with Value "b".
                        var configs = wfParam.WfParameterConfig;
                        foreach (var paramConfig in paramConfigs)
                        {
                            // Only the first config with a matching Name is updated. Names are
                            // compared exactly, with case.
                            var config = configs.FirstOrDefault(x => x.Name == paramConfig.Name);

                            if (config != null)
                            {
                                //update
                                config.IdWfParameter = configVM.SelectedParameterId;
                                config.Value = paramConfig.Value;
                            }
                            else
                            {
                                //create
                                WfParameterConfig wfParameterConfig = new WfParameterConfig();
                                wfParameterConfig.IdWfParameter = configVM.SelectedParameterId;
                                wfParameterConfig.Name = paramConfig.Name;
                                wfParameterConfig.Value = paramConfig.Value;
                                wfParameterConfig.WfParameterConfigTranslations = paramConfig.WfParameterConfigTranslations;
                                wfParam.WfParameterConfig.Add(wfParameterConfig);
                            }
                        }
                    }

                    // Each data source collection is replaced by a new list and refilled from the
                    // view model. A null list leaves the parameter with none of that kind.
                    wfParam.WfParameterAdDataSource = new List<WfParameterAdDataSource>();
                    //Save other types
                    if (configVM.ADDataSource != null)
                    {
                        foreach (WfParameterADDatasourceDto source in configVM.ADDataSource)
                        {
                            var authDs = new WfParameterAdDataSource();
                            authDs.AdobjectType = source.ADObjectType;
                            authDs.Filter = source.Filter;

                            // The DTO's control and data source types are cast to their enums and
                            // then to int to look up the CustomControlType and DataSourceType
                            // rows. FirstOrDefault yields null when no row has that Id. Each
                            // lookup is a separate synchronous query for every DTO.
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            authDs.CustomControlType = ccType;
                            authDs.DataSourceType = dsType;
                            // The Id fields are copied from ID_Control_Type and ID_DataSourceType
                            // independently of the looked-up rows, so the two can disagree if the
                            // DTO's fields do.
                            authDs.IdControlType = source.ID_Control_Type;
                            authDs.IdDataSourceType = source.ID_DataSourceType;
                            // The foreign key comes from selParamId, not from the DTO.
                            authDs.IdWfParameter = selParamId;
                            authDs.IsDefault = source.IsDefault;
                            authDs.Ldap = source.LDAP;
                            authDs.LdapDisplayName = source.LDAP_DisplayName;
                            wfParam.WfParameterAdDataSource.Add(authDs);
                        }
                    }
                    wfParam.WfParameterSqlDataSource = new List<WfParameterSqlDataSource>();
                    //SQL
                    if (configVM.SQLDataSource != null)
                    {
                        // Command and ConnectionString are copied as given, without null defaults.
                        foreach (WfParameterSQLDataSourceDto source in configVM.SQLDataSource)
                        {
                            var sqlDs = new WfParameterSqlDataSource();
                            sqlDs.Command = source.Command;
                            sqlDs.ConnectionString = source.ConnectionString;
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            sqlDs.DataSourceType = dsType;
                            sqlDs.CustomControlType = ccType;
                            sqlDs.IdControlType = source.ID_Control_Type;
                            sqlDs.IdDataSourceType = source.ID_DataSourceType;
                            sqlDs.IdWorkflowParameter = selParamId;
                            wfParam.WfParameterSqlDataSource.Add(sqlDs);
                        }
                    }
                    wfParam.WfParameterPowershell = new List<WfParameterPowershell>();
                    //PS
                    if (configVM.PSDataSource != null)
                    {
                        foreach (WfParameterPowershellDto source in configVM.PSDataSource)
                        {
                            var psDs = new WfParameterPowershell();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            psDs.DataSourceType = dsType;
                            psDs.CustomControlType = ccType;
                            psDs.IdControlType = source.ID_Control_Type;
                            psDs.IdWfParameter = selParamId;
                            // The Password is passed through Helpers.Cryptography.Encrypt.WithAES
                            // together with a value from Globals.GetString before storage, and the
                            // SSH and WMI passwords use the same call. In this branch a null
                            // Password is passed as is, while the create path substitutes an empty
                            // string for PowerShell and SSH.
                            psDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password, Globals.GetString(Globals.lsb));
                            // Null Script, Servername and Username are stored as empty strings.
                            psDs.Script = source.Script ?? "";
                            psDs.Servername = source.Servername ?? "";
                            psDs.Username = source.Username ?? "";
                            wfParam.WfParameterPowershell.Add(psDs);
                        }
                    }
                    //SSH
                    wfParam.WfParameterSsh = new List<WfParameterSsh>();
                    // The Certificate set from the DTO is assigned again below with a null
                    // default, and that later value is the one stored.
                    if (configVM.SSHDataSource != null)
                    {
                        foreach (WfParameterSSHDto source in configVM.SSHDataSource)
                        {
                            var sshDs = new WfParameterSsh();
                            sshDs.Certificate = source.Certificate;
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            sshDs.DataSourceType = dsType;
                            sshDs.CustomControlType = ccType;
                            sshDs.Host = source.Host;
                            sshDs.IdControlType = source.ID_Control_Type;
                            sshDs.IdDataSourceType = source.ID_DataSourceType;
                            sshDs.IdWfParameter = selParamId;
                            sshDs.Machine = source.Machine ?? "";
                            sshDs.Passphrase = source.Passphrase ?? "";
                            sshDs.Certificate = source.Certificate ?? "";
                            sshDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password, Globals.GetString(Globals.lsb));
                            // A missing Port is stored as 0.
                            sshDs.Port = source.Port ?? 0;
                            sshDs.Script = source.Script ?? "";
                            sshDs.UserCert = source.UserCert ?? "";
                            sshDs.Username = source.Username ?? "";
                            wfParam.WfParameterSsh.Add(sshDs);
                        }
                    }
                    wfParam.WfParameterVmpickerDataSource = new List<WfParameterVmpickerDataSource>();
                    //VMPicker
                    if (configVM.VMPickerDataSource != null)
                    {
                        // Nullable options default to "" for Pass, Server and User, to 0 for Port
                        // and to false for Secure and Templates. Attributes, FolderID, FullPath
                        // and Recursive are copied as given.
                        foreach (WfParameterVMPickerDataSourceDto source in configVM.VMPickerDataSource)
                        {
                            var vmPickerDs = new WfParameterVmpickerDataSource();
                            vmPickerDs.Attributes = source.Attributes;
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            vmPickerDs.DataSourceType = dsType;
                            vmPickerDs.CustomControlType = ccType;
                            vmPickerDs.FolderId = source.FolderID;
                            vmPickerDs.FullPath = source.FullPath;
                            vmPickerDs.IdControlType = source.ID_Control_Type;
                            vmPickerDs.IdDataSourceType = vmPickerDs.IdDataSourceType;
                            // Rows are tied to selParamId, whereas the create path takes the
                            // parameter Id from the DTO.
                            vmPickerDs.IdWfParameter = selParamId;
                            vmPickerDs.Pass = source.Pass ?? "";
                            vmPickerDs.Port = source.Port ?? 0;
                            vmPickerDs.Recursive = source.Recursive;
                            vmPickerDs.Secure = source.Secure ?? false;
                            vmPickerDs.Server = source.Server ?? "";
                            vmPickerDs.Templates = source.Templates ?? false;
                            vmPickerDs.User = source.User ?? "";
                            wfParam.WfParameterVmpickerDataSource.Add(vmPickerDs);
                        }
                    }
                    wfParam.WfParameterVmwareHostPickerDataSource = new List<WfParameterVmwareHostPickerDataSource>();
                    if (configVM.VMwareHostPickerDataSource != null)
                    {
                        foreach (WfParameterVMwareHostPickerDataSourceDto source in configVM.VMwareHostPickerDataSource)
                        {
                            var vmPickerDs = new WfParameterVmwareHostPickerDataSource();
                            // The host picker ignores any type fields on the DTO. Both navigations
                            // and both Ids are fixed to VMwareHostPicker.
                            var controlType = CustomControlTypeEnum.VMwareHostPicker;
                            var dataSourceType = DataSourceTypeEnum.VMwareHostPicker;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            vmPickerDs.CustomControlType = ccType;
                            vmPickerDs.DataSourceType = dsType;
                            vmPickerDs.Datacenter = source.Datacenter;
                            vmPickerDs.IdControlType = (int)CustomControlTypeEnum.VMwareHostPicker;
                            vmPickerDs.IdDataSourceType = (int)DataSourceTypeEnum.VMwareHostPicker;
                            vmPickerDs.IdWfParameter = selParamId;
                            // Null Pass, User and Server become empty strings, a missing Port
                            // becomes 0 and a missing Secure becomes false.
                            vmPickerDs.Pass = source.Pass ?? "";
                            vmPickerDs.Port = source.Port ?? 0;
                            vmPickerDs.Secure = source.Secure ?? false;
                            vmPickerDs.User = source.User ?? "";
                            vmPickerDs.Server = source.Server ?? "";
                            wfParam.WfParameterVmwareHostPickerDataSource.Add(vmPickerDs);
                        }
                    }
                    wfParam.WfParameterWmiDataSource = new List<WfParameterWmiDataSource>();

                    //WMI
                    if (configVM.WMIDataSource != null)
                    {
                        foreach (WfParameterWMIDataSourceDto source in configVM.WMIDataSource)
                        {
                            // WMI rows default Machine, Query and Username to empty strings and
                            // send the Password through the same Encrypt.WithAES call as
                            // PowerShell.
                            var wmiDs = new WfParameterWmiDataSource();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            wmiDs.CustomControlType = ccType;
                            wmiDs.DataSourceType = dsType;
                            wmiDs.IdControlType = source.ID_Control_Type;
                            wmiDs.IdDataSourceType = source.ID_DataSourceType;
                            wmiDs.IdWorkflowParameter = selParamId;
                            wmiDs.Machine = source.Machine ?? "";
                            wmiDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password, Globals.GetString(Globals.lsb));
                            wmiDs.Query = source.Query ?? "";
                            wmiDs.Username = source.Username ?? "";
                            wfParam.WfParameterWmiDataSource.Add(wmiDs);
                        }
                    }
                    //JavaScript
                    wfParam.WfParameterJavaScriptDataSource = new List<WfParameterJavaScriptDataSource>();
                    if (configVM.JavaScriptDataSource != null)
                    {
                        // The DTO's Script is stored in the entity's Code field. Python rows below
                        // do the same.
                        foreach (WfParameterJavaScriptDataSourceDto source in configVM.JavaScriptDataSource)
                        {
                            var jsDs = new WfParameterJavaScriptDataSource();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            jsDs.CustomControlType = ccType;
                            jsDs.DataSourceType = dsType;
                            jsDs.IdControlType = source.ID_Control_Type;
                            jsDs.IdDataSourceType = source.ID_DataSourceType;
                            jsDs.IdWorkflowParameter = selParamId;
                            jsDs.Code = source.Script;
                            wfParam.WfParameterJavaScriptDataSource.Add(jsDs);
                        }
                    }
                    //Python
                    wfParam.WfParameterPythonDataSource = new List<WfParameterPythonDataSource>();
                    if (configVM.PythonDataSource != null)
                    {
                        foreach (WfParameterPythonDataSourceDto source in configVM.PythonDataSource)
                        {
                            var pythonDs = new WfParameterPythonDataSource();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            pythonDs.CustomControlType = ccType;
                            pythonDs.DataSourceType = dsType;
                            pythonDs.IdControlType = source.ID_Control_Type;
                            pythonDs.IdDataSourceType = source.ID_DataSourceType;
                            pythonDs.IdWorkflowParameter = selParamId;
                            pythonDs.Code = source.Script;
                            wfParam.WfParameterPythonDataSource.Add(pythonDs);
                        }
                    }

                    //Values
                    wfParam.WfParameterTestValue = new List<WfParameterTestValue>();
                    if (configVM.TestValues != null)
                    {
                        foreach (var source in configVM.TestValues)
                        {
                            var tvs = new WfParameterTestValue();
                            tvs.IdDependency = source.IdDependency;
                            tvs.IdWf = source.IdWf;
                            tvs.TestValue = source.TestValue;
                            wfParam.WfParameterTestValue.Add(tvs);
                        }
                    }
                    // Value rows were deleted above whatever this list holds. The collection is
                    // replaced only when the view model sends a list.
                    if (configVM.Values != null)
                    {
                        wfParam.WfParameterValue = new List<WfParameterValue>();
                        foreach (var source in configVM.Values)
                        {
                            var wpv = new WfParameterValue();
                            wpv.DisplayValue = source.DisplayValue;
                            wpv.Value = source.Value;
                            // Each value row takes IdWfParameter from its DTO, not from
                            // selParamId.
                            wpv.IdWfParameter = source.IdWfParameter;
                            wfParam.WfParameterValue.Add(wpv);

                            // SaveChangesAsync runs once per value, inside the loop. The first
                            // pass writes everything pending on the context so far, including the
                            // rebuilt configs and data source rows.
                            await _flowsterContext.SaveChangesAsync();
                        }
                    }

                    //Save WfParameters
                    wfParam.Adfilter = configVM.Adfilter;
                    wfParam.Adusprop = configVM.Adusprop;
                    wfParam.DataSourceType = configVM.DataSourceType;
                    if (!hasPreselection || fromProfile)
                    {
                        // This replaces the DefaultValue set near the top of this branch under the
                        // same condition. Here a null view-model value is stored as null.
                        wfParam.DefaultValue = configVM.DefaultValue;
                    }
                    // For an update of a row found by Id (newParam true), hasDeps is false, so
                    // DependsOn and OrderIndex keep their stored values.
                    if (hasDeps)
                    {
                        wfParam.DependsOn = configVM.DependsOn ?? "";
                        wfParam.OrderIndex = configVM.OrderIndex;
                    }
                    if (fromProfile)
                    {
                        // The isOptional and isHidden arguments are applied only on profile saves.
                        // Other saves leave both flags as stored.
                        wfParam.IsOptional = isOptional;
                        wfParam.IsHidden = isHidden;

                        // On profile saves, the stored translations are deleted and replaced by
                        // the view model's list. Other saves leave translations untouched.
                        if (wfParam.WfParameterTranslations != null && wfParam.WfParameterTranslations.Count() > 0)
                        {
                            _flowsterContext.RemoveRange(wfParam.WfParameterTranslations);
                        }
                        wfParam.WfParameterTranslations = configVM.WfParameterTranslations;
                    }
                    if (fromProfile)
                    {
                        // Description changes only on profile saves, and only when a non-null
                        // value is given.
                        wfParam.Description = configVM.Description ?? wfParam.Description;
                    }
                    // Fields using ?? keep the stored value when the view model sends null.
                    // IdCustomControlType, Today, MaxDateValue and MinDateValue have no such
                    // fallback and are always overwritten.
                    wfParam.DisplayName = configVM.DisplayName ?? wfParam.DisplayName;
                    wfParam.IdCustomControlType = configVM.IdCustomControlType;
                    wfParam.Today = configVM.Today;
                    wfParam.IdWfParameterGroup = configVM.IdWfParameterGroup ?? wfParam.IdWfParameterGroup;
                    wfParam.InputScript = configVM.InputScript ?? wfParam.InputScript;
                    wfParam.InputVariable = configVM.InputVariable ?? wfParam.InputVariable;
                    // This block only turns IsPassword on, since the reset above turns it off.
                    // IsVirtual is only ever turned on in this branch, never off.
                    if (configVM.IsPassword)
                    {
                        wfParam.IsPassword = configVM.IsPassword;
                    }
                    if (configVM.IsVirtual)
                    {
                        wfParam.IsVirtual = configVM.IsVirtual;
                    }
                    wfParam.Ldap = configVM.Ldap ?? wfParam.Ldap;
                    wfParam.MaxDateValue = configVM.MaxDateValue;
                    wfParam.MinDateValue = configVM.MinDateValue;
                    wfParam.OutputScript = configVM.OutputScript ?? wfParam.OutputScript;
                    wfParam.OutputVariable = configVM.OutputVariable ?? wfParam.OutputVariable;
                    // Save changes to DB
                    result = await _flowsterContext.SaveChangesAsync();
                    // The Id is handed to the caller again after the final save.
                    if (newId != null && wfParam != null)
                    {
                        newId.Value = wfParam.Id;
                    }
                    // Global variables are assigned only when no parameterSource was supplied. Any
                    // failure there is ignored, so it does not change the returned result.
                    if (parameterSource == null)
                    {
                        try
                        {
                            await _globalVariablesService.AssignGVsFromDataSourceToTimestamp(wfParam.IdWfTimestamp, wfParam.Id);
                        }
                        catch
                        {
                            //Ignore
                        }
                    }
                    // SaveChangesAsync returns the number of state entries written, which is never
                    // negative, so reaching this line returns true.
                    return result >= 0;
                }
                // Create path. It is reached for virtual parameters and for newParam when no row
                // matched selParamId. A supplied parameterSource never gets here.
                wfParam = new WfParameter();
                //Create
                try
                {
                    // A null Name or Value becomes an empty string. IdWfParameter is set from
                    // SelectedParameterId, the Id that was searched for. A null Configs list
                    // throws here and lands in the catch below.
                    foreach (var paramConfig in paramConfigs)
                    {
                        WfParameterConfig wfParameterConfig = new WfParameterConfig();
                        wfParameterConfig.IdWfParameter = configVM.SelectedParameterId;
                        wfParameterConfig.Name = paramConfig.Name ?? string.Empty;
                        wfParameterConfig.Value = paramConfig.Value ?? string.Empty;
                        wfParameterConfig.WfParameterConfigTranslations = paramConfig.WfParameterConfigTranslations;
                        wfParam.WfParameterConfig.Add(wfParameterConfig);
                    }
                    // AD rows are built only when the list has entries. Calling Count on a null
                    // list throws into the catch below.
                    if (configVM.ADDataSource.Count > 0)
                    {
                        wfParam.WfParameterAdDataSource = new List<WfParameterAdDataSource>();

                        //Save other types
                        foreach (WfParameterADDatasourceDto source in configVM.ADDataSource)
                        {
                            var authDs = new WfParameterAdDataSource();
                            authDs.AdobjectType = source.ADObjectType;

                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                            authDs.CustomControlType = ccType;
                            authDs.DataSourceType = dsType;
                            authDs.IdControlType = source.ID_Control_Type;
                            authDs.IdDataSourceType = source.ID_DataSourceType;
                            authDs.IdWfParameter = selParamId;
                            authDs.IsDefault = source.IsDefault;
                            authDs.Ldap = source.LDAP;
                            authDs.LdapDisplayName = source.LDAP_DisplayName;
                            wfParam.WfParameterAdDataSource.Add(authDs);
                        }

                    }
                    // SQL, PowerShell, SSH, VM picker, host picker, WMI and TestValues lists are
                    // enumerated here without null checks, while JavaScript, Python and Values are
                    // checked. An exception from any of them goes to the catch below.
                    wfParam.WfParameterSqlDataSource = new List<WfParameterSqlDataSource>();

                    //SQL
                    foreach (WfParameterSQLDataSourceDto source in configVM.SQLDataSource)
                    {
                        var sqlDs = new WfParameterSqlDataSource();
                        sqlDs.Command = source.Command;
                        sqlDs.ConnectionString = source.ConnectionString;
                        var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                        var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                        var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                        sqlDs.CustomControlType = ccType;
                        sqlDs.DataSourceType = dsType;
                        sqlDs.IdControlType = source.ID_Control_Type;
                        sqlDs.IdDataSourceType = source.ID_DataSourceType;
                        sqlDs.IdWorkflowParameter = selParamId;
                        wfParam.WfParameterSqlDataSource.Add(sqlDs);
                    }
                    //PS
                    wfParam.WfParameterPowershell = new List<WfParameterPowershell>();
                    foreach (WfParameterPowershellDto source in configVM.PSDataSource)
                    {
                        var psDs = new WfParameterPowershell();
                        var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                        var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                        var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                        psDs.CustomControlType = ccType;
                        psDs.DataSourceType = dsType;
                        psDs.IdControlType = source.ID_Control_Type;
                        psDs.IdWfParameter = selParamId;
                        // A null Password becomes "" before being passed to Encrypt.WithAES. SSH
                        // does the same below.
                        psDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password ?? "", Globals.GetString(Globals.lsb));
                        psDs.Script = source.Script ?? "";
                        psDs.Servername = source.Servername ?? "";
                        psDs.Username = source.Username ?? "";
                        wfParam.WfParameterPowershell.Add(psDs);
                    }
                    //SSH
                    wfParam.WfParameterSsh = new List<WfParameterSsh>();
                    foreach (WfParameterSSHDto source in configVM.SSHDataSource)
                    {
                        var sshDs = new WfParameterSsh();
                        sshDs.Certificate = source.Certificate ?? "";
                        var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                        var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                        var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                        sshDs.CustomControlType = ccType;
                        sshDs.DataSourceType = dsType;
                        // Null Host, Machine, Passphrase, Script, UserCert and Username become
                        // empty strings, and a missing Port becomes 0.
                        sshDs.Host = source.Host ?? "";
                        sshDs.IdControlType = source.ID_Control_Type;
                        sshDs.IdDataSourceType = source.ID_DataSourceType;
                        sshDs.IdWfParameter = selParamId;
                        sshDs.Machine = source.Machine ?? "";
                        sshDs.Passphrase = source.Passphrase ?? "";
                        sshDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password ?? "", Globals.GetString(Globals.lsb));
                        sshDs.Port = source.Port ?? 0;
                        sshDs.Script = source.Script ?? "";
                        sshDs.UserCert = source.UserCert ?? "";
                        sshDs.Username = source.Username ?? "";
                        wfParam.WfParameterSsh.Add(sshDs);
                    }
                    wfParam.WfParameterVmpickerDataSource = new List<WfParameterVmpickerDataSource>();
                    //VMPicker
                    foreach (WfParameterVMPickerDataSourceDto source in configVM.VMPickerDataSource)
                    {
                        // VM picker rows in this branch set no type navigations, take
                        // IdWfParameter from the DTO's ID_WF_Parameter and copy Pass, Port,
                        // Secure, Server, Templates and User without defaults.
                        var vmPickerDs = new WfParameterVmpickerDataSource();
                        vmPickerDs.Attributes = source.Attributes;
                        var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                        // The cast values are written back onto the DTO. The entity built here
                        // does not use them.
                        source.Custom_Control_Type = (CustomControlTypeEnum)(controlType);
                        source.DataSource_Type = (DataSourceTypeEnum)dataSourceType;

                        vmPickerDs.FolderId = source.FolderID;
                        vmPickerDs.FullPath = source.FullPath;
                        vmPickerDs.IdControlType = source.ID_Control_Type;
                        vmPickerDs.IdDataSourceType = source.ID_DataSourceType;
                        vmPickerDs.IdWfParameter = source.ID_WF_Parameter;
                        vmPickerDs.Pass = source.Pass;
                        vmPickerDs.Port = source.Port;
                        vmPickerDs.Recursive = source.Recursive;
                        vmPickerDs.Secure = source.Secure;
                        vmPickerDs.Server = source.Server;
                        vmPickerDs.Templates = source.Templates;
                        vmPickerDs.User = source.User;
                        wfParam.WfParameterVmpickerDataSource.Add(vmPickerDs);
                    }
                    wfParam.WfParameterVmwareHostPickerDataSource = new List<WfParameterVmwareHostPickerDataSource>();

                    foreach (WfParameterVMwareHostPickerDataSourceDto source in configVM.VMwareHostPickerDataSource)
                    {
                        // Host picker rows get the VMwareHostPicker Ids only. No type navigations
                        // are set, and connection fields are copied without defaults.
                        var vmPickerDs = new WfParameterVmwareHostPickerDataSource();
                        var controlType = (CustomControlTypeEnum)(source.CustomControlType);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSourceType;

                        source.CustomControlType = (CustomControlTypeEnum)(controlType);
                        source.DataSourceType = (DataSourceTypeEnum)dataSourceType;

                        vmPickerDs.Datacenter = source.Datacenter;
                        vmPickerDs.IdControlType = (int)CustomControlTypeEnum.VMwareHostPicker;
                        vmPickerDs.IdDataSourceType = (int)DataSourceTypeEnum.VMwareHostPicker;
                        vmPickerDs.IdWfParameter = selParamId;
                        vmPickerDs.Pass = source.Pass;
                        vmPickerDs.Port = source.Port;
                        vmPickerDs.Secure = source.Secure;
                        vmPickerDs.User = source.User;
                        vmPickerDs.Server = source.Server;
                        wfParam.WfParameterVmwareHostPickerDataSource.Add(vmPickerDs);
                    }
                    wfParam.WfParameterWmiDataSource = new List<WfParameterWmiDataSource>();
                    //WMI
                    foreach (WfParameterWMIDataSourceDto source in configVM.WMIDataSource)
                    {
                        // WMI rows copy Machine, Query and Username without defaults, unlike in
                        // the update path.
                        var wmiDs = new WfParameterWmiDataSource();
                        var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                        var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;

                        var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                        var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                        wmiDs.CustomControlType = ccType;
                        wmiDs.DataSourceType = dsType;
                        wmiDs.IdControlType = source.ID_Control_Type;
                        wmiDs.IdDataSourceType = source.ID_DataSourceType;
                        wmiDs.IdWorkflowParameter = selParamId;
                        wmiDs.Machine = source.Machine;
                        wmiDs.Password = Helpers.Cryptography.Encrypt.WithAES(source.Password, Globals.GetString(Globals.lsb));
                        wmiDs.Query = source.Query;
                        wmiDs.Username = source.Username;
                        wfParam.WfParameterWmiDataSource.Add(wmiDs);
                    }
                    //JavaScript
                    wfParam.WfParameterJavaScriptDataSource = new List<WfParameterJavaScriptDataSource>();
                    if (configVM.JavaScriptDataSource != null)
                    {
                        // JavaScript and Python rows are built the same way as in the update path,
                        // with Script stored in Code.
                        foreach (WfParameterJavaScriptDataSourceDto source in configVM.JavaScriptDataSource)
                        {
                            var jsDs = new WfParameterJavaScriptDataSource();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;
                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);
                            jsDs.CustomControlType = ccType;
                            jsDs.DataSourceType = dsType;
                            jsDs.IdControlType = source.ID_Control_Type;
                            jsDs.IdDataSourceType = source.ID_DataSourceType;
                            jsDs.IdWorkflowParameter = selParamId;
                            jsDs.Code = source.Script;
                            wfParam.WfParameterJavaScriptDataSource.Add(jsDs);
                        }
                    }
                    //Python
                    wfParam.WfParameterPythonDataSource = new List<WfParameterPythonDataSource>();
                    if (configVM.PythonDataSource != null)
                    {
                        foreach (WfParameterPythonDataSourceDto source in configVM.PythonDataSource)
                        {
                            var pythonDs = new WfParameterPythonDataSource();
                            var controlType = (CustomControlTypeEnum)(source.Custom_Control_Type);
                            var dataSourceType = (DataSourceTypeEnum)source.DataSource_Type;
                            var ccType = _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                            var dsType = _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);
                            pythonDs.CustomControlType = ccType;
                            pythonDs.DataSourceType = dsType;
                            pythonDs.IdControlType = source.ID_Control_Type;
                            pythonDs.IdDataSourceType = source.ID_DataSourceType;
                            pythonDs.IdWorkflowParameter = selParamId;
                            pythonDs.Code = source.Script;
                            wfParam.WfParameterPythonDataSource.Add(pythonDs);
                        }
                    }

                    wfParam.WfParameterTestValue = new List<WfParameterTestValue>();
                    // TestValues is enumerated directly, so a null list throws into the catch
                    // below.
                    foreach (var source in configVM.TestValues)
                    {
                        var tvs = new WfParameterTestValue();
                        tvs.IdDependency = source.IdDependency;
                        tvs.IdWf = source.IdWf;
                        tvs.TestValue = source.TestValue;
                        wfParam.WfParameterTestValue.Add(tvs);
                    }
                    if (configVM.Values != null)
                    {
                        // wfParam is not yet added to the context, so the save inside this loop
                        // writes only other pending changes on the context. The value rows
                        // themselves are written with the parameter by the Add and save below.
                        wfParam.WfParameterValue = new List<WfParameterValue>();
                        foreach (var source in configVM.Values)
                        {
                            var wpv = new WfParameterValue();
                            wpv.DisplayValue = source.DisplayValue;
                            wpv.Value = source.Value;
                            wpv.IdWfParameter = source.IdWfParameter;
                            wfParam.WfParameterValue.Add(wpv);

                            await _flowsterContext.SaveChangesAsync();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The inner catch logs and does not rethrow, so the parameter is still added
                    // and saved below with whatever child rows were built before the failure.
                    await _loggingService.LogException("ParametersManagement.SaveWFParameterConfigs()", ex);
                }

                //Save WfParameters

                wfParam.Name = configVM.Name ?? "";
                // Name is set only here on create, so the update path leaves it unchanged.
                wfParam.Adfilter = configVM.Adfilter;
                wfParam.Adusprop = configVM.Adusprop;
                wfParam.DataSourceType = configVM.DataSourceType;
                // Unlike in the update path, hasPreselection here comes from the incoming Configs.
                // A null Configs list throws here, outside the inner try, and reaches the outer
                // catch.
                hasPreselection = configVM.Configs.Any(a => a.Name == "HasPreselection" && a.Value.ToLower() == "true");
                if (!hasPreselection || fromProfile)
                {
                    // DefaultValue is stored as given, including null, unless a preselection is
                    // flagged and the call is not fromProfile.
                    wfParam.DefaultValue = configVM.DefaultValue;
                }
                // DependsOn starts empty and is filled only for virtual parameters, the one create
                // case where hasDeps is true.
                wfParam.DependsOn = "";
                if (hasDeps)
                {
                    wfParam.DependsOn = configVM.DependsOn ?? "";
                    wfParam.OrderIndex = configVM.OrderIndex;
                }
                // On profile saves, the flags come from the arguments and translations from the
                // view model. Otherwise the new entity keeps its defaults for them.
                if (fromProfile)
                {
                    wfParam.IsOptional = isOptional;
                    wfParam.IsHidden = isHidden;
                    wfParam.WfParameterTranslations = configVM.WfParameterTranslations;
                }
                if (fromProfile)
                {
                    wfParam.Description = configVM.Description ?? "";
                }
                // Null DisplayName, InputScript, Type and Name become empty strings. The other
                // fields are copied as they are.
                wfParam.DisplayName = configVM.DisplayName ?? "";
                wfParam.IdCustomControlType = configVM.IdCustomControlType;
                wfParam.IdWfParameterGroup = configVM.IdWfParameterGroup;
                // This timestamp comes from configVM and is passed to the global-variable
                // assignment after the save.
                wfParam.IdWfTimestamp = configVM.IdWfTimestamp;
                wfParam.InputScript = configVM.InputScript ?? "";
                wfParam.InputVariable = configVM.InputVariable;
                wfParam.IsPassword = configVM.IsPassword;
                wfParam.IsVirtual = configVM.IsVirtual;
                wfParam.Ldap = configVM.Ldap;
                wfParam.MaxDateValue = configVM.MaxDateValue;
                wfParam.MinDateValue = configVM.MinDateValue;
                wfParam.OutputScript = configVM.OutputScript;
                wfParam.OutputVariable = configVM.OutputVariable;
                wfParam.Type = configVM.Type ?? "";
                // Adding the root attaches the whole graph of configs, data sources, test values
                // and values, so all of them are inserted by the same save.
                _flowsterContext.WfParameter.Add(wfParam);
                // Save changes to DB
                result = await _flowsterContext.SaveChangesAsync();
                // The Id is read after the save, once EF Core has filled in any store-generated
                // key.
                if (newId != null && wfParam != null)
                {
                    newId.Value = wfParam.Id;
                }
                // parameterSource is always null in this branch, so the assignment always runs
                // here. Its failures are ignored.
                if (parameterSource == null)
                {
                    try
                    {
                        await _globalVariablesService.AssignGVsFromDataSourceToTimestamp(wfParam.IdWfTimestamp, wfParam.Id);
                    }
                    catch
                    {
                        //Ignore
                    }
                }
                // The same reasoning as in the update path applies: a completed save returns a
                // non-negative count, so this returns true.
                return result >= 0;
            }
            catch (Exception ex)
            {
                // The exception is logged under the same label as the inner catch and then
                // rethrown to the caller.
                await _loggingService.LogException("ParametersManagement.SaveWFParameterConfigs()", ex);
                throw ex;
            }
        }
    }
}
