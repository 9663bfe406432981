using RALVIDOR.Flowster.AssetsManagementService;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Webservice;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.SettingService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.WebserviceManagementService.Interfaces;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Xml.Linq;
using RALVIDOR.Flowster;

using Timer = System.Timers.Timer;
namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        #region GetWorkflowSnippets()
        public async Task<List<WfSnippetDto>> GetMatchingWorkflowSnippets(List<string> 
            matchingNames)
        {
            // This starts empty so that a failed query returns an empty list, which the caller
            // cannot tell apart from no matches.
            var resultList = new List<WfSnippetDto>();
            try
            {
                // The navigation to WfVersion and RoleMapping is included twice so that each
                // ThenInclude chain can load a separate branch: the display name with and without
                // its category, and the role's users and its groups. AsNoTracking keeps the loaded
                // graph out of the change tracker because these entities are only read. Only
                // snippet timestamps are returned, and rows whose Type is "deleted" are excluded.
                // An empty matchingNames list matches no rows.
                var wfSnippets = 
                    await (_flowsterContext.WfTimestamp
                    .Include(timestamp => timestamp.WfVersion)
                    .ThenInclude(version => version.WfDisplayName)
                    .Include(timestamp => timestamp.WfVersion)
                    .ThenInclude(version => version.WfDisplayName)
                    .ThenInclude(displayName => displayName.Category)
                    .Include(timestamp => timestamp.ApprovalMapping)
                    .Include(timestamp => timestamp.ApprovalMappings)
                    .Include(timestamp => timestamp.RoleMapping)
                    .ThenInclude(roleMapping => roleMapping.Role)
                    .ThenInclude(role => role.RoleUser)
                    .Include(timestamp => timestamp.RoleMapping)
                    .ThenInclude(roleMapping => roleMapping.Role)
                    .ThenInclude(role => role.RoleGroup)
                    .Include(timestamp => timestamp.WfGroup)
                    .ThenInclude(wg => wg.Group)
                    .Include(timestamp => timestamp.WfUser)
                    .ThenInclude(wu => wu.GroupChild)
                    .Include(timestamp => timestamp.WfCheckout)
                    .ThenInclude(wc => wc.GroupChild)
                    .Include(timestamp => timestamp.WfParameterGroup)
                    .Include(timestamp => timestamp.WfSchedule)
                    .Include(timestamp => timestamp.WfTimestampActiveVotes)
                    .AsNoTracking()
                    .Where(timestamp => timestamp.Type != "deleted"
                                        && timestamp.IsSnippet == true &&
                                        matchingNames.Contains(timestamp
                                                                   .WfVersion
                                                                   .WfDisplayName
                                                                   .DisplayName))
                    .Select(a => new 
                        WorkflowTimestampDto(a))
                    .ToListAsync());

                resultList = wfSnippets.Select(ts => new WfSnippetDto(ts))
                                       .ToList();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown.
                await _loggingService.LogException("WFManagement.GetWorkflowSnippets()", e);
            }
            return resultList;
        }
        #endregion

