namespace RALVIDOR.Flowster.ParametersManagementService
{
    using DAL.DtoLibrary.Database;
    using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.CustomGUI;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using Helpers;
    using Microsoft.EntityFrameworkCore;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Threading.Tasks;
    using Formatting = Newtonsoft.Json.Formatting;
    using Newtonsoft.Json;

    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Applies a saved profile to the workflow version identified by profile.TimestampId. It
        /// sets the trigger-on-empty flag, matches or creates parameter groups by name, then saves
        /// each profile parameter by name through SaveWFParameterConfigs. Last, it rewrites the
        /// stored custom form layout using the old-to-new id maps. It returns true whenever it
        /// finishes; failures surface as exceptions, except in the Designer step, which logs its
        /// own.
        /// </summary>
        public async Task<bool> ApplyProfile(WorkflowProfileDto profile, bool isFromDesigner = false)
        {
            var isOld = false;
            // Pairs of (group id in the profile, group id in the target version).
            // UpdateCustomGUIContent uses them to repoint the layout, e.g. profile group 12 saved
            // as 87 gives (12, 87).
            List<KeyValuePair<int, int>> updatedGroupsId = new List<KeyValuePair<int, int>>();
            // Pairs of (parameter id in the profile, id assigned in the target version), passed to
            // UpdateCustomGUIContent in the same way as the group pairs.
            List<KeyValuePair<int, int>> updatedParametersId = new List<KeyValuePair<int, int>>();
            Dictionary<string, object> parametersFromProfile = new Dictionary<string, object>();

            try
            {
                // Any exception from the current-format reader counts as "this is an old profile".
                // The text is then parsed again by the compatibility service and isOld is set,
                // which changes how timestamps and data sources are assigned below.
                parametersFromProfile = RALVIDOR.Helpers.Serialization.DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetBytes(profile.SerializedXML), false, true, true);
            }
            catch
            {
                //try to deserialize as an old profile
                parametersFromProfile = DeserializeOldProfiles(await (Task<Dictionary<string, object>>)_parametersCompatibilityService.DeserializeOldParameters(profile.SerializedXML, typeof(Dictionary<string, object>)));
                //apply profile old
                isOld = true;
            }
            // The "Parameters" key must exist; a missing key throws KeyNotFoundException here
            // before anything is written.
            var p = parametersFromProfile["Parameters"];
            CustomGUIContent guiContent = null;
            WfTimestamp idTimestampFromSource;

            if (parametersFromProfile.ContainsKey("CustomGUI"))
            {
                // The entry must be a string holding JSON; any other type fails this cast. A
                // missing key, a blank string or a JSON null leaves guiContent null, and the
                // stored layout is then left untouched.
                var customGUIContent = (string)parametersFromProfile["CustomGUI"];
                if (!string.IsNullOrWhiteSpace(customGUIContent))
                {
                    guiContent = Newtonsoft.Json.JsonConvert.DeserializeObject<CustomGUIContent>(customGUIContent);

                    if (guiContent != null)
                    {
                        // The layout is rebound to the version being updated, so it is saved
                        // against that version's timestamp and not the one it was exported from.
                        guiContent.TimestampId = profile.TimestampId;
                    }
                }
            }

