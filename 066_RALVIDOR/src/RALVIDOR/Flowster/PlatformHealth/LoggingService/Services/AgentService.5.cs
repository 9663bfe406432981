/*
 * Part of AgentService that serves agent requests from _flowsterContext and the file system: user
 * and notification lookups, activity DLLs from the centralized repository, local logging info,
 * pending workflow hand-off and parameter logging. All methods except SendMailWithTranslations
 * catch every exception, log it as an error under "PlatformLogs" through _loggingService.LogLine,
 * and return a fallback: an empty string, null, an empty list or tuple, false, or the unchanged
 * input. Tracking changes flow from GetTimestampWithTrackingDataSetting to
 * ActivateDeactivateAllTrackingData, which runs Decrypt, a text replacement and then Encrypt on
 * the workflow XML.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary.Database;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Mail;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using PlatformHealth.LoggingService.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using RALVIDOR.Base;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.PlatformHealth.LoggingService.Services.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.PlatformHealth.LoggingService.Services
{
    public partial class AgentService : IAgentService
    {
        /// <summary>
        ///     Get user identifier by id
        /// </summary>
        /// <param name="id">User id</param>
        /// <returns>User identifier, or an empty string</returns>
        public async Task<string> GetUserIdentifierById(int id)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no GroupChild row has this Id, and that
                // case returns an empty string.
                var result = await _flowsterContext.GroupChild.FirstOrDefaultAsync(user => user.Id == id);
                if (result != null)
                {
                    return result.Identifier;
                }

                return string.Empty;
            }
            catch (Exception ex)
            {
                // The method name is prefixed to the exception text, and the same empty string is
                // returned as in the not-found case, so callers cannot tell the two apart.
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetUserIdentifierById" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex)) ;
                return string.Empty;
            }
        }

        /// <summary>
        /// Notification settings for TenantPanel
        /// </summary> 
        public async Task<NotificationSettingsVM> GetNotificationSettingsAsync()
        {
            try
            {
                var notificationSettings = new NotificationSettingsVM();
                // Each flag comes from its own AppSetting row, matched by exact name, so there are
                // three separate queries.
                var success = await _flowsterContext.AppSetting.FirstOrDefaultAsync(s => s.Name == "NotifyWfSuccess");
                var fail = await _flowsterContext.AppSetting.FirstOrDefaultAsync(s => s.Name == "NotifyWfFail");
                var schedule = await _flowsterContext.AppSetting.FirstOrDefaultAsync(s => s.Name == "NotifyWfSchedule");
                // TryParse leaves false when the row is missing (null Value) or the text is not a
                // case-insensitive "true" or "false". For example, "True" gives true, while "1" or
                // a missing row gives false, so the flag reads as off.
                bool.TryParse(success?.Value, out var successBool);
                bool.TryParse(fail?.Value, out var failBool);
                bool.TryParse(schedule?.Value, out var scheduleBool);

                notificationSettings.NotifyWfSuccess = successBool;
                notificationSettings.NotifyWfFail = failBool;
                notificationSettings.NotifyWfSchedule = scheduleBool;

                return notificationSettings;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetNotificationSettingsAsync" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));
                // On failure this returns null, not an object with every flag false, so callers
                // must check for null.
                return null;
            }
        }

        public async Task<byte[]> GetCentralizedRepositoryFile(string fullName)
        {
            try
            {
                // Activity DLLs are looked up in the "Activity Library" subfolder of the
                // centralized repository path.
                var centralizedPath = await GetCentralizedRepositoryPath();
                DirectoryInfo activitiesDir = new DirectoryInfo(Path.Combine(centralizedPath, "Activity Library"));
                if (activitiesDir.Exists)
                {
                    // Lists every .dll below the folder recursively and keeps the one whose full
                    // path equals fullName exactly. A relative name or one with different case
                    // finds nothing, so callers should pass a path exactly as
                    // GetCentralizedRepositoryFiles returns it.
                    string activityPath = (from x in Directory.GetFiles(activitiesDir.FullName, "*.dll", SearchOption.AllDirectories) where x == fullName select x).FirstOrDefault();
                    if (activityPath != null)
                        return File.ReadAllBytes(activityPath);
                }

                // Null covers both a missing folder and no matching file.
                return null;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetCentralizedRepositoryFile" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));
                return null;
            }
        }

        public async Task<List<(string, DateTime)>> GetCentralizedRepositoryFiles()
        {
            try
            {
                var centralizedPath = await GetCentralizedRepositoryPath();
                DirectoryInfo activitiesDir = new DirectoryInfo(Path.Combine(centralizedPath, "Activity Library"));
                if (activitiesDir.Exists)
                {
                    // Pairs each .dll's full path with its last write time in UTC. These paths are
                    // the same strings that GetCentralizedRepositoryFile matches against.
                    return (from x in Directory.GetFiles(activitiesDir.FullName, "*.dll", SearchOption.AllDirectories) select (x, File.GetLastWriteTimeUtc(x))).ToList();
                }

                // A missing folder gives an empty list, the same as a failure, and never null.
                return new List<(string, DateTime)>();
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetCentralizedRepositoryFiles" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));
                return new List<(string, DateTime)>();
            }
        }

        public async Task<Tuple<string, DateTime, string, bool>> GetAgentLoggingInfo(int runtimeId, int timestampId)
        {
            try
            {
                var agent = await _flowsterContext.RuntimeBinding.FirstOrDefaultAsync(x => x.Id == runtimeId);
                // WfVersion and its WfDisplayName are loaded eagerly so the HasLocalLogging check
                // below can read them from the loaded entity.
                var ts = await _flowsterContext.WfTimestamp.Include(x => x.WfVersion).Include(x=>x.WfVersion.WfDisplayName).FirstOrDefaultAsync(x => x.Id == timestampId);
                

                // HasLocalLogging is compared with true, so both null and false fall through to
                // the empty tuple. Info comes back only when the runtime binding and the timestamp
                // both exist.
                if (ts != null && agent != null && ts.WfVersion.WfDisplayName.HasLocalLogging == true)
                {
                    // Tuple order: the timestamp's file name, its timestamp, the agent's local log
                    // path ("" if null), and whether local logs are enabled (false if null).
                    var result = new Tuple<string, DateTime, string, bool>(ts.Filename, ts.Timestamp, agent.LocalLogPath ?? "", agent.EnableLocalLogs ?? false);
                    return result;
                }

                // new DateTime() is DateTime.MinValue. Together with the empty file name, it marks
                // the empty result.
                return new Tuple<string, DateTime, string, bool>("", new DateTime(), "", false);


            }
            catch (Exception ex)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetAgentLoggingInfo", new RALVIDOR.Exceptions.SerializableException(ex));
                // A failure returns the same empty tuple as the not-found case.
                return new Tuple<string, DateTime, string, bool>("", new DateTime(),"",false);
            }
        }

        private async Task<string> GetTimestampWithTrackingDataSetting(string inputSource, TrackingDataType? trackingDataType,
            bool? isFromDesigner)
        {
            try
            {
                var result = inputSource;
                // Designer requests return the input untouched and skip the whole decrypt and
                // encrypt round trip.
                if (isFromDesigner ?? false)
                {
                    return result;
                }

                // Default, null or any unlisted type keeps the input as is. Only Activated
                // and Deactivated rewrite every TrackOutputs flag.
                switch (trackingDataType)
                {
                    case TrackingDataType.Default:

                        {
                            break;
                        }

                    case TrackingDataType.Activated:
                        {
                            // Both the Activated and Deactivated branches rebuild the string
                            // through Decrypt and Encrypt, so the result is re-serialized XML even
                            // when no flag changes.
                            result = await ActivateDeactivateAllTrackingData(inputSource, true);
                            break;
                        }

                    case TrackingDataType.Deactivated:
                        {
                            result = await ActivateDeactivateAllTrackingData(inputSource, false);
                            break;
                        }
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "GetTimestampWithTrackingDataSetting", new RALVIDOR.Exceptions.SerializableException(ex));
                // On failure the caller gets the original input back.
                return inputSource;
            }

        }

        private async Task<string> ActivateDeactivateAllTrackingData(string input, bool setToActive)
        {
            try
            {
                var response = "";
                // Decrypt returns its input when it fails, so in that case the replacement below
                // runs on the original text.
                var xmlString = await Decrypt(input);
                if (setToActive)
                {
                    // This is a plain text replacement. It matches only the exact form
                    // TrackOutputs="No", for example turning <A TrackOutputs="No"/> into <A
                    // TrackOutputs="Yes"/>. The XElement serialization in Decrypt writes
                    // attributes as name="value" with double quotes.
                    xmlString = xmlString.Replace("TrackOutputs=\"No\"", "TrackOutputs=\"Yes\"");
                }
                else
                {
                    xmlString = xmlString.Replace("TrackOutputs=\"Yes\"", "TrackOutputs=\"No\"");
                }
                response = await Encrypt(xmlString);
                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "ActivateDeactivateAllTrackingData", new RALVIDOR.Exceptions.SerializableException(ex));
                return input;
            }

        }

        private async Task<string> Decrypt(string input)
        {
            try
            {
                var response = "";
                XmlDocument xmlDocDecrypt = new XmlDocument();
                // Whitespace text nodes are kept when the document is loaded.
                xmlDocDecrypt.PreserveWhitespace = true;
                xmlDocDecrypt.LoadXml(input);
                
                {
                    // Decryption runs only when the document contains an element named
                    // EncryptedData; any other XML passes through unchanged. The helper's return
                    // value is ignored, and the document passed to it is what gets serialized
                    // next.
                    if (xmlDocDecrypt.GetElementsByTagName("EncryptedData")[0] != null &&
                        xmlDocDecrypt.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                        RALVIDOR.Helpers.Cryptography.Decrypt.RijndaelSymetricKeyDecrypt(xmlDocDecrypt, Globals.GetString(Globals.msb));
                    // The result is re-serialized through XElement, so its formatting can differ
                    // from the input's.
                    var xmlDecrypt = XElement.Load(new XmlNodeReader(xmlDocDecrypt));
                    response = xmlDecrypt.ToString();
                }
                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "Decrypt", new RALVIDOR.Exceptions.SerializableException(ex));
                // On failure the input comes back as given, possibly still encrypted.
                return input;
            }
        }

        private async Task<string> Encrypt(string input)
        {
            try
            {
                var response = "";
                XmlDocument xmlDocEncrypt = new XmlDocument();
                xmlDocEncrypt.PreserveWhitespace = true;
                xmlDocEncrypt.LoadXml(input);
                
                {
                    // Encryption runs only when the document has an element named Activity. A
                    // document without one is serialized back in plain form.
                    if (xmlDocEncrypt.GetElementsByTagName("Activity")[0] != null &&
                        xmlDocEncrypt.GetElementsByTagName("Activity")[0].Name == "Activity")
                        RALVIDOR.Helpers.Cryptography.Encrypt.RijndaelSymetricKeyEncrypt(xmlDocEncrypt, Globals.GetString(Globals.msb));
                    response = XElement.Load(new XmlNodeReader(xmlDocEncrypt)).ToString();
                }
                return response;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "Encrypt", new RALVIDOR.Exceptions.SerializableException(ex));
                // On failure the input is returned unchanged.
                return input;
            }
        }

        public async Task<bool> SendMailWithTranslations(SendMailWithTranslationsModel model)
        {
            // A new Email is built on each call from this service's context, database, master and
            // logging objects. This method has no try/catch, so exceptions from Email reach the
            // caller.
            Email Email = new Email(_flowsterContext, _database, _flowsterMaster, _loggingService);
            return await Email.SendMailWithTranslations(model);
        }

        public async Task<bool> UpdatePendingWorkflowAgent(string guid, bool requiresResume, int idAgent)
        {
            try
            {

                // The row is matched by WfGuid, so the WfGuid assignment below writes the value it
                // already has.
                var entry = await _flowsterContext.PendingWorkflows.FirstOrDefaultAsync(x => x.WfGuid == guid);
                if (entry != null)
                {
                    entry.WfGuid = guid;
                    entry.RequiresResume = requiresResume;
                    // HandledAt is set from local server time (DateTime.Now), not UTC.
                    entry.HandledAt = DateTime.Now;
                    entry.RuntimeBindingId = idAgent;

                    // The stored start parameters are deserialized, given the guid and serialized
                    // back, so they carry the same guid as the row.
                    var wfStartParams = Serialization.DeserializeObject<WorkflowStartParametersDto>(entry.WorkflwoStartParameters, false, true, false);
                    wfStartParams.Guid = guid;

                    entry.WorkflwoStartParameters = Serialization.SerializeObject(wfStartParams, false);

                    // True only when EF reports at least one written row.
                    return await _flowsterContext.SaveChangesAsync() > 0;
                }

                // False when no pending workflow has this guid.
                return false;
            }
            catch (Exception ex)
            {
                await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "UpdatePendingWorkflowAgent" + ex.Message, new RALVIDOR.Exceptions.SerializableException(ex));
                return false;
            }
        }

        public async Task<bool> LogParameters(string wfGuid, List<ParameterLogVM> parameters, int wfTimestamp = -1,
            bool isActionParameter= false)
        {
            try
            {
                // This query is not materialized, so Any() and each FirstOrDefaultAsync below run
                // their own database query.
                var foundParameterLogs = _flowsterContext.VirtualParametersLog.Where(x => x.WfGuid == wfGuid);
                // If the workflow already has logged parameters, each incoming one updates a
                // matching row or is added as a new row. Otherwise every parameter is inserted.
                if (foundParameterLogs.Any())
                {
                    foreach (var vParam in parameters)
                    {
                        // Rows with IsInitialValue true are skipped, so initial values are never
                        // overwritten. Rows added earlier in this loop are not saved yet and are
                        // not found here, so a new name that appears twice in parameters produces
                        // two rows.
                        var selected = await foundParameterLogs.FirstOrDefaultAsync(x => x.Name == vParam.Name && x.IsInitialValue != true);
                        if (selected != null)
                        {
                            // An updated row keeps its IdWf and Type; wfTimestamp and
                            // isActionParameter only apply to new rows.
                            selected.Value = vParam.Value;
                            selected.DisplayValue = vParam.DisplayValue;
                        }
                        else
                        {
                            var logVirtual = new VirtualParametersLog();
                            // IdWf is -1 when the caller passes no timestamp.
                            logVirtual.IdWf = wfTimestamp;
                            logVirtual.WfGuid = wfGuid;
                            logVirtual.Name = vParam.Name;
                            logVirtual.Value = vParam.Value;
                            logVirtual.DisplayValue = vParam.DisplayValue;
                            logVirtual.Type = isActionParameter;
                            await _flowsterContext.VirtualParametersLog.AddAsync(logVirtual);
                        }
                    }
                }
                else
                {
                    foreach (var vParam in parameters)
                    {
                        var logVirtual = new VirtualParametersLog();
                        logVirtual.IdWf = wfTimestamp;
                        logVirtual.Name = vParam.Name;
                        logVirtual.WfGuid = wfGuid;
                        logVirtual.Value = vParam.Value;
                        logVirtual.Type = isActionParameter;
                        logVirtual.DisplayValue = vParam.DisplayValue;
                        await _flowsterContext.VirtualParametersLog.AddAsync(logVirtual);
                    }
                }

                // One SaveChangesAsync commits all updates and inserts together. An empty
                // parameters list still returns true.
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch (Exception ex)
            {
                var res = await _loggingService.LogLine(log, "PlatformLogs", LogTypeEnum.Error,Environment.UserName, "LogParameters", new RALVIDOR.Exceptions.SerializableException(ex));
                // Any failure, including one during the save, is logged and returns false.
                return false;
            }
        }
    }
}
