/*
 * Client for the REST API's workflow parameter, profile and test-value endpoints. Each method
 * builds a URL, makes one HttpClientService call and turns any exception into a fallback value:
 * false, an empty list or a new DTO. Callers therefore never see an exception, and cannot tell a
 * failed call from a false or empty result. The class keeps no state of its own between calls.
 */
using RALVIDOR.Flowster.Designer.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Designer.Services
{
    public class ParametersService
    {
        /// <summary>
        /// Posts the name and version together as a two-item Tuple. On failure it returns a new
        /// WorkflowProfileDto with default fields.
        /// </summary>
        public async Task<WorkflowProfileDto> GetLastProfileForWorkflow(string workflowName, string workflowVersion)
        {
            string url = "api/Tasks/GetLastProfileForWorkflow";
            try
            {
                var response = await HttpClientService.PostAsync<WorkflowProfileDto>(url, new Tuple<string, string>(workflowName, workflowVersion));
                return response;
            }
            catch (Exception)
            {
                return new WorkflowProfileDto();
            }
        }
        public async Task<bool> ApplyProfile(WorkflowProfileDto profile)
        {
            // Returns the server's boolean answer, or false if the call throws.
            string url = "api/Parameters/ApplyProfile/true";
            try
            {
                var response = await HttpClientService.PostAsync<bool>(url,profile);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// All four arguments become path segments, and the booleans are formatted as "True" or
        /// "False". For example, id 5 with the defaults gives
        /// api/Inbox/GetParametersFromDB/5/False/-1/False.
        /// </summary>
        internal async Task<List<WorkflowParameterDto>> GetParametersFromDB(int id, bool skipDataSources = false, int groupId = -1, bool includeOnlyConfigs = false)
        {
            string url = $"api/Inbox/GetParametersFromDB/{id}/{skipDataSources}/{groupId}/{includeOnlyConfigs}";
            try
            {
                var response = await HttpClientService.GetAsync<List<WorkflowParameterDto>>(url);
                return response;
            }
            catch (Exception)
            {
                return new List<WorkflowParameterDto>();
            }
        }
        /// <summary>
        /// The timestamp id goes in the path. An empty list comes back on any failure.
        /// </summary>
        internal async Task<List<WorkflowParameterGroupDto>> GetParameterGroups(int timestampID)
        {
            string url = $"api/Parameters/GetParameterGroups/{timestampID}";
            try
            {
                var response = await HttpClientService.GetAsync<List<WorkflowParameterGroupDto>>(url);
                return response;
            }
            catch (Exception ex)
            {
                return new List<WorkflowParameterGroupDto>();
            }
        }
        /// <summary>
        /// Posts the whole timestamp DTO, and the server's boolean is the result.
        /// </summary>
        internal async Task<bool> InsertParameters(WorkflowTimestampDto timestamp)
        {
            string url = $"api/Parameters/InsertParameters";
            try
            {
                var response = await HttpClientService.PostAsync<bool>(url, timestamp);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Posts the single parameter DTO, and false means either a failure or a false answer from
        /// the server.
        /// </summary>
        internal async Task<bool> UpdateParameter(WorkflowParameterDto param)
        {
            string url = $"api/Parameters/UpdateParameter";
            try
            {
                var response = await HttpClientService.PostAsync<bool>(url, param);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Posts the cloned parameter list exactly as it is given.
        /// </summary>
        internal async Task<bool> CopyParameters(List<WorkflowParameterDto> wfListClonedParams)
        {
            string url = $"api/Parameters/CopyParameters";
            try
            {
                var response = await HttpClientService.PostAsync<bool>(url, wfListClonedParams);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies only the listed fields into WorkflowVirtualParameterVM, with IdWfTimestamp
        /// becoming TimestampId and ControlTypeID becoming ControlType. The copy sits inside the
        /// try, so a null param also yields false.
        /// </summary>
        internal async Task<bool> AddVirtualParameter(WorkflowParameterDto param)
        {
            string url = $"api/Parameters/AddVirtualParameter";
            try
            {
                WorkflowVirtualParameterVM vm = new WorkflowVirtualParameterVM()
                {
                    Name = param.Name,
                    DisplayName = param.DisplayName,
                    Type = param.Type,
                    Description = param.Description,
                    TimestampId = param.IdWfTimestamp,
                    IsOptional = param.IsOptional,
                    IsPassword = param.IsPassword,
                    ControlType = param.ControlTypeID
                };
                var response = await HttpClientService.PostAsync<bool>(url, vm);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// The dependency id goes in the path. On failure a new ParameterTestValueDto with default
        /// fields is returned.
        /// </summary>
        internal async Task<ParameterTestValueDto> GetTestValue(int dependencyId)
        {
            string url = $"api/Parameters/GetTestValue/{dependencyId}";
            try
            {
                var response = await HttpClientService.GetAsync<ParameterTestValueDto>(url);
                return response;
            }
            catch (Exception ex)
            {
                return new ParameterTestValueDto();
            }
        }
        /// <summary>
        /// Sends an HTTP DELETE through CallAsync with the id in the path, and returns false if the
        /// call throws.
        /// </summary>
        internal async Task<bool> DeleteTestValue(int id)
        {
            string url = $"api/Parameters/DeleteTestValue/{id}";
            try
            {
                var response = await HttpClientService.CallAsync<bool>(url, HttpClientService.MethodEnum.DELETE);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Posts the test value DTO, and the server's boolean, or false on failure, is the result.
        /// </summary>
        internal async Task<bool> InsertTestValue(ParameterTestValueDto pTestValue)
        {
            string url = $"api/Parameters/InsertTestValue";
            try
            {
                var response = await HttpClientService.PostAsync<bool>(url, pTestValue);
                return response;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
    }
}
