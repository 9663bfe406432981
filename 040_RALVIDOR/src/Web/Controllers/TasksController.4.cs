/*
 * Looks up candidate values for one workflow parameter and returns them as JSON for a search box.
 * The parameter is found by id in the workflow parameter list kept in session state, and the
 * values come from the source it is configured with: an LDAP directory, a static list, PowerShell,
 * SSH, SQL, WMI or a Python script. Where a script or query holds the <%SearchVariable%>
 * placeholder, the escaped search text is put into it so the source does the filtering. Otherwise
 * the full result is fetched and narrowed here by case-insensitive substring. The returned
 * display/sent pairs are also joined with the parameter's DisplaySentValueSeparator and passed to
 * StoreDisplayValues with the HttpContext, after dependent parameters are refreshed through
 * GetStoredValues.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Threading.Tasks;
using RALVIDOR.Flowster.Web.Helper;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Caching.Memory;
using Newtonsoft.Json;
using System.Linq;
using RALVIDOR.Flowster.RestApi.Infrastructure.Classes;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using Web.Services;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Hosting;
using System.Text;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Infrastructure.Enums;
using Microsoft.AspNetCore.Http.Extensions;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;


using WorkflowParameterDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto;
using WfParameterConfigDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto;
using ParameterHelper = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper;
using WorkflowVersionDto = RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowVersionDto;


namespace Web.Controllers
{
    [Authorize(AuthenticationSchemes = CookieAuthenticationDefaults.AuthenticationScheme + "," +
                                       "TokenCookie")]
    public partial class TasksController : Controller
    {
        /// <summary>
        /// Returns an object with a result (a list of pairs or an error message) and a statusCode
        /// field, for the parameter whose Id string equals modelId. data is the search text. prop,
        /// displayProp, ldap (a semicolon-separated list of locations) and adfilter are read only
        /// in the directory branch. When no parameter matches, or its source type has no branch
        /// below, a JsonResult wrapping null is returned.
        /// </summary>
        public async Task<JsonResult> GetADFilterData(string data, string prop, string ldap, string adfilter,string modelName,string modelId,string displayProp)
        {
            // Null search text becomes empty, so the later ToLower, Contains and escape calls
            // always get a string. An empty search keeps every value, because Contains of the
            // empty string is true.
            data = data ?? "";

            // The parameter definitions are read from session state, so an earlier request must
            // have stored them there before this lookup can find anything.
            List<WorkflowParameterDto> parameters = HttpContext.Session.GetSessionWorkflowParameters();
            // Matching compares the string form of Id with ordinal Equals. A null or unknown
            // modelId leaves currentParam null, which fails every branch condition and reaches the
            // final null result.
            WorkflowParameterDto currentParam = parameters.FirstOrDefault(x => x.Id.ToString().Equals(modelId));
            // This separator serves two purposes: GetDisplaySentValue uses it to turn each raw
            // string into a pair, and it joins each kept pair back into one string before
            // StoreDisplayValues is called.
            string displaySentValueSeparator = ParameterHelper.GetValueFromConfig(currentParam, "DisplaySentValueSeparator");

            // Shared last filter for every branch: a pair survives only if both its key and its
            // value contain non-whitespace text.
            Func<KeyValuePair<string, string>, bool> checkEmptyKeyValues = item => !string.IsNullOrWhiteSpace(item.Key) && !string.IsNullOrWhiteSpace(item.Value);
            // Directory branch: builds an LDAP filter from the search text, queries each location
            // and returns tuples rather than raw strings.
            if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.AD)
            {
                // With no search text the filter stays as the raw adfilter, without added
                // parentheses. If adfilter is blank as well, an empty string goes to the service.
                string filter = string.Empty;
                if (!string.IsNullOrWhiteSpace(adfilter)) filter = adfilter;
                if (!string.IsNullOrWhiteSpace(data))
                {
                    // Only the search text is escaped for LDAP filter syntax before it is spliced
                    // in. prop, displayProp and adfilter are inserted as given.
                    data = EscapeLdapFilterValue(data);
                    // Wrapping adfilter in parentheses makes it one more clause inside the (&...)
                    // conjunction built below. A blank adfilter adds nothing.
                    if (!string.IsNullOrWhiteSpace(adfilter)) adfilter = "(" + adfilter + ")";
                    else adfilter = string.Empty;
                    // Lowercasing lets the distinguishedname tests below ignore case. The lowered
                    // names are also what ends up in the filter.
                    prop = prop.ToLower();
                    displayProp = displayProp.ToLower();

                    // distinguishedname is matched exactly, while other attributes get *data*
                    // substring wildcards. Example: prop cn, displayProp displayname, data jo and
                    // adfilter objectClass=user give
                    // (&(|(cn=*jo*)(displayname=*jo*))(objectClass=user)).
                    if ("distinguishedname" == prop && displayProp == "distinguishedname")
                        filter = "(&("+prop+"="+data+")"+ adfilter+")";
                    else if ("distinguishedname" == prop && displayProp != "distinguishedname")
                        filter = "(&(|("+prop+"="+data+")("+ displayProp + "=*" + data + "*))"+ adfilter +")";
                    else if ("distinguishedname" != prop && displayProp != "distinguishedname")
                        filter = "(&(|(" + prop + "=*"+data+"*)(" + displayProp + "=*"+ data +"*))" + adfilter + ")";
                    else if (prop == displayProp)
                        filter = "(&(" + prop + "=*" + data + "*)" + adfilter + ")";
                    else if ("distinguishedname" == displayProp)
                        filter = "(&(|(" + prop + "=*"+data+"*)(" + displayProp + "="+data+"))"+adfilter+")";
                }

                // Empty entries, such as those from a trailing semicolon, are dropped by
                // RemoveEmptyEntries.
                var ldaps = ldap.Split(new string[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                // Collects the results of every location in query order, so duplicates across
                // locations are kept here.
                List<Tuple<string, string>> tupleVals = new List<Tuple<string, string>>();  
                // The displayed attribute falls back to prop when displayProp is blank.
                string displayProperty = !string.IsNullOrWhiteSpace(displayProp) ? displayProp : prop;
                // Locations are queried one after another, each awaited before the next starts,
                // all with the same filter.
                foreach (var ldp in ldaps)
                {
                    // Item1 later becomes the key and Item2 the value of each returned pair, and
                    // they are joined in that order for storage.
                    List<Tuple<string, string>> values = await this._tasksService.PreviewADValuesWithDisplay(ldp, filter, "", displayProperty, prop);
                    tupleVals.AddRange(values);
                }

                // Every tuple is stored, including duplicates and tuples with an empty Item2,
                // because this list is built before the response filtering. Example: separator |
                // and tuple (Ann Lee, cn=ann) give Ann Lee|cn=ann.
                List<string> storedDisplayValues = tupleVals.Select(a => a.Item1 + displaySentValueSeparator + a.Item2).ToList();
                // The joined strings are handed over before the response is built, so they are
                // recorded even if the client ignores the result.
                currentParam.StoreDisplayValues(HttpContext,storedDisplayValues);

                // The response drops tuples with an empty Item2 and pairs with a blank side. It
                // removes exact duplicates (KeyValuePair equality compares both fields), then
                // sorts by key with the default string comparer.
                return new JsonResult(new
                {
                    result = tupleVals.Where(a => a.Item2 != "")
                        .Select(a => new KeyValuePair<string, string>(a.Item1, a.Item2))
                        .Where(checkEmptyKeyValues)
                        .Distinct()
                        .OrderBy(itemValue => itemValue.Key)
                        .ToList(),
                    statusCode = 200
                });
            }
            else
            {

                // Static list branch: values come from CustomValue, and the search is always
                // applied locally.
                if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.None)
                {
                    // A parameter with dependencies is swapped for the instance returned by
                    // GetStoredValues, and CustomValue is then read from that instance.
                    if (currentParam.DependsOn.Count > 0)
                    {
                        currentParam = currentParam.GetStoredValues(HttpContext);
                    }

                    List<string> values = currentParam.CustomValue.Select(a => a.Value).ToList();
                    // Both sides are lowercased, so Smith matches the search mi. The query is
                    // deferred and runs when the list below is built.
                    var filtered = values.Where(x => x.ToLower().Contains(data.ToLower()));

                    // Blanks are dropped, duplicates removed and the rest sorted as raw strings
                    // before conversion, so the order follows the whole string rather than the
                    // resulting key.
                    List<KeyValuePair<string, string>> staticFilteredValues = filtered
                        .Where(x => !String.IsNullOrWhiteSpace(x))
                        .Distinct()
                        .OrderBy(itemValue => itemValue)
                        .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                        .Where(checkEmptyKeyValues).ToList();

                    // Only the kept pairs are joined back and stored, each as key, separator,
                    // value.
                    List<string> storedStaticDisplayValues = staticFilteredValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                    currentParam.StoreDisplayValues(HttpContext,storedStaticDisplayValues);

                    return new JsonResult(new
                    {
                        result = staticFilteredValues,
                        statusCode = 200
                    });
                }
                else if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.PS)
                {
                    // PowerShell branch without dependencies: the first DataSource entry is taken
                    // directly by an as cast, so it must already be a WfParameterPowershellDto.
                    if (currentParam.DependsOn.Count == 0)
                    {
                        WfParameterPowershellDto ds = ((List<object>)currentParam.DataSource).First() as WfParameterPowershellDto;
                        List<string> values = new List<string>();
                        // When the script holds the placeholder, the source receives the search
                        // text and its output is used as is. Otherwise the full output is fetched
                        // and narrowed here.
                        if (HasSearchVariable(ds.Script, SearchVariableType.PS))
                        {
                            // EscapePowershellValue doubles single quotes, so O'Neil becomes
                            // O''Neil before it is spliced into the script.
                            ds.Script = ds.Script.Replace("<%SearchVariable%>", EscapePowershellValue(data));
                            // No local substring filter follows, because the script received the
                            // search text itself.
                            values = await _tasksService.ExecutePSDTS(ds);
                        }
                        else
                        {
                            values = await _tasksService.ExecutePSDTS(ds);
                            // Case-insensitive substring match on each output line. With empty
                            // data every line is kept.
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        // Drop blanks, deduplicate, sort the raw strings, convert each to a
                        // display/sent pair, then drop pairs with a blank side.
                        List<KeyValuePair<string, string>> filteredPSValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        // The stored strings are rebuilt from the kept pairs only, using the same
                        // separator.
                        List<string> storedPSDisplayValues = filteredPSValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedPSDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredPSValues,
                            statusCode = 200
                        });
                    }
                    else
                    {
                        // The dependent parameter is refreshed first, and both DataSource and
                        // Config are read from the refreshed instance from here on.
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        // Here the first DataSource entry is converted into the DTO through
                        // JObjectDeserialization instead of being cast.
                        WfParameterPowershellDto ds = JObjectDeserialization.DeserializeFromJObject<WfParameterPowershellDto>(((List<object>)currentParam.DataSource).First());
                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Script, SearchVariableType.PS))
                        {
                            // The template is saved so that, after the run, Script holds the
                            // placeholder again and a later search can substitute a new value.
                            string oldScript = ds.Script;
                            ds.Script = ds.Script.Replace("<%SearchVariable%>", EscapePowershellValue(data));
                            values = await _tasksService.ExecutePSDTS(ds);
                            // Restored only after the await completes, so the service ran with the
                            // substituted text.
                            ds.Script = oldScript;
                        }
                        else
                        {
                            // Without a placeholder the script runs unchanged and the search is
                            // applied to its output below.
                            values = await _tasksService.ExecutePSDTS(ds);
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredPSValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedPSDisplayValues = filteredPSValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedPSDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredPSValues,
                            statusCode = 200
                        });
                    }
                }
                else if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.SSH)
                {
                    // SSH branch: the certificate-based call returns one string, which is split
                    // into values here.
                    if (currentParam.DependsOn.Count == 0)
                    {
                        // Taken by a direct as cast, as in the PowerShell branch without
                        // dependencies.
                        WfParameterSSHDto ds = ((List<object>)currentParam.DataSource).First() as WfParameterSSHDto;
                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Script, SearchVariableType.SSH))
                        {
                            // EscapeShellValue turns each ' into '\'' so a quote survives inside a
                            // single-quoted shell string.
                            ds.Script = ds.Script.Replace("<%SearchVariable%>", EscapeShellValue(data));
                            var presRez = await _tasksService.ExecuteSSHDTSCertificate(ds);

                            // The separator defaults to ; and is replaced by the first character
                            // of the SSHSeparator config value. Any further characters of that
                            // value are ignored.
                            char sshSeparator = ';';
                            WfParameterConfigDto sshSeparatorConfig = currentParam.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }

                            // TrimEnd removes every trailing separator before Split, so no empty
                            // last item appears: a;b; gives a and b. Empty pieces in the middle,
                            // as in a;;b, remain until the whitespace filter removes them.
                            values = presRez.TrimEnd(sshSeparator).Split(sshSeparator).ToList();
                        }
                        else
                        {
                            // Without a placeholder the script output is fetched in full and
                            // filtered after splitting.
                            var presRez = await _tasksService.ExecuteSSHDTSCertificate(ds);

                            char sshSeparator = ';';
                            WfParameterConfigDto sshSeparatorConfig = currentParam.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }

                            // Split happens before the substring filter, so each item is tested on
                            // its own rather than the whole output.
                            values = presRez.TrimEnd(sshSeparator).Split(sshSeparator).ToList();
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredSSHValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedSSHDisplayValues = filteredSSHValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedSSHDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredSSHValues,
                            statusCode = 200
                        });
                    }
                    else
                    {
                        // GetStoredValues supplies the instance whose DataSource and SSHSeparator
                        // config are used in this branch.
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        // The first DataSource entry is converted through JObjectDeserialization
                        // rather than cast.
                        WfParameterSSHDto ds = JObjectDeserialization.DeserializeFromJObject<WfParameterSSHDto>(((List<object>)currentParam.DataSource).First());
                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Script, SearchVariableType.SSH))
                        {
                            // The template is kept so the placeholder is restored once the output
                            // has been read.
                            string oldScript = ds.Script;
                            ds.Script = ds.Script.Replace("<%SearchVariable%>", EscapeShellValue(data));
                            var presRez = await _tasksService.ExecuteSSHDTSCertificate(ds);

                            char sshSeparator = ';';
                            // Separator lookup is the same as in the branch without dependencies,
                            // but on the refreshed parameter's Config.
                            WfParameterConfigDto sshSeparatorConfig = currentParam.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }

                            values = presRez.TrimEnd(sshSeparator).Split(sshSeparator).ToList();
                            // Put back after splitting, so the next search starts from the
                            // template again.
                            ds.Script = oldScript;
                        }
                        else
                        {
                            var presRez = await _tasksService.ExecuteSSHDTSCertificate(((List<object>)currentParam.DataSource).First());

                            char sshSeparator = ';';
                            WfParameterConfigDto sshSeparatorConfig = currentParam.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }

                            values = presRez.TrimEnd(sshSeparator).Split(sshSeparator).ToList();
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredSSHValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedSSHDisplayValues = filteredSSHValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedSSHDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredSSHValues,
                            statusCode = 200
                        });
                    }
                }
                else if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.SQL)
                {
                    // SQL branch: the search text goes into Command with single quotes doubled,
                    // following SQL string-literal escaping, so O'Brien becomes O''Brien.
                    if (currentParam.DependsOn.Count == 0)
                    {
                        WfParameterSQLDataSourceDto ds = ((List<object>)currentParam.DataSource).First() as WfParameterSQLDataSourceDto;
                        List<string> values = new List<string>();
                        // The placeholder is looked for in Command, the field that holds the SQL
                        // text.
                        if (HasSearchVariable(ds.Command, SearchVariableType.SQL))
                        {
                            ds.Command = ds.Command.Replace("<%SearchVariable%>", data.Replace("'", "''"));
                            // The command already filters by the search text, so the rows are used
                            // without a local match.
                            values = await _tasksService.ExecuteSQLDTS(ds);
                        }
                        else
                        {
                            // Without the placeholder every row is fetched and then narrowed by
                            // case-insensitive substring.
                            values = await _tasksService.ExecuteSQLDTS(ds);
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredSQLValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        // The stored strings follow the same key, separator, value shape as in
                        // every other branch.
                        List<string> storedSQLDisplayValues = filteredSQLValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedSQLDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredSQLValues,
                            statusCode = 200
                        });
                    }
                    else
                    {
                        // The dependent parameter is refreshed, then its first DataSource entry is
                        // converted into the SQL DTO.
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        WfParameterSQLDataSourceDto ds = JObjectDeserialization.DeserializeFromJObject<WfParameterSQLDataSourceDto>(((List<object>)currentParam.DataSource).First());
                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Command, SearchVariableType.SQL))
                        {
                            // The original command is saved so the placeholder is back in place
                            // after execution.
                            string oldCommand = ds.Command;
                            ds.Command = ds.Command.Replace("<%SearchVariable%>", data.Replace("'", "''"));
                            values = await _tasksService.ExecuteSQLDTS(ds);
                            // Restored after the await, so the executed text contained the search
                            // value.
                            ds.Command = oldCommand;
                        }
                        else
                        {
                            values = await _tasksService.ExecuteSQLDTS(ds);
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredSQLValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedSQLDisplayValues = filteredSQLValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedSQLDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredSQLValues,
                            statusCode = 200
                        });
                    }
                }
                else if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.WMI)
                {
                    // WMI branch: the placeholder lives in Query and is filled through
                    // EscapeWqlValue.
                    if (currentParam.DependsOn.Count == 0)
                    {
                        WfParameterWMIDataSourceDto ds = ((List<object>)currentParam.DataSource).First() as WfParameterWMIDataSourceDto;

                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Query, SearchVariableType.WMI))
                        {
                            // The search text is escaped for a WQL string, so a'b is inserted as
                            // a\'b.
                            ds.Query = ds.Query.Replace("<%SearchVariable%>", EscapeWqlValue(data));
                            values = await _tasksService.ExecuteWMIDTS(ds);
                        }
                        else
                        {
                            // Without the placeholder the full result is fetched and filtered
                            // locally.
                            values = await _tasksService.ExecuteWMIDTS(ds);
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredWMIValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedWMIDisplayValues = filteredWMIValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedWMIDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredWMIValues,
                            statusCode = 200
                        });
                    }
                    else
                    {
                        // The dependent parameter is refreshed, then its first DataSource entry is
                        // converted into the WMI DTO.
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        WfParameterWMIDataSourceDto ds = JObjectDeserialization.DeserializeFromJObject<WfParameterWMIDataSourceDto>(((List<object>)currentParam.DataSource).First());
                        List<string> values = new List<string>();
                        if (HasSearchVariable(ds.Query, SearchVariableType.WMI))
                        {
                            // The saved query is restored after execution, keeping the placeholder
                            // in ds.
                            string oldQuery = ds.Query;
                            ds.Query = ds.Query.Replace("<%SearchVariable%>", EscapeWqlValue(data));
                            values = await _tasksService.ExecuteWMIDTS(ds);
                            ds.Query = oldQuery;
                        }
                        else
                        {
                            values = await _tasksService.ExecuteWMIDTS(ds);
                            values = values.Where(x => x.ToLower().Contains(data.ToLower())).ToList();
                        }

                        List<KeyValuePair<string, string>> filteredWMIValues = values
                            .Where(x => !String.IsNullOrWhiteSpace(x))
                            .Distinct()
                            .OrderBy(itemValue => itemValue)
                            .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                            .Where(checkEmptyKeyValues).ToList();

                        List<string> storedWMIDisplayValues = filteredWMIValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                        currentParam.StoreDisplayValues(HttpContext,storedWMIDisplayValues);

                        return new JsonResult(new
                        {
                            result = filteredWMIValues,
                            statusCode = 200
                        });
                    }
                }
                else  if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.None)
                {
                    if (currentParam.DependsOn.Count == 0)
                    {
                        var resultExecution = await _tasksService.ExecuteJavaScript((((List<object>)currentParam.DataSource).First()));
                        if (resultExecution.Key == 0)
                        {
                            string jsSeparator = ParameterHelper.GetValueFromConfig(currentParam, "JSSeparator");
                            var values = resultExecution.Value.Split(jsSeparator);
                            var filtered = values
                                .Select(a => a.EscapeCharacters()).Where(x => x.ToLower().Contains(data.ToLower()));

                            List<KeyValuePair<string, string>> filteredJSValues = filtered
                                .Where(x => !String.IsNullOrWhiteSpace(x))
                                .Distinct()
                                .OrderBy(itemValue => itemValue)
                                .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                                .Where(checkEmptyKeyValues).ToList();

                            List<string> storedJSDisplayValues = filteredJSValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                            currentParam.StoreDisplayValues(HttpContext, storedJSDisplayValues);

                            return new JsonResult(new
                            {
                                result = filteredJSValues,
                                statusCode = 200
                            });
                        }

                        return new JsonResult(new
                        {
                            result = "Script failed to execute with error: <b>" + resultExecution.Value + "</b>",
                            statusCode = 512
                        });
                    }
                    else
                    {
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        var resultExecution = await _tasksService.ExecuteJavaScript(
                            JObjectDeserialization.DeserializeFromJObject<WfParameterJavaScriptDataSourceDto>(((List<object>)currentParam.DataSource).First()));
                        if (resultExecution.Key == 0)
                        {
                            string jsSeparator = ParameterHelper.GetValueFromConfig(currentParam, "JSSeparator");
                            var values = resultExecution.Value.Split(jsSeparator);
                            var filtered = values
                                .Select(a => a.EscapeCharacters()).Where(x => x.ToLower().Contains(data.ToLower()));

                            List<KeyValuePair<string, string>> filteredJSValues = filtered
                                .Where(x => !String.IsNullOrWhiteSpace(x))
                                .Distinct()
                                .OrderBy(itemValue => itemValue)
                                .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                                .Where(checkEmptyKeyValues).ToList();

                            List<string> storedJSDisplayValues = filteredJSValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                            currentParam.StoreDisplayValues(HttpContext, storedJSDisplayValues);

                            return new JsonResult(new
                            {
                                result = filteredJSValues,
                                statusCode = 200
                            });
                        }

                        return new JsonResult(new
                        {
                            result = "Script failed to execute with error: <b>" + resultExecution.Value + "</b>",
                            statusCode = 512
                        });
                    }
                }
                else if (currentParam != null && currentParam.DataSourceType == DataSourceTypeEnum.Python)
                {
                    // Python branch: the search text is never passed to the script, so narrowing
                    // is always local.
                    if (currentParam.DependsOn.Count == 0)
                    {
                        // A result whose Key is 0 is treated as success, with Value holding the
                        // output text. Any other Key leads to the error object further down.
                        var resultExecution = await _tasksService.ExecutePythonScript((((List<object>)currentParam.DataSource).First()));
                        if (resultExecution.Key == 0)
                        {
                            // PYSeparator is read from config as a string and used as the split
                            // delimiter.
                            string pySeparator = ParameterHelper.GetValueFromConfig(currentParam, "PYSeparator");
                            // Each piece passes through EscapeCharacters before the substring
                            // test, so matching sees the escaped text.
                            var values = resultExecution.Value.Split(pySeparator);
                            var filtered = values
                                .Select(a => a.EscapeCharacters()).Where(x => x.ToLower().Contains(data.ToLower()));

                            // The same drop-blank, dedupe, sort, convert and blank-pair pipeline
                            // as the other script sources.
                            List<KeyValuePair<string, string>> filteredPYValues = filtered
                                .Where(x => !String.IsNullOrWhiteSpace(x))
                                .Distinct()
                                .OrderBy(itemValue => itemValue)
                                .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                                .Where(checkEmptyKeyValues).ToList();

                            // Stored strings are rebuilt from the kept pairs with the display/sent
                            // separator, not the PYSeparator.
                            List<string> storedPYDisplayValues = filteredPYValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                            currentParam.StoreDisplayValues(HttpContext,storedPYDisplayValues);

                            return new JsonResult(new
                            {
                                result = filteredPYValues,
                                statusCode = 200
                            });
                        }

                        // On failure the output text is wrapped in <b> with statusCode 512 in the
                        // body. The JsonResult's own StatusCode is not set, and nothing is stored.
                        return new JsonResult(new
                        {
                            result = "Script failed to execute with error: <b>" + resultExecution.Value + "</b>",
                            statusCode = 512
                        });
                    }
                    else
                    {
                        // The dependent parameter is refreshed first, and the script and separator
                        // are read from the refreshed instance.
                        currentParam = currentParam.GetStoredValues(HttpContext);

                        // The first DataSource entry is converted into the Python DTO before
                        // execution.
                        var resultExecution = await _tasksService.ExecutePythonScript(
                            JObjectDeserialization.DeserializeFromJObject<WfParameterPythonDataSourceDto>(((List<object>)currentParam.DataSource).First()));
                        // Same success test as above: Key 0 gives values, anything else gives the
                        // 512 error object.
                        if (resultExecution.Key == 0)
                        {
                            string pySeparator = ParameterHelper.GetValueFromConfig(currentParam, "PYSeparator");
                            var values = resultExecution.Value.Split(pySeparator);
                            var filtered = values
                                .Select(a => a.EscapeCharacters()).Where(x => x.ToLower().Contains(data.ToLower()));

                            List<KeyValuePair<string, string>> filteredPYValues = filtered
                                .Where(x => !String.IsNullOrWhiteSpace(x))
                                .Distinct()
                                .OrderBy(itemValue => itemValue)
                                .Select(s => Parameters.GetDisplaySentValue(s, displaySentValueSeparator))
                                .Where(checkEmptyKeyValues).ToList();

                            List<string> storedPYDisplayValues = filteredPYValues.Select(a => a.Key + displaySentValueSeparator + a.Value).ToList();
                            currentParam.StoreDisplayValues(HttpContext,storedPYDisplayValues);

                            return new JsonResult(new
                            {
                                result = filteredPYValues,
                                statusCode = 200
                            });
                        }

                        return new JsonResult(new
                        {
                            result = "Script failed to execute with error: <b>" + resultExecution.Value + "</b>",
                            statusCode = 512
                        });
                    }
                }
            }

            // Reached when currentParam is null or its DataSourceType has no branch here, so the
            // client receives a JSON null.
            return new JsonResult(null);
        }


        /// <summary>
        /// Backslash is escaped first, so the backslashes added for quotes are not doubled again:
        /// a'b\ becomes a\'b\\. Both quote kinds are escaped, so the value fits inside either a
        /// single- or a double-quoted WQL string.
        /// </summary>
        private static string EscapeWqlValue(string value)
        {
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Every single quote is doubled, including the typographic variants U+2018, U+2019, U+201A
        /// and U+201B, so it's becomes it''s inside a single-quoted PowerShell string. All other
        /// characters pass through unchanged.
        /// </summary>
        private static string EscapePowershellValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                escaped.Append(c);
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201A' || c == '\u201B')
                    escaped.Append(c);
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Each ' becomes '\'' (close quote, escaped quote, reopen), so inside single quotes it's
        /// becomes it'\''s, which the shell reads back as it's.
        /// </summary>
        private static string EscapeShellValue(string value)
        {
            return value.Replace("'", "'\\''");
        }
    }
}
