/*
 * Creates a new workflow timestamp record from an uploaded or cloned timestamp DTO, and links
 * global variables and scripts to timestamps. Upload walks the DTO's parent chain from category to
 * display name to version. Each level's new id is written into the next level before that level is
 * created. It then copies the timestamp fields, encrypts the XML source and saves the row. Rows
 * tied to the source timestamp (newWF.Id) are copied onto the new id: approval mapping, parameter
 * groups, parameters and script mappings. Everything goes through the shared _flowsterContext, and
 * _guiGroupIds keeps an old-to-new parameter group id map for custom GUIs.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.DAL.TenantLibrary.Contexts;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.AspNetCore.JsonPatch;
using Microsoft.AspNetCore.JsonPatch.Operations;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using static Microsoft.EntityFrameworkCore.DbLoggerCategory;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using static RALVIDOR.Globals;
using System.Text.RegularExpressions;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Helpers.Cryptography.Decrypt;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService 
{
    public partial class WFManagementService : IWFManagementService 
    {
        /// <summary>
        /// Returns the new timestamp's id, or -1 if creating the category, display name or version
        /// fails, or if any exception is logged.
        /// </summary>
        async Task<int> Upload(WorkflowTimestampDto newWF, bool addVersion, string username, bool isClonedWf, int categoryIdAlready = -1) 
        {
            try {
                var idCategory = -1;

                // Any value of zero or less means no category was supplied, so one is created: 0
                // or -1 creates, 5 reuses category 5.
                if(categoryIdAlready <= 0)
                {
                    idCategory = await CreateWorkflowCategory(newWF.Parent.Parent.Parent, 0);
                }
                else
                {
                    idCategory = categoryIdAlready;
                }

                if (idCategory == -1) { 
                    return -1;
                }
                    

                // The category id must be on the display name's parent before the display name is
                // created, and the display name id must be set before the version is created. This
                // is why the three steps run in this order.
                newWF.Parent.Parent.Parent.IdCategory = idCategory;

                var displayID = await CreateWorkflowDisplayNameDto(newWF.Parent.Parent, username);
                if (displayID == -1) { 
                    return -1;
                }
                
                newWF.Parent.Parent.IdWorkflowDisplayName = displayID;

                int wfVersionID = await CreateWorkflowVersion(newWF.Parent);
                if (wfVersionID == -1) { 
                    return -1;
                }


                // WfTimestamp is built field by field from the DTO, so the DTO's own Id is never
                // reused as the new row's key.
                WfTimestamp existing = new WfTimestamp() {
                    Comment = newWF.Comment,
                    Description = newWF.Description,
                    Filename = newWF.Filename,
                    IdWfVersion = wfVersionID,
                    IsDefault = newWF.IsDefault,
                    Type = newWF.Type,
                    IsAutostart = newWF.IsAutostart,
                    IsEnabled = newWF.IsEnabled,
                    IsExclusiveMode = newWF.IsExclusiveMode,
                    IsScheduleDisabled = newWF.IsScheduleDisabled,
                    ScheduleMode = newWF.ScheduleMode,
                    Icon = newWF.Icon,
                    Screenshot = newWF.Screenshot,
                    IsSnippet = newWF.IsSnippet,
                    PersistableValue = newWF.PersistableValue,
                    FallbackDefaultConfig = newWF.FallbackDefaultConfig,
                    IsCommentVisible = newWF.IsCommentVisible,
                    IsFallbackVisible = newWF.IsFallbackVisible,
                    IsViewAllUsersVisible = newWF.IsViewAllUsersVisible,
                    ViewAllUsersDefaultConfig = newWF.ViewAllUsersDefaultConfig,
                    ParameterVisibility = (ParameterVisibilityType?) newWF.ParameterVisibility,
                    DisplayStartSummary = newWF.DisplayStartSummary
                };

                if (newWF.WfTimestampTranslations != null && newWF.WfTimestampTranslations.Count > 0)
                {
                    // Resetting translation ids to 0 lets Entity Framework insert them as new rows
                    // with fresh keys when the parent is added.
                    newWF.WfTimestampTranslations.ForEach(o => o.Id = 0);

                    existing.WfTimestampTranslations = newWF.WfTimestampTranslations;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.LoadXml(newWF.Source.ToString());

                if (isClonedWf)
                {
                    // For a clone, XmlFileChanged returns replacement XML text, or an empty string
                    // to keep the loaded document.
                    var newFilename = XmlFileChanged(xmlDoc, newWF.Filename);

                    if (newFilename != "") { 
                        xmlDoc.LoadXml(newFilename);
                    }

                    // A clone inherits the cleaned source of the timestamp it was copied from. A
                    // non-null CleanedSource on the DTO still overrides it below.
                    var originalTimestanp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(x => x.Id == newWF.Id);

                    if(originalTimestanp != null)
                    {
                        existing.CleanedSource = originalTimestanp.CleanedSource;
                    }
                }  

                // The document is encrypted only when it has at least one Activity element, and
                // Source is then serialized from the result.
                if (xmlDoc.GetElementsByTagName("Activity")[0] != null && xmlDoc.GetElementsByTagName("Activity")[0].Name == "Activity")
                {
                    Encrypt.RijndaelSymetricKeyEncrypt(xmlDoc, GetString(msb));
                }
                

                existing.Source = XElement.Load(new XmlNodeReader(xmlDoc)).ConvertFromXMLToString();
                if(newWF.CleanedSource != null) {
                    existing.CleanedSource = newWF.CleanedSource.ConvertFromXMLToString();
               }
                

                if (!string.IsNullOrWhiteSpace(existing.CleanedSource))
                {
                    // The approval-activity flag is computed only when there is cleaned source
                    // text; otherwise the property keeps its default.
                    existing.ContainsApprovalActivity = _reportingManagementService.ContainsApprovalActivity(existing.CleanedSource);
                }

                existing.Timestamp = newWF.Timestamp;
                existing.IdRuntimeGroup = newWF.IdRuntimeGroup;
                // This overrides the IsDefault value copied above, so a newly uploaded timestamp
                // never starts as the default.
                existing.IsDefault = false;

                existing.CustomGui = newWF.CustomGUI;
                existing.IdLinuxRuntimeGroup = newWF.IdLinuxRuntimeGroup;

                _flowsterContext.WfTimestamp.Add(existing);
                // The first save gives existing its generated Id, which every later step uses as
                // the foreign key.
                await _flowsterContext.SaveChangesAsync();

                await AddUsersAndGroupsToTimestamp(newWF,  existing);
                await _flowsterContext.SaveChangesAsync();

                // The query finds one other timestamp under the same display name whose version is
                // not deleted. If that timestamp is the action side of an approval mapping, the
                // new timestamp gets a matching mapping with the same approval timestamp and
                // validity days.
                var otherTimestampInDisplayName = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(o => o.WfVersion.WfDisplayName.Id == displayID && o.Id != existing.Id && (o.WfVersion.IsDeleted != true));

                if(otherTimestampInDisplayName != null)
                {
                    var approvalMapping = await _flowsterContext.ApprovalMapping.FirstOrDefaultAsync(o => o.IdWfTimestampAction == otherTimestampInDisplayName.Id);

                    if(approvalMapping != null)
                    {
                        var newApprovalMapping = new ApprovalMapping()
                        {
                            IdWfTimestampAction = existing.Id,
                            IdWfTimestampApproval = approvalMapping.IdWfTimestampApproval,
                            DaysValid = approvalMapping.DaysValid
                        };

                        await _flowsterContext.ApprovalMapping.AddAsync(newApprovalMapping);

                        await _flowsterContext.SaveChangesAsync();
                    }
                }


                // For approval-type workflows, the DTO's approval roles are attached to the new
                // timestamp.
                if (newWF.Type == "approval")
                {
                    await AddApprovalToTimestamp(existing.Id, newWF.RolesApproval);
                }

                // The groups are read without tracking and from the source timestamp. Each one
                // becomes a new WfParameterGroup on the new timestamp, and its translations are
                // re-added with Id 0 so they insert as new rows.
                var groups = await _flowsterContext.WfParameterGroup.Include(o => o.WfParameterGroupTranslations).AsNoTracking().Where(x => x.IdWfTimestamp == newWF.Id).ToListAsync();

                foreach (var group in groups)
                {
                    var check = new WfParameterGroup()
                    {
                        IdWfTimestamp = existing.Id,
                        Description = group.Description,
                        Icon = group.Icon,
                        Name = group.Name,
                        OrderIndex = group.OrderIndex
                    };

                    if (group.WfParameterGroupTranslations != null && group.WfParameterGroupTranslations.Count > 0)
                    {
                        group.WfParameterGroupTranslations.ToList().ForEach(o => o.Id = 0);

                        check.WfParameterGroupTranslations = group.WfParameterGroupTranslations;
                    }

                    _flowsterContext.WfParameterGroup.Add(check);

                    // With a custom GUI, each group is saved at once. The id of the last group row
                    // then read is stored under the old group id in _guiGroupIds, replacing any
                    // earlier entry for that old id, or -1 if no row is returned.
                    if (!string.IsNullOrWhiteSpace(newWF.CustomGUI))
                    {
                        await _flowsterContext.SaveChangesAsync();
                        int lastGroupId = -1;
                        var lastGroup = await _flowsterContext.WfParameterGroup.LastOrDefaultAsync();
                        if(lastGroup != null)
                        {
                            lastGroupId = lastGroup.Id;
                        }
                        if (!_guiGroupIds.ContainsKey(group.Id))
                        {
                            _guiGroupIds.Add(group.Id, lastGroupId);
                        }
                        else 
                        {
                            _guiGroupIds[group.Id] = lastGroupId;
                        }
                        
                    }
                }

                // This save persists the groups that were not already saved inside the loop, which
                // is all of them when there is no custom GUI.
                await _flowsterContext.SaveChangesAsync();

                XmlDocument xmlSource = new XmlDocument();
                xmlSource.PreserveWhitespace = true;
                xmlSource.LoadXml(existing.Source);

                await _globalVariablesService.AssignTimestampSourceVariables(existing.Id);

                // The user and group entries attached to the new timestamp get their GroupChild
                // and Group navigations loaded here. This happens before
                // CreateWorkflowTimestampDto builds the DTO from them.
                foreach (var group in existing.WfUser)
                {
                    var dbGroup = group;
                    dbGroup.GroupChild = await _flowsterContext.GroupChild.FirstOrDefaultAsync(g => g.Id == group.IdGroupChild);
                }
                foreach (var group in existing.WfGroup)
                {
                    var dbGroup = group;
                    dbGroup.Group = await _flowsterContext.Group.FirstOrDefaultAsync(g => g.Id == group.IdGroup);
                }

                var timestampDto = await CreateWorkflowTimestampDto(existing, true);

                // Parameters are inserted using the new timestamp's DTO and the source timestamp's
                // id.
                await _parametersManagementService.InsertParameters(timestampDto, newWF.Id);
                
                // Scripts mapped to the source timestamp are mapped to the new one as well. A pair
                // that already exists is skipped, so repeated calls add no duplicates.
                var mappedScripts = await _flowsterContext.ScriptsTimestampsMapping.Where(p => p.TimestampId == newWF.Id).Select(p => p.ScriptId).ToListAsync();
                if (mappedScripts.Any())
                {
                    var scripts = await _flowsterContext.Script.Where(p => mappedScripts.Contains(p.Id)).ToListAsync();

                    foreach (var script in scripts)
                    {
                        if (!await _flowsterContext.ScriptsTimestampsMapping.AnyAsync(x => (x.ScriptId == script.Id) && (x.TimestampId == existing.Id)))
                        {
                            var scriptTimestampMapping = new ScriptsTimestampsMapping();
                            scriptTimestampMapping.ScriptId = script.Id;
                            scriptTimestampMapping.TimestampId = existing.Id;
                            _flowsterContext.ScriptsTimestampsMapping.Add(scriptTimestampMapping);
                            await _flowsterContext.SaveChangesAsync();
                        } 
                    }
                }

                // Snippet source cleaning runs last, on the new timestamp alone, after all its
                // related rows are saved.
                await CleanSnippetSources(new List<int>{existing.Id}, true);

                return existing.Id;
            } catch(Exception ex) {
                await _loggingService.LogException("WFManagement.Upload()", ex);
            }
            return -1;
        }

        /// <summary>
        /// Loads the timestamp by id, parses its Source as XML and delegates to the overload below.
        /// Any exception, including one already logged and rethrown by that overload, is logged
        /// here and turned into false.
        /// </summary>
        public async Task<bool> AssignGVsToTimestamp(int idWorkfowTimestamp)
        {
            try
            {
                WorkflowTimestampDto newWF = await GetWorkflowTimestamp(idWorkfowTimestamp, true);

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.PreserveWhitespace = true;
                xmlDoc.LoadXml(newWF.Source.ToString());

                return await AssignGVsToTimestamp(newWF.Id, xmlDoc);

            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGVsToTimestamp", ex);
            }
            return false;
        }

        /// <summary>
        /// Finds every [GV_name] token in the timestamp's XML and maps each known global variable
        /// to the timestamp. Returns true on success and rethrows after logging on failure.
        /// </summary>
        internal async Task<bool> AssignGVsToTimestamp(int timestampID, XmlDocument xmlDoc)
        {
            try
            {
                // Sources saved by Upload may be encrypted, so the document is decrypted first
                // when it has an EncryptedData element; otherwise the tokens would not be visible.
                if (xmlDoc.GetElementsByTagName("EncryptedData")[0] != null && xmlDoc.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    Decrypt.RijndaelSymetricKeyDecrypt(xmlDoc, RALVIDOR.Globals.GetString(msb));
                }    

                string xmlString = XElement.Load(new XmlNodeReader(xmlDoc)).ConvertFromXMLToString();

                // The lazy .*? stops at the first closing bracket, so "[GV_A][GV_B]" gives two
                // matches, A and B, not one spanning both.
                var globalVariabels = Regex.Matches(xmlString, @"\[GV_(.*?)\]");

                foreach (var var in globalVariabels)
                {
                    // The named group takes the text between "[GV_" and "]", so "[GV_Server]"
                    // yields "Server".
                    string variable = Regex.Match(var.ToString(), @"\[GV_(?<variable>(.*?))\]").Groups["variable"].Value;

                    DAL.DtoLibrary.Database.GvVariable selGV = await _flowsterContext.GvVariable.FirstOrDefaultAsync(x => x.Name == variable);

                    // Names with no matching GvVariable are ignored. Each mapping is saved at
                    // once, so a name found twice in the source finds its first mapping on the
                    // second pass and is not added again.
                    if (selGV != null && !await _flowsterContext.GvTimestampMapping.AnyAsync(x => (x.IdGlobalVariable == selGV.Id) && (x.IdWfTimestamp == timestampID)))
                    {
                        _flowsterContext.GvTimestampMapping.Add(new DAL.DtoLibrary.Database.GvTimestampMapping()
                        {
                            IdGlobalVariable = selGV.Id,
                            IdWfTimestamp = timestampID
                        });
                        await _flowsterContext.SaveChangesAsync();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("AssignGVsToTimestamp()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns a CScriptVersionDto for each script mapped to the timestamp, with the script's
        /// versions and group mappings loaded. Returns an empty list when there are no mappings,
        /// and logs and rethrows any exception.
        /// </summary>
        public async Task<List<CScriptVersionDto>> GetAllScriptsForTimestamp(int timestampId)
        {
            try
            {
                var result = new List<CScriptVersionDto>();

                // This stays a query, not a list. Any runs it once, and it is then embedded as a
                // subquery in the Contains filter below.
                var mappedScripts = _flowsterContext.ScriptsTimestampsMapping.Where(p => p.TimestampId == timestampId).Select(s => s.ScriptId);

                if (mappedScripts.Any())
                {
                    var scripts = await _flowsterContext.Script
                        .Include(s => s.ScriptVersion)
                        .Include(s => s.ScriptGroupMapping)
                        .Where(s => mappedScripts.Contains(s.Id)).ToListAsync();

                    result.AddRange(scripts.Select(x => new CScriptVersionDto(x)));
                }

                return result;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetAllScriptsForTimestamp()", ex);
                throw ex;
            }
        }
    }
}
