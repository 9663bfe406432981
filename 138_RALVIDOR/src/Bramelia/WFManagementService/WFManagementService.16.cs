/*
 * Turns workflow bookmark strings into parameter selections and stores a test-mode flag for each
 * workflow timestamp. GetParametersFromBookmark checks for a group marker before a parameter-list
 * marker. It returns null for a null bookmark, for a bookmark with neither marker, and for any
 * bookmark it fails to parse. SetToogleTestMode inserts a WfTestMode row when none exists for the
 * timestamp; otherwise it updates only Source and TestModeEnabled on the existing row, and both
 * paths save at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.WFManagementService.Interfaces;
using AutoMapper;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using Microsoft.Extensions.Options;
using Microsoft.EntityFrameworkCore;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.PermissionsManagementService.Interfaces;
using RALVIDOR.Flowster.ReportingManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalRolesManagementService.Interfaces;
using RALVIDOR.Flowster.ApprovalManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.ClientsManagementService.Interfaces;
using RALVIDOR.Flowster.LanguageManagementService.Interfaces;
using RALVIDOR.Flowster.LicenseManagementService.Interfaces;
using RALVIDOR.Flowster.EmailManagementService.Interfaces;
using RALVIDOR.Flowster.SchedulerManagementService.Interfaces;
using RALVIDOR.Flowster.TenantsManagementService.Interfaces;
using Newtonsoft.Json;
using RALVIDOR.Flowster.EventingManagementService.Interfaces;

namespace RALVIDOR.Flowster.WFManagementService
{
    public partial class WFManagementService : IWFManagementService
    {
        public async Task<ParametersObject> GetParametersFromBookmark(string selectedBookmark)
        {
            try
            {
                // A null bookmark skips both branches and reaches the final return null.
                if (selectedBookmark != null)
                {
                    ParametersObject parameters = null;

                    // bookmark points to a parameter group
                    if (selectedBookmark.Contains("_G{"))
                    {
                        parameters = new ParametersObject();
                        // Text after the last "_G{" is kept, e.g. "x_G{{Grp}}" splits to "{Grp}}",
                        // cutting at the last '}' gives "{Grp}", and stripping braces yields
                        // "Grp".
                        string groupPart = selectedBookmark.Split(new string[] { "_G{" }, StringSplitOptions.None).Last();
                        // If no '}' follows the marker, LastIndexOf returns -1 and Remove throws,
                        // which the catch turns into a null result.
                        string group = groupPart.Remove(groupPart.LastIndexOf('}'));
                        group = group.Replace("{", "").Replace("}", "");
                        // An empty or whitespace-only group is stored as null rather than as a
                        // blank name.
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
                        // Names are dash-separated, so "_P{a-b}" gives ["a","b"]; an empty list
                        // gives one empty string, not an empty array.
                        parameters.SelectedParameters = list.Split(new char[] { '-' });
                        return parameters;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        public async Task<bool> SetToogleTestMode(int timestampID, string source, bool status)
        {
            try
            {
                // Only the key and timestamp are projected, so no entity is tracked here; if
                // several rows share the timestamp, the first one found is updated.
                var testMode = await _flowsterContext.WfTestMode.Select(a => new { a.IdWfTimestamp, a.Id }).FirstOrDefaultAsync(x => x.IdWfTimestamp == timestampID);

                // record doesn't exists yet
                if (testMode == null)
                {
                    WfTestMode mode = new WfTestMode();
                    mode.Source = source;
                    mode.IdWfTimestamp = timestampID;
                    mode.TestModeEnabled = status;
                    _flowsterContext.WfTestMode.Add(mode);
                    await _flowsterContext.SaveChangesAsync();
                    return true;
                }

                //otherwise update
                WfTestMode data = new WfTestMode();
                data.Id = testMode.Id;
                // The stub carries only the key, so it is attached with default values as its
                // original state. Setting a property back to its default, such as status false,
                // would not register as a change on its own. Marking both properties modified
                // makes the update write them anyway and leaves every other column untouched.
                _flowsterContext.WfTestMode.Attach(data);
                data.Source = source;
                data.TestModeEnabled = status;
                _flowsterContext.Entry(data).Property(x => x.Source).IsModified = true;
                _flowsterContext.Entry(data).Property(x => x.TestModeEnabled).IsModified = true;
                await _flowsterContext.SaveChangesAsync();
                return true;
            }
            catch(Exception ex)
            {
                // The failure is logged before it is rethrown to the caller.
                await _loggingService.LogException(nameof(SetToogleTestMode) + "()", ex);
                throw ex;
            }
        }
    }
}
