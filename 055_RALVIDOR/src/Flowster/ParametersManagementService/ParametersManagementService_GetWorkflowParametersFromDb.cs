/*
 * Reads the workflow parameters stored under one timestamp id from the database context and maps
 * them to WorkflowParameterDto objects in one of three shapes. With skipDataSources it returns
 * parameters with translations and their group. With includeOnlyConfigs it returns translations
 * plus config rows. Otherwise it builds full DTOs with resolved dependencies, config rows, custom
 * values and the data-source rows that match each parameter's type. All reads use AsNoTracking,
 * and any exception is logged through _loggingService and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using Enums = RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// skipDataSources is checked first, so it wins over includeOnlyConfigs. groupId filters
        /// only when it is above zero, so the default -1, 0 or any negative value returns every
        /// group. The full path ignores groupId.
        /// </summary>
        public async Task<List<WorkflowParameterDto>> GetWorkflowParametersFromDb(int timestampId, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false)
        {
            // Only the full path fills this list. The two lighter paths build their own lists and
            // return early.
            List<WorkflowParameterDto> parameterList = new List<WorkflowParameterDto>();

            // Every path runs inside this try, so a query or conversion failure in any shape
            // reaches the same logging catch below.
            try
            {
                //Start: build parameters list
                if (skipDataSources)
                {
                    //We shouldn't load any data source, we just need the basics
                    List<WfParameter> lightweightParams = await _flowsterContext.WfParameter.AsNoTracking()
                        .Include(o => o.WfParameterTranslations).Include(o => o.WfParameterGroup).ThenInclude(o => o.WfParameterGroupTranslations)
                        .Where(a => a.IdWfTimestamp == timestampId && (groupId > 0 ? a.IdWfParameterGroup == groupId : true))
                    .ToListAsync();

                    //Create a stripped down version with client-safe properties
                    List<WorkflowParameterDto> cleanParametersDto = new List<WorkflowParameterDto>();
                    // No OrderBy is applied in this path, so the result comes back in the order
                    // the database returns it, not by OrderIndex.
                    foreach (var param in lightweightParams)
                    {
                        // DependsOn is built by awaiting ConvertToDictionary for each parameter,
                        // one call per row. A null IsHidden becomes false, and null
                        // Input/OutputVariable become -1. A parameter without a group gets an
                        // empty WorkflowParameterGroupDto instead of null.
                        cleanParametersDto.Add(new WorkflowParameterDto()
                        {
                            Id = param.Id,
                            IdWfTimestamp = param.IdWfTimestamp,
                            ControlTypeID = (Enums.CustomControlTypeEnum)param.IdCustomControlType,
                            DataSourceType = (Enums.DataSourceTypeEnum)param.DataSourceType,
                            Name = param.Name,
                            OrderIndex = param.OrderIndex,
                            DisplayName = param.DisplayName,
                            DefaultValue = param.DefaultValue,
                            Description = param.Description,
                            DependsOn = await ConvertToDictionary(param.DependsOn),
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
                            OutputVariable = param.OutputVariable.GetValueOrDefault(-1),
                            IsHidden = param.IsHidden.HasValue ? param.IsHidden.Value : false,
                            WfParameterTranslations = param.WfParameterTranslations.ToList(),
                            ParameterGroup = param.WfParameterGroup == null ? new WorkflowParameterGroupDto() : new WorkflowParameterGroupDto() { Id = param.WfParameterGroup.Id, Name = param.WfParameterGroup.Name, OrderIndex = param.WfParameterGroup.OrderIndex, WfParameterGroupTranslations = param.WfParameterGroup.WfParameterGroupTranslations.ToList() }
                        });
                    }
                    // Returns before reaching the final sort, so the caller gets the unsorted
                    // query order.
                    return cleanParametersDto;
                }
                else
                {
                    // Reached only when skipDataSources is false. When this flag is false as well,
                    // control falls through to the full query after the if/else.
                    if (includeOnlyConfigs)
                    {
                        //some script require only the parameters config
                        List<WfParameter> configParams = await _flowsterContext.WfParameter.AsNoTracking()
                            .Include(o => o.WfParameterTranslations)
                            .Include(wp => wp.WfParameterConfig)
                            .Where(a => a.IdWfTimestamp == timestampId && (groupId > 0 ? a.IdWfParameterGroup == groupId : true))
                        .ToListAsync();

                        // This path's DTOs carry no ParameterGroup, because the group is neither
                        // included in the query nor mapped.
                        List<WorkflowParameterDto> cleanParametersDto = new List<WorkflowParameterDto>();
                        foreach (var param in configParams)
                        {
                            // Same field mapping as the lightweight path minus the group, with
                            // DependsOn again resolved through ConvertToDictionary.
                            WorkflowParameterDto currentParam = new WorkflowParameterDto()
                            {
                                Id = param.Id,
                                IdWfTimestamp = param.IdWfTimestamp,
                                ControlTypeID = (Enums.CustomControlTypeEnum)param.IdCustomControlType,
                                DataSourceType = (Enums.DataSourceTypeEnum)param.DataSourceType,
                                Name = param.Name,
                                OrderIndex = param.OrderIndex,
                                DisplayName = param.DisplayName,
                                DefaultValue = param.DefaultValue,
                                Description = param.Description,
                                DependsOn = await ConvertToDictionary(param.DependsOn),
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
                                OutputVariable = param.OutputVariable.GetValueOrDefault(-1),
                                IsHidden = param.IsHidden.HasValue ? param.IsHidden.Value : false,
                                WfParameterTranslations = param.WfParameterTranslations.ToList()
                            };

                            //config
                            foreach (var conf in await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            {
                                // Config rows come from a separate query per parameter, so N
                                // parameters cost N extra round trips. Each row is copied to a
                                // WfParameterConfigDto with four fields.
                                currentParam.Config.Add(new WfParameterConfigDto()
                                {
                                    Id = conf.Id,
                                    IdWfParameter = conf.IdWfParameter,
                                    Name = conf.Name,
                                    Value = conf.Value
                                });
                            }

                            // DTOs are appended in query order.
                            cleanParametersDto.Add(currentParam);
                        }
                        // As with the lightweight path, this returns without the OrderIndex sort
                        // applied at the end.
                        return cleanParametersDto;
                    }
                }

                // The full path filters only by timestamp and sorts by OrderIndex in the query.
                // The per-type rows attached to each DTO below come from their own queries, one
                // per parameter and table.
                List<WfParameter> listWfParameters = await _flowsterContext.WfParameter
                    .Include(o => o.WfParameterTranslations)
                    .Include(o => o.WfParameterJavaScriptDataSource)
                    .Include(o => o.WfParameterPythonDataSource)
                    .Include(o => o.WfParameterWmiDataSource)
                    .Include(o => o.WfParameterVmwareHostPickerDataSource)
                    .Include(o => o.WfParameterVmpickerDataSource)
                    .Include(o => o.WfParameterValue)
                    .Include(o => o.WfParameterTestValue)
                    .Include(o => o.WfParameterSsh)
                    .Include(o => o.WfParameterSqlDataSource)
                    .Include(o => o.WfParameterPowershell)
                    .Include(o => o.WfParameterGroup)
                    .Include(o => o.WfParameterConfig)
                    .Include(o => o.WfParameterAdDataSource)
                    .AsNoTracking()
                    .Where(wp => wp.IdWfTimestamp == timestampId)
                    .OrderBy(a => a.OrderIndex)
                    .ToListAsync();

                // For each parameter the DTO is built first. DependsOn, OrderIndex,
                // DataSourceType, Config, CustomValue and DataSource are then filled in that
                // order.
                foreach (var param in listWfParameters)
                {
                    // DependsOn, OrderIndex and DataSourceType are left out of this initializer
                    // and set in the steps below.
                    WorkflowParameterDto currentParam = new WorkflowParameterDto()
                    {
                        Id = param.Id,
                        IdWfTimestamp = param.IdWfTimestamp,
                        ControlTypeID = (Enums.CustomControlTypeEnum)param.IdCustomControlType,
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
                        OutputVariable = param.OutputVariable.GetValueOrDefault(-1),
                        IsHidden = param.IsHidden.HasValue ? param.IsHidden.Value : false,
                        WfParameterTranslations = param.WfParameterTranslations.ToList()
                    };

                    //DependsOn values
                    if (param.DependsOn.Contains(";"))
                    {
                        // DependsOn holds semicolon-separated parameter ids. For example, "12;15;"
                        // splits into "12", "15" and "", and the Remove call drops that empty
                        // entry, so only 12 and 15 are looked up.
                        List<string> dependsIDs = param.DependsOn.Split(';').ToList();
                        dependsIDs.Remove("");
                        foreach (string id in dependsIDs)
                        {
                            // Each id is converted with Convert.ToInt32, which throws
                            // FormatException on a non-numeric entry, and that exception reaches
                            // the catch. An id whose name lookup returns null or empty is left out
                            // of DependsOn.
                            string paramName = await GetParamNameForID(Convert.ToInt32(id));
                            if (!String.IsNullOrEmpty(paramName))
                                currentParam.DependsOn.Add(Convert.ToInt32(id), paramName);
                        }
                    }
                    else
                    {
                        // Without a semicolon the whole string is treated as a single id, for
                        // example "7". An empty string adds no dependency.
                        if (!String.IsNullOrEmpty(param.DependsOn))
                        {
                            // The same name lookup and skip-on-empty rule applies as in the
                            // multi-id branch, with the id parsed twice from the same string.
                            string paramName = await GetParamNameForID(Convert.ToInt32(param.DependsOn));
                            if (!String.IsNullOrEmpty(paramName))
                                currentParam.DependsOn.Add(Convert.ToInt32(param.DependsOn), paramName);
                        }
                    }

                    // OrderIndex is copied here so that the final in-memory sort has a key.
                    currentParam.OrderIndex = param.OrderIndex;
                    // The stored int is cast to the enum for the DTO. The data-source checks below
                    // compare the raw int against enum members cast to int.
                    currentParam.DataSourceType = (Enums.DataSourceTypeEnum)param.DataSourceType;

                    //config
                    foreach (var conf in await _flowsterContext.WfParameterConfig.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        // Config rows come from their own per-parameter query, the same as in the
                        // config-only path.
                        currentParam.Config.Add(new WfParameterConfigDto()
                        {
                            Id = conf.Id,
                            IdWfParameter = conf.IdWfParameter,
                            Name = conf.Name,
                            Value = conf.Value
                        });
                    }

                    //custom value
                    foreach (var val in await _flowsterContext.WfParameterValue.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                    {
                        // Each WfParameterValue row becomes a display/value pair in CustomValue,
                        // linked back to this parameter by IdWfParameter.
                        currentParam.CustomValue.Add(new WfParameterValueDto()
                        {
                            Id = val.Id,
                            DisplayValue = val.DisplayValue,
                            Value = val.Value,
                            IdWfParameter = val.IdWfParameter
                        });
                    }

                    //DataSource
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.SQL)
                    {
                        // Only the table matching the parameter's type is queried. The entity rows
                        // themselves are added to DataSource, not copied into DTOs. The SQL and
                        // WMI tables key on IdWorkflowParameter, and the others key on
                        // IdWfParameter.
                        foreach (var ds in await _flowsterContext.WfParameterSqlDataSource.Where(p => p.IdWorkflowParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // When the type is AD, rows are read from WfParameterAdDataSource by
                    // IdWfParameter.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.AD)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterAdDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // When the type is PS, rows are read from WfParameterPowershell.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.PS)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterPowershell.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // When the type is VM, rows are read from WfParameterVmpickerDataSource.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.VM)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterVmpickerDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // The WMI table, like SQL, is filtered on IdWorkflowParameter.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.WMI)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterWmiDataSource.Where(p => p.IdWorkflowParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // When the type is SSH, rows are read from WfParameterSsh.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.SSH)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterSsh.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // For VMwareHostPicker, rows are read from their own table. A type value that
                    // matches none of these seven checks leaves DataSource untouched.
                    if (param.DataSourceType == (int)Enums.DataSourceTypeEnum.VMwareHostPicker)
                    {
                        foreach (var ds in await _flowsterContext.WfParameterVmwareHostPickerDataSource.Where(p => p.IdWfParameter == param.Id).ToListAsync())
                            currentParam.DataSource.Add(ds);
                    }

                    // Parameters are appended in the query's OrderIndex order.
                    parameterList.Add(currentParam);
                }
                //End: build parameters list
            }
            catch (Exception ex)
            {
                // The exception is logged with a fixed location label before leaving the method,
                // so a failure in any of the three paths is recorded.
                await _loggingService.LogException("ParametersManagement.GetWorkflowParametersFromDB()", ex);
                // Rethrowing means the caller never receives a partially built list. The exception
                // propagates after logging.
                throw ex;
            }

            // Only the full path reaches this line. It sorts again by OrderIndex in memory, and
            // OrderBy is stable, so parameters with equal indexes keep their query order.
            return parameterList.OrderBy(x => x.OrderIndex).ToList();
        }
    }
}
