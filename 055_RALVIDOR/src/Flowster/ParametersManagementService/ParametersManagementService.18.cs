/*
 * Loads the data source settings stored for a workflow parameter and maps them into transfer
 * objects, one lookup per source kind. It also saves a new display order for parameters, evaluates
 * NCalc expressions, and gathers a parameter's regex and visibility settings. Every method reads
 * or writes through _flowsterContext and wraps its body in the same try/catch, which passes the
 * exception to _loggingService.LogException under a method tag and then throws it again. The
 * mapping methods turn the numeric control type and data source type ids into their enum forms
 * with Enum.Parse, and they also copy the raw ids across.
 */
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.EntityFrameworkCore;
using NCalc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Finds the first PowerShell row whose IdWfParameter equals paramId. If no row matches,
        /// obj is null, so the first member read throws, and the catch logs and rethrows that
        /// error.
        /// </summary>
        public async Task<WfParameterPowershellDto> GetPSDataSource(int paramId)
        {
            try
            {
                var obj = await _flowsterContext.WfParameterPowershell.FirstOrDefaultAsync(a => a.IdWfParameter == paramId);
                // The stored Password is decrypted with Decrypt.WithAES, using the key string from
                // Globals.GetString(Globals.lsb), so callers get it as plain text. The enum fields
                // come from parsing the id's decimal text, so an IdControlType of 3 parses from
                // "3" to the enum value numbered 3.
                return new WfParameterPowershellDto
                {
                    Script = obj.Script,
                    Servername = obj.Servername,
                    Username = obj.Username,
                    Password = Decrypt.WithAES(obj.Password, Globals.GetString(Globals.lsb)),
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType,
                    ID_DataSourceType = obj.IdDataSourceType,
                    ID_WF_Parameter = obj.IdWfParameter
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetPSDataSource()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Reads the VMware host picker row for paramId and copies its columns one to one. Pass is
        /// copied as stored, with no call to Decrypt.WithAES as in the PowerShell lookup.
        /// </summary>
        public async Task<WfParameterVMwareHostPickerDataSourceDto> GetVmwareHostPickerDataSource(int paramId)
        {
            try
            {
                var obj = await _flowsterContext.WfParameterVmwareHostPickerDataSource.FirstOrDefaultAsync(a => a.IdWfParameter == paramId);
                return new WfParameterVMwareHostPickerDataSourceDto
                {
                    IdControlType = obj.IdControlType,
                    IdDataSourceType = obj.IdDataSourceType,
                    IdWfParameter = obj.IdWfParameter,
                    Datacenter = obj.Datacenter,
                    Pass = obj.Pass,
                    Port = obj.Port,
                    Secure = obj.Secure,
                    Server = obj.Server,
                    User = obj.User
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetVmwareHostPickerDataSource()", ex);
                throw ex;
            }
        }


        /// <summary>
        /// Builds the Active Directory source for the first row that matches paramId, setting
        /// properties one at a time rather than with an object initializer.
        /// </summary>
        public async Task<WfParameterADDatasourceDto> GetADDataSource(int paramId)
        {
            try
            {
                var obj = await _flowsterContext.WfParameterAdDataSource.FirstOrDefaultAsync(a => a.IdWfParameter == paramId);

                WfParameterADDatasourceDto entityToSend = new WfParameterADDatasourceDto();
                entityToSend.ADObjectType = obj.AdobjectType;
                entityToSend.Filter = obj.Filter;

                // The ids are turned into text and parsed back, so the enum value has the same
                // number as the stored id.
                CustomControlTypeEnum controlType = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString());

                DataSourceTypeEnum dataSourceType = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString());

                // These two lookups run queries against the lookup tables, but their results are
                // not stored or used in the DTO.
                _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                entityToSend.Custom_Control_Type = controlType;
                entityToSend.DataSource_Type = dataSourceType;

                entityToSend.ID_Control_Type = obj.IdControlType;
                entityToSend.ID_DataSourceType = obj.IdDataSourceType;
                entityToSend.ID_WF_Parameter = obj.IdWfParameter;
                // IsDefault is copied as well, which lets a caller of GetADDataSources pick the
                // default among several rows for one parameter.
                entityToSend.IsDefault = obj.IsDefault;
                entityToSend.LDAP = obj.Ldap;
                entityToSend.LDAP_DisplayName = obj.LdapDisplayName;

                return entityToSend;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetADDataSource()", ex);
                throw ex;
            }

        }

        /// <summary>
        /// Returns every Active Directory row for paramId, not just the first one. If there are
        /// none, it returns an empty list. The only await is in the catch, so the query runs
        /// synchronously.
        /// </summary>
        public async Task<List<WfParameterADDatasourceDto>> GetADDataSources(int paramId)
        {
            try
            {
                // Where builds a query that is deferred, so the database is read when the foreach
                // below enumerates it.
                var obj = _flowsterContext.WfParameterAdDataSource.Where(a => a.IdWfParameter == paramId);

                var list = new List<WfParameterADDatasourceDto>();

                // Each row is mapped the same way as in GetADDataSource, so a change to that
                // mapping should be made in both places.
                foreach (var item in obj)
                {
                    var entityToSend = new WfParameterADDatasourceDto();
                    entityToSend.ADObjectType = item.AdobjectType;
                    entityToSend.Filter = item.Filter;

                    CustomControlTypeEnum controlType = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), item.IdControlType.ToString());

                    DataSourceTypeEnum dataSourceType = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), item.IdDataSourceType.ToString());

                    _flowsterContext.CustomControlType.FirstOrDefault(a => a.Id == (int)controlType);
                    _flowsterContext.DataSourceType.FirstOrDefault(a => a.Id == (int)dataSourceType);

                    entityToSend.Custom_Control_Type = controlType;
                    entityToSend.DataSource_Type = dataSourceType;

                    entityToSend.ID_Control_Type = item.IdControlType;
                    entityToSend.ID_DataSourceType = item.IdDataSourceType;
                    entityToSend.ID_WF_Parameter = item.IdWfParameter;
                    entityToSend.IsDefault = item.IsDefault;
                    entityToSend.LDAP = item.Ldap;
                    entityToSend.LDAP_DisplayName = item.LdapDisplayName;

                    list.Add(entityToSend);
                }
                return list;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetADDataSources()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Reads the SSH row for paramId. Only Password goes through Decrypt.WithAES; Passphrase
        /// and Certificate are copied as stored.
        /// </summary>
        public async Task<WfParameterSSHDto> GetSSHDataSource(int paramId)
        {
            try
            {
                var obj = await _flowsterContext.WfParameterSsh.FirstOrDefaultAsync(a => a.IdWfParameter == paramId);

                // Machine and Host are both filled from obj.Machine, so they always hold the same
                // value.
                return new WfParameterSSHDto
                {
                    Script = obj.Script,
                    Machine = obj.Machine,
                    Host = obj.Machine,
                    Username = obj.Username,
                    Passphrase = obj.Passphrase,
                    Certificate = obj.Certificate,
                    Password = Decrypt.WithAES(obj.Password, Globals.GetString(Globals.lsb)),
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType,
                    ID_DataSourceType = obj.IdDataSourceType,
                    ID_WF_Parameter = obj.IdWfParameter
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetSSHDataSource()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// The WMI table is filtered on IdWorkflowParameter, not IdWfParameter, and the DTO gets
        /// its id in ID_WorkflowParameter.
        /// </summary>
        public async Task<WfParameterWMIDataSourceDto> GetWMIDataSource(int paramId)
        {

            try
            {
                var obj = await _flowsterContext.WfParameterWmiDataSource.FirstOrDefaultAsync(a => a.IdWorkflowParameter == paramId);

                return new WfParameterWMIDataSourceDto
                {
                    Query = obj.Query,
                    Machine = obj.Machine,
                    Username = obj.Username,
                    Password = Decrypt.WithAES(obj.Password, Globals.GetString(Globals.lsb)),
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType,
                    ID_DataSourceType = obj.IdDataSourceType,
                    ID_WorkflowParameter = obj.IdWorkflowParameter
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetWMIDataSource()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps the JavaScript source. The stored Code column becomes the DTO's Script property.
        /// </summary>
        public async Task<WfParameterJavaScriptDataSourceDto> GetJavaScriptDataSource(int paramId)
        {

            try
            {
                var obj = await _flowsterContext.WfParameterJavaScriptDataSource.FirstOrDefaultAsync(a => a.IdWorkflowParameter == paramId);

                // IdControlType can be null here, and ?? 0 stores a null as 0 in the numeric
                // field.
                return new WfParameterJavaScriptDataSourceDto
                {
                    Script = obj.Code,
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType ?? 0,
                    ID_DataSourceType = obj.IdDataSourceType,
                    ID_WorkflowParameter = obj.IdWorkflowParameter
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetJavaScriptDataSource()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Matches GetJavaScriptDataSource line for line but reads the Python table, so Code maps
        /// to Script and a null control type id becomes 0.
        /// </summary>
        public async Task<WfParameterPythonDataSourceDto> GetPythonDataSource(int paramId)
        {
            try
            {
                var obj = await _flowsterContext.WfParameterPythonDataSource.FirstOrDefaultAsync(a => a.IdWorkflowParameter == paramId);

                return new WfParameterPythonDataSourceDto
                {
                    Script = obj.Code,
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType ?? 0,
                    ID_DataSourceType = obj.IdDataSourceType,
                    ID_WorkflowParameter = obj.IdWorkflowParameter
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetPythonDataSource()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Each pair holds a parameter id in Key and its new order position in Value. For example,
        /// [(12, 0), (15, 1)] gives parameter 12 position 0 and parameter 15 position 1.
        /// </summary>
        public async Task<bool> UpdateParametersOrderIndex(List<KeyValuePair<int, int>> parameters)
        {
            try
            {
                foreach (var parameter in parameters)
                {
                    // There is one query per pair. The entity that comes back is tracked by the
                    // context, so changing OrderIndex marks it for update.
                    var obj =
                        await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Id == parameter.Key);

                    // An id with no matching row is skipped without any error. If the same Key
                    // appears twice, the later pair's Value wins, because both pairs change the
                    // same tracked entity.
                    if (obj != null)
                    {
                        obj.OrderIndex = parameter.Value;
                    }

                }

                // All changes are saved in one SaveChangesAsync call. The method returns true only
                // if at least one row was written, so an empty list, unknown ids, or order values
                // that are already stored all give false.
                return (await _flowsterContext.SaveChangesAsync() > 0);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.UpdateParametersOrderIndex(parameters)", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Maps the VM picker row for paramId, including folder, template and recursion settings.
        /// IdDataSourceType and ID_DataSourceType both receive the same stored id.
        /// </summary>
        public async Task<WfParameterVMPickerDataSourceDto> GetVMDataSource(int paramId)
        {
            try
            {
                var obj =
                        await _flowsterContext.WfParameterVmpickerDataSource.FirstOrDefaultAsync(a => a.IdWfParameter == paramId);

                return new WfParameterVMPickerDataSourceDto
                {
                    Attributes = obj.Attributes,
                    FolderID = obj.FolderId,
                    FullPath = obj.FullPath,
                    Custom_Control_Type = (CustomControlTypeEnum)Enum.Parse(typeof(CustomControlTypeEnum), obj.IdControlType.ToString()),
                    DataSource_Type = (DataSourceTypeEnum)Enum.Parse(typeof(DataSourceTypeEnum), obj.IdDataSourceType.ToString()),
                    ID_Control_Type = obj.IdControlType,
                    ID_DataSourceType = obj.IdDataSourceType,
                    IdDataSourceType = obj.IdDataSourceType,
                    ID_WF_Parameter = obj.IdWfParameter,
                    Pass = obj.Pass,
                    Port = obj.Port,
                    Recursive = obj.Recursive,
                    Secure = obj.Secure,
                    Server = obj.Server,
                    Templates = obj.Templates,
                    User = obj.User
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetVMWareDataSource()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Evaluates an expression string with NCalc and returns the result as text. For example,
        /// "2 + 3 * 4" evaluates to 14 and is returned as "14".
        /// </summary>
        public async Task<string> EvaluateExpression(string expression)
        {
            try
            {
                // FormatLiteral with quote set to false rewrites the text in C# string escape form
                // without surrounding quotes, so a non-printable character such as a newline
                // becomes an escape sequence before NCalc parses the text.
                expression = SymbolDisplay.FormatLiteral(expression, false);
                var exp = new Expression(expression);
                // A syntax error or an unknown identifier makes NCalc throw here, and the catch
                // logs it and rethrows.
                var result = exp.Evaluate();

                return result.ToString();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.EvaluateExpression()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Gathers the regex, its test value, the visibility expression and the custom regex
        /// message for paramId into one view model. Each setting is a separate config row, found by
        /// its Name.
        /// </summary>
        public async Task<VisibilityExpressionVM> GetEvaluateExpression(int paramId)
        {
            try
            {
                // This is still an IQueryable, so each FirstOrDefault below runs its own database
                // query. Include brings along the translations for each row.
                var obj = _flowsterContext
               .WfParameterConfig
               ?.Include(o => o.WfParameterConfigTranslations)
               .Where(a => a.IdWfParameter == paramId);

                // The Name strings must match the stored names exactly. If two rows share a name,
                // the first one returned wins, because no ordering is applied.
                var regex = obj
                   .FirstOrDefault(a => a.Name == "Regex");

                var regexTest = obj
                   .FirstOrDefault(a => a.Name == "Regex Textbox Value");

                var visibility = obj
                    .FirstOrDefault(a => a.Name == "VisibilityExpression");

                var message = obj
                    .FirstOrDefault(a => a.Name == "CustomRegexMessage");

                var entity = new VisibilityExpressionVM();
                entity.Id = paramId;
                // Translations start as an empty list, so callers get an empty collection rather
                // than null when there is no message row.
                entity.WfParameterConfigTranslations = new List<WfParameterConfigTranslation>();

                // A setting with no row leaves its view model property unset instead of failing.
                if (regex != null)
                {
                    entity.RegularExpression = regex.Value;
                }

                if (regexTest != null)
                {
                    entity.TestValue = regexTest.Value;
                }

                if (visibility != null)
                {
                    entity.VisibilityExpression = visibility.Value;
                }

                if (message != null)
                {
                    entity.CustomRegexMessage = message.Value;
                    // Only the CustomRegexMessage row supplies translations. Translations attached
                    // to the other config rows are loaded but not returned.
                    entity.WfParameterConfigTranslations = message.WfParameterConfigTranslations.ToList();
                }

                return entity;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetEvaluateExpression()", ex);
                throw ex;
            }
        }


    }
}
