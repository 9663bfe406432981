/*
 * Replaces language-dependent text on workflow DTOs with stored translations for one language,
 * read from the database context without change tracking. The list methods change their items in
 * place and return the same list, so callers may use either the argument or the result. The goUp
 * and goDown flags make some methods walk to related DTOs: versions go down to timestamps and up
 * to their display-name parent, timestamps go up to their version, and parameters go down to
 * configs and up to their group. Every method logs any exception through the logging service and
 * rethrows it.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.UserManagementService;

public partial class UserManagementService
{
    /// <summary>
    /// Versions get no translated fields of their own here; the method only forwards to related
    /// DTOs when goUp or goDown is set.
    /// </summary>
    public async Task<List<WorkflowVersionDto>> TranslateVersionsDto(List<WorkflowVersionDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
    { 
        try
        {
            foreach (var obj in objs)
            {
                //Go Down
                if (goDown)
                {
                    // A null or empty timestamp collection is left as it is; otherwise the
                    // collection is replaced by the translated list.
                    if (obj.WorkflowTimestamps != null && obj.WorkflowTimestamps.Count() > 0)
                    {
                        // goUp is false on the way down, so the timestamps do not climb back to
                        // this version and start a loop.
                        obj.WorkflowTimestamps = await TranslateTimestampsDto(obj.WorkflowTimestamps.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                }

                //Go Up
                if (goUp)
                {
                    if (obj.Parent != null)
                    {
                        // The single parent is wrapped in a one-item list to reuse the list
                        // method, and FirstOrDefault takes it back out; goUp stays true so the
                        // walk keeps climbing.
                        obj.Parent = (await TranslateDisplayNamesDto(new List<WorkflowDisplayNameDto> { obj.Parent }, userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
            }

            return objs;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateVersionsDto()", ex);
            // Logging happens first, then the exception still reaches the caller.
            throw ex;
        }
    }

    /// <summary>
    /// Issues one database query per timestamp, selecting every translation row for that timestamp
    /// id and the requested language.
    /// </summary>
    public async Task<List<WorkflowTimestampDto>> TranslateTimestampsDto(List<WorkflowTimestampDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
    {
        try
        {
            foreach (var obj in objs)
            {
                var descriptionTranslations = await _flowsterContext.WfTimestampTranslations.AsNoTracking().Where(o => 
                    o.WfTimestampId == obj.Id && o.LanguageId == userLanguageId
                ).ToListAsync();

                // When no row exists for this language, the original Description is kept.
                if (descriptionTranslations.Count() > 0)
                { 
                    // Only the Description field type is applied; if several rows share that type,
                    // the first one returned wins.
                    var translation = descriptionTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault(); 

                    if (translation != null)
                    {
                        obj.Description = translation.TranslationValue;
                    }
                }

                //Go Up
                if (goUp)
                {
                    if (obj.Parent != null)
                    {
                        // goDown is false here, so the version does not descend back into its
                        // timestamps, which would loop between the two methods.
                        obj.Parent = (await TranslateVersionsDto(new List<WorkflowVersionDto> { obj.Parent }, userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
            }

            return objs;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateTimestampsDto()", ex);
            throw ex;
        }
    }

    /// <summary>
    /// Translates Name and Description from one query per group; groups do not walk to related
    /// DTOs.
    /// </summary>
    public async Task<List<WorkflowParameterGroupDto>> TranslateParameterGroupsDto(List<WorkflowParameterGroupDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
    {
        try
        {
            foreach (var obj in objs)
            {
                var parameterGroupTranslations = await _flowsterContext.WfParameterGroupTranslations.AsNoTracking().Where(o => 
                    o.WfParameterGroupId == obj.Id && o.LanguageId == userLanguageId
                ).ToListAsync();

                if (parameterGroupTranslations.Count() > 0)
                { 
                    var translation = parameterGroupTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Name).FirstOrDefault(); 
                    
                    if (translation != null)
                    {
                        obj.Name = translation.TranslationValue;
                    }

                    // Each field is looked up on its own, so a missing Name translation does not
                    // stop the Description from being applied, and the reverse.
                    translation = parameterGroupTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault(); 
                    
                    if (translation != null)
                    {
                        obj.Description = translation.TranslationValue;
                    }
                }
            }

            return objs;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateParameterGroupsDto()", ex);
            throw ex;
        }
    }


    /// <summary>
    /// Translates DisplayName and Description per parameter, then follows the flags down to configs
    /// and up to the parameter group.
    /// </summary>
    public async Task<List<WorkflowParameterDto>> TranslateParametersDto(List<WorkflowParameterDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
    {
        try
        {
            foreach (var obj in objs)
            {
                var parameterTranslations = await _flowsterContext.WfParameterTranslations.AsNoTracking().Where(o => 
                    o.WfParameterId == obj.Id && o.LanguageId == userLanguageId
                ).ToListAsync();

                if (parameterTranslations.Count() > 0)
                { 
                    var translation = parameterTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault(); 
                    
                    if (translation != null)
                    {
                        obj.DisplayName = translation.TranslationValue;
                    }

                    translation = parameterTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.Description).FirstOrDefault(); 
                    
                    if (translation != null)
                    {
                        obj.Description = translation.TranslationValue;
                    }
                }

                //Go Down
                if (goDown)
                {
                    // A null or empty Config is skipped; the collection is otherwise replaced with
                    // the translated list.
                    if (obj.Config != null && obj.Config.Count() > 0)
                    {
                            obj.Config = await TranslateParameterConfigsDto(obj.Config.ToList(), userLanguageId, goUp: false, goDown: true);
                    }
                }

                //Go Up
                if (goUp)
                {
                    if (obj.ParameterGroup != null)
                    {
                        // The group method ignores goUp, so the walk ends at the group.
                        obj.ParameterGroup = (await TranslateParameterGroupsDto(new List<WorkflowParameterGroupDto> { obj.ParameterGroup }, userLanguageId, goUp: true, goDown: false)).FirstOrDefault();
                    }
                }
            }

            return objs;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateParametersDto()", ex);
            throw ex;
        }
    }

    /// <summary>
    /// Configs store their translated text under the DisplayName field type, but it is written into
    /// Value, replacing the config's value for this language.
    /// </summary>
    public async Task<List<WfParameterConfigDto>> TranslateParameterConfigsDto(List<WfParameterConfigDto> objs, int userLanguageId, bool goUp = false, bool goDown = false)
    {
        try
        {
            foreach (var obj in objs)
            {
                var parameterConfigTranslations = await _flowsterContext.WfParameterConfigTranslations.AsNoTracking().Where(o => 
                    o.WfParameterConfigId == obj.Id && o.LanguageId == userLanguageId
                ).ToListAsync();

                if (parameterConfigTranslations.Count() > 0)
                { 
                    var translation = parameterConfigTranslations.Where(o => o.TranslationFieldType == TranslationFieldTypes.DisplayName).FirstOrDefault(); 
                    
                    if (translation != null)
                    {
                        obj.Value = translation.TranslationValue;
                    }
                }
            }

            return objs;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateParameterConfigsDto()", ex);
            throw ex;
        }
    }

    /// <summary>
    /// Works on a single DTO: it loads the timestamp named by TimestampId together with its
    /// version, that version's display name and all of its translations in one query.
    /// </summary>
    public async Task<WorkflowStartParametersDto> TranslateWorkflowStartParametersDto(WorkflowStartParametersDto obj, int userLanguageId)
    {
        try
        {
            var displayNames = await _flowsterContext.WfTimestamp.AsNoTracking()
                .Include(o => o.WfVersion).ThenInclude(o => o.WfDisplayName).ThenInclude(o => o.WfDisplayNameTranslations)
                .Where(o => o.Id == obj.TimestampId).FirstOrDefaultAsync();

            // When no timestamp has that id, the query gives null and the DTO comes back
            // unchanged.
            if (displayNames != null && displayNames.WfVersion.WfDisplayName.WfDisplayNameTranslations.Count() > 0)
            {
                // The translations are already in memory, so the language filter runs on the
                // client, and the first match for the language is used whatever its field type.
                var translation = displayNames.WfVersion.WfDisplayName.WfDisplayNameTranslations.Where(o => o.LanguageId == userLanguageId).FirstOrDefault();
                if (translation != null)
                {
                    obj.WorkflowDisplayName = translation.TranslationValue;
                }
            }

            return obj;
        }
        catch (Exception ex)
        {
            await _loggingService.LogException("TranslateWorkflowStartParametersDto()", ex);
            throw ex;
        }
    }
}
