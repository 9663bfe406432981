/*
 * Fills a workflow parameter's list of preselected values by running one external data-source
 * lookup. GetPreselectedValues first checks the HasPreselection flag. It then takes the first
 * source key found in a fixed order (PowerShell, SQL, LDAP, WMI, SSH, Python, JavaScript) and
 * replaces %name% placeholders in that source's settings with the submitted name/value pairs.
 * Finally it awaits the matching _tasksService call and returns its values as a list of strings.
 * The class also holds a static dictionary shared by every controller instance, and ClearMemory,
 * which forces a full garbage collection before clearing stored HttpContext values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;

namespace Web.Controllers
{
    public partial class TasksController : Controller
    {
        #region Private Methods

        /// <summary>
        /// Returns an empty list when preselection is off or when no known source key is present.
        /// Otherwise it returns whatever the chosen source yields. kvPairs must not be null,
        /// because every branch enumerates it.
        /// </summary>
        internal async Task<List<string>> GetPreselectedValues(WorkflowParameterDto parameter, NameValuePairVM[] kvPairs)
        {
            // Config names are matched exactly, but the value is lowercased first, so "True" and
            // "TRUE" both enable preselection. A null Value is skipped through ?. instead of
            // throwing.
            if (parameter.Config.Any(x => x.Name.Equals("HasPreselection") && x.Value?.ToLower() == "true"))
            {
                // Only the presence of PSUser selects this branch. PSPass, PSMachine and PSText
                // must also exist or First throws InvalidOperationException, and a null Value
                // among them throws at Replace.
                if (parameter.Config.Any(x => x.Name.Equals("PSUser")))
                {
                    //Lookup powershell script
                    var psUser = parameter.Config.Where(x => x.Name == "PSUser").First().Value;
                    var psPass = parameter.Config.Where(x => x.Name == "PSPass").First().Value;
                    var psMachine = parameter.Config.Where(x => x.Name == "PSMachine").First().Value;
                    var psScript = parameter.Config.Where(x => x.Name == "PSText").First().Value;

                    // Each pair replaces its %name% token in every setting, in array order. For
                    // example, the pair user=bob turns "Get-User %user%" into "Get-User bob". A
                    // value that itself contains a later pair's token is replaced again by that
                    // pair.
                    foreach (var kv in kvPairs)
                    {
                        if (kv.name == "virtualADpass")
                        {
                            psUser = psUser.Replace("%" + kv.name + "%", kv.value);
                            psPass = psPass.Replace("%" + kv.name + "%", kv.value);
                            psMachine = psMachine.Replace("%" + kv.name + "%", kv.value);
                            psScript = psScript.Replace("%" + kv.name + "%", kv.value);
                        }
                        else
                        {
                            psUser = psUser.Replace("%" + kv.name + "%", kv.value);
                            psPass = psPass.Replace("%" + kv.name + "%", kv.value);
                            psMachine = psMachine.Replace("%" + kv.name + "%", kv.value);
                            psScript = psScript.Replace("%" + kv.name + "%", kv.value);
                        }
                    }
                    // The filled-in settings go straight to the service, and its list is returned
                    // unchanged.
                    var dsPS = new WfParameterPowershellDto
                    {
                        Username = psUser,
                        Password = psPass,
                        Servername = psMachine,
                        Script = psScript
                    };

                    return await _tasksService.ExecutePSDTS(dsPS);
                }
                // Reached only when no PSUser key exists, so a config holding both PSUser and
                // DBCon always runs the PowerShell lookup. DBCommand must also be present.
                if (parameter.Config.Any(x => x.Name.Equals("DBCon")))
                {
                    var dbCon = parameter.Config.Where(x => x.Name == "DBCon").First().Value;
                    var dbText = parameter.Config.Where(x => x.Name == "DBCommand").First().Value;
                    foreach (var kv in kvPairs)
                    {
                        if (kv.name == "virtualADpass")
                        {
                            dbCon = dbCon.Replace("%" + kv.name + "%", kv.value);
                            dbText = dbText.Replace("%" + kv.name + "%", kv.value);
                        }
                        else
                        {
                            dbCon = dbCon.Replace("%" + kv.name + "%", kv.value);
                            dbText = dbText.Replace("%" + kv.name + "%", kv.value);
                        }
                    }
                    var dsDB = new WfParameterSQLDataSourceDto
                    {
                        Command = dbText,
                        ConnectionString = dbCon
                    };

                    return await _tasksService.ExecuteSQLDTS(dsDB);
                }
                // The LDAP path and filter go into the DTO as they are, while the PADAttribute
                // value is passed as ADObjectType. PADAttribute and PADFilter must exist alongside
                // PADLdap.
                if (parameter.Config.Any(x => x.Name.Equals("PADLdap")))
                {
                    var PADLdap = parameter.Config.Where(x => x.Name == "PADLdap").First().Value;
                    var PADAttribute = parameter.Config.Where(x => x.Name == "PADAttribute").First().Value;
                    var PADFilter = parameter.Config.Where(x => x.Name == "PADFilter").First().Value;
                    foreach (var kv in kvPairs)
                    {
                        if (kv.name == "virtualADpass")
                        {
                            PADLdap = PADLdap.Replace("%" + kv.name + "%", kv.value);
                            PADAttribute = PADAttribute.Replace("%" + kv.name + "%", kv.value);
                            PADFilter = PADFilter.Replace("%" + kv.name + "%", kv.value);
                        }
                        else
                        {
                            PADLdap = PADLdap.Replace("%" + kv.name + "%", kv.value);
                            PADAttribute = PADAttribute.Replace("%" + kv.name + "%", kv.value);
                            PADFilter = PADFilter.Replace("%" + kv.name + "%", kv.value);
                        }
                    }
                    var dsAD = new WfParameterADDatasourceDto
                    {
                        LDAP = PADLdap,
                        Filter = PADFilter,
                        ADObjectType = PADAttribute
                    };

                    return await _tasksService.ExecuteADDTS(dsAD);
                }
                // The four keys map to Query, Username, Password and Machine. All four must be
                // present, since each is read with First.
                if (parameter.Config.Any(x => x.Name.Equals("PWMIQ")))
                {
                    var PWMIQ = parameter.Config.Where(x => x.Name == "PWMIQ").First().Value;
                    var PWMIU = parameter.Config.Where(x => x.Name == "PWMIU").First().Value;
                    var PWMIP = parameter.Config.Where(x => x.Name == "PWMIP").First().Value;
                    var PWMIM = parameter.Config.Where(x => x.Name == "PWMIM").First().Value;

                    foreach (var kv in kvPairs)
                    {
                        if (kv.name == "virtualADpass")
                        {
                            PWMIQ = PWMIQ.Replace("%" + kv.name + "%", kv.value);
                            PWMIU = PWMIU.Replace("%" + kv.name + "%", kv.value);
                            PWMIP = PWMIP.Replace("%" + kv.name + "%", kv.value);
                            PWMIM = PWMIM.Replace("%" + kv.name + "%", kv.value);
                        }
                        else
                        {
                            PWMIQ = PWMIQ.Replace("%" + kv.name + "%", kv.value);
                            PWMIU = PWMIU.Replace("%" + kv.name + "%", kv.value);
                            PWMIP = PWMIP.Replace("%" + kv.name + "%", kv.value);
                            PWMIM = PWMIM.Replace("%" + kv.name + "%", kv.value);
                        }
                    }
                    var dsWMI = new WfParameterWMIDataSourceDto()
                    {
                        Query = PWMIQ,
                        Username = PWMIU,
                        Password = PWMIP,
                        Machine = PWMIM
                    };
                    return await _tasksService.ExecuteWMIDTS(dsWMI);
                }
                // The SSH branch needs all five keys, PSSHH, PSSHU, PSSHP, PSSHS and PSSHSC,
                // before any substitution runs.
                if (parameter.Config.Any(x => x.Name.Equals("PSSHH")))
                {
                    var PSSHH = parameter.Config.Where(x => x.Name == "PSSHH").First().Value;
                    var PSSHU = parameter.Config.Where(x => x.Name == "PSSHU").First().Value;
                    var PSSHP = parameter.Config.Where(x => x.Name == "PSSHP").First().Value;
                    var PSSHS = parameter.Config.Where(x => x.Name == "PSSHS").First().Value;
                    var PSSHSC = parameter.Config.Where(x => x.Name == "PSSHSC").First().Value;
                    foreach (var kv in kvPairs)
                    {
                        if (kv.name == "virtualADpass")
                        {
                            PSSHH = PSSHH.Replace("%" + kv.name + "%", kv.value);
                            PSSHU = PSSHU.Replace("%" + kv.name + "%", kv.value);
                            PSSHP = PSSHP.Replace("%" + kv.name + "%", kv.value);
                            PSSHS = PSSHS.Replace("%" + kv.name + "%", kv.value);
                            PSSHSC = PSSHSC.Replace("%" + kv.name + "%", kv.value);
                        }
                        else
                        {
                            PSSHH = PSSHH.Replace("%" + kv.name + "%", kv.value);
                            PSSHU = PSSHU.Replace("%" + kv.name + "%", kv.value);
                            PSSHP = PSSHP.Replace("%" + kv.name + "%", kv.value);
                            PSSHS = PSSHS.Replace("%" + kv.name + "%", kv.value);
                            PSSHSC = PSSHSC.Replace("%" + kv.name + "%", kv.value);
                        }
                    }

                    // The one PSSHH value is used for both Machine and Host.
                    var dsSSH = new WfParameterSSHDto
                    {
                        Script = PSSHS,
                        Username = PSSHU,
                        Password = PSSHP,
                        Machine = PSSHH,
                        Host = PSSHH,
                        Certificate = PSSHSC
                    };

                    // This service returns a single string rather than a list, so it is split
                    // below.
                    var stringValues = await _tasksService.ExecuteSSHDTSCertificate(dsSSH);

                    // TrimEnd removes every trailing semicolon before the split, so "a;b;c;" and
                    // "a;b;c;;" both give ["a","b","c"]. Interior gaps survive, so "a;;b" gives
                    // ["a","","b"], and an empty result gives a single empty string.
                    var splitString = stringValues.TrimEnd(';').Split(';');
                    var convertString = splitString.ToList();
                    return convertString;
                }
                if (parameter.Config.Any(x => x.Name.Equals("PSPython")))
                {
                    // First returns the config entry object itself, and the loop writes the
                    // substituted text back into its Value. The parameter's Config therefore keeps
                    // the replaced text after this call returns.
                    var psPythonScriptValue = parameter.Config.First(x => x.Name == "PSPython");

                    foreach (var kv in kvPairs)
                    {
                        psPythonScriptValue.Value =
                            psPythonScriptValue.Value.Replace("%" + kv.name + "%",
                                kv.value);
                    }
                    var pythonDto = new WfParameterPythonDataSourceDto();
                    var results = await _tasksService.ExecutePythonScript(pythonDto);
                    // Split the same way as the SSH result: trailing semicolons are trimmed, then
                    // the text is split on every remaining semicolon.
                    var splitString = results.Value.TrimEnd(';').Split(';');
                    var resultsExecution = splitString.ToList();

                    return resultsExecution;
                }
                if (parameter.Config.Any(x => x.Name.Equals("PSJavaScript")))
                {
                    // As in the Python branch, placeholders are replaced directly in the config
                    // entry, so the change stays on the parameter passed in.
                    var psJavaScriptValue = parameter.Config.First(x => x.Name == "PSJavaScript");

                    foreach (var kv in kvPairs)
                    {
                        psJavaScriptValue.Value =
                            psJavaScriptValue.Value.Replace("%" + kv.name + "%",
                                kv.value);
                    }
                    var jsSourceDto = new WfParameterJavaScriptDataSourceDto();
                    var results = await _tasksService.ExecuteJavaScript(jsSourceDto);
                    // The result's Value is turned into a list the same way, so "x;y;" becomes
                    // ["x","y"].
                    var splitString = results.Value.TrimEnd(';').Split(';');
                    var resultsExecution = splitString.ToList();

                    return resultsExecution;
                }
            }

            // Reached when HasPreselection is missing or not "true", or when it is set but none of
            // the seven source keys exists.
            return new List<string>();
        }

        #endregion Private Methods

        /// <summary>
        /// Being static, this one dictionary is shared by every request and controller instance for
        /// the life of the process. Entries stay until something removes them.
        /// </summary>
        public static Dictionary<string, List<string>> argumentSelectedUsers = new Dictionary<string, List<string>>();

        /// <summary>
        /// Runs the forced collection first and then clears the stored HttpContext values, so
        /// whatever those values free is not reclaimed by this collection.
        /// </summary>
        public void ClearMemory()
        {
            // Arguments request a generation-2 collection in default mode, blocking the calling
            // thread until it finishes and compacting the heap.
            GC.Collect(2, GCCollectionMode.Default, true, true);
            HttpContext.ClearStoredValues();
        }
    }
}
