/*
 * Controller actions answer AJAX calls from task pages, mostly by reading state that earlier
 * requests stored in the session, such as workflow parameters, local variables, the user's
 * identity and the cached category list. Each action passes that state or the request values to
 * _tasksService and returns JSON or plain strings. EvaluateHidden and CheckVarDependencies both
 * rely on the session's workflow parameter list, matching parameters by Id and Name. Several
 * actions catch every exception and return an empty, false or null result instead of failing the
 * request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        [HttpPost]
        public async Task<ActionResult> EvaluateHidden()
        {
            var form = HttpContext.Request.Form;
            var wfID = -1;
            if (ViewData["timestampID"] != null)
            {
                wfID = Convert.ToInt32(ViewData["timestampID"]);
            }
            else
            {
                wfID = HttpContext.Session.GetInt32("timestampID") ?? -1;
            }

            var paramList = new Dictionary<int, string>();
            // Each posted entry contributes two keys, [id] and [value], so halving the key count
            // gives the entry count; for example, six valueCol keys give three entries. Indexes
            // are assumed to run from 0 without gaps.
            int paramCount = form.Keys.Count(x => x.StartsWith("valueCol[")) / 2;
            for (int i = 0; i < paramCount; i++)
            {
                int valueColID = 0;
                if (int.TryParse(form["valueCol[" + i + "][0][id]"].FirstOrDefault(), out valueColID))
                {
                    // If an id is posted twice, the first value is kept, and later ones are
                    // ignored.
                    if(!paramList.ContainsKey(valueColID))
                    {
                        paramList.Add(valueColID, form["valueCol[" + i + "][0][value]"].FirstOrDefault());
                    }                    
                }
            }

            List<WorkflowParameterDto> wfParameters = new List<WorkflowParameterDto>();
            wfParameters = HttpContext.Session.GetSessionWorkflowParameters();
            var paramsToShow = new List<string>();
            var paramsToHide = new List<string>();

            // Only parameters that carry a non-blank VisibilityExpression can be toggled; all
            // others are left out of both result lists.
            var searchParams = wfParameters.Where(x => x.Config.Any(y => y.Name == "VisibilityExpression" && !string.IsNullOrWhiteSpace(y.Value)));
            foreach (var paramItem in searchParams)
            {
                // A parameter already hidden by any of these three flags, compared
                // case-insensitively as "true", is never re-evaluated, so the client does not show
                // it again.
                if (paramItem.Config.Any(x => x.Name.Equals("IsHidden") && x.Value?.ToLower() == "true"))
                    continue;
                else
                if (paramItem.Config.Any(x => x.Name.Equals("RenderingHidden") && x.Value?.ToLower() == "true"))
                    continue;
                else
                if (paramItem.Config.Any(x => x.Name.Equals("Hidden") && x.Value?.ToLower() == "true"))
                    continue;

                // FirstOrDefault takes the first VisibilityExpression entry, which need not be the
                // non-blank one the filter matched, so the null and empty checks below still
                // matter.
                var expression = paramItem.Config.Where(x => x.Name.Equals("VisibilityExpression")).FirstOrDefault();


                if (expression == null)
                    continue;

                var exprValue = expression.Value;

                if (exprValue == "")
                    continue;

                // If the expression names any parameter that was not posted, evaluating it would
                // leave a raw %Name% token behind, so the parameter is skipped and keeps its
                // current visibility.
                var missingParams = wfParameters.Where(x => !paramList.ContainsKey(x.Id));
                if(missingParams.Any(x => exprValue.Contains("%" + x.Name + "%")))
                {
                    continue;
                }
                
                // Each %Name% placeholder is replaced, at every occurrence, by the posted value
                // for that parameter's Id; for example, "%Env% == 'prod'" with Env posted as test
                // becomes "test == 'prod'".
                foreach (var param in wfParameters)
                {
                    if (exprValue.Contains("%" + param.Name + "%"))
                    {
                        if (paramList.ContainsKey(param.Id))
                        {
                            exprValue = exprValue.Replace("%" + param.Name + "%", paramList[param.Id]);
                        }
                        else continue;
                    }
                }

                try
                {
                    // A null result becomes an empty string, so the comparisons below do not
                    // throw; any result other than true or false, in any case, adds the parameter
                    // to neither list.
                    var evalOutput = await _tasksService.EvaluateExpression(exprValue) ?? "";

                    if (evalOutput.ToLower().Equals("true"))
                    {
                        paramsToShow.Add("paramList_" + paramItem.Id);
                    }

                    if (evalOutput.ToLower().Equals("false"))
                    {
                        paramsToHide.Add("paramList_" + paramItem.Id);
                    }

                }catch (Exception) { continue; }
            }

            // Both lists are sent as comma-separated element ids, for example slist
            // "paramList_4,paramList_9" and hlist "".
            return Json(new { slist = string.Join(",", paramsToShow), hlist = string.Join(",", paramsToHide) });
        }

        public async Task<ActionResult> CheckVarDependencies(string varname, string varvalue,int wfid)
        {
            var paramsIds = new List<string>();
            var paramsValues = new List<string>();
            var wfParameters = HttpContext.Session.GetSessionWorkflowParameters();
            var variables = HttpContext.Session.GetObjectFromJson<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters.JavascriptVariableDto>>("LocalVariables");
            // The variable is matched by name without regard to case; First throws if no session
            // variable has that name.
            var currentVar = variables.Where(x => x.Name.ToLower().Equals(varname.ToLower())).First();

            // Each parameter whose InputVariable points at this variable gets a new value by
            // running its InputScript with the variable's name and value.
            foreach (var param in wfParameters)
            {
                if (param.InputVariable.Equals(currentVar.Id))
                {
                    var paramScript = param.InputScript;
                    var scriptRes = await _tasksService.RunJSVarScript(paramScript, varname, varvalue);
                    // Ids and script results are added together, so position n of pid and position
                    // n of pval refer to the same parameter.
                    paramsIds.Add(param.Id.ToString());
                    paramsValues.Add(scriptRes);
                }
            }

            var values = "";

            // Values are joined with "þ" rather than a comma, and control characters such as line
            // breaks are then stripped from the joined string.
            values = string.Join("þ", paramsValues);
            values = new string(values.Where(c => !char.IsControl(c)).ToArray());

            return Json(new { pid = string.Join(",", paramsIds), pval = values});
        }

        public ActionResult ResetADPicker(int paramID)
        {
            var wfParameters = HttpContext.Session.GetSessionWorkflowParameters();
            // The parameter is looked up by Id in the session list, and GetStoredValues refreshes
            // it from HttpContext before the ADPReset partial renders it.
            var parameter = wfParameters.Where(x => x.Id == paramID).FirstOrDefault();
            parameter = parameter.GetStoredValues(HttpContext);
            return PartialView("ADPReset", parameter);
        }

        public async Task<string> GetCatChildren(int catID)
        {            
            var result = new List<int>();
            var whatToShow = new List<int>();

            // Only the first level of children is fetched here; deeper descendants are used only
            // by the fallback below.
            result.AddRange(await _tasksService.GetCatChildrenIdFirstLevel(catID));


            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var username = HttpContext.Session.GetString("shortUsername");
            var isAdmin = HttpContext.Session.GetObjectFromJson<bool>("isAdmin");
            var domain = HttpContext.Session.GetString("domain");
            var groupsByUser = HttpContext.Session.GetObjectFromJson<List<string>>("groupsByUser");

            // The user's category list is cached in the session; on a miss it is loaded once,
            // snippet categories are dropped and the rest are sorted by OrderIndex before storing.
            var all_categories = HttpContext.Session.GetObjectFromJson<List<WorkflowCategoryDto>>("categoriesForUser");
            if (all_categories == null)
            {
                all_categories = (await _tasksService.GetCategoriesForUser(userID, username, domain, isAdmin, groupsByUser)).Where(x => !x.IsSnippetCategory).OrderBy(x => x.OrderIndex).ToList();
                HttpContext.Session.SetObjectAsJson("categoriesForUser", all_categories);
            }                
            var all_cat_ids = all_categories.Select(x => x.IdCategory).ToList();

            foreach(var x in all_categories)
            {
                Console.WriteLine(DateTime.Now + " DEBUG - GetCatChildren: children: " + x.Name);
            }

            // Iterating the user's category ids keeps their OrderIndex order and limits the answer
            // to categories the user may see.
            whatToShow.AddRange(all_cat_ids.Where(x => result.Contains(x)));

            foreach(var x in whatToShow)
            {
                Console.WriteLine(DateTime.Now + " DEBUG - GetCatChildren: whatToShow: " + x);
            }


            // When none of the direct children is visible to the user, the visible categories are
            // matched against the GetCatChildrenId result for catID instead.
            if (whatToShow.Count == 0)
            {
                var allSubChildreCats = await _tasksService.GetCatChildrenId(catID);

                foreach (var x in allSubChildreCats)
                {
                    Console.WriteLine(DateTime.Now + " DEBUG - GetCatChildren: allSubChildreCats: " + x);
                }

                foreach (var id in all_cat_ids)
                {
                    Console.WriteLine(DateTime.Now + " DEBUG - GetCatChildren: check if cat id: " + id.ToString() + " in allsubChildrencats.");
                    if (allSubChildreCats.Contains(id))
                    {
                        whatToShow.Add(id);
                        Console.WriteLine(DateTime.Now + " DEBUG - GetCatChildren: at catid: " + id.ToString() + " to whatToShow.");
                    }
                }
            }

            // Ids are returned as a comma-separated string; if nothing matched, the string is
            // empty.
            return string.Join(",", whatToShow);
        }

        public async Task<ActionResult> getRuntimeAgentsForGroup(int groupid)
        {
            List<string> lst = new List<string>();

            Dictionary<string, int> bindings = await _tasksService.GetAgentsForGroup(groupid);
            foreach (KeyValuePair<string, int> binding in bindings)
            {
                // Each binding is flattened to "key~value", for example "agentA~7", so the client
                // must split on the tilde.
                lst.Add(binding.Key + "~" + binding.Value);
            }

            return Json(lst);
        }

        public async Task<ActionResult> SeachAddUser(string keywords, string domain)
        {
            List<string> data = new List<string>();
            // The first argument, 5, is passed to GetRoomsFromAD unchanged; results are wrapped as
            // { result: [...] }.
            data = await _tasksService.GetRoomsFromAD(5, keywords, domain);

            return Json(new { result = data });
        }

        public async Task<ActionResult> SeachAddUserValidation(string keywords, string domain)
        {
            List<string> data = new List<string>();

            List<string> retVal = await _tasksService.GetRoomsFromAD(5, keywords, domain);

            // The list is returned only when one entry equals the keywords without regard to case;
            // otherwise result is empty, which confirms an exact match.
            if (retVal.Any(x => x.ToLower().Equals(keywords.ToLower())))
                data = retVal;

            return Json(new { result = data });
        }

        public async Task<JsonResult> GetHosts(string datacenter, string childrenPath, string modelid)
        {
            JsonResult retVal = null;

            try
            {
                var username = HttpContext.Session.GetString("Username");
                // Connection settings are found in the Globals dictionaries by the key username +
                // modelid, compared in upper case; if no key matches, FirstOrDefault yields null.
                var url = Globals.VMwareHP_sUrl.Where(x => x.Key.ToUpper() == (username + modelid).ToUpper()).Select(x => x.Value).FirstOrDefault();
                var user = Globals.VMwareHP_User.Where(x => x.Key.ToUpper() == (username + modelid).ToUpper()).Select(x => x.Value).FirstOrDefault();
                var pass = Globals.VMwareHP_Pass.Where(x => x.Key.ToUpper() == (username + modelid).ToUpper()).Select(x => x.Value).FirstOrDefault();

                // A blank datacenter falls back to the one configured for the same username +
                // modelid key.
                if (string.IsNullOrWhiteSpace(datacenter))
                    datacenter = Globals.VMwareHP_Datacenter.Where(x => x.Key.ToUpper() == (username + modelid).ToUpper()).Select(x => x.Value).FirstOrDefault();

                var aaData = await _tasksService.GetVMwareItemsTree(url, user, pass, datacenter, childrenPath);

                retVal = Json(aaData);

            }
            catch (Exception)
            {
            }

            // Any exception above leaves retVal null, so the action returns no JSON result instead
            // of an error.
            return retVal;
        }

        public ActionResult LoadScheduledModal()
        {
            return PartialView("ModalScheduled");
        }

        public async Task<bool> CheckActiveChange(int id)
        {
            try
            {
                // Service failures are reported as false, the same answer as an inactive change.
                return await _tasksService.CheckActiveChange(id);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<ContentResult> InboxRepetitivePendingCount()
        {
            int count = 0;
            try
            {
                // A missing session userID is sent to the service as -1; the final argument, true,
                // is passed through unchanged.
                int usedID = HttpContext.Session.GetInt32("userID") ?? -1;
                bool isSuperAdmin = HttpContext.Session.GetObjectFromJson<bool>("isSuperAdmin");
                count = await _tasksService.GetPendingNotifications(usedID, isSuperAdmin, true);

            }
            catch (Exception)
            {
            }

            // A zero count, including one left by a caught exception, is returned as empty text
            // instead of "0".
            string countString = count == 0 ? string.Empty : count.ToString();

            return new ContentResult{ Content=countString, ContentType="text/plain"};

 
        }

    }
}
