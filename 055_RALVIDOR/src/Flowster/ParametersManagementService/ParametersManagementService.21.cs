/*
 * Reads workflow parameter settings from the database through the context returned by
 * this.DbContext and turns them into response DTOs. Most methods load every row of one
 * per-parameter table whose ParameterId matches and project each row to its DTO.
 * GetParameterFindValueAsync returns one custom-view setting, preferring a workflow-specific value
 * over the parameter's own. GetWorkflowParameters loads every parameter with its config rows and
 * fills config-derived fields. It runs compatibility checks, reorders dependents after their
 * parents and links Foreign and DynamicForeign parameters through shared record-set groups. It
 * writes new GroupIds back to WpFieldMap. Each method wraps the context in a using block, so it is
 * disposed when the method returns.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Returns every AD data source row for the parameter, each wrapped in its DTO; an unknown
        /// id gives an empty Parameters list rather than null.
        /// </summary>
        public async Task<ParameterADDatasourceResponse> GetADDataSourceParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                // ToListAsync materializes the rows while the context is still open; the Select
                // below runs in memory on that list after the query has finished.
                var parameterList = await ctx.WfParameterAdDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterADDatasourceResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Answers only the two custom-view names, DisplayValueType and SentValueType, and only for
        /// a parameter whose HasCustomView is true; for any other name or parameter, ParameterValue
        /// keeps its default.
        /// </summary>
        public async Task<ParameterFindValueResponse> GetParameterFindValueAsync(ParameterFindValueRequest request)
        {
            ParameterFindValueResponse response = new ParameterFindValueResponse();
            using (var ctx = this.DbContext)
            {



                // The caller must pass an existing ParameterId: with no match, param is null and
                // reading HasCustomView on the next line throws NullReferenceException.
                var param = ctx.WfParameter.FirstOrDefault(p => p.Id == request.ParameterId);

                if (param.HasCustomView == true)
                {
                    if (request.ParameterName == "DisplayValueType")
                    {
                        // A config row tied to this exact parameter and workflow takes priority
                        // over the parameter's general setting.
                        var cfg = ctx.WfParameterConfig.FirstOrDefault(x => x.Name == "DisplayValueType" && x.ParameterId == request.ParameterId && x.WorkflowId == request.WorkflowId);
                        if (cfg != null)
                        {
                            response.ParameterValue = cfg.Value;
                        }
                        else
                        {
                            // Falls back to the DisplayValueType entry in the parameter's own
                            // config collection, which is not filtered by workflow; the
                            // null-conditional leaves ParameterValue null when no such entry
                            // exists.
                            var val = param.WfParameterConfig.FirstOrDefault(x => x.Name == "DisplayValueType")?.Value;
                            response.ParameterValue = val;
                        }
                    }
                    else if(request.ParameterName == "SentValueType")
                    {
                        // Same override-then-fallback lookup as DisplayValueType, keyed on
                        // SentValueType.
                        var cfg = ctx.WfParameterConfig.FirstOrDefault(x => x.Name == "SentValueType" && x.ParameterId == request.ParameterId && x.WorkflowId == request.WorkflowId);
                        if(cfg != null)
                        {
                            response.ParameterValue = cfg.Value;
                        } else
                        {
                            var val = param.WfParameterConfig.FirstOrDefault(x => x.Name == "SentValueType")?.Value;
                            response.ParameterValue = val;
                        }

                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Unlike the AD, PowerShell and WMI readers, this one builds each DTO through a cast from
        /// the database entity, so it relies on a conversion operator defined on
        /// WfParameterVMPickerDataSourceDto.
        /// </summary>
        public async Task<ParameterVMPickerDataSourceResponse> GetVMPickerDataSourceParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterVmpickerDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterVMPickerDataSourceResponse()
                {
                    Parameters = parameterList.Select(x => (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto)x).ToList()
                };
            };
        }

        /// <summary>
        /// Loads the PowerShell rows for the parameter and wraps each in its DTO; the result is
        /// empty when none exist.
        /// </summary>
        public async Task<ParameterPowershellScriptResponse> GetPowershellParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterPowershell.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterPowershellScriptResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Loads the WMI data source rows for the parameter and maps them in memory after the query
        /// completes.
        /// </summary>
        public async Task<ParameterWMIDataSourceResponse> GetWMIDataSourceParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterWmiDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterWMIDataSourceResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterWMIDataSourceDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Returns the parameter's SSH rows as DTOs, or an empty list when it has none.
        /// </summary>
        public async Task<ParameterSSHResponse> GetSSHParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterSsh.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterSSHResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSSHDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Like the VM picker reader, this converts each entity to its DTO by cast rather than by
        /// constructor.
        /// </summary>
        public async Task<ParameterVMwareHostPicker> GetVMwareHostPickerDataSourceParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {


                var parameterList = await ctx.WfParameterVmwareHostPickerDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterVMwareHostPicker()
                {
                    Parameters = parameterList.Select(x => (RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto)x).ToList()
                };
            };
        }

        /// <summary>
        /// Loads the JavaScript data source rows for the parameter and wraps each one in its DTO.
        /// </summary>
        public async Task<ParameterJavaScriptResponse> GetJavaScriptParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterJavaScriptDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterJavaScriptResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterJavaScriptDataSourceDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Loads the Python data source rows for the parameter and wraps each one in its DTO.
        /// </summary>
        public async Task<ParameterPythonResponse> GetPythonParametersByParameterId(int parameterID)
        {
            using (var ctx = this.DbContext)
            {
                var parameterList = await ctx.WfParameterPythonDataSource.Where(p => p.ParameterId == parameterID).ToListAsync();

                return new ParameterPythonResponse()
                {
                    Parameters = parameterList.Select(x => new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPythonDataSourceDto(x)).ToList()
                };
            };
        }

        /// <summary>
        /// Builds the complete parameter list for the workflow editor in four passes: a
        /// per-parameter DTO with config-derived fields and validation, ordering of dependents
        /// after parents, group assignment for Foreign record sets, then group lookup for
        /// DynamicForeign ones.
        /// </summary>
        public async Task<GetWorkflowParametersResponse> GetWorkflowParameters(IVariableManagementService variableManagementService)
        {
            using (var ctx = this.DbContext)
            {
                // WfParameterConfig is included because the loop below reads each parameter's
                // config rows from this collection and runs no separate query for them.
                var paramsList = await ctx.WfParameter.Include(x => x.WfParameterConfig).ToListAsync();

                // Global variables are fetched once, with empty Text and UserId 0, and the same
                // result is passed to every compatibility check in the loop.
                var globalVars = await variableManagementService.Get(new RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables.GetVariablesRequest()
                {
                    Text = "",
                    UserId = 0
                });

                // Only the first parameter with HasCustomView set is found; its presence also sets
                // the custom-view flag passed to every DTO and validator.
                var hasCustomView = paramsList.FirstOrDefault(x => x.HasCustomView == true);



                if(hasCustomView != null)
                {
                    // Replaces that parameter's config collection with only its DisplayValueType
                    // and SentValueType rows, so the loop below finds no TableValue, Property or
                    // dependency settings on it.
                    var includeFlags = await ctx.WfParameterConfig.Where(x => ((x.Name == "DisplayValueType") || (x.Name == "SentValueType")) && (x.ParameterId == hasCustomView.Id)).ToListAsync();

                    if (includeFlags != null)
                    {
                        hasCustomView.WfParameterConfig = includeFlags;
                    }

                }





                // parameterList ends up holding the final order, dependenciesList holds parameters
                // that name a parent, and unorderedList holds the rest in load order.
                List<WorkflowParameterDto> parameterList = new List<WorkflowParameterDto>();
                List<WorkflowParameterDto> dependenciesList = new List<WorkflowParameterDto>();
                List<WorkflowParameterDto> unorderedList = new List<WorkflowParameterDto>();





                foreach (var param in paramsList)
                {
                    // The custom-view flag is the same for every parameter, and
                    // WfDataTypeCompatibility is queried again on each pass of the loop.
                    var parameter = new WorkflowParameterDto(param, hasCustomView?.HasCustomView == true, ctx.WfDataTypeCompatibility.ToList());

                    var tableValueCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "TableValue");


                    if (tableValueCfg != null)
                    {

                        // An empty or null TableValue is ignored, leaving whatever the DTO
                        // constructor set.
                        if (!string.IsNullOrEmpty(tableValueCfg.Value))
                        {
                            parameter.TableValue = tableValueCfg.Value;
                        }


                    }
                    var propertyCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "Property");

                    if (propertyCfg != null)
                    {
                        parameter.Property = propertyCfg.Value;
                    }


                    var tableValueFromCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "TableValueField");

                    if (tableValueFromCfg != null)
                    {
                        parameter.TableValueField = tableValueFromCfg.Value;
                    }

                    var tableValueToCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "TableValueToField");

                    if (tableValueToCfg != null)
                    {
                        parameter.TableValueToField = tableValueToCfg.Value;
                    }


                    // A DynamicDependency row marks the parameter as driven by a script or data
                    // source; which one is read from its ParamType config rows.
                    var dynamicExecCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "DynamicDependency");



                    if (dynamicExecCfg != null)
                    {
                        // Every config whose name contains "ParamType" is parsed as a short, so a
                        // non-numeric value throws FormatException and aborts the whole call.
                        var cfgList = param.WfParameterConfig.Where(c => c.Name.Contains("ParamType")).ToList().Select(x => short.Parse(x.Value)).ToList();

                        parameter.DynamicTriggerOptionId = dynamicExecCfg != null ? dynamicExecCfg.Value : "";


                        // The checks run in a fixed priority: WMI, JavaScript, AD, VM picker,
                        // VMware host picker, PowerShell, Python. For example, if the ParamType
                        // values include both PowerShell and ADDataSource, the type becomes
                        // ADDataSource. If no value matches, IsDynamicExecution is left unchanged.
                        if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.WMIDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.WMIDataSource;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.JavaScriptDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.JavaScriptDataSource;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.ADDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.ADDataSource;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.VMPickerDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.VMPickerDataSource;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.VMwareHostPickerDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.VMwareHostPickerDataSource;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.PowerShell))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.PowerShell;
                        }
                        else if (cfgList.Contains((short)RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.PythonDataSource))
                        {
                            parameter.IsDynamicExecution = true;
                            parameter.DynamicExecutionType = RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.PythonDataSource;
                        }


                    }
                    // A ParentParameterId row makes this a dependent; its value goes through
                    // int.Parse, so it must be a numeric parameter id.
                    var dependsCfg = param.WfParameterConfig.FirstOrDefault(x => x.Name == "ParentParameterId");

                    if (dependsCfg != null)
                    {
                        parameter.ParentParameter = int.Parse(dependsCfg.Value);
                        parameter.HasParent = true;

                        dependenciesList.Add(parameter);
                    }
                    else
                    {
                        unorderedList.Add(parameter);
                    }



                    // Validation runs only for required or IsRecursiveOK parameters that are not
                    // Hidden; a DTO with a compatibility dictionary goes through the foreign
                    // check, and any other through the PowerShell command-string check.
                    if ((param.Required == true || parameter.IsRecursiveOK) && parameter.ParameterType != RALVIDOR.Flowster.RestApi.Infrastructure.Enums.ParameterDataTypeEnum.Hidden)
                    {
                        if (parameter.CompatibilityDictionary != null)
                        {
                            await ValidateForeignCompatibility(parameter, variableManagementService, globalVars, hasCustomView?.HasCustomView == true);
                        }
                        else
                        {
                            await ValidatePowershellComandStringCompatibility(parameter, variableManagementService, globalVars);
                        }

                    }
                }




                // Dependents are inserted into the list of parameters that have no parent, one
                // dependent at a time, in load order.
                parameterList = unorderedList;

                // Each pass copies the current list, puts the dependent directly after its parent,
                // or at the front if the parent is not yet in the list, then makes the copy
                // current. Example: with [A(1), B(2)], dependent C with parent 1 gives [A, C, B];
                // a later D with parent 1 gives [A, D, C, B]. A dependent whose parent is another
                // dependent not yet placed goes to the front.
                foreach (var dep in dependenciesList)
                {
                    int index = 0;
                    var newList = new List<WorkflowParameterDto>();
                    bool found = false;

                    bool inserted = false;


                    newList.AddRange(parameterList);

                    foreach (var par in parameterList)
                    {
                        if (par.Id == dep.ParentParameter)
                        {
                            found = true;




                            // The position is taken from parameterList, which matches newList's
                            // order before this insert, so index + 1 is the slot directly after
                            // the parent.
                            index = parameterList.IndexOf(par);

                            newList.Insert(index + 1, dep);
                            inserted = true;


                            break;
                        }

                    }

                    if (found && !inserted)
                    {
                        newList.Insert(index, dep);
                        parameterList = newList;
                    }
                    else if (!found)
                    {
                        newList.Insert(0, dep);
                        parameterList = newList;
                    }
                    else if (inserted)
                    {
                        parameterList = newList;
                    }
                }

                // relatedGroup carries over from one Foreign parameter to the next, so record sets
                // without a GroupId join the most recent group seen in list order.
                IdValueDto relatedGroup = null;

                foreach (var fromParam in parameterList.Where(x => x.ParameterType == RestApi.Infrastructure.Enums.ParameterDataTypeEnum.Foreign))
                {
                    var recordSetsCfg = fromParam.Config.FirstOrDefault(x => x.Name == "RecordSet");

                    if (recordSetsCfg != null && !string.IsNullOrEmpty(recordSetsCfg.Value))
                    {
                        // The full WpFieldMap table is loaded on each Foreign parameter that has a
                        // RecordSet, then filtered in memory; a non-numeric RecordSet value throws
                        // in Int32.Parse.
                        var allRecordSets = await ctx.WpFieldMap.ToListAsync();
                        var recSet = allRecordSets.Where(x => x.Id == Int32.Parse(recordSetsCfg.Value)).FirstOrDefault();

                        if (recSet != null)
                        {
                            // A record set with no GroupId either joins the current group or
                            // starts a new one; one that already has a GroupId becomes the current
                            // group for the Foreign parameters that follow.
                            if (string.IsNullOrEmpty(recSet.GroupId))
                            {
                                if (relatedGroup != null)
                                {
                                    // The same IdValueDto instance is assigned to every parameter
                                    // in the group, so overwriting Value and Id here also changes
                                    // what earlier parameters in that group expose.
                                    relatedGroup.Value = recSet.Foreign;
                                    relatedGroup.Id = recSet.Id;
                                    recSet.GroupId = relatedGroup.GroupId;
                                    ctx.WpFieldMap.Update(recSet);
                                    // The new GroupId is saved at once, so a read of workflow
                                    // parameters also writes to the database, and later calls find
                                    // the record set already grouped.
                                    await ctx.SaveChangesAsync();
                                }
                                else
                                {
                                    // Starts a group whose id is the parameter name, a dash and a
                                    // GUID with its dashes removed; for a parameter named Region
                                    // this gives "Region-" followed by 32 hex digits.
                                    relatedGroup = new IdValueDto()
                                    {
                                        GroupId = fromParam.ParameterName + "-" + System.Guid.NewGuid().ToString().Replace("-", ""),
                                        Value = recSet.Foreign,
                                        Id = recSet.Id
                                    };



                                    recSet.GroupId = relatedGroup.GroupId;
                                    ctx.WpFieldMap.Update(recSet);
                                    await ctx.SaveChangesAsync();
                                }
                            }
                            else
                            {
                                relatedGroup = new IdValueDto()
                                {
                                    GroupId = recSet.GroupId,
                                    Value = recSet.Foreign,
                                    Id = recSet.Id
                                };
                            }



                            fromParam.RelatedGroup = relatedGroup;
                        }
                    }
                }

                // DynamicForeign parameters are resolved after all Foreign groups have been saved,
                // so they read the GroupIds written above; the GroupId may still be null if no
                // Foreign parameter grouped that record set.
                foreach (var toParam in parameterList.Where(x => x.ParameterType == RestApi.Infrastructure.Enums.ParameterDataTypeEnum.DynamicForeign))
                {
                    var recordSetsCfg = toParam.Config.FirstOrDefault(x => x.Name == "RecordSet");
                    if (recordSetsCfg != null && !recordSetsCfg.Value.IsNullOrEmpty())
                    {
                        // Only the matching WpFieldMap row is fetched here, and nothing is
                        // written; this pass only reads groups.
                        var recSet = await ctx.WpFieldMap.FirstOrDefaultAsync(x => x.Id == Int32.Parse(recordSetsCfg.Value));
                        if (recSet != null)
                        {
                            toParam.RelatedGroup = new IdValueDto()
                            {
                                GroupId = recSet.GroupId,
                                Value = recSet.Foreign,
                                Id = recSet.Id
                            };
                        }
                    }
                }

                // Returns parameters in their dependency-adjusted order, with validation results
                // and related groups attached to the DTOs.
                return new GetWorkflowParametersResponse()
                {
                    Parameters = parameterList
                };
            }
        }
    }
}
