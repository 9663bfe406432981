/*
 * Replaces the display text of workflow entities and workflow DTOs with rows from per-entity
 * translation tables for one language id. It edits the passed objects in place and returns the
 * same list. Each method runs one no-tracking query per object, then copies a translated value
 * over a field only when a row of the matching field type exists, so untranslated fields keep
 * their stored text. The goDown and goUp flags chain the methods along navigation properties:
 * groups go down to parameters and then configs, and configs go up to parameters, groups and
 * timestamps, while display names go down to versions and up to their parent category. Every
 * downward call passes goUp false and every upward call passes goDown false, so a chain never
 * turns back toward the object it came from.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace RALVIDOR.Flowster.UserManagementService
{
    public partial class UserManagementService
    {
        /// <summary>
        /// Translates each group's Name and Description. goDown also translates its parameters and,
        /// through them, their configs, and goUp translates its timestamp. An empty list comes back
        /// unchanged without any database query.
        /// </summary>
        public async Task<List<WfParameterGroup>> TranslateParameterGroups(List<WfParameterGroup> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (WfParameterGroup obj in objs)
                {
                    // One query per group, filtered on both id and language, so a list of 3 groups
                    // costs 3 round trips before any goDown or goUp calls add more. AsNoTracking
                    // keeps the fetched translation rows out of the context's change tracker.
                    List<WfParameterGroupTranslation> _translations = await _flowsterContext.WfParameterGroupTranslations.AsNoTracking()
                                                                                              .Where(o => o.WfParameterGroupId == obj.Id && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    // With no row for this language, the stored Name and Description stay as they
                    // are.
                    if (_translations.Count() > 0)
                    {
                        // If several Name rows exist for the same group and language,
                        // FirstOrDefault keeps whichever one the query returned first, since the
                        // query sets no order.
                        WfParameterGroupTranslation _translationName = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Name).FirstOrDefault();
                        if (_translationName != null)
                            obj.Name = _translationName.TranslationValue;
                        WfParameterGroupTranslation _translationDescription = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        if (_translationDescription != null)
                            obj.Description = _translationDescription.TranslationValue;
                    }
                    // The null and count checks skip groups whose parameters were not loaded or
                    // are empty, leaving that property untouched.
                    if (goDown && obj.WfParameter != null && obj.WfParameter.Count() > 0)
                    {
                        // The property is reassigned to a new list holding the same parameter
                        // objects after they are translated. goUp false stops each parameter from
                        // translating this group a second time.
                        obj.WfParameter = await TranslateParameters(obj.WfParameter.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                    if (goUp && obj.WfTimestamp != null)
                    {
                        // The timestamp is wrapped in a one-item list to reuse the list-based
                        // method, and the first element of the result is assigned back.
                        obj.WfTimestamp = (await TranslateTimestamps(new List<WfTimestamp>() { obj.WfTimestamp },
                            userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
                // Returns the same list instance that was passed in, with its objects changed in
                // place.
                return objs;
            }
            catch (Exception ex)
            {
                // Logs under the method's name before the exception goes back to the caller, so a
                // failure deep in a goUp or goDown chain is logged once at each level it passes
                // through.
                await _loggingService.LogException("TranslateParameterGroups()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Translates DisplayName and Description of each parameter. goDown continues into its
        /// configs, and goUp continues into its parameter group and from there to the group's
        /// timestamp.
        /// </summary>
        public async Task<List<WfParameter>> TranslateParameters(List<WfParameter> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (WfParameter obj in objs)
                {
                    // Matched on WfParameterId and the language id, one query per parameter, as
                    // for groups.
                    List<WfParameterTranslation> _translations = await _flowsterContext.WfParameterTranslations.AsNoTracking()
                                                                                              .Where(o => o.WfParameterId == obj.Id && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    if (_translations.Count() > 0)
                    {
                        // Parameters read the DisplayName field type where groups and categories
                        // read Name.
                        WfParameterTranslation _translationName = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault();
                        if (_translationName != null)
                            obj.DisplayName = _translationName.TranslationValue;
                        WfParameterTranslation _translationDescription = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        if (_translationDescription != null)
                            obj.Description = _translationDescription.TranslationValue;
                    }
                    if (goDown && obj.WfParameterConfig != null && obj.WfParameterConfig.Count() > 0)
                    {
                        obj.WfParameterConfig = await TranslateParameterConfigs(obj.WfParameterConfig.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                    if (goUp && obj.WfParameterGroup != null)
                    {
                        // The upward step translates the group with goDown false, so the group's
                        // own parameter list is not translated here.
                        obj.WfParameterGroup = (await TranslateParameterGroups(new List<WfParameterGroup>() { obj.WfParameterGroup },
                            userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateParameters()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Configs have no name or description fields to translate.
        /// </summary>
        public async Task<List<WfParameterConfig>> TranslateParameterConfigs(List<WfParameterConfig> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (WfParameterConfig obj in objs)
                {
                    List<WfParameterConfigTranslation> _translations = await _flowsterContext.WfParameterConfigTranslations.AsNoTracking()
                                                                                              .Where(o => o.WfParameterConfigId == obj.Id && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    if (_translations.Count() > 0)
                    {
                        // Only Value is overwritten, taken from the row whose field type is
                        // DisplayName.
                        WfParameterConfigTranslation _translationDefaultValue = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault();
                        if (_translationDefaultValue != null)
                            obj.Value = _translationDefaultValue.TranslationValue;
                    }
                    // Going up from a config translates its parameter, then that parameter's
                    // group, then the group's timestamp.
                    if (goUp && obj.WfParameter != null)
                    {
                        obj.WfParameter = (await TranslateParameters(new List<WfParameter>() { obj.WfParameter },
                            userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateParameterConfigs()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Matches translations on IdCategory rather than an Id property. goDown continues into the
        /// category's workflow display names and from there into their versions.
        /// </summary>
        public async Task<List<WorkflowCategoryDto>> TranslateCategoriesDto(List<WorkflowCategoryDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (WorkflowCategoryDto obj in objs)
                {
                    List<CategoryTranslation> _translations = await _flowsterContext.CategoryTranslations.AsNoTracking()
                                                                                              .Where(o => o.CategoryId == obj.IdCategory && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    if (_translations.Count() > 0)
                    {
                        CategoryTranslation _translationName = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Name).FirstOrDefault();
                        if (_translationName != null)
                            obj.Name = _translationName.TranslationValue;
                        CategoryTranslation _translationDescription = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        if (_translationDescription != null)
                            obj.Description = _translationDescription.TranslationValue;
                    }
                    // The null and count checks leave categories without loaded display names
                    // untouched.
                    if (goDown && obj.WorkflowsDisplayName != null && obj.WorkflowsDisplayName.Count() > 0)
                    {
                        obj.WorkflowsDisplayName = await TranslateDisplayNamesDto(obj.WorkflowsDisplayName.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateCategoriesDto()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Takes no goUp or goDown flags and translates only the Name and Description of each info
        /// element.
        /// </summary>
        public async Task<List<WorkflowInfoElementDto>> TranslateInfoElementsDto(List<WorkflowInfoElementDto> objs, int userLanguageId)
        {
            try
            {
                foreach (WorkflowInfoElementDto obj in objs)
                {
                    List<InfoElementTranslations> _translations = await _flowsterContext.InfoElementTranslations.AsNoTracking()
                                                                                              .Where(o => o.InfoElementId == obj.Id && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    if (_translations.Count() > 0)
                    {
                        InfoElementTranslations _translationName = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Name).FirstOrDefault();
                        InfoElementTranslations _translationContent = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault();
                        // Description is applied only when a Name translation also exists, so an
                        // element with only a translated description keeps both of its stored
                        // texts.
                        if (_translationName != null)
                        {
                            obj.Name = _translationName.TranslationValue;
                            if (_translationContent != null)
                                obj.Description = _translationContent.TranslationValue;
                        }
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("TranslateInfoElementsDto()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Translates the DisplayName of each workflow display name, matched on
        /// IdWorkflowDisplayName. goDown continues into its versions, and goUp continues into its
        /// parent category.
        /// </summary>
        public async Task<List<WorkflowDisplayNameDto>> TranslateDisplayNamesDto(List<WorkflowDisplayNameDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
        {
            try
            {
                foreach (WorkflowDisplayNameDto obj in objs)
                {
                    List<WfDisplayNameTranslation> _translations = await _flowsterContext.WfDisplayNameTranslations.AsNoTracking()
                                                                                              .Where(o => o.WfDisplayNameId == obj.IdWorkflowDisplayName && o.LanguageId == userLanguageId)
                                                                                              .ToListAsync();
                    if (_translations.Count() > 0)
                    {
                        WfDisplayNameTranslation _translationName = _translations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault();
                        if (_translationName != null)
                            obj.DisplayName = _translationName.TranslationValue;
                    }
                    if (goDown && obj.WorkflowVersions != null && obj.WorkflowVersions.Count() > 0)
                    {
                        // goUp false keeps the versions from translating this display name again.
                        obj.WorkflowVersions = await TranslateVersionsDto(obj.WorkflowVersions.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                    // With goDown false, the parent category call translates only the category's
                    // own Name and Description, not its sibling display names.
                    if (goUp && obj.Parent!=null)
                    {
                        obj.Parent = (await TranslateCategoriesDto(new List<WorkflowCategoryDto>() { obj.Parent },
                            userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
                return objs;
            }
            catch (Exception ex)
            {
                // Same logging and rethrow as the other methods, so callers still see the failure.
                await _loggingService.LogException("TranslateDisplayNamesDto()", ex);
                throw ex;
            }
        }
    }
}