#if LEFT_OUT // called nowhere; WfParameter has no Repeat/DataType/LinkedTo/Assembly/Class/Method/WebMethod columns
        /// <summary>
        /// Returns the PARAMETERS element only when every parameter group has at least one
        /// parameter. It returns null when there are no groups, when any group is empty, when the
        /// timestamp is missing, or when any step throws.
        /// </summary>
        private async Task<XElement?> 
            WriteParameters(int timestampID)
        {
            try
            {
                var version = await _flowsterContext.WfTimestamp
                                                    .AsNoTracking()
                                                    .Include(wt => wt.WfParameterGroup)
                                                    .ThenInclude(wtg => wtg.WfParameter)
                                                    .ThenInclude(wtp => wtp.WfParameterGroup)
                                                    .FirstOrDefaultAsync(a => a.Id == timestampID);
                if (version == null)
                {
                    // This is thrown inside the try, so its own catch logs it and the method
                    // returns null, the same as a version with no parameters.
                    throw new VersionNotFoundException();
                }

                // This flag is set once from the group count and can then only be cleared. For
                // example, groups holding 3, 0 and 2 parameters give null, even though the XML for
                // all three is still built.
                var containsParameter = false;

                var parameters = new XElement("PARAMETERS");
                if (version.WfParameterGroup.Count > 0)
                {
                    containsParameter = true;
                }

                foreach (var param in version.WfParameterGroup)
                {
                    var parameter = new XElement("PARAMETER");

                    parameter.Add(new XAttribute("blnAllowCancel", param.AllowCancel ? "1" : "0"));
                    parameter.Add(new XAttribute("blnAllowDefault", param.AllowAcceptDefault ? "1" : "0"));
                    parameter.Add(new XAttribute("blnAllowEdits", param.AllowResubmit ? "1" : "0"));
                    // Value throws when ParameterGroupId is null. That exception is logged and the
                    // whole result becomes null.
                    parameter.Add(new XAttribute("intGroupId", param.ParameterGroupId.Value));
                    // These three text values are written without a null check. An XAttribute with
                    // a null value throws, so one null title or text turns the result into null.
                    parameter.Add(new XAttribute("strInitialText", param.InitialText));
                    parameter.Add(new XAttribute("strIntructionText", param.InstructionText));
                    parameter.Add(new XAttribute("strTitle", param.Title));

                    var parms = new XElement("PARMS");
                    if (param.WfParameter.Count == 0)
                    {
                        containsParameter = false;
                    }

                    foreach (var wfParam in param.WfParameter)
                    {
                        var parm = new XElement("PARM");
                        // The int 1/0 renders the same as the "1"/"0" strings used on the group
                        // flags.
                        parm.Add(new XAttribute("blnRepeat", wfParam.Repeat ? 1 : 0));
                        parm.Add(new XAttribute("intDataType", wfParam.DataType));
                        parm.Add(new XAttribute("intEncryptionType", wfParam.EncryptionType));
                        // Optional values are left out when null rather than written as empty
                        // attributes.
                        if(wfParam.LinkedTo != null)
                            parm.Add(new XAttribute("intLinkedTo", wfParam.LinkedTo));
                        parm.Add(new XAttribute("intMinOccurences", wfParam.MinOccurence));
                        parm.Add(new XAttribute("intMaxOccurences", wfParam.MaxOccurence));
                        parm.Add(new XAttribute("intObjectType", wfParam.ObjectType));
                        // A missing repeat group is written as 0, so 0 must not be used as a real
                        // group id.
                        parm.Add(new XAttribute("intRepeatGroupId", wfParam.RepeatGroup == null? 0 : wfParam.RepeatGroup));
                        if (wfParam.Assembly != null)
                            parm.Add(new XAttribute("strAssembly", wfParam.Assembly));
                        if (wfParam.Class != null)
                            parm.Add(new XAttribute("strClass", wfParam.Class));
                        if (wfParam.DefaultValue != null)
                            parm.Add(new XAttribute("strDefaultValue", wfParam.DefaultValue));
                        if (wfParam.Description != null)
                            parm.Add(new XAttribute("strDescription", wfParam.Description));
                        if (wfParam.Method != null)
                            parm.Add(new XAttribute("strFunction", wfParam.Method));
                        if (wfParam.Name != null)
                            parm.Add(new XAttribute("strName", wfParam.Name));
                        if (wfParam.RepeatGroupText != null)
                            parm.Add(new XAttribute("strRepeatGroupText", wfParam.RepeatGroupText));
                        if (wfParam.WebMethod != null)
                            parm.Add(new XAttribute("strWebMethod", wfParam.WebMethod));

                        parms.Add(parm);
                    }
                    parameter.Add(parms);

                    parameters.Add(parameter);
                }

                if (containsParameter)
                {
                    return parameters;
                }
            }
            catch (Exception e)
            {
                await _loggingService.LogException("WFManagementService.WriteParameters()", e);
            }
            return null;
        }
#endif
    }
}
