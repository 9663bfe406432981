/*
 * Admin endpoints return JSON or raw bytes to the workflow administration UI. Most actions are
 * thin wrappers that pass their arguments to the tasks, inbox, instance or user services and wrap
 * the result in a JsonResult. The parameter group and display name actions first unpack
 * JSON-encoded jagged string arrays into a default value and a list of translations. The group
 * icon actions resize uploaded images to 128x128 and fall back to a bundled .ico file under the
 * web root when there is no usable image.
 */
using Microsoft.AspNetCore.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Web.Controllers;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database.Enums;
using RALVIDOR.Flowster.Web.Models.WorkflowTreeModels;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Setting;
using System.IO;
using RALVIDOR.Flowster.Web.Services;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers.Administrator
{
    public partial class AdminHomeController : Controller
    {
        public async Task<JsonResult> GetEvaluateExpression(int paramId)
        {
            // The service evaluates the visibility expression for the parameter, and the view
            // model it returns is serialized as it is.
            VisibilityExpressionVM result = await _tasksService.GetEvaluateExpression(paramId);

            return new JsonResult(result);
        }

        public async Task<JsonResult> SaveDisplayName(int id, string name)
        {
            // The name arrives as a JSON string[][]; its first entry of the first row becomes the
            // stored display name, so the array needs at least one row with one entry or the
            // indexing throws.
            var displayNameDeserialized = JsonConvert.DeserializeObject<string[][]>(name);
            // The whole array, first entry included, is passed on to build the translation list
            // for the DisplayName field type.
            List<WfDisplayNameTranslation> displayNameTranslations = await CreateDisplayNameTranslations(displayNameDeserialized, TranslationFieldTypes.DisplayName);
            bool result = await _tasksService.EditDisplayName(new WorkflowDisplayNameDto { IdWorkflowDisplayName = id, DisplayName = displayNameDeserialized[0][0], WfDisplayNameTranslations = displayNameTranslations  });
            return new JsonResult(result);
        }

        public async Task<JsonResult> DeleteDisplayName(int id)
        {
            bool result = await _tasksService.DeleteDisplayName(id);
            return new JsonResult(result);
        }

        public async Task<JsonResult> DeleteInfoElement(int id)
        {
            bool result = await _tasksService.DeleteInfoElement(id);
            return new JsonResult(result);
        }

        public async Task<JsonResult> DeleteVersionName(int id)
        {
            bool result = await _tasksService.DeleteVersionName(id);
            return new JsonResult(result);
        }
		
		public async Task<JsonResult> DeleteTimestamp(int id)
		{
			// The session values are read by key, and a missing one comes back as null, which
			// string concatenation treats as empty, giving just "\" when both are absent.
			string username = HttpContext.Session.GetString("shortUsername");
            string domain = HttpContext.Session.GetString("domain");
			string fullUsername = domain + @"\" + username;
            bool result = await _tasksService.DeleteWorkflowTimestamp(id,fullUsername);
            return new JsonResult(result);
        }

        public async Task<JsonResult> SaveVersionName(EditVersion version)
        {
            bool result = await _tasksService.EditVersionName(version);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetWorkflowVersions(int displayNameId)
        {
            // The service is called before the -1 check, so it also runs when the caller asks for
            // no versions.
            List<WorkflowVersionDto> versions = await _tasksService.GetVersionsForDisplayName(displayNameId);
            IEnumerable<WorkflowVersionTreeItem> displayNameTreeItems = new List<WorkflowVersionTreeItem>().AsEnumerable();
            if (displayNameId == -1)
            {

                // Filtering the empty list always yields an empty sequence, so -1 produces an
                // empty JSON array.
                return new JsonResult(displayNameTreeItems.Where(a => a.Name == "null"));

            }
            else
            {
                // Each version becomes a tree node whose text and name are the version name and
                // whose id is the version id as a string, with State.Loaded set to false.
                displayNameTreeItems = versions.Select(a => new WorkflowVersionTreeItem
                       {
                           Text = a.VersionName,
                           Name = a.VersionName,
                           Id = a.IdWorkflowVersion.ToString() ?? "",
                           State = new JSAttribute()
                           {
                               Loaded = false
                           }

                       }
                    );
                // OrderBy is stable and DistinctBy keeps the first item per name, so if ids 3 and
                // 7 both carry the name "v1", only the one listed first by the service is
                // returned.
                return new JsonResult(displayNameTreeItems.OrderBy(a => a.Name).DistinctBy(a => a.Name));
            }
        }


        public async Task<JsonResult> GetParameterGroups(int timestampId)
        {
            // The second argument is fixed to false for this lookup, and the groups are then
            // sorted by OrderIndex before they are sent.
            List<WorkflowParameterGroupDto> groups = await _inboxService.GetWFParameterGroups(timestampId,false);
            groups = groups.OrderBy(a => a.OrderIndex).ToList();
            // Projecting to anonymous objects fixes the property names the client reads: name, id,
            // idTimestamp, orderIndex, description and WfParameterGroupTranslations.
            var groupsListed = groups.Select(a => new { name = a.Name ,id = a.Id , idTimestamp = a.IdWfTimestamp , orderIndex = a.OrderIndex , description = a.Description, WfParameterGroupTranslations = a.WfParameterGroupTranslations});
            return new JsonResult(groupsListed);
        }

        public async Task<JsonResult> UpdateParameterGroupsOrderIndex(List<KeyValuePair<int,int>> groupIds)
        {
            // Only the keys go to the service, in the order they were posted; the values of the
            // pairs are not read.
            bool result = await _tasksService.UpdateParameterGroupsOrderIndex(groupIds.Select(a => a.Key).ToList());
            return new JsonResult(true);
        }

        public async Task<byte[]> ShowEditGroupImage(int timestampId, int groupId, bool hasNoIcon = false)
        {
            byte[] icon = await _tasksService.GetParameterGroupIconById(groupId);
            // A stored icon of four bytes or fewer counts as no icon, so a 4-byte array takes the
            // fallback branch just like null.
            if (icon != null && icon.Count() > 4)
            {
                return icon;
            }
            else
            {
                // With hasNoIcon set the caller gets null instead of the default image, so it can
                // tell that no icon was stored.
                if (hasNoIcon)
                {
                    return null;
                }
                return System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/ActiveDirectory/Icon_311.ico");
            }
        }

        public async Task<JsonResult> CreateParameterGroup(WorkflowParameterGroupVM group)
        {
            // Name and description each arrive as a JSON string[][] whose first entry is the
            // default value, and both need at least one row with one entry.
            var nameDeserialized = JsonConvert.DeserializeObject<string[][]>(group.Name);
            var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(group.Description);
            List<WfParameterGroupTranslation> paramGroupTranslations = await CreateParameterGroupTranslations(nameDeserialized, TranslationFieldTypes.Name);
            // Name and description translations go into one list, each tagged with its own field
            // type.
            paramGroupTranslations.AddRange(await CreateParameterGroupTranslations(descriptionDeserialized, TranslationFieldTypes.Description));
            WorkflowParameterGroupDto groupDto = new WorkflowParameterGroupDto
            {
                Description = descriptionDeserialized[0][0],
                IdWfTimestamp = group.IdWfTimestamp,
                Name = nameDeserialized[0][0],
                WfParameterGroupTranslations = paramGroupTranslations
            };
            if (group.file != null)
            {
                // An uploaded file is resized to 128x128; if the resize yields null, the default
                // icon is used, so a new group always gets icon bytes.
                byte[] pictureBytes = await group.file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);

                if (pictureBytes != null)
                {
                    groupDto.Icon = pictureBytes;
                } else
                {
                    groupDto.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/ActiveDirectory/Icon_311.ico");
                }
            } else
            {
                groupDto.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/ActiveDirectory/Icon_311.ico");
            }
            bool result = await _tasksService.CreateParameterGroup(groupDto);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetList()
        {
            List<KeyValuePair<int, int>> listGet = new List<KeyValuePair<int, int>>();
            // The list always holds the single pair (1, 2).
            var item = new KeyValuePair<int, int>(1, 2);
            listGet.Add(item);
            return new JsonResult(listGet);
        }

        public async Task<JsonResult> UpdateParametersOrderIndex(List<KeyValuePair<int, int>> parameters)
        {
            // The key/value pairs are passed to the service unchanged.
            bool result = await _tasksService.UpdateParametersOrderIndex(parameters);
            return new JsonResult(result);
        }

        public async Task<JsonResult> GetExecutionAgentsLimit()
        {
            int result = await _instanceService.GetExecutionAgentsLimit();
            return new JsonResult(result);
        }

        public async Task<JsonResult> EditParameterGroup(WorkflowParameterGroupVM group)
        {
            // Name and description are unpacked the same way as in CreateParameterGroup, and Id
            // selects the group to update.
            var nameDeserialized = JsonConvert.DeserializeObject<string[][]>(group.Name);
            var descriptionDeserialized = JsonConvert.DeserializeObject<string[][]>(group.Description);
            List<WfParameterGroupTranslation> paramGroupTranslations = await CreateParameterGroupTranslations(nameDeserialized, TranslationFieldTypes.Name);
            paramGroupTranslations.AddRange(await CreateParameterGroupTranslations(descriptionDeserialized, TranslationFieldTypes.Description));
            WorkflowParameterGroupDto groupDto = new WorkflowParameterGroupDto
            {
                Description = descriptionDeserialized[0][0],
                IdWfTimestamp = group.IdWfTimestamp,
                Name = nameDeserialized[0][0],
                Id = group.Id,
                WfParameterGroupTranslations = paramGroupTranslations
            };
            // There are three icon cases: a new upload is resized, falling back to the default if
            // the result is null; ClearIcon resets the icon to the default; otherwise the stored
            // icon is read back so the DTO sent for the update still carries it.
            if (group.file != null)
            {
                groupDto.Icon = await group.file.OpenReadStream()?.ResizePicture(HttpContext, 128, 128);

                if (groupDto.Icon == null)
                {
                    groupDto.Icon = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/ActiveDirectory/Icon_311.ico");
                }

            } else if (group.ClearIcon)
            {
                groupDto.Icon  = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/ActiveDirectory/Icon_311.ico");
            }
            else if (group.file == null)
            {
                groupDto.Icon = await _tasksService.GetParameterGroupIconById(group.Id);
            }

            bool result = await _tasksService.EditParameterGroup(groupDto);
            return new JsonResult(result);
        }

        public async Task<JsonResult> RemoveParameterGroup(int groupId)
        {
            bool result = await _tasksService.RemoveParameterGroup(groupId);
            return new JsonResult(result);
        }

        public async Task<JsonResult> AssignParameterGroup(int[] unnasignParameters, int[] parameterIds, int groupId)
        {
            // Group -1 means "no group": every id in parameterIds is unassigned, and the posted
            // unnasignParameters list is replaced.
            if (groupId == -1)
            {
                unnasignParameters = parameterIds;
            }
            if (groupId != -1)
            {
                // For a real group, each listed parameter is assigned first, and only then are the
                // parameters in unnasignParameters unassigned, one service call each.
                foreach (int paramId in parameterIds)
                {
                    bool result = await _tasksService.AssignParameterGroup(paramId, groupId);
                }
            }
            foreach (int paramId in unnasignParameters)
            {
                bool result = await _tasksService.UnassignParameterGroup(paramId);
            }

            // The results of the single calls are not collected; the reply is always true.
            return new JsonResult(true);
        }



        public async Task<JsonResult> UnassignParameterGroup(int parameterId)
        {
            bool result = await _tasksService.UnassignParameterGroup(parameterId);
            // The reply is true whatever the service returned.
            return new JsonResult(true);
        }

        public async Task<JsonResult> GetParamConfigAdDomains(int paramId)
        {
            var controlStandard = await _tasksService.GetParameterValues(paramId, false);
            // The parameter's current domain setting is the config entry named "ADValDomain", if
            // there is one.
            var adValConfig = controlStandard.Config.FirstOrDefault(a => a.Name == "ADValDomain");
            List<AdDomainDto> domainsAll = await _userService.GetADDomains(false);
            KeyValuePair<string, List<string>> adDomains;
            // The reply is one key/value pair: the key is the configured domain, or "" when no
            // such config exists, and the value holds the FQDN of every AD domain returned by the
            // user service.
            if (adValConfig != null)
            {
                adDomains = new KeyValuePair<string, List<string>>(adValConfig.Value, domainsAll.Select(a => a.FQDN).ToList());
            }
            else
            {
                adDomains = new KeyValuePair<string, List<string>>("", domainsAll.Select(a => a.FQDN).ToList());
            }
            return new JsonResult(adDomains);
        }

    }
}
