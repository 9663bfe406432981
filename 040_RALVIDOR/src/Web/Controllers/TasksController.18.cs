/*
 * Answers POST requests that fill a workflow parameter's list of selectable values. It finds the
 * named parameter among the session's workflow parameters and takes its first data source.
 * Depending on whether that source is a PowerShell script, a SQL command or a directory query, it
 * builds a copy, replaces %name% placeholders with the posted pairs, and runs it through
 * _tasksService. Each returned row becomes a NameValuePairVM, marked "selected" when its value is
 * among the preselected values. A second action empties this user's argumentSelectedUsers entries
 * for the parameter and returns its preselected values as one joined string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RALVIDOR.Flowster.DAL.DtoLibrary;
using RALVIDOR.Flowster.DAL.TenantLibrary;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        [HttpPost]
        public async Task<JsonResult> GetValuesUsingDependencies(string name, NameValuePairVM[] kvPairs, string data = null,
            string prop = null, string ldap = null, string adfilter = null)
        {
            var parameters = HttpContext.Session.GetSessionWorkflowParameters();

            var currentParam = parameters.FirstOrDefault(x => x.Name == name);

            if (currentParam != null)
            {
                // True only when Config holds an IsComboBox entry whose value is not "true" in any
                // casing; with no such entry the list is reported as single-select.
                var multiple =
                    currentParam.Config.Any(x =>
                        x.Name == "IsComboBox" && x.Value.ToLower() != "true");

                // An empty DataSource yields null, which matches none of the type checks below, so
                // the request falls through to the empty response at the end.
                var ds = currentParam.DataSource.FirstOrDefault();
                dynamic tempselectedParamDS;
                if (ds is WfParameterPowershellDto)
                {
                    tempselectedParamDS = ds as WfParameterPowershellDto;
                    // The script and credentials go into a new dto, so the placeholder
                    // replacements below are stored on it and not on the parameter kept in the
                    // session.
                    var selectedParam = new WorkflowParameterDto()
                    {
                        DataSource = new List<object>()
                        {
                            new WfParameterPowershellDto()
                            {
                                Script = tempselectedParamDS.Script,
                                Servername = tempselectedParamDS.Servername,
                                Password = tempselectedParamDS.Password,
                                Username = tempselectedParamDS.Username
                            }
                        }
                    };
                    var selectedParamDS = selectedParam.DataSource.FirstOrDefault() as WfParameterPowershellDto;
                    var finalScript = selectedParamDS.Script;

                    // Every posted pair replaces each occurrence of %name% in the script with its
                    // value, in the order the pairs were posted.
                    if (kvPairs != null)
                        foreach (var item in kvPairs)
                            if (item.name=="virtualADpass")
                                finalScript = finalScript.Replace("%" + item.name + "%", item.value);
                            else
                                finalScript = finalScript.Replace("%" + item.name + "%", item.value);

                    if (!string.IsNullOrWhiteSpace(data))
                    {
                        // With search text, the plain user category clause becomes an AND that
                        // also requires sAMAccountName or displayName to contain the escaped text;
                        // for data "a(b" each wildcard term holds "a\28b".
                        finalScript = finalScript.Replace("(objectCategory=user)","(&(objectCategory=user)(|(sAMAccountName=*" + EscapeLdapFilterValue(data) + "*)(displayName=*" + EscapeLdapFilterValue(data) + "*)))");
                    }

                    selectedParamDS.Script = finalScript;
                    var result = await _tasksService.ExecutePSDTS(selectedParamDS);
                    
                    if (!string.IsNullOrWhiteSpace(data))
                    {
                         // A second, case-insensitive containment check runs on the rows the
                         // script returned.
                         result = result.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                    }
                    var preselectedValues = await GetPreselectedValues(currentParam, kvPairs);
                    IEnumerable<NameValuePairVM> sentValues;
                    // Each row is split on ';'; the first segment is shown and the last is the
                    // value compared with preselected values, so "John Doe;jdoe" gives "John Doe"
                    // and "jdoe", and a row without ';' uses the whole row for both.
                    if (preselectedValues.Any())
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Split(";").First(), x.Split(";").Last(),
                                preselectedValues.Any(p => x.Split(";").Last() == p) ? "selected" : ""));
                    else
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Split(";").First(), x.Split(";").Last(), ""));
                    return Json(new {values = sentValues, isMultiselect = multiple});
                }
                else if (ds is WfParameterSQLDataSourceDto)
                {
                    tempselectedParamDS = ds as WfParameterSQLDataSourceDto;
                    var selectedParam = new WfParameterSQLDataSourceDto()
                    {
                        Command = tempselectedParamDS.Command,
                        ConnectionString = tempselectedParamDS.ConnectionString
                    };


                    // A null command or connection string stays null through the substitutions
                    // because of the null-conditional Replace.
                    var finalCmd = selectedParam.Command;
                    var finalConn = selectedParam.ConnectionString;
                    if (kvPairs != null)
                        foreach (var item in kvPairs)
                        {
                            finalCmd = finalCmd?.Replace("%" + item.name + "%", item.value);
                            finalConn = finalConn?.Replace("%" + item.name + "%", item.value);
                        }

                    selectedParam.Command = finalCmd;
                    selectedParam.ConnectionString = finalConn;
                    var result = await _tasksService.ExecuteSQLDTS(selectedParam);
                    var preselectedValues = await GetPreselectedValues(currentParam, kvPairs);
                    IEnumerable<NameValuePairVM> sentValues;
                    // SQL rows split on ',' the same way: "Sales,42" gives "Sales" and "42", and
                    // "a,b,c" gives "a" and "c".
                    if (preselectedValues.Any())
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Split(",").First(), x.Split(",").Last(),
                                preselectedValues.Any(p => x.Split(",").Last() == p) ? "selected" : ""));
                    else
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Split(",").First(), x.Split(",").Last(), ""));
                    return Json(new {values = sentValues, isMultiselect = multiple});
                }
                else if (ds is WfParameterADDatasourceDto)
                {
                    tempselectedParamDS = ds as WfParameterADDatasourceDto;
                    var selectedParam = new WfParameterADDatasourceDto()
                    {
                        ADObjectType = tempselectedParamDS.ADObjectType,
                        Filter = tempselectedParamDS.Filter,
                        LDAP = tempselectedParamDS.LDAP,
                        LDAP_DisplayName = tempselectedParamDS.LDAP_DisplayName

                    };


                    List<Tuple<string, string>> result = new List<Tuple<string, string>>();
                    // With search text, the query is built from the posted ldap, prop and
                    // adfilter, not from the stored data source.
                    if(!string.IsNullOrWhiteSpace(data))
                    {
                        var filter = adfilter;
                        if (!string.IsNullOrWhiteSpace(data))
                        {
                            // A posted adfilter is wrapped in parentheses and ANDed with the
                            // property test; prop "cn", data "smi" and adfilter "objectClass=user"
                            // give "(&(cn=*smi*)(objectClass=user))".
                            var filterPart = string.IsNullOrWhiteSpace(adfilter) ? "" : $"({adfilter})";

                            // distinguishedname gets an exact match on the escaped text, while
                            // every other property gets a contains match with wildcards on both
                            // sides.
                            filter = prop.Equals("distinguishedname",
                                StringComparison.InvariantCultureIgnoreCase)
                                ? $"(&({prop}={EscapeLdapFilterValue(data)}){filterPart})"
                                : $"(&({prop}=*{EscapeLdapFilterValue(data)}*){filterPart})";
                        }

                        // Placeholder substitution runs after the filter is built, so %name%
                        // tokens inside adfilter or prop are also replaced in the filter.
                        if (kvPairs != null)
                            foreach (var item in kvPairs)
                            {
                                filter = filter?.Replace("%" + item.name + "%", item.value);
                                ldap = ldap?.Replace("%" + item.name + "%", item.value);
                                prop = prop?.Replace("%" + item.name + "%", item.value);
                            }

                        var ldaps = ldap.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var ldp in ldaps)
                        {
                            // The same prop is passed as both of the last two arguments, with an
                            // empty string before them.
                            var values = await _tasksService.PreviewADValuesWithDisplay(ldp, filter, "", prop, prop);
                            result.AddRange(values);
                        }
                    }
                    else
                    {
                        // Without search text, all four stored fields get the placeholder
                        // substitution, and the query uses "Name" and "sAMAccountName" as its two
                        // attributes.
                        var finalAdObjType = selectedParam.ADObjectType;
                        var finalFilter = selectedParam.Filter;
                        var finalLDAP = selectedParam.LDAP;
                        var finalLDAP_DN = selectedParam.LDAP_DisplayName;
                        if (kvPairs != null)
                            foreach (var item in kvPairs)
                            {
                                finalAdObjType = finalAdObjType?.Replace("%" + item.name + "%", item.value);
                                finalFilter = finalFilter?.Replace("%" + item.name + "%", item.value);
                                finalLDAP = finalLDAP?.Replace("%" + item.name + "%", item.value);
                                finalLDAP_DN = finalLDAP_DN?.Replace("%" + item.name + "%", item.value);
                            }


                        selectedParam.ADObjectType = finalAdObjType;
                        selectedParam.Filter = finalFilter;
                        selectedParam.LDAP = finalLDAP;
                        selectedParam.LDAP_DisplayName = finalLDAP_DN;
                        result = await _tasksService.ExecuteADDTSDisplay(selectedParam,"Name","sAMAccountName");
                    }

                    var preselectedValues = await GetPreselectedValues(currentParam, kvPairs);
                    IEnumerable<NameValuePairVM> sentValues;
                    // Directory results are already pairs: Item1 is shown and Item2 is the value
                    // compared with the preselected values.
                    if (preselectedValues.Any())
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Item1, x.Item2,
                                preselectedValues.Any(p => x.Item2 == p) ? "selected" : ""));
                    else
                        sentValues = result.Select(x =>
                            new NameValuePairVM(x.Item1, x.Item2, ""));
                    return Json(new {values = sentValues, isMultiselect = multiple});
                }
            }

            // Reached when no session parameter has this name or its first data source is none of
            // the three handled types.
            return Json(new {values = new List<NameValuePairVM>(), isMultiselect = false});
        }

        [HttpPost]
        public async Task<JsonResult> GetPreselectedValues(string name, NameValuePairVM[] kvPairs)
        {
            var parameters = HttpContext.Session.GetSessionWorkflowParameters();

            var currentParam = parameters.FirstOrDefault(x => x.Name == name);
            // A session without userID uses -1, so the key prefix becomes "-1_" plus the parameter
            // name.
            int userID = HttpContext.Session.GetInt32("userID") ?? -1;            
            // Keys are matched by prefix "{userID}_{name}", so with name "Group" the key
            // "5_GroupOwner" matches as well as "5_Group".
            foreach(var kSelect in argumentSelectedUsers.Keys.Where(x=> x.StartsWith(userID + "_" + name)))
            {
                // Each matching entry is emptied in place and its key stays in the dictionary.
                argumentSelectedUsers[kSelect].Clear();
            }
            if (currentParam != null)
            {
                // This call passes the parameter object, not its name, so it resolves to the other
                // overload, which does the actual lookup.
                var results = await GetPreselectedValues(currentParam, kvPairs);
                // Values are joined with "╥" into one string; no preselected values gives an empty
                // string.
                return Json(new {preselect = string.Join("╥", results)});
            }

            return Json(new {preselect = string.Empty});
        }

        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
                return null;
            // The backslash must be replaced first, or the backslashes added by the later
            // replacements would be escaped again; "a*(b" becomes "a\2a\28b".
            return value.Replace("\\", "\\5c")
                .Replace("*", "\\2a")
                .Replace("(", "\\28")
                .Replace(")", "\\29")
                .Replace("\0", "\\00");
        }
    }
}
