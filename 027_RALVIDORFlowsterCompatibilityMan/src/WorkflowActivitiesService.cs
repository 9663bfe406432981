/*
 * Reads activity data for the web designer from remote api/WorkflowActivities endpoints, posting
 * each single string argument as the whole request body. Replies come back typed as a list of
 * ActivityJSTreeModel, a byte array, a list of strings or a bare object. Any failure is logged
 * under the method name and then rethrown. The class holds only the two injected services, and no
 * results are cached between calls.
 */
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.HttpClientManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.WebDesigner;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.CompatibilityManagementService
{
    public class WorkflowActivitiesService : IWorkflowActivitiesService
    {
        private ICompatibilityHttpClientService _compatibilityHttpClientService;
        private ILoggingService _loggingService;
        public WorkflowActivitiesService(ICompatibilityHttpClientService compatibilityHttpClientService, ILoggingService loggingService)
        {
            _compatibilityHttpClientService = compatibilityHttpClientService;
            _loggingService = loggingService;
        }
        public async Task<List<ActivityJSTreeModel>> GetLoadedActivities(string path)
        {
            try
            {
                // The path string is the entire body, and the activity nodes are built remotely.
                return await _compatibilityHttpClientService.Post<List<ActivityJSTreeModel>>("api/WorkflowActivities/GetLoadedActivities", path);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetLoadedActivities()", ex);
                throw ex;
            }
        }
        public async Task<byte[]> GetActivityIcon(string id)
        {
            try
            {
                // The icon bytes are returned as the client decodes them. Each call makes a new
                // request, because nothing is cached here.
                return await _compatibilityHttpClientService.Post<byte[]>("api/WorkflowActivities/GetActivityIcon", id);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetActivityIcon()", ex);
                throw ex;
            }
        }
        public async Task<List<string>> GetSearchParentNodes(string str)
        {
            try
            {
                // The search string is posted unchanged, and the matching parent node names come
                // back as strings.
                return await _compatibilityHttpClientService.Post<List<string>>("api/WorkflowActivities/GetSearchParentNodes", str);                
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetSearchParentNodes()", ex);
                throw ex;
            }
        }
        public async Task<object> GetActivityProperties(string fullAssemblyName)
        {
            try
            {
                // The reply is typed as object, so the caller gets whatever the client's
                // deserializer builds for an untyped target and must inspect its shape itself.
                return await _compatibilityHttpClientService.Post<object>("api/WorkflowActivities/GetActivityProperties", fullAssemblyName);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetActivityProperties()", ex);
                throw ex;
            }
        }
    }
}
