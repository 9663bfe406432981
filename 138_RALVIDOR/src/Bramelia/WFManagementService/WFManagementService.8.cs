/*
 * Reads and updates workflow data through the shared _flowsterContext. It pulls workflow snippet
 * activities out of a stored workflow's XML, reads an instance's blocking bookmarks, persistence
 * logs and paged tracking values, sets single display flags on a WfTimestamp row, and loads or
 * moves information elements, translating them into the user's language. Each method catches any
 * exception, logs it through _loggingService under a method label, and rethrows it to the caller.
 * The flag setters and MoveInfoElement change tracked entities and then save. The info element
 * reads use no-tracking queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System.Xml;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using System.Xml.Linq;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.AssetsManagementService;
using RALVIDOR.Flowster.ReportingManagementService;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using System.Xml.Serialization;
using RALVIDOR.Flowster.RestApi.Infrastructure;
using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using System.Globalization;


namespace RALVIDOR.Flowster.WFManagementService

{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Returns the snippet activities found in a workflow timestamp's XML whose snippet is
        /// either absent from the stored snippet list or stored under a different name. Each tuple
        /// holds the activity's display name, the snippet ID and Name attributes, and the
        /// activity's full XML text.
        /// </summary>
        public async Task<List<(string TempUri, string TempId, string TempName, string activityhtml)>> GetMissingWorkflowSnippets(int timestmapId)
        {
            try
            {
                // Loads the timestamp whose Source holds the workflow XML. Source must be
                // well-formed XML, or LoadXml throws and the exception is logged and rethrown.
                var wf = await GetWorkflowTimestamp(timestmapId, true);
                XmlDocument wfXml = new XmlDocument();
                // Whitespace is preserved so that the in-place decryption and the later XML string
                // output keep the document's original layout.
                wfXml.PreserveWhitespace = true;
                wfXml.LoadXml(wf.Source);

                // Decryption runs only when the document contains at least one EncryptedData
                // element. A plain document goes straight to the snippet search.
                if (wfXml.GetElementsByTagName("EncryptedData")[0] != null && wfXml.GetElementsByTagName("EncryptedData")[0].Name == "EncryptedData")
                {
                    // Replaces the encrypted content inside wfXml itself, so the XElement built
                    // next sees the decrypted markup.
                    Decrypt.RijndaelSymetricKeyDecrypt(wfXml, Globals.GetString(Globals.msb));
                }

                XElement doc = XElement.Load(new XmlNodeReader(wfXml));
                // Matches on LocalName so WfSnippet elements are found whatever their XML
                // namespace. The activity is taken to be the snippet's grandparent, so a WfSnippet
                // must sit at least two levels below another element. TempUri falls back to the
                // grandparent's element name when it has no DisplayName attribute. A missing ID or
                // Name attribute yields null.
                var snippetActivities = doc.Descendants().Where(d => d.Name.LocalName == "WfSnippet").Select(x => new
                {
                    TempUri = x.Parent.Parent.Attributes().Where(p => p.Name == "DisplayName").Select(p => p.Value).FirstOrDefault() ?? x.Parent.Parent.Name.LocalName,
                    TempId = x.Attributes().Where(a => a.Name == "ID").Select(a => a.Value).FirstOrDefault(),
                    TempName = x.Attributes().Where(a => a.Name == "Name").Select(a => a.Value).FirstOrDefault(),
                    activityhtml = x.Parent.Parent.ToString()
                }).ToList();
                // The stored snippet list is fetched only when the workflow uses at least one
                // snippet.
                if (snippetActivities.Any())
                {
                    var existingSnips = await GetWorkflowSnippets();
                    // A snippet stays in the result when no stored snippet has a matching Id, or
                    // when the match's name differs. Example: a WfSnippet with ID "5" and Name
                    // "Approve" is kept if stored snippet 5 is named "Approval", and dropped if it
                    // is named "Approve".
                    snippetActivities = snippetActivities.Where(x =>
                    {
                        // Ids are compared as strings, so the ID attribute must match the stored
                        // Id's ToString form exactly.
                        var existing = existingSnips.FirstOrDefault(e => e.Id.ToString() == x.TempId);
                        return existing == null || existing.Name != x.TempName;
                    }).ToList();

                }

                // Converts the anonymous objects to named value tuples to match the declared
                // return type.
                return snippetActivities.Select(t => new ValueTuple<string, string, string, string>(t.TempUri, t.TempId, t.TempName, t.activityhtml)).ToList();
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetMissingWorkflowSnippets()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the BlockingBookmarks text of the instance whose Id, in string form, equals
        /// wfGuid. It returns an empty string when no instance matches or when the matching
        /// instance's value is null.
        /// </summary>
        public async Task<string> GetPendingWorkflowBookmark(string wfGuid)
        {
            try
            {
                var workflow = await _flowsterContext.InstancesTable.Where(x => x.Id.ToString() == wfGuid).LastOrDefaultAsync();

                return workflow?.BlockingBookmarks ?? "";
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetPendingWorkflowBookmark()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the persistence log entries for a workflow, newest StartExecution first, each
        /// filled in with the performing user's name.
        /// </summary>
        public async Task<List<PersistanceLogDto>> GetPersistenceDetailsAsync(string wfGuid)
        {
            try
            {
                var persistanceDetails = await _flowsterContext.PersistanceLogs.Where(p => p.WorkflowGuid == wfGuid).OrderByDescending(p => p.StartExecution).ToListAsync();
                // Each distinct user id is looked up once, however many log entries that user has.
                var performers = persistanceDetails.Select(p => p.UserId).Distinct();
                var users = new List<(int id, string name)>();
                foreach (var id in performers)
                {
                    // The display name is built as Domain\Identifier from GroupChild. An id with
                    // no GroupChild row yields a null name.
                    var user = await _flowsterContext.GroupChild.Where(u => u.Id == id).Select(u => u.Domain + @"\" + u.Identifier).FirstOrDefaultAsync();
                    users.Add((id, user));
                }

                // Uses the explicit conversion from the log entity to PersistanceLogDto. UserName
                // is filled in afterwards.
                var persistanceViewModels = persistanceDetails.Select(p => (PersistanceLogDto)p).ToList();
                foreach (var details in persistanceViewModels)
                {
                    // Every performer id was added to users above, so a match is found here. The
                    // name can still be null when the user lookup found nothing.
                    details.UserName = users.FirstOrDefault(u => u.id == details.UserID).name;
                }

                return persistanceViewModels;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetPersistenceDetailsAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns one page of a tracking item's values, oldest first, along with the total number
        /// of matching rows so the caller can build its paging.
        /// </summary>
        public async Task<PaginatedResponseVM> GetTrackingDataPaginatedByIdAsync(int id, TrackingDataPaginatedVM trackingData)
        {
            try
            {
                List<WfTrackingItemValue> trackingValues = new List<WfTrackingItemValue>();
                var totalRecords = 0;
                // A non-empty Search term restricts rows to values containing that text. The same
                // filter is applied to both the page query and the count, so TotalRecords agrees
                // with the items.
                if (!string.IsNullOrEmpty(trackingData.Search))
                {
                    // Ordering comes before Skip/Take so that pages are stable. Example:
                    // DisplayStart 20 and DisplayLength 10 return the 21st to 30th matching values
                    // by Timestamp.
                    trackingValues = await _flowsterContext.WfTrackingItemValue
                             .Where(x => x.IdWfTrackingItem == id && x.Value.Contains(trackingData.Search))
                                           .OrderBy(x => x.Timestamp)
                                           .Skip(trackingData.DisplayStart)
                                           .Take(trackingData.DisplayLength)
                                           .ToListAsync();

                    totalRecords = await _flowsterContext.WfTrackingItemValue
                             .Where(x => x.IdWfTrackingItem == id && x.Value.Contains(trackingData.Search)).CountAsync();
                }
                else
                {
                    trackingValues = await _flowsterContext.WfTrackingItemValue
                             .Where(x => x.IdWfTrackingItem == id)
                             .OrderBy(x => x.Timestamp)
                                              .Skip(trackingData.DisplayStart)
                                               .Take(trackingData.DisplayLength)
                                               .ToListAsync();

                    totalRecords = await _flowsterContext.WfTrackingItemValue
                            .Where(x => x.IdWfTrackingItem == id).CountAsync();
                }


                // Timestamps are formatted with the invariant culture and the shared millisecond
                // format, so the output does not depend on the server's culture.
                var trackingItems = trackingValues.Select(s => new
                {
                    Timestamp = s.Timestamp.ToString(Constants.DefaultFullDateFormatMiliseconds, CultureInfo.InvariantCulture),
                    s.Value
                });

                return new PaginatedResponseVM
                {
                    TotalRecords = totalRecords,
                    Items = trackingItems
                };
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetTrackingDataById()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Loads the timestamp row by id, sets IsViewAllUsersVisible and saves. Because the result
        /// is SaveChangesAsync() &gt;= 0, it is true whenever the save completes, including when no
        /// row changed.
        /// </summary>
        public async Task<bool> ToggleViewAllUsersAsync(int timestampId, bool isViewAllUsers)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.IsViewAllUsersVisible = isViewAllUsers;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleViewAllUsersAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets ViewAllUsersDefaultConfig on the timestamp row. It follows the same load, set and
        /// save pattern, with the same always-true result on a completed save.
        /// </summary>
        public async Task<bool> ToggleDefaultViewAllUsersAsync(int timestampId, bool defaultViewAllUsers)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.ViewAllUsersDefaultConfig = defaultViewAllUsers;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleDefaultViewAllUsersAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets IsFallbackVisible on the timestamp row. It returns true whenever SaveChangesAsync
        /// completes.
        /// </summary>
        public async Task<bool> ToggleIsFallbackAsync(int timestampId, bool isFallback)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.IsFallbackVisible = isFallback;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleIsFallbackAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets IsCommentVisible on the timestamp row. It returns true whenever SaveChangesAsync
        /// completes.
        /// </summary>
        public async Task<bool> ToggleIsCommentVisible(int timestampId, bool isCommentVisible)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.IsCommentVisible = isCommentVisible;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleIsCommentVisible()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets FallbackDefaultConfig on the timestamp row. It returns true whenever
        /// SaveChangesAsync completes.
        /// </summary>
        public async Task<bool> ToggleDefaultFalbackAsync(int timestampId, bool defaultFalback)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.FallbackDefaultConfig = defaultFalback;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleDefaultFalbackAsync()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Sets DisplayStartSummary on the timestamp row. It returns true whenever SaveChangesAsync
        /// completes.
        /// </summary>
        public async Task<bool> ToggleViewSummary(int timestampId, bool value)
        {
            try
            {
                var workflowTimestamp = await _flowsterContext.WfTimestamp.FirstOrDefaultAsync(a => a.Id == timestampId);
                workflowTimestamp.DisplayStartSummary = value;
                return await _flowsterContext.SaveChangesAsync() >= 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("ToggleViewSummary()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the category's information elements as DTOs, with name and description replaced
        /// by the current user's language translations where available. An unknown category yields
        /// an empty list.
        /// </summary>
        public async Task<List<WorkflowInfoElementDto>> GetInfoElementsForCategory(int id)
        {
            try
            {
                // Translations are eagerly included so the loop below can filter them in memory.
                // AsNoTracking is used because nothing here is saved.
                var infoElements = await _flowsterContext.InfoElement.AsNoTracking().Include(x => x.InfoElementTranslations).Where(x => x.CategoryId == id).ToListAsync();
                var userLanguageId = await _userManagementService.GetUserLanguageId();
                var infoViewModels = infoElements.Select(x => new WorkflowInfoElementDto(x)).ToList();
                //doing all for information element, but we have only translatable attributes: name and description
                foreach (var infoEntity in infoElements)
                {
                    // A null language id leaves every element in its untranslated form.
                    if (userLanguageId != null)
                    {
                        var translations = infoEntity.InfoElementTranslations.Where(o => o.LanguageId == userLanguageId);
                        if (translations.Count() > 0)
                        {
                            var name = translations.FirstOrDefault(o => o.TranslationFieldType == TranslationFieldTypes.Name);
                            var description = translations.FirstOrDefault(o => o.TranslationFieldType == TranslationFieldTypes.Description);
                            var currentInfoViewModel = infoViewModels.FirstOrDefault(x => x.Id == infoEntity.Id);
                            // The translated description is applied only when a Name translation
                            // exists. A missing description translation keeps the original
                            // description.
                            if (name != null && currentInfoViewModel != null)
                            {
                                currentInfoViewModel.Name = name.TranslationValue;
                                currentInfoViewModel.Description = description?.TranslationValue ?? currentInfoViewModel.Description;
                            }
                        }
                    }
                }
                return infoViewModels;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInfoElementsForCategory()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the information element with this id, translated like
        /// GetInfoElementsForCategory. When no element matches, it returns an empty DTO instead of
        /// null.
        /// </summary>
        public async Task<WorkflowInfoElementDto> GetInfoElement(int id)
        {
            try
            {
                var info = await _flowsterContext.InfoElement.AsNoTracking().Include(x => x.InfoElementTranslations).Where(x => x.Id == id).FirstOrDefaultAsync();
                if (info != null)
                {
                    var infoElement = new WorkflowInfoElementDto(info);
                    //doing all for information element, but we have only translatable attributes: name and description
                    var userLanguageId = await _userManagementService.GetUserLanguageId();

                    // A null language id, no translations in that language, or no Name translation
                    // each leave the element untranslated.
                    if (userLanguageId != null)
                    {
                        var translations = info.InfoElementTranslations.Where(o => o.LanguageId == userLanguageId);
                        if (translations.Count() > 0)
                        {
                            var name = translations.FirstOrDefault(o => o.TranslationFieldType == TranslationFieldTypes.Name);
                            var description = translations.FirstOrDefault(o => o.TranslationFieldType == TranslationFieldTypes.Description);
                            if (name != null)
                            {
                                infoElement.Name = name.TranslationValue;
                                // Falls back to the untranslated description when only the Name
                                // has a translation.
                                infoElement.Description = description?.TranslationValue ?? infoElement.Description;
                            }
                        }
                    }
                    return infoElement;
                }
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("GetInfoElement()", ex);
                throw ex;
            }
            return new WorkflowInfoElementDto();
        }

        /// <summary>
        /// Moves an information element to another category. It returns false when the element does
        /// not exist. Otherwise it returns true only when SaveChangesAsync reports at least one
        /// written row, unlike the toggle methods, which accept zero.
        /// </summary>
        public async Task<bool> MoveInfoElement(int id, int categoryId)
        {
            try
            {
                var info = await _flowsterContext.InfoElement.FirstOrDefaultAsync(x => x.Id == id);
                if (info == null)
                {
                    return false;
                }
                info.CategoryId = categoryId;
                return await _flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("MoveInfoElement()", ex);
                throw ex;
            }
        }
    }
}
