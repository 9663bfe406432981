/*
 * Fills a workflow parameter's default value from one external data source described by its Config
 * name/value entries, but only when preselection is switched on. The single extension method picks
 * the first source kind whose key is present and copies the needed Config values into a
 * data-source DTO. It then awaits the matching ITasksService call and flattens the returned items
 * into one string, with Constants.DefaultSeparator between items and after the last one. The
 * parameter object is changed in place and also returned, so callers can use the result directly.
 */
using System;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using RALVIDOR.Helpers;
using System.Linq;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Web.Services.Extensions
{
    public static class PreselectionExtension
    {
        /// <summary>
        /// Returns the same instance it was given, and DefaultValue stays untouched when
        /// preselection is off or no source key matches. Branches are tried in a fixed order
        /// (PSUser, DBCon, PADLdap, PWMIQ, PSSHH, PSJavaScript, PSPython), so a Config holding keys
        /// for two sources runs only the earlier one.
        /// </summary>
        public static async Task<WorkflowParameterDto> ExecutePreselectionDataSources(this WorkflowParameterDto parameter, ITasksService taskService)
        {
            // HasPreselection must be "true" in any letter case, and a null Value counts as off.
            // The mere presence of an IgnorePreselection entry vetoes the run, whatever its value.
            if (parameter.Config.Any(x => x.Name.Equals("HasPreselection") && x.Value?.ToLower() == "true") && !parameter.Config.Any(x => x.Name.Equals("IgnorePreselection")))
            {
                if (parameter.Config.Any(x => x.Name.Equals("PSUser")))
                {
                    // Each value is read from the first Config entry with that exact,
                    // case-sensitive name, so later duplicates are ignored.
                    var psUser = parameter.Config.Where(x => x.Name == "PSUser").First().Value;
                    var psPass = parameter.Config.Where(x => x.Name == "PSPass").First().Value;
                    var psMachine = parameter.Config.Where(x => x.Name == "PSMachine").First().Value;
                    var psScript = parameter.Config.Where(x => x.Name == "PSText").First().Value;

                    var ds = new WfParameterPowershellDto();
                    ds.Username = psUser;
                    ds.Password = psPass;
                    ds.Servername = psMachine;
                    ds.Script = psScript;


                    var presRez = await taskService.ExecutePSDTS(ds);
                    // Items are joined and one more separator is appended, so two items "a" and
                    // "b" become a, separator, b, separator.
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, presRez) + Constants.DefaultSeparator;
                }
                else if (parameter.Config.Any(x => x.Name.Equals("DBCon")))
                {
                    var dbCon = parameter.Config.Where(x => x.Name == "DBCon").First().Value;
                    var dbText = parameter.Config.Where(x => x.Name == "DBCommand").First().Value;

                    var ds = new WfParameterSQLDataSourceDto();
                    ds.Command = dbText;
                    ds.ConnectionString = dbCon;

                    var presRez = await taskService.ExecuteSQLDTS(ds);
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, presRez) + Constants.DefaultSeparator;
                }
                else if (parameter.Config.Any(x => x.Name.Equals("PADLdap")))
                {
                    var PADLdap = parameter.Config.Where(x => x.Name == "PADLdap").First().Value;
                    var PADAttribute = parameter.Config.Where(x => x.Name == "PADAttribute").First().Value;
                    var PADFilter = parameter.Config.Where(x => x.Name == "PADFilter").First().Value;

                    var ds = new WfParameterADDatasourceDto();
                    ds.LDAP = PADLdap;
                    ds.Filter = PADFilter;
                    // The PADAttribute value is passed on as ADObjectType.
                    ds.ADObjectType = PADAttribute;

                    var presRez = await taskService.ExecuteADDTS(ds);
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, presRez) + Constants.DefaultSeparator;
                }
                else if (parameter.Config.Any(x => x.Name.Equals("PWMIQ")))
                {
                    var PWMIQ = parameter.Config.Where(x => x.Name == "PWMIQ").First().Value;
                    var PWMIU = parameter.Config.Where(x => x.Name == "PWMIU").First().Value;
                    var PWMIP = parameter.Config.Where(x => x.Name == "PWMIP").First().Value;
                    var PWMIM = parameter.Config.Where(x => x.Name == "PWMIM").First().Value;

                    var ds = new WfParameterWMIDataSourceDto();
                    ds.Query = PWMIQ;
                    ds.Username = PWMIU;
                    ds.Password = PWMIP;
                    ds.Machine = PWMIM;

                    var presRez = await taskService.ExecuteWMIDTS(ds);
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, presRez) + Constants.DefaultSeparator;
                }
                else if (parameter.Config.Any(x => x.Name.Equals("PSSHH")))
                {
                    var PSSHH = parameter.Config.Where(x => x.Name == "PSSHH").First().Value;
                    var PSSHU = parameter.Config.Where(x => x.Name == "PSSHU").First().Value;
                    var PSSHP = parameter.Config.Where(x => x.Name == "PSSHP").First().Value;
                    var PSSHS = parameter.Config.Where(x => x.Name == "PSSHS").First().Value;
                    var PSSHSC = parameter.Config.Where(x => x.Name == "PSSHSC").First().Value;

                    var ds = new WfParameterSSHDto();
                    ds.Script = PSSHS;
                    ds.Username = PSSHU;
                    ds.Password = PSSHP;
                    // The single PSSHH value is written to both Machine and Host.
                    ds.Machine = PSSHH;
                    ds.Host = PSSHH;
                    ds.Certificate = PSSHSC;


                    var presRez = await taskService.ExecuteSSHDTSCertificate(ds);

                    // Defaults to ';' unless an SSHSeparator entry exists, in which case only the
                    // first character of its value is used.
                    var sshSeparator = ';';
                    var sshSeparatorConfig = parameter.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                    if (sshSeparatorConfig != null)
                    {
                       sshSeparator = sshSeparatorConfig.Value[0];
                    }

                    // The SSH result is one delimited string. All trailing separators are trimmed
                    // first, so "a;b;" splits into ["a","b"] rather than ending with an empty
                    // item. No RemoveEmptyEntries is used here, so "a;;b" still keeps an empty
                    // middle item, unlike the script branches below.
                    var splitSSH = presRez.TrimEnd(sshSeparator).Split(sshSeparator);
                    presRez = string.Join(Constants.DefaultSeparator, splitSSH) + Constants.DefaultSeparator;
                    parameter.DefaultValue = presRez;
                }

                else if (parameter.Config.Any(x => x.Name.Equals("PSJavaScript")))
                {
                    var psJavaScriptValue = parameter.Config.First(x => x.Name == "PSJavaScript").Value;
                    var jsDataSource = new WfParameterJavaScriptDataSourceDto();
                    jsDataSource.Script = psJavaScriptValue;

                    // The JavaScript output uses its own JSSeparator setting, taking only the
                    // first character and defaulting to ';'.
                    char jsSeparatorPres = ';';
                    var jsSeparatorConfigPres = parameter.Config.FirstOrDefault(x => x.Name == "JSSeparator");
                    if (jsSeparatorConfigPres != null)
                    {
                        jsSeparatorPres = jsSeparatorConfigPres.Value[0];
                    }

                    var presRez = await taskService.ExecuteJavaScript(jsDataSource);
                    // Only the string half of the returned pair is used, and the int Key is
                    // ignored.
                    KeyValuePair<int, string> jsPair = presRez;
                    // Trailing separators are trimmed and empty pieces are dropped, so "x;;y;"
                    // becomes ["x","y"] before it is rejoined with the default separator.
                    var jsValues = jsPair.Value.TrimEnd(jsSeparatorPres).Split(new[] { jsSeparatorPres }, StringSplitOptions.RemoveEmptyEntries);
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, jsValues) + Constants.DefaultSeparator;

                }

                else if (parameter.Config.Any(x => x.Name.Equals("PSPython")))
                {
                    var psPythonScriptValue = parameter.Config.First(x => x.Name == "PSPython").Value;
                    var pyDataSource = new WfParameterPythonDataSourceDto();
                    pyDataSource.Script = psPythonScriptValue;

                    char pySeparatorPres = ';';
                    // The Python output reads its separator from PYSeparator the same way, first
                    // character only, with ';' as the default.
                    var pySeparatorConfigPres = parameter.Config.FirstOrDefault(x => x.Name == "PYSeparator");
                    if (pySeparatorConfigPres != null)
                    {
                        pySeparatorPres = pySeparatorConfigPres.Value[0];
                    }

                    var presRez = await taskService.ExecutePythonScript(pyDataSource);
                    KeyValuePair<int, string> pyPair = presRez;
                    var pyValues = pyPair.Value.TrimEnd(pySeparatorPres).Split(new[] { pySeparatorPres }, StringSplitOptions.RemoveEmptyEntries);
                    // This produces the same default-separated, separator-terminated shape as
                    // every other branch.
                    parameter.DefaultValue = string.Join(Constants.DefaultSeparator, pyValues) + Constants.DefaultSeparator;
                }
            }
            return parameter;
        }
    }
}
