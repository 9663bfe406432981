/*
 * Stores workflow parameter snapshots ("profiles") in the WfProfile table through one shared EF
 * Core context, and reads, edits and deletes them. The snapshot path goes from
 * CreateTimestampsProfiles to SaveWorkflowProfileDataSources, which gathers parameters, groups and
 * data sources from the parameters service into a serialized dictionary, and then to
 * SaveWorkflowProfileDto, which inserts the row. Saves and updates stamp Date with the current UTC
 * time, reads convert it to local time, and the "last profile" lookups pick the newest Date.
 * GetProfileById can return a copy with passwords blanked, reading either the current serialized
 * shape or an older one converted by DeserializeOldProfiles. Most public methods log failures and
 * then rethrow them.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;


namespace RALVIDOR.Flowster.ParametersManagementService
{
    public class ProfilesManagementService : IProfilesManagementService
    {
        /// <summary>
        /// One context serves every method, so the SaveChangesAsync calls persist whatever entities
        /// this service has added or changed on it.
        /// </summary>
        private FlowsterContext _flowsterContext;
        private ILoggingService _loggingService;
        /// <summary>
        /// Supplies parameter values, groups and each kind of data source when a profile is built,
        /// and converts the older serialized format when passwords are stripped.
        /// </summary>
        private IParametersManagementService _parametersService;


        public ProfilesManagementService(FlowsterContext flowsterContext, ILoggingService loggingService, IParametersManagementService parametersService)
        {
            _flowsterContext = flowsterContext;
            _loggingService = loggingService;
            _parametersService = parametersService;
        }

        /// <summary>
        /// Saves one profile per timestamp, all with the same name. Each timestamp's value is
        /// appended to the notes, so "nightly" becomes "nightly Timestamp:&lt;value&gt;". A false
        /// result from one save does not stop the loop; it only makes the overall result false.
        /// </summary>
        public async Task<bool> CreateTimestampsProfiles(List<WorkflowTimestampInfoVM> timestampsInfo, string profileName, string profileNotes)
        {
            var resultFinal = true;
            foreach (var timestampInfo in timestampsInfo)
            {
                var profile = new WorkflowProfileDto();
                profile.Name = profileName;
                profile.Notes = profileNotes + " Timestamp:" + timestampInfo.Timestamp.ToString();
                profile.WorkflowName = timestampInfo.DisplayName;
                profile.WorkflowVersion = timestampInfo.Version;
                profile.TriggerOnEmpty = timestampInfo.TriggerOnEmpty;
                // TimestampId is only used to look up parameters in
                // SaveWorkflowProfileDataSources. It is not written to the saved row.
                profile.TimestampId = timestampInfo.Id;

                var result = await SaveWorkflowProfileDataSources(profile);
                if (result == false)
                    resultFinal = false;
            }
            return resultFinal;
        }
        /// <summary>
        /// Builds a snapshot of every parameter of the profile's timestamp, with its data source
        /// and group, serializes it as a dictionary with the keys Parameters, ParameterGroups and
        /// TriggerOnEmpty, and saves it as a new profile row.
        /// </summary>
        public async Task<bool> SaveWorkflowProfileDataSources(WorkflowProfileDto profile)
        {
            var profileToSerialize = new Dictionary<string, object>();

            var listParams = new List<WorkflowParameterDto>();
            // The groups are loaded once, used to attach each parameter's group, and also stored
            // whole in the snapshot.
            var groups = await _parametersService.GetWFParameterGroups(profile.TimestampId, true);

            // Read in full before the loop: PostgreSQL runs one command at a time on a connection
            // (SQL Server's multiple active result sets are not available).
            var paramsIdFromTimestamp = _flowsterContext.WfParameter
                .Where(a => a.IdWfTimestamp == profile.TimestampId)
                .Select(a => a.Id).ToList();

            // One GetParameterValues call plus one data-source call per parameter, so the cost
            // grows with the parameter count.
            foreach (var pId in paramsIdFromTimestamp)
            {
                var paramValues = await _parametersService.GetParameterValues(pId, true);
                var workflowParameter = paramValues;
                // Each branch replaces DataSource with the typed source for that kind. A type
                // matched by no branch keeps the DataSource that GetParameterValues returned.
                if (workflowParameter.DataSourceType == DataSourceTypeEnum.AD)
                {
                    var adData = await _parametersService.GetADDataSources(pId);
                    // AD is the only kind whose loader returns several entries. Every other kind
                    // wraps its single result in a one-item list, so DataSource is always a list
                    // for the types handled here.
                    workflowParameter.DataSource = adData.ToList<object>();
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.PS)
                {
                    var psData = await _parametersService.GetPSDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { psData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    var sqlData = await _parametersService.GetSQLDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { sqlData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    var sshData = await _parametersService.GetSSHDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { sshData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.VM)
                {
                    var vmData = await _parametersService.GetVMDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { vmData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                {
                    var vmHostData = await _parametersService.GetVmwareHostPickerDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { vmHostData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    var wmiData = await _parametersService.GetWMIDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { wmiData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.JavaScript)
                {
                    var jsData = await _parametersService.GetJavaScriptDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { jsData };
                }
                else if (workflowParameter.DataSourceType == DataSourceTypeEnum.Python)
                {
                    var pythonData = await _parametersService.GetPythonDataSource(pId);
                    workflowParameter.DataSource = new List<object>() { pythonData };
                }

                // Gets null when no loaded group has the parameter's IdWfParameterGroup.
                workflowParameter.ParameterGroup = groups.FirstOrDefault(a => a.Id == workflowParameter.IdWfParameterGroup);
                listParams.Add(workflowParameter);
            }

            profileToSerialize.Add("Parameters", listParams);
            profileToSerialize.Add("ParameterGroups", groups);
            // TriggerOnEmpty lives only inside the serialized content, because
            // SaveWorkflowProfileDto does not copy it onto a row column.
            profileToSerialize.Add("TriggerOnEmpty", profile.TriggerOnEmpty);

            // CustomGUI is not set here, so profiles made by this path are stored with that
            // property's default. Date is set here but replaced again in SaveWorkflowProfileDto.
            var model = new WorkflowProfileDto()
            {
                Date = DateTime.Now.ToUniversalTime(),
                Name = profile.Name ?? "",
                Notes = profile.Notes ?? ("Created at " + DateTime.Now.ToString()),
                WorkflowName = profile.WorkflowName,
                TriggerOnEmpty = profile.TriggerOnEmpty,
                WorkflowVersion = profile.WorkflowVersion,
                SerializedXML = Encoding.UTF8.GetString(Serialization.SerializeObject(profileToSerialize, true))
            };

            return await SaveWorkflowProfileDto(model);
        }
        /// <summary>
        /// Inserts a new WfProfile row from the DTO and returns true. A failure is logged and
        /// rethrown, so false is never returned. Id, TimestampId and TriggerOnEmpty on the DTO are
        /// ignored.
        /// </summary>
        public async Task<bool> SaveWorkflowProfileDto(WorkflowProfileDto profile)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(profile.Notes))
                {
                    // Empty or whitespace notes become "Created at " plus the server's local time,
                    // written in the current culture's format.
                    profile.Notes = "Created at " + DateTime.Now.ToString();
                }

                var newProfile = new WfProfile()
                {
                    Name = profile.Name,
                    Notes = profile.Notes,
                    Date = DateTime.Now.ToUniversalTime(),
                    WfName = profile.WorkflowName,
                    WfVersion = profile.WorkflowVersion,
                    SerializedXml = profile.SerializedXML,
                    CustomGui = profile.CustomGUI
                };

                _flowsterContext.WfProfile.Add(newProfile);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("SaveWorkflowProfileDto()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Lists the profiles of one workflow. With a null or blank version, profiles of every
        /// version with that name are returned.
        /// </summary>
        public async Task<List<WorkflowProfileDto>> GetProfilesForWorkflow(string workflowName, string workflowVersion, bool loadSource = false)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(workflowVersion))
                {
                    return await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName)
                        .Select(x => new WorkflowProfileDto()
                        {
                            Id = x.Id,
                            Name = x.Name,
                            Notes = x.Notes,
                            CustomGUI = x.CustomGui,
                            Date = x.Date.ToLocalTime(),
                            SerializedXML = loadSource ? x.SerializedXml : "",
                            WorkflowName = x.WfName,
                            WorkflowVersion = x.WfVersion,
                        }).ToListAsync();
                }
                else
                {
                    return await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName && wp.WfVersion == workflowVersion)
                        .Select(x => new WorkflowProfileDto()
                        {
                            Id = x.Id,
                            Name = x.Name,
                            Notes = x.Notes,
                            CustomGUI = x.CustomGui,
                            Date = x.Date.ToLocalTime(),
                            SerializedXML = loadSource ? x.SerializedXml : "",
                            WorkflowName = x.WfName,
                            WorkflowVersion = x.WfVersion,
                        }).ToListAsync();
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetProfilesForWorkflow()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Returns the newest profile by Date for the exact name and version, or else the newest
        /// profile of that name with any version, or null when the name has none. The full
        /// serialized content and CustomGUI are included.
        /// </summary>
        public async Task<WorkflowProfileDto> GetLastProfileForWorkflow(string workflowName, string workflowVersion)
        {
            try
            {
                var profile = await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName && wp.WfVersion == workflowVersion)
                    .OrderByDescending(x => x.Date).FirstOrDefaultAsync();

                if (profile == null)
                {
                    // Fallback query: a profile saved for another version can be returned, and its
                    // WorkflowVersion shows which version it was.
                    profile = await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName)
                    .OrderByDescending(x => x.Date).FirstOrDefaultAsync();
                }

                if (profile == null)
                    return null;

                var returnModel = new WorkflowProfileDto()
                {
                    Id = profile.Id,
                    Name = profile.Name,
                    Notes = profile.Notes,
                    WorkflowName = profile.WfName,
                    WorkflowVersion = profile.WfVersion,
                    SerializedXML = profile.SerializedXml,
                    Date = profile.Date.ToLocalTime(),
                    CustomGUI = profile.CustomGui
                };

                return returnModel;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetLastProfileForWorkflow()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Renames a global variable inside the newest profile of the workflow that the timestamp
        /// belongs to, using the same newest-by-Date fallback as GetLastProfileForWorkflow. Only
        /// that one profile is changed. It returns false when the workflow has no profile.
        /// </summary>
        public async Task<bool> ReplaceGVLastProfileForWorkflow(int timestampId, string gvName, string newGVName)
        {
            try
            {
                var timestamp = await _flowsterContext.WfTimestamp
                    .Include(wt => wt.WfVersion)
                    .FirstOrDefaultAsync(a => a.Id == timestampId);

                // A timestamp id with no row gives a null here, and the NullReferenceException
                // goes to the catch block, which logs and rethrows it. The timestamp's Filename is
                // used as the workflow name that profiles are stored under.
                string workflowName = timestamp.Filename;
                string workflowVersion = timestamp.WfVersion.Name;

                var profile = await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName && wp.WfVersion == workflowVersion)
                    .OrderByDescending(x => x.Date).FirstOrDefaultAsync();

                if (profile == null)
                {
                    profile = await _flowsterContext.WfProfile.Where(wp => wp.WfName == workflowName)
                    .OrderByDescending(x => x.Date).FirstOrDefaultAsync();
                }

                if (profile == null)
                    return false;

                // Rewrites both reference forms. With gvName "Host" and newGVName "Server",
                // "%#Host#%" becomes "%#Server#%" and "%#Host.Ip" becomes "%#Server.Ip".
                // "%#HostName#%" is left alone because the name must be followed by "#%" or ".".
                profile.SerializedXml = profile.SerializedXml.Replace("%#" + gvName + "#%", "%#" + newGVName + "#%");
                profile.SerializedXml = profile.SerializedXml.Replace("%#" + gvName + ".", "%#" + newGVName + ".");

                // The profile was loaded by this context and is tracked by it, so saving writes
                // the edited SerializedXml without an explicit Update call.
                await _flowsterContext.SaveChangesAsync();

                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ReplaceGVLastProfileForWorkflow()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Turns a dictionary produced by the older-format deserializer into the shape
        /// SaveWorkflowProfileDataSources writes. It reads the lower-case keys "parameters" and
        /// "parameterGroups", each holding serialized text, and returns PascalCase keys with typed
        /// objects. A missing "parameters" or "parameterGroups" key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, object> DeserializeOldProfiles(Dictionary<string, object> parameters)
        {
            var profileToReturn = new Dictionary<string, object>();

            var paramsSerialized = parameters["parameters"];
            var paramGroupsSerialized = parameters["parameterGroups"];

            // TriggerOnEmpty is optional in older profiles, so the returned dictionary only has
            // that key when the source had it.
            if (parameters.ContainsKey("triggerOnEmpty"))
            {
                profileToReturn.Add("TriggerOnEmpty", parameters["triggerOnEmpty"]);
            }

            var paramsProfile = Serialization
                .DeserializeObject<List<WorkflowParameterDto>>(Encoding.UTF8.GetBytes(paramsSerialized.ToString()), false, true, false);

            var parameterGroups = Serialization
                .DeserializeObject<List<WorkflowParameterGroupDto>>(Encoding.UTF8.GetBytes(paramGroupsSerialized.ToString()), false, true, false);

            profileToReturn.Add("ParameterGroups", parameterGroups);
            var lstParams = new List<object>();
            // For each data-source kind handled below, every raw entry in DataSource is
            // deserialized from its string form into that kind's DTO. This is the form
            // RemoveProfilePasswords casts to. Kinds without a branch, such as JavaScript or
            // Python, keep DataSource as it was read.
            foreach (var parameter in paramsProfile)
            {
                if (parameter.DataSourceType == DataSourceTypeEnum.AD)
                {
                    var adList = new List<WfParameterADDatasourceDto>();
                    // The cast expects DataSource to be a List<object>. Any other runtime type
                    // throws InvalidCastException out of this method.
                    foreach (var adDataRaw in (List<object>)parameter.DataSource)
                    {
                        var adDataObj = Serialization.DeserializeObject<WfParameterADDatasourceDto>(Encoding.UTF8.GetBytes(adDataRaw.ToString()), false, true, false);
                        adList.Add(adDataObj);
                    }
                    parameter.DataSource = adList.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.PS)
                {
                    List<WfParameterPowershellDto> psData = new List<WfParameterPowershellDto>();
                    foreach (var psDataRaw in (List<object>)parameter.DataSource)
                    {
                        psData.Add(Serialization.DeserializeObject<WfParameterPowershellDto>(Encoding.UTF8.GetBytes(psDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = psData.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    List<WfParameterSQLDataSourceDto> sqlData = new List<WfParameterSQLDataSourceDto>();
                    foreach (var sqlDataRaw in (List<object>)parameter.DataSource)
                    {
                        sqlData.Add(Serialization.DeserializeObject<WfParameterSQLDataSourceDto>(Encoding.UTF8.GetBytes(sqlDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = sqlData.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    List<WfParameterSSHDto> sshData = new List<WfParameterSSHDto>();
                    foreach (var sshDataRaw in (List<object>)parameter.DataSource)
                    {
                        sshData.Add(Serialization.DeserializeObject<WfParameterSSHDto>(Encoding.UTF8.GetBytes(sshDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = sshData.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.VM)
                {
                    List<WfParameterVMPickerDataSourceDto> vmData = new List<WfParameterVMPickerDataSourceDto>();
                    foreach (var vmDataRaw in (List<object>)parameter.DataSource)
                    {
                        vmData.Add(Serialization.DeserializeObject<WfParameterVMPickerDataSourceDto>(Encoding.UTF8.GetBytes(vmDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = vmData.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                {
                    List<WfParameterVMwareHostPickerDataSourceDto> vmData = new List<WfParameterVMwareHostPickerDataSourceDto>();
                    foreach (var vmDataRaw in (List<object>)parameter.DataSource)
                    {
                        vmData.Add(Serialization.DeserializeObject<WfParameterVMwareHostPickerDataSourceDto>(Encoding.UTF8.GetBytes(vmDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = vmData.Cast<object>().ToList();
                }
                else if (parameter.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    List<WfParameterWMIDataSourceDto> wmiData = new List<WfParameterWMIDataSourceDto>();
                    foreach (var wmiDataRaw in (List<object>)parameter.DataSource)
                    {
                        wmiData.Add(Serialization.DeserializeObject<WfParameterWMIDataSourceDto>(Encoding.UTF8.GetBytes(wmiDataRaw.ToString()), false, true, false));
                    }
                    parameter.DataSource = wmiData.Cast<object>().ToList();
                }

                lstParams.Add(parameter);
            }
            profileToReturn.Add("Parameters", lstParams);


            return profileToReturn;
        }
        /// <summary>
        /// Returns the profile re-serialized with stored passwords blanked: Password or Pass on
        /// PowerShell, SSH, VM, VMware host and WMI sources, plus values and defaults of
        /// PasswordBox parameters. AD and SQL sources are not touched. The stored row is not
        /// changed.
        /// </summary>
        private async Task<string> RemoveProfilePasswords(string profileSerialized)
        {
            Dictionary<string, object> objectDeserialized = null;
            try
            {
                // The current format is tried first. Any exception, not only a format mismatch,
                // switches to the older-format path.
                objectDeserialized = Serialization
                    .DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetBytes(profileSerialized), false, true, false);
            }
            catch
            {
                // The parameters service turns the older text into a loose dictionary, and
                // DeserializeOldProfiles then makes it typed so the casts below can work.
                var newObjectDeserialized = await _parametersService.DeserializeOldParameters(new DeserializeOldTypeVM()
                {
                    ToType = typeof(Dictionary<string, object>),
                    XML = profileSerialized
                });
                objectDeserialized = DeserializeOldProfiles(newObjectDeserialized);
            }


            var parametersList = new List<WorkflowParameterDto>();
            // "Parameters" can be a List<object> or a List<WorkflowParameterDto>, depending on how
            // it was deserialized, so both are accepted.
            if (objectDeserialized["Parameters"] is List<object>)
            {
                // Cast keeps the same object references, so blanking fields on these items also
                // changes what objectDeserialized will serialize.
                parametersList = ((List<object>)objectDeserialized["Parameters"]).Cast<WorkflowParameterDto>().ToList();
            }
            else
            {
                parametersList = objectDeserialized["Parameters"] as List<WorkflowParameterDto>;
            }

            foreach (var parameter in parametersList)
            {
                // Each parameter is cleaned separately. A failure, such as an entry that is not
                // the expected DTO type or a null CustomValue, is logged and skipped, and that
                // parameter keeps its values. The log entry is written under the name
                // GetProfileById().
                try
                {
                    if (parameter.DataSourceType == DataSourceTypeEnum.PS)
                    {
                        var psData = (List<object>)parameter.DataSource;
                        if (psData != null)
                            psData.Cast<WfParameterPowershellDto>().ToList().ForEach(a => a.Password = string.Empty);
                    }
                    else if (parameter.DataSourceType == DataSourceTypeEnum.SSH)
                    {
                        var sshData = (List<object>)parameter.DataSource;
                        if (sshData != null)
                            sshData.Cast<WfParameterSSHDto>().ToList().ForEach(a => a.Password = string.Empty);
                    }
                    else if (parameter.DataSourceType == DataSourceTypeEnum.VM)
                    {
                        var sshData = (List<object>)parameter.DataSource;
                        if (sshData != null)
                            sshData.Cast<WfParameterVMPickerDataSourceDto>().ToList().ForEach(a => a.Pass = string.Empty);
                    }
                    else if (parameter.DataSourceType == DataSourceTypeEnum.VMwareHostPicker)
                    {
                        var sshData = (List<object>)parameter.DataSource;
                        if (sshData != null)
                            sshData.Cast<WfParameterVMwareHostPickerDataSourceDto>().ToList().ForEach(a => a.Pass = string.Empty);
                    }
                    else if (parameter.DataSourceType == DataSourceTypeEnum.WMI)
                    {
                        var sshData = (List<object>)parameter.DataSource;
                        if (sshData != null)
                            sshData.Cast<WfParameterWMIDataSourceDto>().ToList().ForEach(a => a.Password = string.Empty);
                    }

                    // This runs in addition to the data-source clearing, so a PasswordBox
                    // parameter with a PS source loses both its source password and its entered
                    // values.
                    if (parameter.ControlTypeID == CustomControlTypeEnum.PasswordBox)
                    {
                        parameter.CustomValue.ForEach(a => a.Value = String.Empty);
                        parameter.DefaultValue = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    await _loggingService.LogException("GetProfileById()", ex);
                }
            }

            // Re-serialized with the flag set to false, while SaveWorkflowProfileDataSources
            // passes true. The text returned can therefore differ from the stored text in more
            // than the passwords.
            return Encoding.UTF8.GetString(Serialization.SerializeObject(objectDeserialized, false));
        }


        /// <summary>
        /// Returns one profile with its full serialized content and CustomGUI, or null when the id
        /// is unknown. With cleanProfile the content comes from RemoveProfilePasswords, and the
        /// stored row stays unchanged.
        /// </summary>
        public async Task<WorkflowProfileDto> GetProfileById(int profileId, bool cleanProfile = false)
        {
            try
            {
                var selectedProfile = await _flowsterContext.WfProfile.FirstOrDefaultAsync(x => x.Id == profileId);
                if (selectedProfile != null)
                {
                    string profileXml = selectedProfile.SerializedXml;

                    if (cleanProfile)
                    {
                        profileXml = await RemoveProfilePasswords(selectedProfile.SerializedXml);
                    }


                    return new WorkflowProfileDto()
                    {
                        Id = selectedProfile.Id,
                        Name = selectedProfile.Name,
                        Notes = selectedProfile.Notes,
                        WorkflowName = selectedProfile.WfName,
                        WorkflowVersion = selectedProfile.WfVersion,
                        SerializedXML = profileXml,
                        Date = selectedProfile.Date.ToLocalTime(),
                        CustomGUI = selectedProfile.CustomGui
                    };
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetProfileById()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Synchronous listing of every profile without SerializedXML or CustomGUI. The whole table
        /// is read in one query.
        /// </summary>
        public List<WorkflowProfileDto> GetAllProfiles()
        {
            try
            {
                return _flowsterContext.WfProfile.Select(wp => new WorkflowProfileDto()
                {
                    Id = wp.Id,
                    Name = wp.Name,
                    Notes = wp.Notes,
                    Date = wp.Date.ToLocalTime(),
                    WorkflowName = wp.WfName,
                    WorkflowVersion = wp.WfVersion,
                }).ToList();
            }
            catch (Exception ex)
            {
                // This logging task is not awaited, so the rethrow happens without waiting for the
                // log write to finish.
                _loggingService.LogException("GetAllProfiles()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Removes the profile with the given id and returns true. For an unknown id, FirstAsync
        /// throws InvalidOperationException, which is logged and rethrown, so false is never
        /// returned.
        /// </summary>
        public async Task<bool> DeleteProfile(int profileId)
        {
            try
            {
                var profileToDelete = await _flowsterContext.WfProfile.Where(wp => wp.Id == profileId).FirstAsync();
                _flowsterContext.WfProfile.Remove(profileToDelete);
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("DeleteProfile()", ex);
                throw ex;
            }
        }
        /// <summary>
        /// Overwrites name, notes, serialized content and CustomGUI of an existing profile. It
        /// returns false only when no profile has that Id. The workflow name and version stay as
        /// stored.
        /// </summary>
        public async Task<bool> UpdateProfile(WorkflowProfileDto profile)
        {
            try
            {
                var profileToUpdate = await _flowsterContext.WfProfile.FirstOrDefaultAsync(wp => wp.Id == profile.Id);

                if (profileToUpdate == null)
                    return false;

                if (String.IsNullOrWhiteSpace(profile.Notes))
                {
                    profile.Notes = "Created at " + DateTime.Now.ToString();
                }

                profileToUpdate.Name = profile.Name;
                profileToUpdate.Notes = profile.Notes;
                profileToUpdate.SerializedXml = profile.SerializedXML;
                // Refreshing Date makes an updated profile the newest one, so
                // GetLastProfileForWorkflow and ReplaceGVLastProfileForWorkflow will pick it over
                // profiles saved after it but not updated.
                profileToUpdate.Date = DateTime.Now.ToUniversalTime();
                profileToUpdate.CustomGui = profile.CustomGUI;

                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("UpdateProfile()", ex);
                throw ex;
            }
        }
    }
}