            // Throws InvalidCastException unless the deserializer produced exactly
            // List<WorkflowParameterDto>.
            List<WorkflowParameterDto> parametersProfile = (List<WorkflowParameterDto>)p;
            // This is a query, not a snapshot. Each FirstOrDefaultAsync on it below runs against
            // the database again, so lookups by name can see rows stored earlier in this call.
            var parametersDB = _flowsterContext.WfParameter.Where(a => a.IdWfTimestamp == profile.TimestampId).Include(o => o.WfParameterTranslations);
            if (isFromDesigner)
            {
                // keep backwards compatibility with old profiles (without virtual/common parameters settings)
                // only done in Designer for current timestamp, may have been already saved in DB for a previous timestamp with the correct configuration
                try
                {
                    // Only profiles that contain at least one virtual parameter need the
                    // source-workflow comparison.
                    var hasVirtualParameters = parametersProfile.Any(a => a.IsVirtual);
                    if (hasVirtualParameters)
                    {
                        // Get the source timestamp
                        idTimestampFromSource = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == profile.TimestampId);
                        if (idTimestampFromSource != null)
                        {
                            var sourceParameters = await _parametersCompatibilityService.GetWorkflowParameters(idTimestampFromSource.Source);
                            // Get the common parameters from the source - in the Profile it is the same as the parameters list , but marked as isVirtual == true
                            var commonParameters = sourceParameters.Select(a => a.Name).Intersect(parametersProfile.Where(a => a.IsVirtual).Select(a => a.Name));
                            // A profile parameter whose name also exists in the source workflow is
                            // handled as a regular parameter from here on. This also removes it
                            // from virtualParameters, which is evaluated lazily further down.
                            parametersProfile.ForEach(param =>
                            {
                                if (commonParameters.Contains(param.Name))
                                {
                                    // If the parameter is a common one, set it's IsVirtual to false
                                    param.IsVirtual = false;
                                }
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and swallowed, so the profile is still applied with
                    // whatever IsVirtual flags it has at this point.
                    await _loggingService.LogException("ParametersManagement.ApplyProfile() - is from designer", ex);
                }
            }
            // A missing key or a null value both mean false. A non-null value must be a boxed
            // bool, or the (bool?) cast below throws InvalidCastException.
            var triggerOnEmpty = !parametersFromProfile.ContainsKey("TriggerOnEmpty") ? false : (parametersFromProfile["TriggerOnEmpty"] ?? false);

            //apply changes in workflow
            idTimestampFromSource = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == profile.TimestampId);
            if (idTimestampFromSource != null)
            {
                idTimestampFromSource.TriggerDependencyOnEmpty = (bool?)triggerOnEmpty;
                await _flowsterContext.SaveChangesAsync();
            }

            // `as` yields null when the entry is not a List<WorkflowParameterGroupDto>. In that
            // case no groups are created and listParamGroups stays empty, so every grouped
            // parameter below resolves to group id 0.
            List<WorkflowParameterGroupDto> parameterGroups = parametersFromProfile["ParameterGroups"] as List<WorkflowParameterGroupDto>;
            //apply changes in parameter groups table
            List<KeyValuePair<int, string>> listParamGroups = new List<KeyValuePair<int, string>>();
            if (parameterGroups != null)
            {
                bool hasGroups = parameterGroups.Count > 0;
                foreach (WorkflowParameterGroupDto parameterGroup in parameterGroups)
                {
                    // ignore the translations from the profile
                    if (parameterGroup.WfParameterGroupTranslations != null && parameterGroup.WfParameterGroupTranslations.Count() > 0)
                        parameterGroup.WfParameterGroupTranslations.ForEach(o =>
                        {
                            o.Id = 0;
                            o.WfParameterGroupId = 0;
                        });

                    parameterGroup.IdWfTimestamp = profile.TimestampId;
                    // Groups are matched by name within the target version. An existing group is
                    // reused as it is, and its properties and translations are not updated from
                    // the profile.
                    var add = await _flowsterContext.WfParameterGroup.Include(o => o.WfParameterGroupTranslations).FirstOrDefaultAsync(a => a.IdWfTimestamp == profile.TimestampId && a.Name == parameterGroup.Name);
                    if (add == null)
                    {
                        await CreateParameterGroup(parameterGroup);
                        var ip = await _flowsterContext.WfParameterGroup.LastOrDefaultAsync(a => a.IdWfTimestamp == profile.TimestampId); //we want the last one just added
                        // Maps target group id to name. Parameters are later placed by group name
                        // through this list, so with duplicate names the first entry wins.
                        listParamGroups.Add(new KeyValuePair<int, string>(ip.Id, parameterGroup.Name));
                        updatedGroupsId.Add(new KeyValuePair<int, int>(parameterGroup.Id, ip.Id));
                    }
                    else
                    {
                        listParamGroups.Add(new KeyValuePair<int, string>(add.Id, parameterGroup.Name));
                        updatedGroupsId.Add(new KeyValuePair<int, int>(parameterGroup.Id, add.Id));
                    }
                }

                // Runs only when the profile lists at least one group.
                if (hasGroups)
                {
                    // Every group of the version is renumbered, including groups that are not in
                    // the profile. For example, OrderIndex 3, 7, 7, 10 becomes 1, 2, 3, 4, and the
                    // relative order of equal values is not fixed by this query.
                    var existingGroups = _flowsterContext.WfParameterGroup.Where(a => a.IdWfTimestamp == profile.TimestampId).OrderBy(a => a.OrderIndex);
                    int index = 1;
                    foreach (var eg in existingGroups)
                    {
                        eg.OrderIndex = index;
                        index++;
                    }
                    await _flowsterContext.SaveChangesAsync();
                }
            }

            // Evaluated lazily, so each Contains call reflects the IsVirtual flags as they are
            // after the Designer step.
            var virtualParameters = parametersProfile.Where(a => a.IsVirtual).Select(a => a.Name);

            //apply changes in parameters table
            foreach (WorkflowParameterDto parameter in parametersProfile)
            {
                // A copy is iterated because DependsOn is changed inside the loop, and enumerating
                // the dictionary while it is modified would throw InvalidOperationException.
                var oldDependsOnIds = parameter.DependsOn.ToList();
                foreach (var oldDep in oldDependsOnIds)
                {
                    // Keys are parameter ids and values are names. Ids from the profile are
                    // replaced with the target version's ids by matching names. Dictionary.Add
                    // throws ArgumentException if the new id is already a key.
                    var dep = await parametersDB.FirstOrDefaultAsync(a => a.Name == oldDep.Value);
                    if (dep != null)
                    {
                        parameter.DependsOn.Remove(oldDep.Key);
                        parameter.DependsOn.Add(dep.Id, dep.Name);
                    }
#if LEFT_OUT // CustomControlTypeEnum has no Label control type for the helper parameter
                    else if (virtualParameters.Contains(oldDep.Value))
                    {
                        //create a new virtual parameter because it may be in use somewhere like an action parameter
                        var paramNewVirtual = new WorkflowParameterEditVM();
                        // A dependency on a virtual parameter that is not in the target version
                        // yet gets a Label helper created from this parameter's settings. A
                        // dependency that is neither found nor virtual keeps its profile id.
                        paramNewVirtual.SelectedParameterId = parameter.Id;
                        paramNewVirtual.Name = oldDep.Value;
                        paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.Label;
                        paramNewVirtual.DataSourceType = (int)DataSourceTypeEnum.None;
                        paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                        paramNewVirtual.Configs.AddRange(parameter.Config);

                        var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == parameter.Name);
                        var isNewParameter = true;

                        paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                        // A group id of -1 or null means "no group". Otherwise the group is found
                        // by the ParameterGroup name, which must then be non-null; an unmatched
                        // name gives the default key 0.
                        if (parameter.IdWfParameterGroup.HasValue && parameter.IdWfParameterGroup.GetValueOrDefault() != -1)
                        {

                            var paramGroup = listParamGroups.FirstOrDefault(a => a.Value == parameter.ParameterGroup.Name);
                            parameter.IdWfParameterGroup = paramGroup.Key;
                            paramNewVirtual.IdWfParameterGroup = paramGroup.Key;
                        }
                        paramNewVirtual.IsVirtual = true;
                        paramNewVirtual.Type = "System.String";
                        paramNewVirtual.ADDataSource = new List<WfParameterADDatasourceDto>();
                        paramNewVirtual.PSDataSource = new List<WfParameterPowershellDto>();
                        paramNewVirtual.SQLDataSource = new List<WfParameterSQLDataSourceDto>();
                        paramNewVirtual.SSHDataSource = new List<WfParameterSSHDto>();
                        paramNewVirtual.VMPickerDataSource = new List<WfParameterVMPickerDataSourceDto>();
                        paramNewVirtual.VMwareHostPickerDataSource = new List<WfParameterVMwareHostPickerDataSourceDto>();
                        paramNewVirtual.WMIDataSource = new List<WfParameterWMIDataSourceDto>();
                        paramNewVirtual.JavaScriptDataSource = new List<WfParameterJavaScriptDataSourceDto>();
                        paramNewVirtual.PythonDataSource = new List<WfParameterPythonDataSourceDto>();
                        paramNewVirtual.TestValues = new List<WfParameterTestValue>();
                        paramNewVirtual.Configs = new List<WfParameterConfigDto>();

                        // Always stored as a new parameter, because no existing row is passed.
                        await SaveWFParameterConfigs(paramNewVirtual, null, isNewParameter, false, false);

                        // Get id of the new dependency (the one we deleted)
                        var idDep = await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Name == oldDep.Value && a.IdWfTimestamp == profile.TimestampId);
                        if (idDep != null)
                        {
                            parameter.DependsOn.Remove(oldDep.Key);
                            parameter.DependsOn.Add(idDep.Id, oldDep.Value);
                        }
                    }
#endif
                }
                // This is the same object as parameter, so every change below also applies to the
                // profile entry.
                var wfParameter = parameter;
                wfParameter.IsOptional = parameter.IsOptional;
                if (isOld)
                {
                    // Profiles in the old format do not carry the target version's timestamp.
                    wfParameter.IdWfTimestamp = profile.TimestampId;
                }
                // The same rule as for helpers: -1 or null clears the group, and an unmatched
                // group name gives 0.
                if (wfParameter.IdWfParameterGroup.HasValue && wfParameter.IdWfParameterGroup.GetValueOrDefault() != -1)
                {
                    var paramGroup = listParamGroups.FirstOrDefault(a => a.Value == wfParameter.ParameterGroup.Name);
                    wfParameter.IdWfParameterGroup = paramGroup.Key;
                }
                else
                {
                    wfParameter.IdWfParameterGroup = null;
                }

                // Each supported control type builds its own edit model and saves it. A control
                // type not listed in this chain is skipped entirely: it is not saved and gets no
                // entry in updatedParametersId.
                if (wfParameter.ControlTypeID == CustomControlTypeEnum.CheckBox)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.CheckBox;
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    // Dependencies are sent as remapped ids joined by ';', e.g. keys 41 and 57
                    // give "41;57".
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    // Only used when no parameter of this name exists in the target version. An
                    // existing row is always updated in place, while a virtual profile parameter
                    // without a row is created.
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    // Carries the saved parameter's id out of the async call, since async methods
                    // cannot take ref parameters. It starts at -1, and that value is recorded if
                    // the save never assigns an id.
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.CheckboxList)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.CheckboxList;
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    // The AD filter and property settings are copied only for CheckboxList
                    // parameters.
                    paramNewVirtual.Adfilter = wfParameter.Adfilter;
                    paramNewVirtual.Adusprop = wfParameter.Adusprop;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.Configs.AddRange(wfParameter.Config);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.Colour)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.Colour;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.ComboBox)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.ComboBox;
                    paramNewVirtual.Values = new List<WfParameterValueDto>();
                    // Each display text becomes DisplayValue and the sent text becomes Value, tied
                    // to the profile parameter's id.
                    paramNewVirtual.Values = wfParameter.DisplaySentValues.Select(a => new WfParameterValueDto() { DisplayValue = a.Key, Value = a.Value, IdWfParameter = wfParameter.Id }).ToList();
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.DateTimePicker)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.Values = new List<WfParameterValueDto>();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.Today = wfParameter.Today;
                    paramNewVirtual.MaxDateValue = wfParameter.MaxDateValue;
                    paramNewVirtual.MinDateValue = wfParameter.MinDateValue;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.DateTimePicker;
                    // Date parameters are always stored with a Manual data source, whatever the
                    // profile says.
                    paramNewVirtual.DataSourceType = (int)DataSourceTypeEnum.None;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;
                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.FileBrowser)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.FileBrowser;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());

                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;
                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.Int32)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.Int32;
                    // DefaultValue must be a string or null; any other boxed type throws
                    // InvalidCastException.
                    paramNewVirtual.DefaultValue = (string)wfParameter.DefaultValue;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles
                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.PasswordBox;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    // Marks the value as a password, unlike every other control type here.
                    paramNewVirtual.IsPassword = true;
                    var configApply = wfParameter.Config;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.VMPicker)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.VMPicker;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);
                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.Grid)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.Grid;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.Label)
                {
                    // create new virtual control
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = parameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.Label;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.LongText)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.LongText;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.RelatedCountry)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.RelatedCountry;
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.List)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.List;
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.TextArea)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.TextArea;
                    paramNewVirtual.DataSourceType = (int)parameter.DataSourceType;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    var configApply = wfParameter.Config;
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    paramNewVirtual.Configs.AddRange(configApply);

                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                else if (wfParameter.ControlTypeID == CustomControlTypeEnum.ListFromPowerShellArray)
                {
                    WorkflowParameterEditVM paramNewVirtual = new WorkflowParameterEditVM();
                    paramNewVirtual.SelectedParameterId = wfParameter.Id;
                    paramNewVirtual.IdCustomControlType = (int)CustomControlTypeEnum.ListFromPowerShellArray;
                    // This control type always uses a PowerShell data source, whatever the profile
                    // says.
                    paramNewVirtual.DataSourceType = (int)DataSourceTypeEnum.PS;
                    paramNewVirtual.Configs = new List<WfParameterConfigDto>();
                    paramNewVirtual.DependsOn = string.Join(";", parameter.DependsOn.Select(a => a.Key).ToList());
                    var configApply = wfParameter.Config;
                    paramNewVirtual.Configs.AddRange(configApply);

                    var existingParameter = await parametersDB.FirstOrDefaultAsync(a => a.Name == wfParameter.Name);
                    paramNewVirtual = AssignDataSources(paramNewVirtual, wfParameter, isOld);
                    var isNewParameter = wfParameter.IsVirtual; // for compatible profiles

                    paramNewVirtual.IdWfTimestamp = profile.TimestampId;
                    var newId = new AsyncRef<int>(-1);
                    paramNewVirtual.WfParameterTranslations = wfParameter.WfParameterTranslations;

                    await SaveWFParameterConfigs(paramNewVirtual, existingParameter, existingParameter == null ? isNewParameter : false, false, true, parameter.IsOptional, wfParameter.IsHidden, newId);
                    updatedParametersId.Add(new KeyValuePair<int, int>(wfParameter.Id, newId));
                }
#endif
            }

            // This runs last because the layout is rewritten with both id maps, which are complete
            // only after every group and parameter has been saved.
            if (guiContent != null)
            { 
                await UpdateCustomGUIContent(guiContent, updatedGroupsId, updatedParametersId);
            }

            return true;
        }
    }
}
