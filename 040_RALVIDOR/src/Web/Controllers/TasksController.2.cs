/*
 * Keeps per-user selections for task forms in in-memory stores and serves related lookups to the
 * browser. Multi-value picks go into Globals.session_multivalue, keyed by the session username
 * joined directly with the field name. User selections go into argumentSelectedUsers, keyed by the
 * session userID, an underscore and the model name. SetSelectedUsers and DeleteSelectedUsers both
 * split their input on '╥' and edit the same list, so callers must pass matching modelName values
 * for adds and removals to line up. The remaining actions read the client IP or the session
 * workflow parameters and hand off to a service or to CreateGridParameter.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Helper;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Products;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Web.Models;
using Path = System.IO.Path;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        [HttpPost]
        public void SetMultiValues(string name, NameValuePairVM[] kvPairs)
        {
            // A null kvPairs only clears the entry. Otherwise the old entry is removed first so
            // each key holds one list; for example, username "ann" and name "dept" give the key
            // "anndept".
            if (kvPairs != null)
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == HttpContext.Session.GetString("Username")+name);
                // Each pair's value becomes Value and its name becomes DisplayValue, and every
                // entry gets the field name as Name.
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>(HttpContext.Session.GetString("Username") + name, kvPairs.Select(x => new ParameterLogVM { Name = name, Value = x.value, DisplayValue = x.name }).ToList()));
            }
            else
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == HttpContext.Session.GetString("Username") + name);
            }
        }

        public JsonResult SetSelectedUsers(string values, string modelName,bool? allowDuplicates,bool? clearValues)
        {
            try
            {
                // Empty or whitespace input returns an empty JSON string without touching stored
                // selections, so clearValues is not applied either.
                if (string.IsNullOrWhiteSpace(values)) return new JsonResult("");
                // Without a session userID, -1 is used, so all such callers share keys beginning
                // with "-1_".
                var userID = HttpContext.Session.GetInt32("userID") ?? -1;

                if (clearValues ?? false)
                {
                    // StartsWith matches every key with this prefix, so model "grid" also clears
                    // the "grid2" list. The lists are emptied, not removed from the dictionary.
                    var keys = argumentSelectedUsers.Keys.Where(x => x.StartsWith(userID + "_" + modelName));
                    foreach (var key in keys)
                    {
                        argumentSelectedUsers[key].Clear();
                    }
                }

                // With duplicates allowed, the split values are appended as they are, so "a╥a"
                // adds two entries.
                if (allowDuplicates ?? false)
                {
                    var userValues = values.Split('╥').ToList();
                    userValues = userValues.ToList();
                    if (argumentSelectedUsers.ContainsKey(userID + "_" + modelName))
                    {
                        argumentSelectedUsers[userID + "_" + modelName].AddRange(userValues);
                    }
                    else
                    {
                        argumentSelectedUsers.Add(userID + "_" + modelName, new List<string>());
                        argumentSelectedUsers[userID + "_" + modelName].AddRange(userValues);
                    }
                    return new JsonResult(new
                    {
                        data = argumentSelectedUsers.ContainsKey(userID + "_" + modelName) ?argumentSelectedUsers[userID + "_" + modelName] : new List<string>(),
                        code = 200
                    });
                }
                else
                {
                    var userValues = values.Split('╥').ToList();
                    // Only duplicates within this input are dropped, while values already stored
                    // can repeat. The response applies Distinct again: stored [a] plus "a╥b"
                    // stores [a,a,b] but returns [a,b].
                    userValues = userValues.Distinct().ToList();
                    if (argumentSelectedUsers.ContainsKey(userID + "_" + modelName))
                    {
                        argumentSelectedUsers[userID + "_" + modelName].AddRange(userValues);
                    }
                    else
                    {
                        argumentSelectedUsers.Add(userID + "_" + modelName, new List<string>());
                        argumentSelectedUsers[userID + "_" + modelName].AddRange(userValues);
                    }
                    return new JsonResult(new
                    {
                        data = argumentSelectedUsers.ContainsKey(userID + "_" + modelName) ? argumentSelectedUsers[userID + "_" + modelName].Distinct() : new List<string>(),
                        code = 200
                    });
                }

            }
            catch
            {
                // Any exception yields an empty JSON string rather than an error status.
                return new JsonResult("");
            }
        }

        public async Task<string> GetSystemInfoData(string id,string index)
        {
            try
            {
                // Uses the local IP when the connection has no remote address.
                var userIp =  this.HttpContext.Connection.RemoteIpAddress?.ToString()??Network.GetLocalIp();
                // A null index converts to 0, while non-numeric text throws and ends in the catch
                // below.
                var userSystemInfo =await this._tasksService.GetUserSystemInfo(userIp,HttpContext.Session.GetString("domain"), Convert.ToInt32(index));
                return userSystemInfo;
            }
            catch
            {
                // Any failure, including from the service call, returns an empty string.
                return "";
            }
        }
        public JsonResult DeleteSelectedUsers(string values, string modelName, bool? allowDuplicates)
        {
            var userID = HttpContext.Session.GetInt32("userID") ?? -1;
            var userValues = values.Split('╥').ToList();
            userValues = userValues.Distinct().ToList();
            // With duplicates allowed, each distinct value removes only its first stored
            // occurrence, so stored [a,a] minus "a" leaves [a].
            if (allowDuplicates ?? false)
            {
                if (argumentSelectedUsers.ContainsKey(userID + "_" + modelName))
                {
                    userValues.ForEach( x=>{
                      var foundItem= argumentSelectedUsers[userID + "_" + modelName].FirstOrDefault(s => s==x);
                        if (foundItem!=null) { argumentSelectedUsers[userID + "_" + modelName].Remove(foundItem); }
                    });
                }
            }
            else
            {
                // Otherwise RemoveAll deletes every stored occurrence of each value.
                userValues = userValues.Distinct().ToList();
                if (argumentSelectedUsers.ContainsKey(userID + "_" + modelName))
                {
                    foreach (var vl in userValues)
                    {
                        argumentSelectedUsers[userID + "_" + modelName].RemoveAll(a => a == vl);
                    }
                }
              
            }
            // The response echoes the distinct requested values, not the list that remains stored.
            var jsonResult = new JsonResult(new
            {
                data = userValues.ToList(),
                code = 200
            });
            return jsonResult;
        }
        public async Task<JsonResult> GetGridData(string id,bool emptyRow=false) {

            var parameters = HttpContext.Session.GetSessionWorkflowParameters();
            // Missing session parameters return null, while an unknown id returns an empty JSON
            // string.
            if (parameters == null) return null;
            // Matches on the string form of each parameter's Id, so the comparison is exact and
            // case-sensitive.
            var currentParam = parameters.FirstOrDefault(x => x.Id.ToString().Equals(id));
            if (currentParam == null) return new JsonResult("");
            return await CreateGridParameter(currentParam, emptyRow);
        }

    }
}
