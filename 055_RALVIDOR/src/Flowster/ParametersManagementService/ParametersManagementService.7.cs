namespace RALVIDOR.Flowster.ParametersManagementService
{
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
    using RALVIDOR.Flowster.LoggingService.Interfaces;
    using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
    using Jint;
    using Jint.Native.Json;
    using Microsoft.CodeAnalysis;
    using Microsoft.CodeAnalysis.CSharp;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;

    public partial class ParametersManagementService : IParametersManagementService
    {
        #region ParameterTest


        public async Task<ParameterTestValueDto> GetTestValue(int dependencyId)
        {
            try
            {
                var parametersTestValue = await _flowsterContext.WfParameterTestValue.FirstOrDefaultAsync(x => x.IdDependency == dependencyId);

                if (parametersTestValue == null)
                {
                    return null;
                }
                return new ParameterTestValueDto()
                {
                    DependencyId = parametersTestValue.IdDependency,
                    Id = parametersTestValue.Id,
                    TestValue = parametersTestValue.TestValue,
                    WfId = parametersTestValue.IdWf,
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTestValue()", ex);
                throw ex;
            }
        }

        public async Task<bool> InsertTestValue(ParameterTestValueDto paramTestValue)
        {
            try
            {
                var mapper = new WfParameterTestValue
                {
                    IdDependency = paramTestValue.DependencyId,
                    IdWf = paramTestValue.WfId,
                    TestValue = paramTestValue.TestValue
                };

                // Insert into database
                _flowsterContext.WfParameterTestValue.Add(mapper);
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("InsertTestValue()", ex);
                throw ex;
            }
        }

        public async Task<bool> DeleteTestValue(int id)
        {
            try
            {
                var dependency = await _flowsterContext.WfParameterTestValue.FirstAsync(x => x.Id == id);

                _flowsterContext.WfParameterTestValue.Remove(dependency);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteTestValue()", ex);
                throw ex;
            }
        }

        internal async Task<bool> UpdateTestValue(ParameterTestValueDto paramTestValue)
        {
            try
            {
                var dependency = await _flowsterContext.WfParameterTestValue.FirstOrDefaultAsync(x => x.Id == paramTestValue.Id);
                dependency.TestValue = paramTestValue.TestValue;
                dependency.IdWf = paramTestValue.WfId;
                dependency.IdDependency = paramTestValue.DependencyId;

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateTestValue()", ex);
                throw ex;
            }
        }
    
        #endregion


        #region Array Dos


#if LEFT_OUT // WorkflowVariable, FlowsterExpressionTypes, DependencyType and the WfParameter/WorkflowParameterDto members it reads (Auxiliar, CastVariable, WorkflowId, ...) exist nowhere; written below from ParseParam
public async Task<List<WorkflowParameterDto>> ProcessWfParameters(List<JavascriptVariableDto> jsVariables, List<CVariableDto> globalVars, List<WfParameter> paramsList, bool hasCustomView = false)
        {
            var taskParam = new List<Task>();

            var parameterList = new List<WorkflowParameterDto>();

            // Obtains all dependencies on all variables. For each parameter ids, get all dependencies/dependents
            foreach (var param in paramsList)
            {
                taskParam.Add(Task.Run(async () =>
                    {
                        var parameterFound = jsVariables?.FirstOrDefault(x => x.ParameterName == param.Name);
                        var globalVarFound = globalVars?.FirstOrDefault(x => x.Code == param.Name);

                        // if is not javascript variable, proceed to search in global variables
                        // value verification, if variable internal value is empty, get from db.
                        var stringValue = ((parameterFound == null ? globalVarFound?.Value : param.DefaultValue) ?? param.DefaultValue)?.ToString();

                        var sourceData = new List<JToken>();

                        // if global var type is json or xml, translate it to a keyvalue list.
                        if (hasCustomView && globalVarFound != null && (globalVarFound.Type.ToLower() == FlowsterExpressionTypes.TypeJson || globalVarFound.Type.ToLower() == FlowsterExpressionTypes.TypeXml))
                        {
                            Engine engine = new Engine(opt => opt.AllowClr());
                            if ((string)globalVarFound.ValueCustom != "null")
                            {
                                JValue jsonOutput = engine.Execute((string)globalVarFound.ValueCustom).GetCompletionValue().ToObject() as JValue;

                                if (globalVarFound.Type.ToLower() == "json")
                                {
                                    engine.Execute("var obj = JSON.parse(JSON.stringify(" + jsonOutput + "));");
                                    var getOutput = engine.Execute("getApiOutput(obj);");
                                    stringValue = getOutput.GetCompletionValue().ToObject() as string;
                                    sourceData = JArray.Parse(stringValue).ToList();
                                }
                                else if (globalVarFound.Type.ToLower() == "xml")
                                {
                                    engine.SetValue("xmlContent", (string)globalVarFound.ValueCustom);
                                    var script = "var XMLSerializer = System.import('XMLSerializer')\n" +
                                    "var DOMParser = System.import('DOMParser')\n" +
                                    "var doc = new System.Xml.XmlDocument();" +
                                    "doc.LoadXml(xmlContent);" +
                                    "var serializer = new XMLSerializer();" +
                                    "var result = serializer.serializeToString(doc);";

                                    engine.Execute(script);

                                    var xmlOutput = engine.GetValue("result").AsObject().ToObject();
                                    engine.Execute("var parser = new DOMParser();" +
                                                "var dom = parser.parseFromString(result);" +
                                                "function runXpath(expression) {return dom.evaluate(expression, dom).iterateNext().textContent;}");
                                    var getResult = engine.Execute("getApiOutput(dom);");
                                    stringValue = getResult.GetCompletionValue().ToObject() as string;
                                    sourceData = JArray.Parse(stringValue).ToList();
                                }
                            }
                        }

                        var value = new WorkflowVariable
                        {
                            Value = param.DefaultValue,
                            Type = param.Type,
                            SourceData = sourceData,
                            ForeachDependent = globalVarFound?.ForeachDependent,
                            SelectedRowId = globalVarFound?.SelectedRowId,
                        };

                        if ((param.Type.ToLower() == FlowsterExpressionTypes.TypeBool) && (bool.TryParse(param.DefaultValue, out var boolValue)))
                        {
                            value.ValueBool = boolValue;
                        }
                        else if ((param.Type.ToLower() == FlowsterExpressionTypes.TypeInt) && (int.TryParse(param.DefaultValue, out var intValue)))
                        {
                            value.ValueInt = intValue;
                        }
                        else if ((param.Type.ToLower() == FlowsterExpressionTypes.TypeDouble) && (double.TryParse(param.DefaultValue, out var decimalValue)))
                        {
                            value.ValueDecimal = decimalValue;
                        }
                        else if ((param.Type.ToLower() == FlowsterExpressionTypes.TypeDateTime) && (DateTime.TryParse(param.DefaultValue, out var dateTimeValue)))
                        {
                            value.ValueDateTime = dateTimeValue;
                        }
                        else
                        {
                            value.ValueString = stringValue;
                        }

                        var dependsOn = new Dictionary<int, string>();
                        if (param.WfBdtableDependsOnNavigation?.Id > 0)
                        {
                            dependsOn.Add((int)param.WfBdtableDependsOnNavigation.Id, param.WfBdtableDependsOnNavigation.Name);
                        }

                        if (param.DependencyIdDependsOnNavigation?.Id > 0)
                        {
                            dependsOn.Add((int)param.DependencyIdDependsOnNavigation.Id, param.DependencyIdDependsOnNavigation.Name);
                        }

                        var parameter = new WorkflowParameterDto
                        {
                            Auxiliar = param.Auxiliar,
                            CastVariable = param.CastVariable,
                            ConvertVariable = param.ConvertVariable,
                            Description = param.Description,
                            Id = param.Id,
                            IsInitial = param.IsInitial,
                            Name = param.Name,
                            SqlAutocompleteQuery = param.SqlAutocompleteQuery,
                            TestValue = param.WfParameterTestValue != null ? this.GetTestValue(param.Type, param.WfParameterTestValue.FirstOrDefault()) : string.Empty,
                            TestType = param.WfParameterTestValue?.FirstOrDefault()?.IdDependency ?? (DependencyType?)param.WfParameterTestValue?.FirstOrDefault()?.IdWf,
                            Type = param.Type,
                            Value = value,
                            WorkflowId = param.WorkflowId,
                            Dependents = new Dictionary<int, string>(),
                            DependsOn = dependsOn
                        };

                        lock (parameterList)
                        {
                            parameterList.Add(parameter);
                        }
                    }));
            }

            Task.WaitAll(taskParam.ToArray());

            var dependenciesList = parameterList.Where(x => x.DependsOn.Count == 0).ToList();
            var unorderedList = parameterList.Except(dependenciesList).ToList();

            if (dependenciesList.Count() != parameterList.Count)
            {
                while (dependenciesList.Count() != parameterList.Count)
                {
                    var removeItems = new List<WorkflowParameterDto>();

                    foreach (var item in unorderedList)
                    {
                        if (item.DependsOn.All(x => dependenciesList.Select(y => y.Id).Contains(x.Key)))
                        {
                            dependenciesList.Add(item);

                            dependenciesList.ForEach(x =>
                            {
                                if (item.DependsOn.ContainsKey(x.Id))
                                {
                                        x.Dependents.Add(item.Id, item.Name);
                                }
                            });

                            removeItems.Add(item);
                        }
                    }

                    removeItems.ForEach(x => unorderedList.Remove(x));
                }
            }

            parameterList = dependenciesList;

            return parameterList;
        }
#endif

        /// <summary>
        /// Builds the client-side DTO of each stored parameter through ParseParam, one after the
        /// other (they share this service's database context).
        /// </summary>
        public async Task<List<WorkflowParameterDto>> ProcessWfParameters(List<JavascriptVariableDto> jsVariables, List<CVariableDto> globalVars, List<WfParameter> paramsList, bool hasCustomView = false)
        {
            var tz = new ParseParamModel { tu = this, paramsList = paramsList, globalVars = globalVars ?? new List<CVariableDto>(), hasCustomView = hasCustomView };
            foreach (var param in paramsList)
            {
                await ParseParam(tz, param);
            }
            return tz.parameterList;
        }
        #endregion Array Dos
    }
}
