using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Scheduler;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;

using Microsoft.Extensions.Options;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        /// <summary>
        /// Gibt die Workflow-Anzeigenamen in der gewünschten Sprache zurück, für die Kategorie mit angegebener id.
        /// </summary>
        /// <param name="id">Die Kategorie-Id, für die die Workflow-Anzeigenamen zurück gegeben werden sollen.</param>
        /// <returns>Eine Liste von Workflow-Anzeigenamen in der gewünschten Sprache.</returns>
        public async Task<List<WorkflowDisplayNameDto>> GetDisplayNamesForCategory(int id)
        {
            // The list is filled only after the query and the translation have both succeeded.
            // After a logged failure, the caller gets an empty list rather than untranslated
            // names.
            var returnList = new List<WorkflowDisplayNameDto>();
            try
            {
                var wfDisplayNameDbObject = new List<WorkflowDisplayNameDto>();
                wfDisplayNameDbObject = await _flowsterContext.WfDisplayName.AsNoTracking()
                                                                   .Include(wdn => wdn.WfVersion)
                                                                   .Include(wdn => wdn.Category)
                                                                   .Include(wdn => wdn.WfDisplayNameTranslations)
                                                                   .Where(displayname => displayname.IsDeleted != true && displayname.Category.Id == id)
                                                                   .Select(a => new WorkflowDisplayNameDto(a, false))
                                                                   .ToListAsync();

                // Translation runs only when the user has a language id. Otherwise the names are
                // returned as stored.
                if (await _userManagementService.GetUserLanguageId() is { } userLanguageId)
                {
                    wfDisplayNameDbObject = await _userManagementService.TranslateDisplayNamesDto(
                                     wfDisplayNameDbObject,
                                     userLanguageId,
                                     true,
                                     false);
                }

                returnList.AddRange(wfDisplayNameDbObject);
            }
            catch (Exception ex)
            {
                await _loggingService.LogException("WFManagement.GetDisplayNamesForCategory()", ex);
            }

            return returnList;
        }

#if LEFT_OUT // called nowhere; WorkflowBaseDto, SnippetReader, GetLocalWorkflowTimestamps, GetWfXamlFile exist nowhere
        /// <summary>
        /// Durchsucht die Snippets rekursiv nach Elementen, deren Name übereinstimmt und gibt die Liste zurück.
        /// </summary>
        /// <param name="matchingNames">Liste mit Namen die gesucht werden sollen.</param>
        public async Task<List<WfSnippetDto>> GetWfJsonByTypes(List<string> matchingNames)
        {
            var snippets = new List<WfSnippetDto>();
            try
            {
                // The timestamps are looked up by version id and compared with each version's
                // LastChanged below.
                var localVersions = await GetLocalWorkflowTimestamps();
                // For each workflow, this takes the version whose major and minor numbers both
                // equal the highest ones in that workflow's group. A workflow is left out if any
                // of its display names is marked deleted.
                var lastVersions = await _flowsterContext.WfVersion.AsNoTracking()
                                                         .Include(x => x.WorkflowVariables)
                                                         .Include(x => x.Category)
                                                         .GroupBy(x => x.WfId)
                                                         .Select(x => new {Wf = x.FirstOrDefault(y => y.MajorVersion == x.Max(z => z.MajorVersion) && y.MinorVersion == x.Max(z => z.MinorVersion))})
                                                         .Select(x => new
                                                         {
                                                             isDeleted = x.Wf.FlowsterWforkflow.WfDisplayNames.Any(y => y.IsDeleted == true),
                                                             WfBase = x.Wf
                                                         })
                                                         .Where(x => x.isDeleted != true)
                                                         .Select(x => new WorkflowBaseDto(x.WfBase))
                                                         .ToListAsync();

                foreach (var version in lastVersions)
                {
                    // Each workflow gets its own try, so an unreadable file is logged under its id
                    // and the remaining workflows are still searched.
                    try
                    {
                        // There is no need for a snippet at all, so skip it.
                        if (!localVersions.ContainsKey(version.Id) ||
                            localVersions[version.Id] >= version.LastChanged)
                        {
                            continue;
                        }

                        var workflowItem = await GetWfXamlFile(version.Id);

                        using (var memoryStream = new MemoryStream())
                        {
                            await memoryStream.WriteAsync(workflowItem, 0, workflowItem.Length);

                            // WriteAsync leaves the position at the end of the stream. Without
                            // rewinding, the reader would see no data.
                            memoryStream.Seek(0, SeekOrigin.Begin);
                            var reader = new SnippetReader(memoryStream);
                            if (reader.HasSnippets(matchingNames))
                            {
                                // The whole workflow file is encoded, not just the matching
                                // snippets. The file name is built from the version id.
                                var snippet = new WfSnippetDto
                                {
                                    Filename = $"{version.Id}.Nuget",
                                    Content  = Convert.ToBase64String(workflowItem, 0, workflowItem.Length),
                                    Version  = version
                                };
                                snippets.Add(snippet);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        await _loggingService.LogException($"WFManagement.GetSnippets(Workflow={version.Id})", ex);
                    }
                }

            }
            catch (Exception ex)
            {
                // If the version query fails, the error is logged and the empty list is returned.
                await _loggingService.LogException("WFManagement.GetSnippets()", ex);
            }

            return snippets;
        }
#endif
    }
}
