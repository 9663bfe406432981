using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
#if LEFT_OUT // DoImportParameterMaps, WorkflowParameterDto.IdParent and ParameterTestValueDto.ParameterName/IdParameter exist nowhere
        /// <summary>
        /// Applies the stored profile to the workflow version. Everything the profile carries is
        /// matched to the target by name, and existing items are left as they are. Returns false
        /// when the profile is not found or any step throws; only the thrown case is logged.
        /// </summary>
        public async Task<bool> LoadProfileForWorkflowById(int profileId, int timestampId)
        {
            try
            {
                var timestamp = await GetWorkflowTimestamp(timestampId, true);

                WorkflowProfileDto profileToLoad = await _profilesManagementService.GetProfileById(profileId, false);
                List<WorkflowParameterDto> parametersToLoad = null;
                if (profileToLoad != null)
                {
                    var vars = new List<JavascriptVariable>();
                    var triggerOnEmpty = false;
                    var paramGroups = await _parametersManagementService.GetWFParameterGroups(timestamp.Id);

                    var profileToLoadDe = Serialization.DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetBytes(profileToLoad.SerializedXML));
                    if(profileToLoadDe != null)
                    {
                        if(profileToLoadDe.ContainsKey("ParameterGroups") && profileToLoadDe["ParameterGroups"] != null)
                        {
                            // The casts expect the deserializer to return typed lists. A value of
                            // any other type throws InvalidCastException, which the catch turns
                            // into false.
                            foreach (var item in (List<WorkflowParameterGroupDto>)profileToLoadDe["ParameterGroups"])
                            {
                                if (!paramGroups.Any(x => x.Name == item.Name))
                                {
                                    _flowsterContext.WfParameterGroup.Add(new WfParameterGroup()
                                    {
                                        IdWfTimestamp = timestamp.Id,
                                        Description = item.Description,
                                        Icon = item.Icon,
                                        Name = item.Name,
                                        OrderIndex = item.OrderIndex
                                    });
                                }
                            }
                            // Groups are saved and read back here so that new groups have database
                            // Ids. Virtual parameters below are reassigned to groups by name and
                            // need those Ids.
                            await _flowsterContext.SaveChangesAsync();
                            paramGroups = await _parametersManagementService.GetWFParameterGroups(timestamp.Id);

                        }
                        if (profileToLoadDe.ContainsKey("CustomGUI") && profileToLoadDe["CustomGUI"] != null)
                        {
                            profileToLoad.CustomGUI = (string)profileToLoadDe["CustomGUI"];
                            // Width used when the profile stores a layout without a width.
                            int guiWidth = 80;
                            if (profileToLoadDe.ContainsKey("CustomGUIWidth") && profileToLoadDe["CustomGUIWidth"] != null)
                            {
                                var aux = (int?)profileToLoadDe["CustomGUIWidth"];
                                guiWidth = (int)aux;
                            }
                            // The raw layout is saved first, and then the rebuilt layout for the
                            // same timestamp overwrites it.
                            await _parametersManagementService.SaveParametersCustomGUI(timestampId, profileToLoad.CustomGUI, guiWidth);
                            var processedGUI = await _parametersManagementService.RebuildCustomGUIAfterProfile(timestamp, profileToLoad.CustomGUI);
                            await _parametersManagementService.SaveParametersCustomGUI(timestampId, processedGUI, guiWidth);
                        }
                        if (profileToLoadDe.ContainsKey("TriggerOnEmpty") && profileToLoadDe["TriggerOnEmpty"] != null)
                        {
                            triggerOnEmpty = (bool)profileToLoadDe["TriggerOnEmpty"];
                        }
                        if (profileToLoadDe.ContainsKey("LocalVariables") && profileToLoadDe["LocalVariables"] != null)
                        {
                            vars = (List<JavascriptVariable>)profileToLoadDe["LocalVariables"];
                        }
                        // The dictionary indexer throws KeyNotFoundException when the profile has
                        // no "Parameters" entry, and the catch then returns false.
                        parametersToLoad = (List<WorkflowParameterDto>)profileToLoadDe["Parameters"];
                    }
                    var wfVariables = await _parametersManagementService.GetJSVariablesForWorkflow(timestampId);
                    foreach (var item in vars)
                    {
                        if (!wfVariables.Any(x => x.Name == item.Name))
                        {
                            await _parametersManagementService.AddJsVariable(timestampId, item.Name);
                        }
                    }
                    wfVariables = await _parametersManagementService.GetJSVariablesForWorkflow(timestampId);
                    await _parametersManagementService.SetDependencyTriggerBehaviour(timestampId, triggerOnEmpty);
                    var workflowParameters = await _parametersManagementService.GetWorkflowParametersFromDb(timestamp.Id, false);
                    // This fallback handles profiles that are not in dictionary form. It first
                    // tries a bare parameter list, then DeserializeProfiles.
                    if (parametersToLoad == null)
                    {

                        var portt = Serialization.DeserializeObject<List<WorkflowParameterDto>>(Encoding.UTF8.GetBytes(profileToLoad.SerializedXML));
                        if (portt != null && portt.Count > 0)
                        {
                            parametersToLoad = portt;
                        }
                        else
                        {
                            parametersToLoad = await _parametersManagementService.DeserializeProfiles(profileToLoad.SerializedXML);
                        }
                    }

                    foreach (var param in parametersToLoad)
                    {
                        if (param.IsVirtual)
                        {
                            if (!workflowParameters.Any(x => x.Name == param.Name))
                            {
                                param.IdWfTimestamp = timestamp.Id;
                                // A group Id from the source profile has no meaning in this
                                // workflow, so the group is resolved again by name.
                                if (param.IdWfParameterGroup != null && param.ParameterGroup != null)
                                {
                                    //check if group with same name exists
                                    if (paramGroups.Any(x => x.Name == param.ParameterGroup.Name))
                                    {
                                        param.IdWfParameterGroup = paramGroups.First(x => x.Name == param.ParameterGroup.Name).Id;
                                        param.ParameterGroup = paramGroups.First(x => x.Name == param.ParameterGroup.Name);
                                    }
                                    //check if group name is set (group with id of import source does not exists in target workflow)
                                    else if (!string.IsNullOrWhiteSpace(param.ParameterGroup.Name))
                                    {
                                        var wfParameterGroup = new WorkflowParameterGroupDto
                                        {
                                            Name = param.ParameterGroup.Name,
                                            Description = param.ParameterGroup.Description,
                                            IdWfTimestamp = timestamp.Id,
                                            Icon = param.ParameterGroup.Icon,
                                            OrderIndex = paramGroups.Count() + 1
                                        };
                                        if (await _parametersManagementService.CreateParameterGroup(wfParameterGroup))
                                        {
                                            // The groups are read again so the new group's Id can
                                            // be taken by name.
                                            paramGroups = await _parametersManagementService.GetWFParameterGroups(timestamp.Id);
                                            param.IdWfParameterGroup = paramGroups.First(x => x.Name == param.ParameterGroup.Name).Id;
                                            param.ParameterGroup = paramGroups.First(x => x.Name == param.ParameterGroup.Name);
                                        }
                                    }
                                }
                                await _parametersManagementService.AddVirtualParameter(param);
                            }
                        }
                    }
                    // The list is reloaded so that the virtual parameters just added also get maps
                    // and new order indexes.
                    workflowParameters = await _parametersManagementService.GetWorkflowParametersFromDb(timestamp.Id, false);
                    workflowParameters = workflowParameters.OrderBy(x => x.OrderIndex).ToList();

                    // Every workflow parameter is paired with every profile parameter. Each round
                    // of imports finishes before the next parameter starts.
                    for (int i = 0; i < workflowParameters.Count(); i++)
                    {
                        var param = workflowParameters[i];
                        List<Task> list = new List<Task>();
                        foreach (var profileParam in parametersToLoad)
                        {
                            list.Add(Task.Run(() => DoImportParameterMaps(profileParam, param)));
                        }
                        Task.WaitAll(list.ToArray());
                    }
                    // Parameters sharing an IdParent are renumbered from 1 in their current order.
                    // For example, indexes 3, 7 and 10 under one parent become 1, 2 and 3.
                    // Parameters with no parent form one group of their own.
                    var workflowDependecies = workflowParameters.GroupBy(x => x.IdParent);
                    foreach (var depelement in workflowDependecies)
                    {
                        int orderIndex = 1;
                        foreach (var item in depelement.OrderBy(x => x.OrderIndex))
                        {
                            item.OrderIndex = orderIndex;
                            orderIndex++;
                            await _parametersManagementService.UpdateParameter(item);
                        }
                    }
                    foreach (var param in workflowParameters)
                    {
                        // Each DependsOn entry pairs a parameter Id (Key) with its name (Value).
                        // The test value must match both.
                        foreach (var paramValue in param.DependsOn)
                        {
                            var pTestValue = param.ParameterTestValues.FirstOrDefault(x => x.ParameterName == paramValue.Value && x.IdParameter == paramValue.Key);
                            if (pTestValue != null)
                            {
                                // Any stored test value for the dependency is deleted before the
                                // one from the profile is inserted, so only one remains.
                                var existingTestValue = await _parametersManagementService.GetTestValue(paramValue.Key);
                                if (existingTestValue != null)
                                {
                                    await _parametersManagementService.DeleteTestValue(existingTestValue.Id);
                                }
                                await _parametersManagementService.InsertTestValue(pTestValue);

                            }
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("LoadProfileByID()", ex);
                return false;
            }
        }
#endif
    }
}
