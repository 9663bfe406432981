/*
 * Converts a profile stored in an older shape, a dictionary with raw values under "parameters" and
 * "parameterGroups" plus an optional "triggerOnEmpty", into a dictionary keyed "TriggerOnEmpty",
 * "ParameterGroups" and "Parameters" that holds typed DTOs. Each raw value is turned to text with
 * ToString, encoded as UTF-8 and passed to Helpers.Serialization.DeserializeObject. Each
 * parameter's data source list is then read again, item by item, into the DTO type that matches
 * its DataSourceType. The method reads no fields of the class.
 */
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.UserManagementService;
using RALVIDOR.Helpers;
using Jint;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Text;
using WorkflowParameterGroupDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterGroupDto;

namespace RALVIDOR.Flowster.ParametersManagementService
{
	public partial class ParametersManagementService : IParametersManagementService
	{
		private Dictionary<string, object> DeserializeOldProfiles(Dictionary<string, object> parameters)
		{
			var deserializedParameters = new Dictionary<string, object>();
			// Both keys are read through the indexer, so a missing "parameters" or
			// "parameterGroups" key throws KeyNotFoundException before any output is built.
			var oldParameters = parameters["parameters"];
			var oldParametersGroup = parameters["parameterGroups"];

			// The key is optional: when it is absent, the result has no "TriggerOnEmpty" entry at
			// all rather than a default value. Present keys are renamed from camelCase to
			// PascalCase.
			if (parameters.ContainsKey("triggerOnEmpty"))
			{
				deserializedParameters.Add("TriggerOnEmpty", parameters["triggerOnEmpty"]);
			}

			// ToString on each raw value must yield JSON text for this to parse; the three flags
			// go to the helper unchanged.
			var ralvidorParameters = Helpers.Serialization.DeserializeObject<List<WorkflowParameterDto>>(Encoding.UTF8.GetBytes(oldParameters.ToString()), false, true, false);
			var ralvidorParametersGroup = Helpers.Serialization.DeserializeObject<List<WorkflowParameterGroupDto>>(Encoding.UTF8.GetBytes(oldParametersGroup.ToString()), false, true, false);

			deserializedParameters.Add("ParameterGroups", ralvidorParametersGroup);
			var newParameterList = new List<WorkflowParameterDto>();
			foreach (var ralvidorParameter in ralvidorParameters)
			{
				// Copies ID_WF_Parameter_Group into IdWfParameterGroup so that both properties
				// carry the same group id after conversion.
				ralvidorParameter.IdWfParameterGroup = ralvidorParameter.ID_WF_Parameter_Group;

				if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.AD)
				{
					var ralvidorParamDS = new List<WfParameterADDatasourceDto>();
					// The cast expects DataSource to be a List<object> at runtime; any other type
					// throws InvalidCastException. A null DataSource casts to null and then fails
					// when the foreach starts.
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						// Each element is rendered with ToString and parsed again, so every
						// element must print as the JSON of one data source object.
						var deserializeParameterDataSource = Helpers.Serialization.DeserializeObject<WfParameterADDatasourceDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false);

						ralvidorParamDS.Add(deserializeParameterDataSource);
					}
					// Cast<object>().ToList() wraps the typed DTOs in a new List<object>, so later
					// code sees the same declared shape with typed items inside.
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();

				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.PS)
				{
					var ralvidorParamDS = new List<WfParameterPowershellDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterPowershellDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();

				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.SQL)
				{
					var ralvidorParamDS = new List<WfParameterSQLDataSourceDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterSQLDataSourceDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();
				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.SSH)
				{
					var ralvidorParamDS = new List<WfParameterSSHDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterSSHDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();
				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.VM)
				{
					var ralvidorParamDS = new List<WfParameterVMPickerDataSourceDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterVMPickerDataSourceDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();
				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
				{
					var ralvidorParamDS = new List<WfParameterVMwareHostPickerDataSourceDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();
				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.WMI)
				{
					var ralvidorParamDS = new List<WfParameterWMIDataSourceDto>();
					foreach (var parameterdatasource in (List<object>)ralvidorParameter.DataSource)
					{
						ralvidorParamDS.Add(Helpers.Serialization.DeserializeObject<WfParameterWMIDataSourceDto>(Encoding.UTF8.GetBytes(parameterdatasource.ToString()), false, true, false));
					}
					ralvidorParameter.DataSource = ralvidorParamDS.Cast<object>().ToList();
				}
				else if (ralvidorParameter.DataSourceType == DataSourceTypeEnum.None)
				{
					// None replaces any stored data source with an empty list. A DataSourceType
					// that matches no branch keeps DataSource exactly as it was deserialized.
					ralvidorParameter.DataSource = new List<object>();
				}

				// Every parameter is added whichever branch ran, so the output keeps the input's
				// count and order.
				newParameterList.Add(ralvidorParameter);
			}
			deserializedParameters.Add("Parameters", newParameterList);
			return deserializedParameters;
		}
	}
}
