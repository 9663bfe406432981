using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Bramelia.WFManagementService.Interfaces;
using AutoMapper;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Auth;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Pagination;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.User;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.WorkflowService;
using RALVIDOR.Bramelia.DAL.DtoLibrary.Database;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Bramelia.DAL.TenantLibrary;
using RALVIDOR.Bramelia.Settings;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Constants;
using RALVIDOR.Bramelia.UserManagementService.Interfaces;
using RALVIDOR.Bramelia.ParametersManagementService.Interfaces;
using RALVIDOR.Bramelia.CompatibilityManagementService.Interfaces;
using RALVIDOR.Bramelia.PermissionsManagementService.Interfaces;
using RALVIDOR.Bramelia.ReportingManagementService.Interfaces;
using RALVIDOR.Bramelia.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Bramelia.ApprovalManagementService.Interfaces;
using RALVIDOR.Bramelia.Webservice.Interfaces;
using static RALVIDOR.Bramelia.RestApi.Infrastructure.Enums.Types;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Workflow;
using static RALVIDOR.Bramelia.RestApi.Infrastructure.Enums.WfTestMode;
using RALVIDOR.Bramelia.Logger.Interfaces;
using RALVIDOR.Bramelia.AssetsManagementService.Interfaces;
using RALVIDOR.Bramelia.ClientsManagementService.Interfaces;
using RALVIDOR.Bramelia.LanguageManagementService.Interfaces;
using RALVIDOR.Bramelia.LicenseManagementService.Interfaces;
using RALVIDOR.Bramelia.EmailManagementService.Interfaces;
using RALVIDOR.Bramelia.SchedulerManagementService.Interfaces;
using RALVIDOR.Bramelia.SettingManagementService.Interfaces;
using RALVIDOR.Bramelia.TenantsManagementService.Interfaces;
using RALVIDOR.Bramelia.RestApi.Infrastructure.Models.Workflow.NodeSettings;
using Newtonsoft.Json;
using TalveNix;
using RALVIDOR.Bramelia.EventingManagementService.Interfaces;

namespace RALVIDOR.Bramelia.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<ParametersObject> GetParametersFromBookmark(string selectedBookmark)
        {
            try
            {
                if (selectedBookmark != null)
                {
                    ParametersObject parameters = null;

                    // bookmark points to a parameter group
                    if (selectedBookmark.Contains("_G{"))
                    {
                        parameters = new ParametersObject();
                        // Only the text after the last "_G{" is used, e.g. "X_G{abc}" gives "abc}"
                        // and then "abc".
                        string groupPart = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last();
                        // With no closing '}' LastIndexOf returns -1 and Remove throws, which the
                        // catch turns into null.
                        string group = groupPart.Remove(groupPart.LastIndexOf('}'));
                        group = group.Replace("{", "").Replace("}", "");
                        // A blank or whitespace-only group is stored as null rather than an empty
                        // name.
                        parameters.SelectedParameterGroup = string.IsNullOrWhiteSpace(group) ? null : group;
                        return parameters;
                    }

                    // bookmark points to a list of parameters
                    if (selectedBookmark.Contains("_P{"))
                    {
                        parameters = new ParametersObject();
                        string parametersPart = selectedBookmark.Split(new string[] { "_P{" }, StringSplitOptions.None).Last();
                        string list = parametersPart.Remove(parametersPart.LastIndexOf('}'));
                        list = list.Replace("{", "").Replace("}", "");
                        // For example, "a-b-c" gives three names, while an empty list gives one
                        // empty string.
                        parameters.SelectedParameters = list.Split(new char[] { '-' });
                        return parameters;
                    }
                }
            }
            catch (Exception)
            {
                // Any parse failure returns null, the same as a null bookmark or one with no
                // marker.
                return null;
            }
            return null;
        }

        public async Task<bool> SetToogleTestMode(int timestampID, string source, bool status)
        {
            try
            {
                // The query projects to an anonymous type, so no entity is tracked and the stub
                // attached below cannot clash with one.
                var testMode = await _brameliaContext.WfTestMode.Select(a => new { a.IdWfTimestamp, a.Id }).FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampID);

                // record doesn't exists yet
                if (testMode == null)
                {
                    WfTestMode mode = new WfTestMode();
                    mode.Source = source;
                    mode.IdWfTimestamp = timestampID;
                    mode.TestModeEnabled = status;
                    _brameliaContext.WfTestMode.Add(mode);
                    await _brameliaContext.SaveChangesAsync();
                    return true;
                }

                //otherwise update
                WfTestMode data = new WfTestMode();
                // The stub carries only the key, and marking just Source and TestModeEnabled as
                // modified limits the UPDATE to those two columns.
                data.Id = testMode.Id;
                _brameliaContext.WfTestMode.Attach(data);
                data.Source = source;
                data.TestModeEnabled = status;
                _brameliaContext.Entry(data).Property(x => x.Source).IsModified = true;
                _brameliaContext.Entry(data).Property(x => x.TestModeEnabled).IsModified = true;
                await _brameliaContext.SaveChangesAsync();
                return true;
            }
            catch(Exception ex)
            {
                // Unlike the bookmark parser, failures here are logged and then rethrown to the
                // caller.
                await _loggingService.LogException(nameof(SetToogleTestMode) + "()", ex);
                throw ex;
            }
        }
    }
}
