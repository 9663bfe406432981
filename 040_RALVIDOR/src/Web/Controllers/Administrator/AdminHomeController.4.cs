/*
 * These controller actions manage workflow profiles and the custom parameter layout.
 * AtualizarProfile reads a workflow's custom GUI JSON and finds each parameter sitting in a group
 * other than the one its definition names. It moves each such parameter into a new one-parameter
 * row in the named group, creating that group when needed, then saves the JSON back onto the
 * workflow timestamp. LoadProfile applies a stored profile, either whole or by copying chosen
 * profile parameters' settings onto chosen workflow parameters. The remaining actions pass profile
 * deletion, profile revert and parameter dependencies through to the services, and every action
 * answers with a JsonResult.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        /// <summary>
        /// Returns false when the layout has no groups (or deserializes to null); otherwise returns
        /// whatever EditWorkflowTimestamp reports after saving the rearranged layout.
        /// </summary>
        public async Task<JsonResult> AtualizarProfile(int workflowId)
        {
            var customGUISource = await _tasksService.GetParametersCustomGUI(workflowId);
            var guiContent = JsonConvert.DeserializeObject<RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIContent>(customGUISource);

            if (guiContent != null && guiContent.Groups.Any())
            {
                // Only writes the groups collection to the console; it has no effect on what is
                // saved or returned.
                Console.WriteLine(guiContent.Groups);
            }



            // Maps each parameter id to the group id its definition names. Dictionary.Add throws
            // if GetParameters22 returns the same id twice.
            Dictionary<int, int> parametersGroups = new Dictionary<int, int>();

            // Blocks on the task's Result instead of awaiting it, so the parameter list is fully
            // loaded before the layout walk begins.
            List<ParameterDisplayModel> groupParameters = this.GetParameters22(workflowId, null).Result;
                groupParameters.ForEach(param =>
                {
                    parametersGroups.Add(param.Id, param.GroupId);
                });
          
                
             
             


            // Changes are only recorded during the walk and applied afterwards, because
            // List.ForEach throws InvalidOperationException if the list it is iterating is
            // changed. Each entry in toRemove is a (group index, row index, parameter index)
            // position. Each entry in toAdd is a (target group index, new row) pair.
            List<Tuple<int, int, int>> toRemove = new List<Tuple<int, int, int>>();
            List<Tuple<int, RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIRow>> toAdd = new List<Tuple<int, RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIRow>>();
            List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIGroup> groupToAdd = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIGroup>();

            if (guiContent != null && guiContent.Groups.Any())
            {
                guiContent.Groups.ForEach(group =>
                {
                    // The group's position is kept so that recorded removals can address it later
                    // through guiContent.Groups.
                    var groupIndex = guiContent.Groups.IndexOf(group);
                    group.Rows.ForEach(row =>
                    {
                        var rowIndex = group.Rows.IndexOf(row);
                        row.Parameters.ForEach(param =>
                        {
                            
                            // A parameter moves only when its id is known and its defined group
                            // differs from the group it sits under. Ids missing from the map stay
                            // where they are.
                            if (parametersGroups.ContainsKey(param.Id) && parametersGroups[param.Id] != group.Id)
                            {
                                // The moved parameter gets a row of its own with one column and a
                                // column width of 0. The row keeps the old row's OrderIndex. The
                                // same parameter object ends up in this new row and is then
                                // removed from the old one.
                                var newRow = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIRow();
                                newRow.OrderIndex = row.OrderIndex;
                                newRow.ColumnsLength = 1;
                                param.ColumnWidth = 0;
                                newRow.Parameters.Add(param);

                                // Example: parameter 7 sits under group 2 but is defined in group
                                // 5. If group 5 is at index 3, toAdd records (3, newRow). If no
                                // group has Id 5, a new group with Id 5 is created instead.
                                var newGroupIndex2 = guiContent.Groups.FindIndex(x => x.Id == parametersGroups[param.Id]);
                                if (newGroupIndex2 == -1)
                                {
                                    // FindIndex searches only the existing groups, not groupToAdd.
                                    // Two parameters bound for the same missing group therefore
                                    // each create a separate new group with that Id, and each new
                                    // group has OrderIndex 0.
                                    var newGroup = new RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIGroup();
                                    newGroup.Id = parametersGroups[param.Id];
                                    newGroup.OrderIndex = 0;
                                    newGroup.Rows.Add(newRow);
                                    groupToAdd.Add(newGroup);
                                }
                                else
                                {
                                    toAdd.Add(new Tuple<int, RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI.CustomGUIRow>((newGroupIndex2), newRow));
                                }


                                // The position is taken now, before any removal has happened.
                                var indexParam = row.Parameters.IndexOf(param);
                                toRemove.Add(new Tuple<int, int, int>(groupIndex, rowIndex, indexParam));
                            }

                        });

                    });
                });

                // New groups are appended after all existing ones, so the group indices recorded
                // in toRemove and toAdd still point at the same groups.
                groupToAdd.ForEach(group =>
                {
                    guiContent.Groups.Add(group);
                });

                // Removes each recorded parameter from the row it was found in. A row left with no
                // parameters is not deleted.
                foreach (var param in toRemove)
                {
                    guiContent.Groups[param.Item1].Rows[param.Item2].Parameters.RemoveAt(param.Item3);
                }
                // Each new row is appended at the end of its target group's rows. Its placement
                // relies on the OrderIndex copied from the original row.
                foreach (var param in toAdd)
                {
                    guiContent.Groups[param.Item1].Rows.Add(param.Item2);
                }

                // The rearranged layout replaces the timestamp's CustomGUI text, so the layout is
                // persisted only through EditWorkflowTimestamp.
                customGUISource = JsonConvert.SerializeObject(guiContent);

                var timestamp = await _tasksService.GetWorkflowTimestamp(workflowId);
                timestamp.CustomGUI = customGUISource;
                var resultUpdate = await _tasksService.EditWorkflowTimestamp(timestamp);
                return new JsonResult(resultUpdate);
            }
            return new JsonResult(false);


        }
        /// <summary>
        /// Any exception not handled further in, such as a missing "Parameters" entry or a failed
        /// cast, is logged, and the action returns false.
        /// </summary>
        public async Task<JsonResult> LoadProfile(int id, int timestampId, List<ProfileParameterNewConfig> parameters)
        {
            try
            {
                var workflowProfile = await _tasksService.GetProfileById(id);
                // Pointing the profile at the given timestamp makes both branches below apply it
                // to that timestamp.
                workflowProfile.TimestampId = timestampId;
                // update current parameters
                if (parameters == null || parameters.Count == 0)
                {
                    // With no parameter mapping, the profile is applied whole, and the service's
                    // result is returned as is.
                    var result = await _tasksService.ApplyProfile(workflowProfile);
                    return new JsonResult(result);
                }

                // get parameters from profile
                Dictionary<string, object> objectDeserialized = null;
                try
                {
                    // SerializedXML is turned into UTF-8 bytes and deserialized as a dictionary.
                    // If that throws, the text goes to the service's DeserializeOldParameters and
                    // is then converted with DeserializeOldProfiles.
                    objectDeserialized = RALVIDOR.Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetBytes(workflowProfile.SerializedXML));
                }
                catch
                {
                    var paramsOld = await _tasksService.DeserializeOldParameters(new RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.DeserializeOldTypeVM() { ToType = typeof(Dictionary<string, object>), XML = workflowProfile.SerializedXML });
                    objectDeserialized = this.DeserializeOldProfiles(paramsOld);
                }
                if (objectDeserialized != null)
                {
                    List<WorkflowParameterDto> paramsFromProfile = new List<WorkflowParameterDto>();
                    // The "Parameters" entry may hold a List<object> whose elements are cast one
                    // by one, or already be a List<WorkflowParameterDto>. If it is neither, the
                    // as-cast yields null, the lookup below throws, and the outer catch returns
                    // false.
                    if (objectDeserialized["Parameters"] is List<object>)
                    {
                        paramsFromProfile = ((List<object>)objectDeserialized["Parameters"]).Cast<WorkflowParameterDto>().ToList();
                    }
                    else
                    {
                        paramsFromProfile = objectDeserialized["Parameters"] as List<WorkflowParameterDto>;
                    }
                    // The result starts true and becomes false if any save fails, but the loop
                    // still tries every remaining parameter. Mappings with no matching profile
                    // parameter are skipped and leave the result unchanged.
                    bool result = true;
                    foreach (var parameter in parameters)
                    {
                        // A mapping pairs a profile parameter name with a target workflow
                        // parameter; the first profile parameter with that exact name is used.
                        WorkflowParameterDto profileParamData = paramsFromProfile.FirstOrDefault(a => a.Name == parameter.ProfileParameter);
                        if (profileParamData != null)
                        {
                            // Id, SelectedParameterId and Name come from the target mapping, and
                            // every other setting comes from the profile parameter. Dates are
                            // written as dd/MM/yyyy, or empty when absent. Values falls back to an
                            // empty list when it is not a List<WfParameterValueDto>. The string
                            // cast on DefaultValue throws for non-string values, and that
                            // exception reaches the outer catch.
                            WorkflowParameterEditVM paramNew = new WorkflowParameterEditVM()
                            {
                                Id = parameter.Id,
                                IdCustomControlType = (int)profileParamData.ControlTypeID,
                                Adfilter = profileParamData.Adfilter,
                                Adusprop = profileParamData.Adusprop,
                                Configs = profileParamData.Config,
                                ControlType = profileParamData.ControlTypeID,
                                DataSourceType = (int)profileParamData.DataSourceType,
                                DefaultValue = (string)profileParamData.DefaultValue,
                                Description = profileParamData.Description,
                                IsOptional = profileParamData.IsOptional,
                                IsPassword = profileParamData.IsPassword,
                                IsVirtual = profileParamData.IsVirtual,
                                Ldap = profileParamData.Ldap,
                                MaxDate = profileParamData.MaxDateValue?.ToString("dd/MM/yyyy") ?? string.Empty,
                                MinDate = profileParamData.MinDateValue?.ToString("dd/MM/yyyy") ?? string.Empty,
                                Name = parameter.WorkflowParameter,
                                OrderIndex = profileParamData.OrderIndex,
                                SelectedParameterId = parameter.Id,
                                SourceType = profileParamData.DataSourceType,
                                Today = profileParamData.Today ?? false,
                                Type = profileParamData.Type,
                                Values = profileParamData.Value as List<WfParameterValueDto> ?? new List<WfParameterValueDto>()
                            };

                            // Only the data-source list matching the profile parameter's source
                            // type is filled, and each entry is stamped with that type and its
                            // control type. A null DataSource makes the foreach throw. That error
                            // is logged here and the parameter is still saved without a data
                            // source.
                            try
                            {
                                if (profileParamData.DataSourceType == DataSourceTypeEnum.AD)
                                {
                                    paramNew.ADDataSource = profileParamData.DataSource?.Cast<WfParameterADDatasourceDto>().ToList();
                                    foreach (var adDataSource in paramNew.ADDataSource)
                                    {
                                        adDataSource.DataSource_Type = DataSourceTypeEnum.AD;
                                        adDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.PS)
                                {
                                    paramNew.PSDataSource = profileParamData.DataSource?.Cast<WfParameterPowershellDto>().ToList();
                                    foreach (var psDataSource in paramNew.PSDataSource)
                                    {
                                        psDataSource.DataSource_Type = DataSourceTypeEnum.PS;
                                        psDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.SQL)
                                {
                                    paramNew.SQLDataSource = profileParamData.DataSource?.Cast<WfParameterSQLDataSourceDto>().ToList();
                                    foreach (var sqlDataSource in paramNew.SQLDataSource)
                                    {
                                        sqlDataSource.DataSource_Type = DataSourceTypeEnum.SQL;
                                        sqlDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.SSH)
                                {
                                    paramNew.SSHDataSource = profileParamData.DataSource?.Cast<WfParameterSSHDto>().ToList();
                                    foreach (var sshDataSource in paramNew.SSHDataSource)
                                    {
                                        sshDataSource.DataSource_Type = DataSourceTypeEnum.SSH;
                                        sshDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.VM)
                                {
                                    paramNew.VMPickerDataSource = profileParamData.DataSource?.Cast<WfParameterVMPickerDataSourceDto>().ToList();
                                    foreach (var vmPickerDataSource in paramNew.VMPickerDataSource)
                                    {
                                        vmPickerDataSource.DataSource_Type = DataSourceTypeEnum.VM;
                                        vmPickerDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                                {
                                    paramNew.VMwareHostPickerDataSource = profileParamData.DataSource?.Cast<WfParameterVMwareHostPickerDataSourceDto>().ToList();
                                    foreach (var vmHostPickerDataSource in paramNew.VMwareHostPickerDataSource)
                                    {
                                        // VMware host picker entries use different property names,
                                        // so both the numeric type id and the enum are set.
                                        vmHostPickerDataSource.ID_DataSourceType = (int)DataSourceTypeEnum.VMwareHostPicker;
                                        vmHostPickerDataSource.DataSourceType = DataSourceTypeEnum.VMwareHostPicker;
                                        vmHostPickerDataSource.CustomControlType = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.WMI)
                                {
                                    paramNew.WMIDataSource = profileParamData.DataSource?.Cast<WfParameterWMIDataSourceDto>().ToList();
                                    foreach (var wmiDataSource in paramNew.WMIDataSource)
                                    {
                                        wmiDataSource.DataSource_Type = DataSourceTypeEnum.WMI;
                                        wmiDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.JavaScript)
                                {
                                    paramNew.JavaScriptDataSource = profileParamData.DataSource?.Cast<WfParameterJavaScriptDataSourceDto>().ToList();
                                    foreach (var jsDataSource in paramNew.JavaScriptDataSource)
                                    {
                                        jsDataSource.DataSource_Type = DataSourceTypeEnum.JavaScript;
                                        jsDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                                else if (profileParamData.DataSourceType == DataSourceTypeEnum.Python)
                                {
                                    paramNew.PythonDataSource = profileParamData.DataSource?.Cast<WfParameterPythonDataSourceDto>().ToList();
                                    foreach (var pyDataSource in paramNew.PythonDataSource)
                                    {
                                        pyDataSource.DataSource_Type = DataSourceTypeEnum.Python;
                                        pyDataSource.Custom_Control_Type = profileParamData.ControlTypeID;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                await e.LogFlowsterException(this.HttpContext);
                            }

                            // Each parameter is saved on its own, so a failure partway leaves the
                            // earlier parameters already saved.
                            var saveParams = await _tasksService.SaveWorkflowParameterValues(paramNew);

                            if (!saveParams)
                            {
                                result = false;
                            }

                        }
                    }
                    return new JsonResult(result);
                }
                return new JsonResult(false);
            }
            catch (Exception exc)
            {
                await exc.LogFlowsterException(this.HttpContext);
                return new JsonResult(false);
            }
        }

        /// <summary>
        /// Returns the service's result unchanged.
        /// </summary>
        public async Task<JsonResult> DeleteProfileById(int id)
        {
            var result = await _tasksService.DeleteProfileById(id);
            return new JsonResult(result);
        }

        /// <summary>
        /// Finds the latest profile stored for the workflow name and version and applies it to the
        /// given timestamp. Returns false when no profile exists.
        /// </summary>
        public async Task<JsonResult> RevertProfile(int timestampId, string workflowName, string workflowVersion)
        {
            var lastProfile = await _tasksService.GetLastProfileForWorkflow(workflowName, workflowVersion);
            bool result = false;
            if (lastProfile != null)
            {
                lastProfile.TimestampId = timestampId;
                result = await _tasksService.ApplyProfile(lastProfile);
            }
            return new JsonResult(result);
        }

        /// <summary>
        /// A parameterId of -1 means no parameter is selected, and the action returns false without
        /// saving.
        /// </summary>
        public async Task<JsonResult> InsertDependencies(int tId, int parameterId, ItemDependency[] dependencies)
        {
            if (parameterId != -1)
            {
                // Loads the timestamp's parameters to find the one being edited by id.
                var parametersDB = await _inboxService.GetParametersFromDB(tId, true, -1, false);
                var parameterDB = parametersDB.FirstOrDefault(a => a.Id == parameterId);

                Dictionary<int, string> dictionaryDependencies = new Dictionary<int, string>();
                foreach (var dep in dependencies)
                {
                    // Each dependency Value must parse as an integer. A non-numeric value makes
                    // Convert.ToInt32 throw, and a repeated value makes Add throw.
                    dictionaryDependencies.Add(Convert.ToInt32(dep.Value), dep.Text);
                }
                // DependsOn is set on the loaded parameter, but the save below receives only the
                // view model built next.
                parameterDB.DependsOn = dictionaryDependencies;
                // Example: dependency values "4" and "9" give Dependencies "4;9", in the order
                // they arrived.
                var dependency = new ParameterDependencyVM()
                {
                    ParameterId = parameterId,
                    TimestampId = tId,
                    Dependencies = string.Join(";", dependencies.Select(a => a.Value).ToList())
                };
                var result = await _tasksService.SaveWorkflowParameterDependencies(dependency);
                return new JsonResult(result);
            }
            return new JsonResult(false);
        }

    }
}
