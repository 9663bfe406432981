/*
 * Serves the administrator pages' JSON requests about workflow parameters, custom parameter-form
 * layouts and workflow profiles, reading through the _inboxService and _tasksService fields. The
 * parameter actions share one pipeline: load from the inbox service, filter by group and by
 * SkipParameter, optionally sort, project to ParameterDisplayModel, then choose the final order
 * from showAll and orderByGroup. The custom GUI actions form a save, load and check trio keyed by
 * a timestamp id; a layout saved with no groups is stored as an empty string, which the load and
 * check actions treat as no layout. DeserializeOldProfiles rebuilds a loosely typed profile
 * dictionary into typed parameter, group and data-source objects.
 */
#region using

using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Helpers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Services.Interfaces;

#endregion

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="id">The workflow identifier.</param>
        /// <param name="groupId">The group identifier.</param>
        /// <param name="showAll">if set to <c>true</c> [show all].</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> GetParameters(int id, int? groupId, bool showAll = false, bool skipHiddens = false, bool orderByGroup = false)
        {
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> parameters = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>();
            // The two branches differ only in the boolean flags passed to GetParametersFromDB:
            // skipHiddens flips both of them, and a null groupId is always sent as -1.
            if (!skipHiddens)
            {
                parameters = await _inboxService.GetParametersFromDB(id, true, groupId ?? -1, false);
            }
            else
            {
                parameters = await _inboxService.GetParametersFromDB(id, false, groupId ?? -1, true);
            }

            // Parameters with no group are mapped to -1 before comparing, so a groupId of -1
            // selects exactly the ungrouped ones; for example groupId 3 keeps only parameters
            // whose IdWfParameterGroup is 3.
            if (groupId != null)
            {
                parameters = parameters.Where(a => (a.IdWfParameterGroup ?? -1) == groupId).ToList();
            }

            // Only parameters for which SkipParameter returns true survive; this runs after the
            // group filter, so it only sees that group's parameters.
            if (skipHiddens)
            {
                parameters = parameters.Where(a => SkipParameter(a)).ToList();
            }

            // Reads ParameterGroup.OrderIndex for every item, so each parameter must carry a
            // non-null ParameterGroup here, as it must for ParameterGroupName in the projection
            // below.
            if (orderByGroup)
                parameters = parameters.OrderBy(o => o.ParameterGroup.OrderIndex).ThenBy(o => o.OrderIndex).ToList();

            // The projection is not materialized, so the Select runs once for the Any check below
            // and again when the result is serialized. It replaces a null DefaultValue or
            // Description with an empty string, a missing group id with -1, gives the control type
            // as its lower-case name and labels each item Virtual or Workflow.
            var listParameters = parameters.Select(a => new RALVIDOR.Flowster.Web.Models.ParameterDisplayModel
            {
                Id = a.Id,
                OrderIndex = a.OrderIndex,
                ControlType = a.ControlTypeID.ToString().ToLower(),
                DisplayName = a.DisplayName,
                ParameterName = a.Name,
                DefaultValue = a.DefaultValue == null ? "" : a.DefaultValue,
                Type = (a.IsVirtual ? "Virtual" : "Workflow"),
                Description = a.Description ?? "",
                DependsOn = a.DependsOn,
                GroupId = a.IdWfParameterGroup ?? -1,
                SystemType = RenameType(a.Type),
                IsOptional = a.IsOptional,
                IsHidden = a.IsHidden,
                WfParameterTranslations = a.WfParameterTranslations,
                ParameterGroupName = a.ParameterGroup.Name

            });

            if (!showAll)
            {
                // Any stops at the first non-virtual item. A set holding only virtual parameters
                // therefore yields an empty list, while a set with at least one workflow parameter
                // is returned whole, virtual ones included.
                if (listParameters.Any(a => a.Type == "Workflow"))
                {
                    // Keeps the group-then-index order built above instead of re-sorting.
                    if (orderByGroup)
                    {
                        return new JsonResult(listParameters);
                    }

                    // Example: display names Zeta and Alpha are returned as Alpha, Zeta.
                    return new JsonResult(listParameters.OrderBy(a => a.DisplayName));
                }

                return new JsonResult(new List<RALVIDOR.Flowster.Web.Models.ParameterDisplayModel>());

            }
            else
            {
                // showAll skips the workflow-parameter check and sorts by OrderIndex; LINQ OrderBy
                // is stable, so with orderByGroup set, items with equal OrderIndex keep their
                // group order.
                return new JsonResult(listParameters.OrderBy(a => a.OrderIndex));
            }
        }

        /// <summary>
        /// Same pipeline as GetParameters, but it returns a list for server-side callers instead of
        /// a JsonResult; the projection is materialized once with ToList, so later steps do not
        /// re-run it.
        /// </summary>
        public async Task<List<RALVIDOR.Flowster.Web.Models.ParameterDisplayModel>> GetParameters22(int id, int? groupId, bool showAll = false, bool skipHiddens = false, bool orderByGroup = false)
        {
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> parameters = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>();
            if (!skipHiddens)
            {
                parameters = await _inboxService.GetParametersFromDB(id, true, groupId ?? -1, false);
            }
            else
            {
                parameters = await _inboxService.GetParametersFromDB(id, false, groupId ?? -1, true);
            }

            if (groupId != null)
            {
                parameters = parameters.Where(a => (a.IdWfParameterGroup ?? -1) == groupId).ToList();
            }

            if (skipHiddens)
            {
                parameters = parameters.Where(a => SkipParameter(a)).ToList();
            }
            if (orderByGroup)
                parameters = parameters.OrderBy(o => o.ParameterGroup.OrderIndex).ThenBy(o => o.OrderIndex).ToList();

            var listParameters = parameters.Select(a => new RALVIDOR.Flowster.Web.Models.ParameterDisplayModel
            {
                Id = a.Id,
                OrderIndex = a.OrderIndex,
                ControlType = a.ControlTypeID.ToString().ToLower(),
                DisplayName = a.DisplayName,
                ParameterName = a.Name,
                DefaultValue = a.DefaultValue == null ? "" : a.DefaultValue,
                Type = (a.IsVirtual ? "Virtual" : "Workflow"),
                Description = a.Description ?? "",
                DependsOn = a.DependsOn,
                GroupId = a.IdWfParameterGroup ?? -1,
                SystemType = RenameType(a.Type),
                IsOptional = a.IsOptional,
                IsHidden = a.IsHidden,
                WfParameterTranslations = a.WfParameterTranslations,
                ParameterGroupName = a.ParameterGroup.Name
            }).ToList();

            if (!showAll)
            {
                // As in GetParameters, a set with no non-virtual parameter returns an empty list
                // rather than its virtual parameters.
                if (listParameters.Any(a => a.Type == "Workflow"))
                {
                    if (orderByGroup)
                    {
                        return listParameters;
                    }

                    return listParameters.OrderBy(a => a.DisplayName).ToList();
                }

                return new List<RALVIDOR.Flowster.Web.Models.ParameterDisplayModel>();

            }
            else
            {
                return listParameters.OrderBy(a => a.OrderIndex).ToList();
            }
        }

        /// <summary>
        /// Applies the custom GUI configuration.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> ApplyCustomGUIConfiguration(RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIContent content)
        {
            try
            {
                string data = String.Empty;
                // With no groups the stored data stays an empty string, so CheckCustomGUI later
                // reports false and GetCustomGUIConfiguration returns its default content for this
                // timestamp id.
                if (content.Groups.Any())
                {
                    data = JsonConvert.SerializeObject(content);
                }

                // TimestampId and ModalWidth are passed on their own as well as inside the
                // serialized content, so they are saved even when data is empty.
                var response = await _tasksService.SaveParametersCustomGUI(content.TimestampId, data, content.ModalWidth);

                return new JsonResult(response);
            }
            catch (Exception e)
            {
                // Any failure, including a null content or Groups, is logged and control falls
                // through to the false result below.
                await e.LogFlowsterException(HttpContext);
            }

            return new JsonResult(false);
        }

        /// <summary>
        /// Get the custom GUI configuration.
        /// </summary>
        /// <param name="timestampId">The timestamp id.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> GetCustomGUIConfiguration(int timestampId)
        {
            try
            {
                string response = await _tasksService.GetParametersCustomGUI(timestampId);

                // A response that deserializes to null falls through to the default content below
                // instead of being returned as null.
                var guiContent = JsonConvert.DeserializeObject<CustomGUIContent>(response);
                if (guiContent != null)
                {
                    return new JsonResult(guiContent);
                }

            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }

            // Reached both when no layout is stored and after an exception; the caller always
            // receives an object carrying the requested timestamp id.
            return new JsonResult(new CustomGUIContent { TimestampId = timestampId });
        }

        /// <summary>
        /// Check the custom GUI configuration.
        /// </summary>
        /// <param name="timestampId">The timestamp id.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> CheckCustomGUI(int timestampId)
        {
            try
            {
                string response = await _tasksService.GetParametersCustomGUI(timestampId);

                // True only for a non-blank stored string, so a layout saved without groups counts
                // as absent.
                return new JsonResult(!string.IsNullOrWhiteSpace(response));

            }
            catch (Exception e)
            {
                await e.LogFlowsterException(HttpContext);
            }

            // A failed lookup is reported the same as a missing layout.
            return new JsonResult(false);
        }

        /// <summary>
        /// Gets the input parameters.
        /// </summary>
        /// <param name="id">The workflow identifier.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> GetInputParameters(int id)
        {

            // Uses the two-argument overload of GetParametersFromDB and applies no group or
            // SkipParameter filtering.
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> parameters = await _inboxService.GetParametersFromDB(id, true);

            // The anonymous objects serialize with lower-case property names; unlike
            // GetParameters, a null defaultValue is passed on as null, not as an empty string.
            var listParameters = parameters.Select(a => new
            {
                name = a.Name,
                type = RenameType(a.Type),
                defaultValue = a.DefaultValue
            });

            return new JsonResult(listParameters.OrderBy(a => a.name));
        }

        /// <summary>
        /// Gets the output parameters.
        /// </summary>
        /// <param name="id">The workflow identifier.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> GetOutParameters(int id)
        {
            // Output parameters come from their own service call and carry only name and renamed
            // type.
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> parameters = await _inboxService.GetOutParametersFromDB(id);

            var listParameters = parameters.Select(a => new
            {
                name = a.Name,
                type = RenameType(a.Type)
            });

            return new JsonResult(listParameters.OrderBy(a => a.name));

        }

        /// <summary>
        /// Gets the profiles for workflow.
        /// </summary>
        /// <param name="workflow">The workflow.</param>
        /// <param name="workflowVersion">The workflow version.</param>
        /// <returns>JsonResult.</returns>
        public async Task<JsonResult> GetProfilesForWorkflow(string workflow, string workflowVersion)
        {
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowProfileDto> profiles = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowProfileDto>();

            // A filtered lookup runs when either argument is non-blank; for example workflow "X"
            // with an empty version still filters. Only when both are blank are all profiles
            // fetched.
            if (!string.IsNullOrWhiteSpace(workflow) ||
                !string.IsNullOrWhiteSpace(workflowVersion))
            {
                profiles = await _tasksService.GetProfilesForWorkflow(workflow, workflowVersion, false);
            }
            else
            {
                profiles = await _tasksService.GetAllProfiles();
            }

            // Profiles are returned oldest first by Date.
            var profileExport = profiles.OrderBy(a => a.Date).ToList();

            return new JsonResult(profileExport);
        }
        /// <summary>
        /// Converts a profile dictionary whose values hold JSON text into typed objects. The result
        /// uses PascalCase keys TriggerOnEmpty (only when the input has triggerOnEmpty),
        /// ParameterGroups and Parameters, and each parameter's DataSource is rebuilt as typed
        /// items for the seven data-source kinds handled below.
        /// </summary>
        private Dictionary<string, object> DeserializeOldProfiles(Dictionary<string, object> parameters)
        {
            Dictionary<string, object> deserializedParameters = new Dictionary<string, object>();

            // Both keys are read with the indexer, so an input lacking parameters or
            // parameterGroups throws KeyNotFoundException before anything is built.
            object parametersObject = parameters["parameters"];
            object parameterGroupsObject = parameters["parameterGroups"];

            // triggerOnEmpty is optional and copied over unchanged under its new key.
            if (parameters.ContainsKey("triggerOnEmpty"))
            {
                deserializedParameters.Add("TriggerOnEmpty", parameters["triggerOnEmpty"]);
            }

            // Each value's ToString text is UTF-8 encoded and handed to
            // Serialization.DeserializeObject, so the values must render as JSON for these target
            // types.
            var parametersList = Serialization.DeserializeObject<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>(Encoding.UTF8.GetBytes(parametersObject.ToString()));
            var groupsList = Serialization.DeserializeObject<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterGroupDto>>(Encoding.UTF8.GetBytes(parameterGroupsObject.ToString()));

            // Groups are stored already typed; the parameters need a second pass because their
            // DataSource items are still untyped.
            deserializedParameters.Add("ParameterGroups", groupsList);


            List<object> newParameters = new List<object>();
            foreach (var wfParameterDto in parametersList)
            {
                // DataSource is cast to List<object>, so for these kinds it must hold exactly that
                // type or the cast throws InvalidCastException; each element's text is then
                // deserialized into the kind's DTO.
                if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.AD)
                {
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto> adList = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterADDatasourceDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        adList.Add(newPWF);
                    }

                    // The typed items are stored back as List<object>, keeping the DataSource type
                    // while changing what its elements are.
                    wfParameterDto.DataSource = adList.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.PS)
                {
                    // Same per-element conversion as the AD branch, here into PowerShell
                    // data-source DTOs.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterPowershellDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.SQL)
                {
                    // Same conversion for SQL data sources.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSQLDataSourceDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSQLDataSourceDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSQLDataSourceDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSQLDataSourceDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.SSH)
                {
                    // Same conversion for SSH data sources.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSSHDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSSHDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSSHDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterSSHDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.VM)
                {
                    // Same conversion for VM picker data sources.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMPickerDataSourceDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.VMwareHostPicker)
                {
                    // Same conversion for VMware host picker data sources.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterVMwareHostPickerDataSourceDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }
                else if (wfParameterDto.DataSourceType == RALVIDOR.Flowster.RestApi.Infrastructure.Enums.DataSourceTypeEnum.WMI)
                {
                    // Same conversion for WMI data sources; this is the last kind handled.
                    List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterWMIDataSourceDto> list = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterWMIDataSourceDto>();
                    foreach (var obj in (List<object>)wfParameterDto.DataSource)
                    {
                        RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterWMIDataSourceDto newPWF = Serialization.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.WfParameterWMIDataSourceDto>(Encoding.UTF8.GetBytes(obj.ToString()));
                        list.Add(newPWF);
                    }

                    wfParameterDto.DataSource = list.Cast<object>().ToList();
                }

                // Parameters of any other data-source type are added with DataSource left as
                // deserialized.
                newParameters.Add(wfParameterDto);
            }

            // Parameters are collected as List<object> and added last, after TriggerOnEmpty and
            // ParameterGroups.
            deserializedParameters.Add("Parameters", newParameters);

            return deserializedParameters;
        }
    }

}
