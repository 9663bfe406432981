using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Administration;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    /// <summary>
    /// Represents a service used by <see cref="TasksController"/>
    /// </summary>
    public partial class TasksService : HttpClientService, ITasksService
    {
        #region Runtime Groups

        /// <summary>
        /// Deletes the <see cref="WorkflowParameterGroupDto"/> object by passing its id as parameter
        /// </summary>
        /// <param name="groupId">Workflow Parameter Group id</param>
        /// <returns></returns>
        public async Task<bool> RemoveRuntimeGroup(int groupId)
        {
            // Every call in this class catches all exceptions and returns a default instead, so
            // false here means either that the server answered false or that the request failed;
            // the two cannot be told apart.
            string route = $"api/Tasks/RemoveRuntimeGroup/{groupId}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// Creates a file using the path
        /// </summary>
        /// <param name="path">The path of the file.</param>
        /// <returns></returns>
        public async Task<bool> CreateFileEntry(string path)
        {
            string route = "api/Tasks/CreateFileEntry";

            try
            {
                // The path is sent as the body, as in the existence checks below, so it never
                // becomes part of the URL.
                var response = await PostAsync<bool>(route, path);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes a file using its path
        /// </summary>
        /// <param name="fullPath">The path of the file.</param>
        /// <returns></returns>
        public async Task<bool> DeleteFile(string fullPath)
        {
            // Unlike the two existence checks below, the path is appended to the URL as it stands,
            // so each slash in it becomes another route segment. The server route has to take the
            // rest of the URL as the path for the whole path to reach it.
            string route = $"api/Tasks/DeleteFile/" + fullPath;
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns if a file exists in a specific path
        /// </summary>
        /// <param name="fullPath">The path of the file.</param>
        /// <returns></returns>
        public async Task<bool> CheckFilePathExistence(string fullPath)
        {
            string route = $"api/Tasks/CheckFilePathExistence/";
            try
            {
                // The path is sent as the request body, not as part of the route, which is why the
                // route ends with a bare trailing slash.
                var response = await PostAsync<bool>(route, fullPath);
                return response;
            }
            catch
            {
                // false also covers a failed request, so a path reported as missing may still
                // exist.
                return false;
            }
        }

        /// <summary>
        /// Returns if a directory exists in a specific path
        /// </summary>
        /// <param name="fullPath">The path of the directory.</param>
        /// <returns></returns>
        public async Task<bool> CheckDirectoryPathExistence(string fullPath)
        {
            string route = $"api/Tasks/CheckDirectoryPathExistence/";
            try
            {
                // As with files, the path travels in the body and the route carries no path
                // segment.
                var response = await PostAsync<bool>(route, fullPath);
                return response;
            }
            catch
            {
                // A failed request reads as a missing directory.
                return false;
            }
        }

        #endregion

        #region Parameters


        /// <summary>
        /// Assigns a parameter to a specific group
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="parameterGroupId">The parameter group identifier.</param>
        /// <returns></returns>
        public async Task<bool> AssignParameterGroup(int parameterId, int parameterGroupId)
        {
            string route = $"api/Parameters/AssignParameterGroup/{parameterId}/{parameterGroupId}";
            try
            {
                // The group assignment is changed through a GET request, so the server action must
                // accept GET; moving this to another verb needs the client and the server changed
                // together.
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Dissociate parameter from its group
        /// </summary>
        /// <param name="parameterID">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<bool> UnassignParameterGroup(int parameterID)
        {
            string route = $"api/Parameters/UnassignParameterGroup/{parameterID}";
            try
            {
                // Only the parameter id is sent, since the parameter leaves whatever group it
                // holds; like the assignment, this goes over GET.
                var response = await GetAsync<bool>(route);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Edits a parameter group
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public async Task<bool> EditParameterGroup(WorkflowParameterGroupDto group)
        {
            string route = "api/Parameters/EditParameterGroup";

            try
            {
                var response = await PostAsync<bool>(route, group);
                return response;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Creates a parameter group
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns></returns>
        public async Task<bool> CreateParameterGroup(WorkflowParameterGroupDto group)
        {
            string route = "api/Parameters/CreateParameterGroup";

            try
            {
                var response = await PostAsync<bool>(route, group);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes a parameter group using its id
        /// </summary>
        /// <param name="groupId">The group identifier.</param>
        /// <returns></returns>
        public async Task<bool> RemoveParameterGroup(int groupId)
        {
            string route = $"api/Parameters/RemoveParameterGroup/{groupId}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Saves workflow parameter values. See <see cref="WorkflowParameterEditVM"/>
        /// </summary>
        /// <param name="wfParameter">The wf parameter.</param>
        /// <returns></returns>
        public async Task<bool> SaveWorkflowParameterValues(WorkflowParameterEditVM wfParameter)
        {
            string route = "api/Parameters/SaveWorkflowParameterValues";

            try
            {
                var response = await PostAsync<bool>(route, wfParameter);
                return response;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Parameter Datasources


        /// <summary>
        /// Gets the parameter type and its datasource name for selected user param
        /// </summary>
        /// <param name="id">The workflow parameter id.</param>
        /// <returns></returns>
        public async Task<KeyValuePair<string,string>> GetSelectedParameterDataSourceName(int id)
        {
            string route = $"api/Parameters/GetSelectedParameterDataSourceName/{id}";
            try
            {
                // On failure the default pair is returned, with both Key and Value null, so
                // callers must handle null strings rather than an exception.
                var response = await GetAsync<KeyValuePair<string, string>>(route);
                return response;
            }
            catch
            {
                return new KeyValuePair<string, string>();
            }
        }

        /// <summary>
        /// Gets the SQL data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterSQLDataSourceDto> GetSQLDataSource(int paramId)
        {
            string route = $"api/Parameters/GetSQLDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterSQLDataSourceDto>(route);
                return response;
            }
            catch
            {
                // Failure returns an empty instance rather than null, so callers can read its
                // properties without a null check but cannot tell a failed call from a parameter
                // with no SQL data source.
                return new WfParameterSQLDataSourceDto();
            }
        }

        /// <summary>
        /// Gets the ps data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterPowershellDto> GetPSDataSource(int paramId)
        {
            string route = $"api/Parameters/GetPSDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterPowershellDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterPowershellDto();
            }
        }

        /// <summary>
        /// Gets the SSH data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterSSHDto> GetSSHDataSource(int paramId)
        {
            string route = $"api/Parameters/GetSSHDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterSSHDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterSSHDto();
            }
        }

        /// <summary>
        /// Gets the WMI data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterWMIDataSourceDto> GetWMIDataSource(int paramId)
        {
            string route = $"api/Parameters/GetWMIDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterWMIDataSourceDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterWMIDataSourceDto();
            }
        }

        /// <summary>
        /// Gets the details for a parameter. In case where the optional parameter <paramref name="loadSource"/> is true, the datasource is also loaded.
        /// </summary>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="loadSource">if set to <c>true</c> [load source].</param>
        /// <returns></returns>
        public async Task<WorkflowParameterDto> GetParameterValues(int parameterId, bool loadSource)
        {
            // The bool is interpolated through bool.ToString, so this segment reads True or False.
            string route = $"api/Parameters/GetParameterValues/{parameterId}/{loadSource}";
            try
            {
                var response = await GetAsync<WorkflowParameterDto>(route);
                return response;
            }
            catch
            {
                // An empty WorkflowParameterDto on failure, whatever loadSource was, so callers
                // cannot rely on a data source being present.
                return new WorkflowParameterDto();
            }
        }





        #endregion

        #region Approval Workflows
        /// <summary>
        /// Gets the workflows with approval details for a specific workflow timestamp
        /// </summary>
        /// <param name="actionTimestampId">The workflow timestamp identifier.</param>
        /// <returns></returns>
        public async Task<List<ApprovalDetailsVM>> GetApprovalDetailsWorkflows(int actionTimestampId)
        {
            string route = $"api/Tasks/GetApprovalDetailsWorkflows/{actionTimestampId}";
            try
            {
                var response = await GetAsync<List<ApprovalDetailsVM>>(route);
                return response;
            }
            catch (Exception)
            {
                // An empty list on failure, so a failed call looks the same as a timestamp with no
                // approval workflows.
                return new List<ApprovalDetailsVM>();
            }
        }

        /// <summary>
        /// Creates an overriden workflow that will be called
        /// </summary>
        /// <param name="approvalMappingDto">The approval mapping.</param>
        /// <returns></returns>
        public async Task<bool> SetApprovalWorkflow(ApprovalMappingDto approvalMappingDto)
        {
            string route = "api/Tasks/SetApprovalWorkflow";
            try
            {
                // The whole mapping goes in the body; the server's bool is returned as is, and
                // false also covers a failed request.
                var response = await PostAsync<bool>(route, approvalMappingDto);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes an overriden workflow
        /// </summary>
        /// <param name="actionTimestampId">The workflow timestamp identifier.</param>
        /// <returns></returns>
        public async Task<bool> ResetApprovalWorkflow(int actionTimestampId)
        {
            string route = $"api/Tasks/ResetApprovalWorkflow/{actionTimestampId}";
            try
            {
                // The override is removed by the workflow timestamp id alone, so no mapping body
                // is sent.
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion


        #region Virtual Parameters


        /// <summary>
        /// Adds the virtual parameter.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter.</param>
        /// <returns></returns>
        public async Task<int> AddVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
        {
            string route = "api/Parameters/AddVirtualParameter";
            try
            {
                var response = await PostAsync<int>(route, virtualParameter);
                return response;
            }
            catch (Exception)
            {
                // -1 marks a failed call. Any other value the server returns is passed through
                // unchanged, so callers should test for -1 before using the result as an id.
                return -1;
            }
        }


        /// <summary>
        /// Edits the virtual parameter.
        /// </summary>
        /// <param name="virtualParameter">The virtual parameter.</param>
        /// <returns></returns>
        public async Task<bool> EditVirtualParameter(WorkflowVirtualParameterVM virtualParameter)
        {
            string route = "api/Parameters/EditVirtualParameter";

            try
            {
                var response = await PostAsync<bool>(route, virtualParameter);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the virtual parameters.
        /// </summary>
        /// <param name="parameterIds">The parameter ids.</param>
        /// <returns></returns>
        public async Task<bool> DeleteVirtualParameters(List<int> parameterIds)
        {
            string route = "api/Parameters/DeleteVirtualParameters";

            try
            {
                // All ids go in one request, so the server gets the whole list at once; an empty
                // list is still posted.
                var response = await PostAsync<bool>(route, parameterIds);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion


        #region Parameter Datasources


        /// <summary>
        /// Gets the ad data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterADDatasourceDto> GetADDataSource(int paramId)
        {
            string route = $"api/Parameters/GetADDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterADDatasourceDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterADDatasourceDto();
            }
        }

        /// <summary>
        /// Gets the ad data sources.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<List<WfParameterADDatasourceDto>> GetADDataSources(int paramId)
        {
            string route = $"api/Parameters/GetADDataSources/{paramId}";
            try
            {
                var response = await GetAsync<List<WfParameterADDatasourceDto>>(route);
                return response;
            }
            catch
            {
                // An empty list on failure, so a failed call looks the same as a parameter with no
                // directory data sources.
                return new List<WfParameterADDatasourceDto>();
            }
        }

        /// <summary>
        /// Gets the java script data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterJavaScriptDataSourceDto> GetJavaScriptDataSource(int paramId)
        {
            string route = $"api/Parameters/GetJavaScriptDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterJavaScriptDataSourceDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterJavaScriptDataSourceDto();
            }
        }

        /// <summary>
        /// Gets the workflow category image.
        /// </summary>
        /// <param name="id">The workflow category identifier.</param>
        /// <returns></returns>
        public async Task<byte[]> GetWorkflowCategoryImage(int id)
        {
            string route = $"api/Tasks/GetWorkflowCategoryImage/{id}";
            try
            {
                var response = await GetAsync<byte[]>(route);
                return response;
            }
            catch
            {
                // Failure yields null, not an empty array, so callers must handle a missing image.
                return null;
            }
        }

        #endregion

        #region Workflow Display Name and Versioning


        /// <summary>
        /// Edit Display Name
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public async Task<bool> EditDisplayName(WorkflowDisplayNameDto model)
        {
            string route = "api/Tasks/EditDisplayName";
            try
            {
                var response = await PostAsync<bool>(route, model);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Edits the name of the version.
        /// </summary>
        /// <param name="version">The version.</param>
        /// <returns></returns>
        public async Task<bool> EditVersionName(EditVersion version)
        {
            string route = "api/Tasks/EditVersionName";
            try
            {
                var response = await PostAsync<bool>(route, version);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the name of the display.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public async Task<bool> DeleteDisplayName(int id)
        {
            string route = $"api/Tasks/DeleteDisplayName/{id}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the name of the version.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public async Task<bool> DeleteVersionName(int id)
        {
            string route = $"api/Tasks/DeleteVersionName/{id}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the workflow timestamp.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="username">The username.</param>
        /// <returns></returns>
        public async Task<bool> DeleteWorkflowTimestamp(int id, string username)
        {
            string route = $"api/Tasks/DeleteWorkflowTimestamp";
            try
            {
                // Newtonsoft.Json serializes a KeyValuePair as an object with Key and Value
                // members, so the id travels as Key and the username as Value. Swapping the
                // arguments or the pair's type arguments changes what the server binds.
                var response = await PostAsync<bool>(route,new KeyValuePair<int,string>(id,username));
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }



        #endregion

        #region Parameter Profiles

        /// <summary>
        /// Gets the profiles for a specific workflow.
        /// </summary>
        /// <param name="workflowName">Name of the workflow.</param>
        /// <param name="workflowVersion">The workflow version.</param>
        /// <param name="loadProfile">if set to <c>true</c> if you want to load parameters from profile.</param>
        /// <returns></returns>
        public async Task<List<WorkflowProfileDto>> GetProfilesForWorkflow(string workflowName, string workflowVersion, bool loadProfile = false)
        {
            string route = "api/Tasks/GetProfilesForWorkflow";
            try
            {
                // Newtonsoft.Json writes a value tuple by its Item1, Item2 and Item3 fields, not
                // by the element names, so the body is an object with Item1 = workflowName, Item2
                // = workflowVersion and Item3 = loadProfile. The server has to bind those
                // positions. Reordering the elements changes what it receives; renaming them
                // changes nothing.
                var filter = (workflowName, workflowVersion, loadProfile);
                var response = await PostAsync<List<WorkflowProfileDto>>(route,filter);
                return response;
            }
            catch (Exception)
            {
                // An empty list on failure, so a failed call looks the same as a workflow with no
                // profiles.
                return new List<WorkflowProfileDto>();
            }
        }

        /// <summary>
        /// Gets all profiles.
        /// </summary>
        /// <returns></returns>
        public async Task<List<WorkflowProfileDto>> GetAllProfiles()
        {
            string route = "api/Tasks/GetProfiles";
            try
            {
                var response = await GetAsync<List<WorkflowProfileDto>>(route);
                return response;
            }
            catch (Exception)
            {
                // An empty list on failure, so a failed call looks the same as having no profiles
                // at all.
                return new List<WorkflowProfileDto>();
            }
        }


        /// <summary>
        /// Deletes the profile by identifier.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        /// <returns></returns>
        public async Task<bool> DeleteProfileById(int profileId)
        {
            string route = $"api/Tasks/DeleteProfileById/{profileId}";
            try
            {
                var response = await DeleteAsync<bool>(route);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public async Task<bool> UpdateProfile(WorkflowProfileDto profile)
        {
            string route = "api/Tasks/UpdateProfile";
            try
            {
                var response = await PostAsync<bool>(route,profile);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the workflow profile.
        /// </summary>
        /// <param name="profile">The profile.</param>
        /// <returns></returns>
        public async Task<bool> SaveWorkflowProfileDto(WorkflowProfileDto profile)
        {
            string route = "api/Tasks/SaveWorkflowProfile";
            try
            {
                var response = await PostAsync<bool>(route, profile);
                return response;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the profile by identifier.
        /// </summary>
        /// <param name="profileId">The profile identifier.</param>
        /// <param name="cleanProfile">if set to <c>true</c> [clean profile].</param>
        /// <returns></returns>
        public async Task<WorkflowProfileDto> GetProfileById(int profileId, bool cleanProfile = false)
        {
            // cleanProfile is rendered as True or False in the route, the same way loadSource is
            // in GetParameterValues.
            string route = $"api/Tasks/GetProfileById/{profileId}/{cleanProfile}";
            try
            {
                var response = await GetAsync<WorkflowProfileDto>(route);
                return response;
            }
            catch (Exception)
            {
                // An empty profile on failure, not null, so an id of zero or other default fields
                // may be the only sign the call failed.
                return new WorkflowProfileDto();
            }
        }


        /// <summary>
        /// Gets the workflow timestamp screenshot.
        /// </summary>
        /// <param name="timestampId">The timestamp identifier.</param>
        /// <returns></returns>
        public async Task<byte[]> GetWorkflowTimestampScreenshot(int timestampId)
        {
            string route = $"api/Tasks/GetWorkflowTimestampScreenshot/{timestampId}";
            try
            {
                var response = await GetAsync<byte[]>(route);
                return response;
            }
            catch (Exception e)
            {
                // Only the message is written to the console; the stack trace and any inner
                // exceptions are not kept.
                Console.WriteLine(e.Message);
                // Failure yields null, not an empty array, so callers must handle a missing
                // screenshot.
                return null;
            }
        }

        #endregion


        #region Parameters Drag and Drop



        /// <summary>
        /// Updates the parameters order index.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        public async Task<bool> UpdateParametersOrderIndex(List<KeyValuePair<int,int>> parameters)
        {
            string route = "api/Parameters/UpdateParametersOrderIndex";
            try
            {
                // Each pair is serialized as an object with Key and Value members, in list order,
                // and the server reads the two ints by those member names.
                var response = await PostAsync<bool>(route, parameters);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        #endregion







        #region Virtual Machines

        /// <summary>
        /// Tests the connected VM for connection.
        /// </summary>
        /// <param name="vmDetails">The vm details.</param>
        /// <returns></returns>
        public async Task<bool> TestVMConnection(VirtualMachineDetailsVM vmDetails)
        {
            string route = "api/Tasks/TestVMConnection";
            try
            {
                var response = await PostAsync<bool>(route, vmDetails);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // A test request that could not be sent reports false, the same as a connection
                // that was reached and failed.
                return false;
            }
        }


        /// <summary>
        /// Tests the VMHV connection.
        /// </summary>
        /// <param name="vmDetails">The vm details.</param>
        /// <returns></returns>
        public async Task<bool> TestVMHVConnection(VirtualMachineDetailsVM vmDetails)
        {
            string route = "api/Tasks/TestVMHVConnection";
            try
            {
                var response = await PostAsync<bool>(route, vmDetails);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Same rule as TestVMConnection: false covers both a failed connection and a
                // failed request.
                return false;
            }
        }


        /// <summary>
        /// Teststhe VM XEN connection
        /// </summary>
        /// <param name="vmDetails">The vm details.</param>
        /// <returns></returns>
        public async Task<bool> TestVMXenConnection(VirtualMachineDetailsVM vmDetails)
        {
            string route = "api/Tasks/TestVMXenConnection";
            try
            {
                var response = await PostAsync<bool>(route, vmDetails);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Same rule as TestVMConnection: false covers both a failed connection and a
                // failed request.
                return false;
            }
        }


        /// <summary>
        /// Gets the virtual machine data source.
        /// </summary>
        /// <param name="paramId">The param identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterVMPickerDataSourceDto> GetVMDataSource(int paramId)
        {
            string route = $"api/Parameters/GetVMDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterVMPickerDataSourceDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterVMPickerDataSourceDto();
            }
        }

        /// <summary>
        /// Gets the VMware host picker data source.
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<WfParameterVMwareHostPickerDataSourceDto> GetVmwareHostPickerDataSource(int paramId)
        {
            string route = $"api/Parameters/GetVmwareHostPickerDataSource/{paramId}";
            try
            {
                var response = await GetAsync<WfParameterVMwareHostPickerDataSourceDto>(route);
                return response;
            }
            catch
            {
                // Empty instance on failure, never null from this branch.
                return new WfParameterVMwareHostPickerDataSourceDto();
            }
        }

        #endregion


        #region Active Directory

        /// <summary>
        /// Previews the ad values.
        /// </summary>
        /// <param name="adDetails">The ad details.</param>
        /// <returns></returns>
        public async Task<List<string>> PreviewADValues(ADValuesVM adDetails)
        {
            string route = "api/Tasks/PreviewADValues";
            // This empty list is returned only when the call throws; a completed call replaces it
            // with whatever PostAsync returned.
            List<string> response = new List<string>();
            try
            {
                // Only LDP, Filter and Attribute are copied into a fresh ADValuesVM, so any other
                // property set on adDetails is not sent. A null adDetails throws here inside the
                // try, and the method then returns the empty list.
                response = await PostAsync<List<string>>(route, new ADValuesVM()
                {
                    LDP = adDetails.LDP,
                    Filter = adDetails.Filter,
                    Attribute = adDetails.Attribute
                });
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        }

        /// <summary>
        /// Loads the directory entry properties .
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <returns></returns>
        public async Task<CustomDirectoryEntryDto> LoadDirectoryEntryProperties(CustomDirectoryEntryDto entry)
        {
            string route = "api/Tasks/LoadDirectoryEntryProperties";
            // On failure the caller gets a new, empty entry rather than the entry it passed in, so
            // values it had already set on that entry are not handed back.
            CustomDirectoryEntryDto response = new CustomDirectoryEntryDto();
            try
            {
                response = await PostAsync<CustomDirectoryEntryDto>(route, entry);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        } 

        #endregion






        #region Parameter Info


        /// <summary>
        /// Saves the parameter information.
        /// </summary>
        /// <param name="paramInfo">The parameter information.</param>
        /// <returns></returns>
        public async Task<bool> SaveParameterInfo(ParameterSmallInfoVM paramInfo)
        {
            string route = "api/Parameters/SaveParameterInfo";
            // Stays false unless the call completes, so a swallowed exception reads the same as
            // the server refusing the save.
            var response = false;
            try
            {
                response = await PostAsync<bool>(route, paramInfo);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        }

        #endregion


        #region Parameter Visibility


        /// <summary>
        /// Saves a visibility expression for a parameter
        /// </summary>
        /// <param name="visibility">The visibility expression.</param>
        /// <returns></returns>
        public async Task<bool> SaveEvaluateVisibilityExpression(VisibilityExpressionVM visibility)
        {
            string route = "api/Parameters/SaveEvaluateVisibilityExpression";
            // Stays false unless the call completes, the same as in SaveParameterInfo.
            var response = false;
            try
            {
                response = await PostAsync<bool>(route, visibility);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        }

        /// <summary>
        /// Gets the visibility expression for a parameter
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<VisibilityExpressionVM> GetEvaluateExpression(int paramId)
        {
            string route = $"api/Parameters/GetEvaluateExpression/{paramId}";
            try
            {
                var response = await GetAsync<VisibilityExpressionVM>(route);
                return response;
            }
            catch
            {
                // An empty expression on failure, which reads the same as a parameter that has no
                // visibility expression.
                return new VisibilityExpressionVM();
            }
        } 

        #endregion


        #region Preselection

        /// <summary>
        /// Gets preselection for a parameter
        /// </summary>
        /// <param name="paramId">The parameter identifier.</param>
        /// <returns></returns>
        public async Task<PreselectionVM> GetPreselection(int paramId)
        {
            string route = $"api/Parameters/GetPreselection/{paramId}";
            try
            {
                var response = await GetAsync<PreselectionVM>(route);
                return response;
            }
            catch
            {
                // An empty preselection on failure, which reads the same as a parameter that has
                // none.
                return new PreselectionVM();
            }
        }

        /// <summary>
        /// Saves the preselection.
        /// </summary>
        /// <param name="preselection">The preselection.</param>
        /// <returns></returns>
        public async Task<bool> SavePreselection(PreselectionVM preselection)
        {
            string route = "api/Parameters/SavePreselection";
            // Stays false unless the call completes, the same as in SaveParameterInfo.
            bool response = false;
            try
            {
                response = await PostAsync<bool>(route, preselection);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return response;
        }

        #endregion



        /// <summary>
        /// Gets the workflow history
        /// </summary>
        /// <param name="idDisp">The identifier dis</param>
        /// <returns></returns>
        public async Task<List<WfChangesHistoryLog>> GetWfHistory(int idDisp)
        {
            // History is served by the WFLogs controller, not by Tasks or Parameters like the rest
            // of this class.
            string route = $"api/WFLogs/GetWfHistory/{idDisp}";
            try
            {
                var response = await GetAsync<List<WfChangesHistoryLog>>(route);
                return response;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Unlike the other list getters in this class, failure yields null rather than an
                // empty list, so callers must check for null before enumerating.
                return null;
            }
        }


        /// <summary>
        /// Gets the workflow icon
        /// </summary>
        /// <param name="id">The workflow identifier.</param>
        /// <returns></returns>
        public async Task<byte[]> GetWorkflowIcon(int id)
        {
            string route = $"api/Tasks/GetWorkflowIcon/{id}";
            try
            {
                var response = await GetAsync<byte[]>(route);
                return response;
            }
            catch
            {
                // As with the category image, failure yields null rather than an empty array.
                return null;
            }
        }


        /// <summary>
        /// Creates cache with users if setting is turned on
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CreateCacheForUsers()
        {
            // Served by the FlowsterInstance controller, unlike the Tasks and Parameters routes
            // above.
            string route = "api/FlowsterInstance/CreateCacheForUsers";
            try
            {
                // The endpoint takes no input, so null is passed where the other posts pass a
                // body.
                var response = await PostAsync<bool>(route, null);
                return response;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the names of the user groups
        /// </summary>
        /// <returns></returns>
        public async Task<bool> UpdateGroupChildNames()
        {
            string route = "api/FlowsterInstance/UpdateGroupChildNames";
            try
            {
                // No input is needed here either; null stands in for the body.
                var response = await PostAsync<bool>(route, null);
                return response;
            }
            catch
            {
                return false;
            }
        }
    }
}
