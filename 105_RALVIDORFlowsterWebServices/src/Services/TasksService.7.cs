/*
 * Calls the backend REST API for object translations, custom parameter GUIs, admin categories,
 * info elements, start-link timestamps, checkout flags and timestamp activation. Each method
 * builds a route from its arguments and passes it to the GET, POST or DELETE helpers inherited
 * from HttpClientService. Every method catches any exception, writes its message to the console
 * and returns a fallback value instead of throwing. Callers must therefore treat null, empty, -1
 * or false results as possible failures. The methods keep no state of their own, so no call order
 * is required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        /// <summary>
        /// Posts the whole model as the request body; on failure it returns default(IList), which
        /// is null, not an empty list.
        /// </summary>
        public async Task<IList> GetObjectTranslations(TranslationObject model)
        {
            var route = $"api/Tasks/GetObjectTranslations";
            try
            {
                var response = await this.PostAsync<IList>(route, model);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return default(IList);
        }

        public async Task<string> GetParametersCustomGUI(int timestampId)
        {
            var route = $"api/Parameters/GetParametersCustomGUI/{timestampId}";
            try
            {
                var response = await this.GetAsync<string>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // A failed call yields an empty string, which a caller cannot tell apart from a server
            // that legitimately returned no GUI text.
            return string.Empty;
        }

        public async Task<List<WorkflowCategoryDto>> GetAdminCategories(int userId, bool includeSnippetCategories = true)
        {
            // The bool is interpolated with its .NET ToString, so userId 5 with the default flag
            // gives "api/Tasks/GetAdminCategories/5/True".
            var route = $"api/Tasks/GetAdminCategories/{userId}/{includeSnippetCategories}";
            try
            {
                var response = await this.GetAsync<List<WorkflowCategoryDto>>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // Unlike GetObjectTranslations, failure here gives an empty list rather than null, so
            // callers can enumerate the result without a null check.
            return new List<WorkflowCategoryDto>();
        }
        public async Task<int> CreateInfoElement(WorkflowInfoElementDto workflowInfoElementDto)
        {
            var route = $"api/Tasks/CreateInfoElement";
            try
            {
                var response = await this.PostAsync<int>(route, workflowInfoElementDto);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            // -1 is the value returned when the POST throws; any other int comes from the server
            // response.
            return -1;
        }

        public async Task<bool> EditInfoElement(WorkflowInfoElementDto workflowInfoElementDto)
        {
            var route = $"api/Tasks/EditInfoElement";
            try
            {
                var response = await this.PostAsync<bool>(route, workflowInfoElementDto);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        public async Task<bool> DeleteInfoElement(int id)
        {
            var route = $"api/Tasks/DeleteInfoElement/{id}";
            try
            {
                var response = await this.DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        public async Task<bool> MoveInfoElement(int id, int categoryId)
        {
            var route = $"api/Tasks/MoveInfoElement/{id}/{categoryId}";
            try
            {
                // Both ids travel in the route, so the POST body is null.
                var response = await this.PostAsync<bool>(route, null);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        public async Task<WorkflowStartLinkResponseDto> GetActiveTimestampByDisplayName(WorkflowStartLinkRequestDto model)
        {
            var route = $"api/Tasks/GetActiveTimestampByDisplayName";
            // This empty instance is returned only when the POST throws; on success it is replaced
            // by whatever PostAsync returns.
            var response = new WorkflowStartLinkResponseDto();
            try
            {
                response = await this.PostAsync<WorkflowStartLinkResponseDto>(route, model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        public async Task<List<WorkflowTimestampDto>> GetAllTimestampsOfDisplayName(WorkflowStartLinkRequestDto model)
        {
            var route = $"api/Tasks/GetAllTimestampsOfDisplayName";
            // Same pattern as above: the empty list survives only if the call throws.
            var response = new List<WorkflowTimestampDto>();
            try
            {
                response = await this.PostAsync<List<WorkflowTimestampDto>>(route, model);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return response;
        }

        public async Task<int> AddCheckoutFlag(int timestampId, int userId, string machineName)
        {
            var route = $"api/Tasks/AddCheckout";

            try
            {
                // The three arguments are wrapped in a WorkflowCheckoutVM to form the POST body.
                var response = await this.PostAsync<int>(route, new WorkflowCheckoutVM(timestampId, userId, machineName));
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return -1;
        }

        public async Task<bool> RemoveCheckoutFlag(int checkoutID)
        {
            var route = $"api/Tasks/RemoveCheckout/{checkoutID}";

            try
            {
                var response = await this.DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return false;
        }

        public async Task<bool> IsWorkflowTimestampActive(int timestampId)
        {
            var route = $"api/Tasks/IsWorkflowTimestampActive/{timestampId}";

            // Starting at false means a failed lookup reports the timestamp as inactive.
            var isActive = false;
            try
            {
                isActive = await this.GetAsync<bool>(route);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return isActive;
        }

        public async Task<bool> ChangeActiveWorkflowTimestamp(WorkflowActiveToggleVM workflow)
        {
            // This is the only route in this class that targets the FlowsterInstance controller
            // rather than Tasks or Parameters.
            var route = $"api/FlowsterInstance/ChangeActiveWorkflowTimestamp";

            var result = false;
            try
            {
                result = await this.PostAsync<bool>(route, workflow);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return result;
        }
    }
}
