/*
 * Loads a timestamp's workflow parameter definitions and stores the values a workflow is started
 * with, all through the shared _flowsterContext. Output parameters come from reading the
 * timestamp's Source and passing it to the compatibility service. A single parameter is rebuilt
 * field by field from its WfParameter row, plus follow-up queries for dependencies, config, custom
 * values and data source rows. Each method logs any exception through _loggingService under its
 * own tag and then rethrows it, so callers still see the failure.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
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
        /// Returns the output parameters of one timestamp, sorted by OrderIndex so callers get them
        /// in display order.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetOutParametersFromDb(int timestampId)
        {
            List<WorkflowParameterDto> parameterList = new List<WorkflowParameterDto>();
            try
            {
                // Reads only the Source column of the matching timestamp; if no row has this id,
                // FirstOrDefaultAsync yields the default and that value is passed on as is.
                var source = await _flowsterContext
                    .WfTimestamp
                            .Where(x => x.Id == timestampId)
                            .Select(x => x.Source)
                            .FirstOrDefaultAsync();

                // The compatibility service turns the stored source into parameter DTOs, so this
                // method itself never reads WfParameter rows.
                parameterList = await _parametersCompatibilityService.GetWorkflowOutParameters(source);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetOutParametersFromDb()", ex);
                throw ex;
            }
            // OrderBy is stable, so parameters sharing an OrderIndex keep the order the service
            // returned them in.
            return parameterList.OrderBy(x => x.OrderIndex).ToList();
        }

        /// <summary>
        /// Builds one parameter DTO for the given timestamp and parameter id, mapping scalar fields
        /// first and then filling DependsOn, Config, CustomValue and DataSource from further
        /// queries.
        /// </summary>
        public async Task<WorkflowParameterDto> GetWorkflowParametersFromDb(int timestampId, int id)
        {
            WorkflowParameterDto parameter = new WorkflowParameterDto();
            try
            {
                // Matches on both timestamp and id and reads without tracking. If nothing matches,
                // param is null and the first property read below throws, which the catch logs and
                // rethrows.
                var param = await _flowsterContext.WfParameter.AsNoTracking()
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
                    .Include(wp => wp.WfParameterJavaScriptDataSource)
                .Where(wp => wp.IdWfTimestamp == timestampId
                          && wp.Id == id)
                    .FirstOrDefaultAsync();

                // InputVariable and OutputVariable fall back to -1 when the column is null, and
                // the integer control type id is cast straight to CustomControlTypeEnum.
                parameter = new WorkflowParameterDto()
                {
                    Id = param.Id,
                    IdWfTimestamp = param.IdWfTimestamp,
                    ControlTypeID = (CustomControlTypeEnum)param.IdCustomControlType,
                    Name = param.Name,
                    DisplayName = param.DisplayName,
                    DefaultValue = param.DefaultValue,
                    Description = param.Description,
                    Type = param.Type,
                    IsOptional = param.IsOptional,
                    IsPassword = param.IsPassword,
                    IsVirtual = param.IsVirtual,
                    MinDateValue = param.MinDateValue,
                    MaxDateValue = param.MaxDateValue,
                    Today = param.Today,
                    Ldap = param.Ldap,
                    Adusprop = param.Adusprop,
                    Adfilter = param.Adfilter,
                    IdWfParameterGroup = param.IdWfParameterGroup,
                    OutputScript = param.OutputScript,
                    InputScript = param.InputScript,
                    InputVariable = param.InputVariable.GetValueOrDefault(-1),
                    OutputVariable = param.OutputVariable.GetValueOrDefault(-1)
                };

                // DependsOn holds one or more parameter ids separated by ';'. For example "3;5;"
                // splits into "3", "5", "", the Remove drops the empty entry, and ids 3 and 5 are
                // then looked up by name.
                if (param.DependsOn != null && param.DependsOn.Contains(";"))
                {
                    List<string> mutlipleDependsOn = param.DependsOn.Split(';').ToList();
                    // List.Remove deletes only the first empty string, so input such as "3;;5"
                    // still leaves one empty entry, which Convert.ToInt32 rejects.
                    mutlipleDependsOn.Remove("");

                    foreach (string dependency in mutlipleDependsOn)
                    {
                        // Each id is resolved to a parameter name, and a dependency is added only
                        // when a non-empty name comes back, so ids whose names can't be found are
                        // skipped silently.
                        string parameterName = await GetParamNameForID(Convert.ToInt32(dependency));
                        if (!string.IsNullOrEmpty(parameterName))
                        {
                            parameter.DependsOn.Add(Convert.ToInt32(dependency), parameterName);
                        }
                    }
                }
                else
                {
                    // Handles a single id with no separator, such as "7"; a null or empty
                    // DependsOn leaves the dictionary untouched.
                    if (!string.IsNullOrEmpty(param.DependsOn))
                    {
                        string parameterName = await GetParamNameForID(Convert.ToInt32(param.DependsOn));
                        if (!string.IsNullOrEmpty(parameterName))
                        {
                            parameter.DependsOn.Add(Convert.ToInt32(param.DependsOn), parameterName);
                        }
                    }
                }

                parameter.OrderIndex = param.OrderIndex;
                // The stored integer is cast directly to DataSourceTypeEnum; the checks below
                // still compare the raw integer.
                parameter.DataSourceType = (DataSourceTypeEnum)param.DataSourceType;

                // Config rows are fetched in a separate query keyed on the parameter id and copied
                // into DTOs one by one.
                foreach (var config in await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                {
                    parameter.Config.Add(new WfParameterConfigDto()
                    {
                        Id = config.Id,
                        IdWfParameter = config.IdWfParameter,
                        Name = config.Name,
                        Value = config.Value
                    });
                }

                // Custom values are copied the same way, keeping Id, DisplayValue and Value for
                // each row.
                foreach (var value in await _flowsterContext.WfParameterValue.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                {
                    parameter.CustomValue.Add(new WfParameterValueDto()
                    {
                        Id = value.Id,
                        DisplayValue = value.DisplayValue,
                        Value = value.Value,
                        IdWfParameter = value.IdWfParameter
                    });
                }

                // The data source type picks a single table to read: 1 SQL, 2 AD, 3 VM picker, 4
                // PowerShell, 7 WMI, 8 SSH, 9 VMware host picker; any other value leaves
                // DataSource as it was created.
                if (param.DataSourceType == 1)
                {
                    // Entity rows are added without mapping, and the cast works only if DataSource
                    // holds a List<object>, otherwise it throws InvalidCastException.
                    foreach (var data in await _flowsterContext.WfParameterSqlDataSource.Where(p => p.IdWorkflowParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 2)
                {
                    foreach (var data in await _flowsterContext.WfParameterAdDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 4)
                {
                    foreach (var data in await _flowsterContext.WfParameterPowershell.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 3)
                {
                    foreach (var data in await _flowsterContext.WfParameterVmpickerDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 7)
                {
                    // The SQL and WMI tables link back through IdWorkflowParameter, while the
                    // others use IdWfParameter.
                    foreach (var data in await _flowsterContext.WfParameterWmiDataSource.Where(p => p.IdWorkflowParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 8)
                {
                    foreach (var data in await _flowsterContext.WfParameterSsh.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }

                if (param.DataSourceType == 9)
                {
                    foreach (var data in await _flowsterContext.WfParameterVmwareHostPickerDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        ((List<object>)parameter.DataSource).Add(data);
                    }
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.GetWorkflowParametersFromDB()", ex);
                throw ex;
            }

            return parameter;
        }

        /// <summary>
        /// Stores the serialized start parameters of one workflow run under the given guid as a
        /// single ActionParameter row.
        /// </summary>
        public async Task SaveWorkflowStartParameters(WorkflowStartParametersDto wfStartParametersDto, string guid)
        {
            try
            {
                // -1 marks a start with no approval attached; otherwise the approval detail's id
                // is recorded.
                int approvalDetailId = -1;
                if (wfStartParametersDto.ApprovalInfo != null)
                {
                    approvalDetailId = wfStartParametersDto.ApprovalInfo.Id;
                }
                ActionParameter actionParam = new ActionParameter
                {
                    IdApprovalDetail = approvalDetailId,
                    NameValueBinary = wfStartParametersDto.Parameters,
                    Guid = guid
                };
                _flowsterContext.ActionParameter.Add(actionParam);
                // The row is written here; a failure in SaveChangesAsync is logged and rethrown
                // like the rest.
                await _flowsterContext.SaveChangesAsync();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ParametersManagement.SaveWorkflowStartParameters()", ex);
                throw ex;
            }
        }
    }
}
