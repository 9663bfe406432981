/*
 * Declares the asynchronous contract for workflow parameters, parameter groups, data sources, test
 * values, JavaScript variables and custom GUI data, using DTOs and view models from the DAL and
 * REST infrastructure libraries. Every member returns a Task, so callers must await each result.
 * Most members choose what they act on by an int timestamp id, a string workflow guid, or an int
 * parameter or group id.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService.Interfaces
{
    public interface IParametersManagementService
    {
        Task<bool> CopyParameters(List<WorkflowParameterDto> parameters);
        /// <summary>
        /// Unlike GetWorkflowParametersWithGlobalVar, this variant takes an optional nullable group
        /// id that defaults to null when callers leave it out.
        /// </summary>
        Task<List<WorkflowParameterDto>> GetWorkflowParametersWithGlobalVarByGroup(int timestampId, int? paramGrpId = null);
        Task<List<WorkflowParameterDto>> GetWorkflowParametersWithGlobalVar(int timestampId);
        /// <summary>
        /// oldTimestampId is nullable and defaults to null, so callers can insert parameters for a
        /// timestamp without naming a previous one.
        /// </summary>
        Task<bool> InsertParameters(WorkflowTimestampDto wfTimestamp, int? oldTimestampId = null);
        /// <summary>
        /// The list overload's filters are all optional: skipDataSources and includeOnlyConfigs
        /// default to false and groupId to -1. The overload that follows takes an extra id and
        /// returns a single WorkflowParameterDto instead of a list.
        /// </summary>
        Task<List<WorkflowParameterDto>> GetWorkflowParametersFromDb(
            int timestampId, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false);
        Task<WorkflowParameterDto> GetWorkflowParametersFromDb(int timestampId, int id);
        Task SaveWorkflowStartParameters(WorkflowStartParametersDto wfStartParametersDto, string guid);
        Task<List<WorkflowParameterDto>> DeserializeProfiles(string serializedXML);
        /// <summary>
        /// GetRunParameters and GetRunParametersBinary take the same workflow guid. One returns a
        /// name-to-object dictionary and the other raw bytes, so callers pick the form they need.
        /// </summary>
        Task<Dictionary<string, object>> GetRunParameters(string wfGuid);
        Task<byte[]> GetRunParametersBinary(string wfGuid);
        Task<bool> UpdateParameter(WorkflowParameterDto parameter);
        Task<ParameterTestValueDto> GetTestValue(int dependencyId);
        Task<bool> DeleteTestValue(int id);
        Task<bool> InsertTestValue(ParameterTestValueDto paramTestValue);
        Task<string> RebuildCustomGUIAfterProfile(WorkflowTimestampDto wfTimestamp, string customGUIP);
        Task<List<ParameterLogVM>> GetDisplayValues(string wfGuid, bool initialValues = false);
        /// <summary>
        /// AddVirtualParameter is overloaded on its argument type, a WorkflowParameterDto or a
        /// WorkflowVirtualParameterVM. Both overloads return an int rather than the bool most other
        /// members return.
        /// </summary>
        Task<int> AddVirtualParameter(WorkflowParameterDto parameter);
        Task<int> AddVirtualParameter(WorkflowVirtualParameterVM virtualParameter);
        Task<bool> DeleteVirtualParameters(List<int> parameterIds);
        Task<bool> EditVirtualParameter(WorkflowVirtualParameterVM virtualParameter);
        Task<bool> CreateParameterGroup(WorkflowParameterGroupDto grp);
        /// <summary>
        /// guiWidth defaults to 80 when callers pass only the timestamp id and the GUI data string.
        /// </summary>
        Task<bool> SaveParametersCustomGUI(int timestampId, string data, int guiWidth = 80);
        Task<bool> SetDependencyTriggerBehaviour(int timestampId, bool onEmpty);
        Task<List<JavascriptVariableDto>> GetJSVariablesForWorkflow(int timestampId);
        Task<JavascriptVariable> GetJsVariableById(int varId);
        Task<int> AddJsVariable(int timestampId, string name);
        Task<bool> DeleteJsVariable(int idJsVar);
        Task<List<WorkflowParameterGroupDto>> GetWFParameterGroups(int timestampId, bool showIcon = false);
        Task<WorkflowParameterGroupDto> GetWFParameterGroupWithName(int timestampId, string name);
        Task<List<string>> ExtractFromStringWithChars(string text, string startString, string endString);
        Task<List<string>> ExtractFromStringWithoutChars(string text, string startString, string endString);
        Task<string> GetParamNameForID(int parameterID);
        Task<bool> LogVirtualParameters(string wfGuid, List<ParameterLogVM> virtualParams);
        /// <summary>
        /// Unlike LogVirtualParameters, this member also takes an int timestamp. isInitial defaults
        /// to false.
        /// </summary>
        Task<bool> LogActionParameters(
            int wfTimestamp, string wfGuid, List<ParameterLogVM> actionParams, bool isInitial = false);
        Task<string> RebuildCustomGUIAfterCheckIn(WorkflowTimestampDto wf_timestamp);
        Task<bool> AssignParameterGroup(int parameterId, int parameterGroupId);
        Task<bool> UnassignParameterGroup(int parameterId);
        Task<bool> EditParameterGroup(WorkflowParameterGroupDto group);
        Task<bool> RemoveParameterGroup(int groupId);
        /// <summary>
        /// C# async methods cannot have ref or out parameters, so the AsyncRef&lt;int&gt; newId
        /// lets an implementation hand a new id back to the caller while the Task still yields only
        /// a bool. Every optional argument defaults to null or false.
        /// </summary>
        Task<bool> SaveWFParameterConfigs(
            WorkflowParameterEditVM configVM,
            WfParameter parameter = null, bool isVirtual = false,
            bool isNewParam = false, bool fromProfile = false,
            bool isOptional = false, bool isHidden = false,
            AsyncRef<int>  newId = null);
        Task<KeyValuePair<string, string>> GetSelectedParameterDataSourceName(int id);
        Task<WfParameterSQLDataSourceDto> GetSQLDataSource(int paramId);
        Task<WfParameterPowershellDto> GetPSDataSource(int paramId);
        Task<WfParameterADDatasourceDto> GetADDataSource(int paramId);
        Task<List<WfParameterADDatasourceDto>> GetADDataSources(int paramId);
        Task<WfParameterSSHDto> GetSSHDataSource(int paramId);
        Task<WfParameterWMIDataSourceDto> GetWMIDataSource(int paramId);
        Task<WfParameterJavaScriptDataSourceDto> GetJavaScriptDataSource(int paramId);
        Task<WfParameterPythonDataSourceDto> GetPythonDataSource(int paramId);
        Task<WfParameterVMPickerDataSourceDto> GetVMDataSource(int paramId);
        /// <summary>
        /// loadSource and skipTranslations both default to false, so the shortest call passes only
        /// the parameter id.
        /// </summary>
        Task<WorkflowParameterDto> GetParameterValues(int parameterId, bool loadSource = false, bool skipTranslations = false);
        Task<WfParameterVMwareHostPickerDataSourceDto> GetVmwareHostPickerDataSource(int paramId);
        Task<bool> UpdateParametersOrderIndex(List<KeyValuePair<int, int>> parameters);
        Task<bool> SaveParameterInfo(ParameterSmallInfoVM paramInfo);
        Task<string> EvaluateExpression(string expression);
        Task<bool> SaveEvaluateVisibilityExpression(VisibilityExpressionVM visibility);
        Task<VisibilityExpressionVM> GetEvaluateExpression(int paramId);
        Task<bool> SavePreselection(PreselectionVM preselection);
        Task<PreselectionVM> GetPreselection(int id);
        Task<string> GetCleanedSource(string source);
        Task<bool> ApplyProfile(WorkflowProfileDto profile, bool isFromDesigner = false);
        Task<Dictionary<string, object>> DeserializeOldParameters(DeserializeOldTypeVM oldTypeVM);
        Task<bool> UpdateParameterGroupsOrderIndex(List<int> groupIds);
        Task<byte[]> GetParameterGroupIconById(int id);
        /// <summary>
        /// hasCustomView defaults to false. The three input lists are all required, and the result
        /// is a list of WorkflowParameterDto.
        /// </summary>
        Task<List<WorkflowParameterDto>> ProcessWfParameters(
            List<JavascriptVariableDto> jsVariables,
            List<CVariableDto> globalVars,
            List<WfParameter> paramsList,
            bool hasCustomView = false);
        Task<string> ExecuteParameterDefaultValueScript(ParameterDefaultValueScriptVM dataVM);
        /// <summary>
        /// Both script runners return a KeyValuePair of an int and a string, and each takes the
        /// JavaScript or Python data source DTO it runs.
        /// </summary>
        Task<KeyValuePair<int, string>> ExecuteJavaScript(WfParameterJavaScriptDataSourceDto javascriptDataSource);
        Task<KeyValuePair<int, string>> ExecutePythonScript(WfParameterPythonDataSourceDto pythonDataSource);
        Task<List<WorkflowParameterDto>> GetOutParametersFromDb(int timestampId);
        Task<object> GetPreselectedValues(WorkflowParameterDto parameter);
        /// <summary>
        /// attributeId defaults to -1 when omitted. The old name, the new name and the global
        /// variable id are always required.
        /// </summary>
        Task<bool> UpdateGlobalVariableNameForParameters(string oldName, string newName, int globalVariableId, int attributeId = -1);
        Task<List<string>> EvaluateWMIQueryGridToList(GridDatasourceVM datasourceGrid);
        Task<bool> GetDependencyTriggerOnEmpty(int id);
        Task<bool> AddInitialDisplayValuesFromASpecificWorkflow(string sourceGuid, string targetGuid);
        Task<string> GetParametersCustomGUI(int timestampId);
    }
}
