/*
 * Handles the preselection side of workflow parameters. SavePreselection replaces a parameter's
 * stored preselection settings: it deletes every known preselection config row, commits that, then
 * adds one HasPreselection marker plus the rows for the chosen source type and sets the
 * parameter's default value. The other methods run or look up data for preselections. JavaScript
 * runs in-process with Jint; Python, WMI and old XML conversion go to the compatibility service; a
 * wizard's dependency-on-empty flag is read from the database. All database work goes through the
 * shared _flowsterContext, and failures other than script errors are logged through
 * _loggingService and rethrown.
 */
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using Jint;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using NCalc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        #region Preselection

        /// <summary>
        /// Call to save preselection of a workflow
        /// </summary>
        /// <param name="preselection">Preselection view model as body param</param>
        /// <returns></returns>
        public async Task<bool> SavePreselection(PreselectionVM preselection)
        {
            // Any exception from the steps below is logged with this method's name and then
            // rethrown to the caller.
            try
            {
                // Deletes the parameter's config rows whose name is any preselection key, whatever
                // the new type is. Switching from Database to SSH therefore leaves no stale DBCon
                // or DBCommand rows. Rows with other names for the same parameter are not touched.
                this._flowsterContext.WfParameterConfig.RemoveRange(
                    this._flowsterContext.WfParameterConfig?.Where(a =>
                        a.IdWfParameter == preselection.Id && (a.Name == "HasPreselection" || a.Name == "PSUser" ||
                                                               a.Name == "PSPass" || a.Name == "PSMachine" ||
                                                               a.Name == "PSText" || a.Name == "DBCon" ||
                                                               a.Name == "DBCommand" || a.Name == "PADLdap" ||
                                                               a.Name == "PADAttribute" || a.Name == "PADFilter" ||
                                                               a.Name == "PWMIQ" || a.Name == "PWMIU" ||
                                                               a.Name == "PWMIP" || a.Name == "PWMIM" ||
                                                               a.Name == "PSSHH" || a.Name == "PSSHU" ||
                                                               a.Name == "PSSHP" || a.Name == "PSSHS" ||
                                                               a.Name == "PSSHSC" || a.Name == "PSSHInteractivity" ||
                                                               a.Name == "PSJavaScript" || a.Name == "PSPython")));
                // The removal is committed in its own save, before any new rows exist. If a later
                // step throws, the parameter is left with no preselection rows.
                await this._flowsterContext.SaveChangesAsync();

                // Loads the parameter whose config collection receives the new rows.
                WfParameter wfParameter =
                    await this._flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Id == preselection.Id);
                // Gives the parameter an empty collection when it has none, so the Add calls below
                // have a list to append to.
                if (wfParameter.WfParameterConfig == null)
                    wfParameter.WfParameterConfig = new List<WfParameterConfig>();

                // Every type except None gets a HasPreselection row with the value "true", ahead
                // of its type-specific rows.
                if (preselection.Type != PreselectionType.None)
                {
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "HasPreselection",
                        Value = "true"
                    });
                }
                else
                {
                    // For None the default value is cleared and the method returns early. The
                    // result is true only if this second save changes a row. Because the deletions
                    // were already saved, a parameter whose default was already empty yields 0
                    // changes and returns false.
                    wfParameter.DefaultValue = string.Empty;
                    return await this._flowsterContext.SaveChangesAsync() > 0;
                }

                // Static is the only type that copies DefaultValue from the view model. It adds no
                // config rows beyond HasPreselection.
                if (preselection.Type == PreselectionType.Static)
                {
                    wfParameter.DefaultValue = preselection.DefaultValue;
                }
                else if (preselection.Type == PreselectionType.ActiveDirectory)
                {
                    // Active Directory stores three rows: LDAP path, attribute and filter.
                    // Together with the marker, the parameter ends up with four preselection rows.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PADLdap",
                        Value = preselection.ADLdap
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PADAttribute",
                        Value = preselection.ADAttribute
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PADFilter",
                        Value = preselection.ADFilter
                    });
                    // Each non-static branch clears DefaultValue, so only a Static preselection
                    // keeps one.
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.Database)
                {
                    // Database stores the connection under DBCon and the command under DBCommand.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "DBCon",
                        Value = preselection.DBConnection
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "DBCommand",
                        Value = preselection.DBCommand
                    });
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.Powershell)
                {
                    // PowerShell stores four rows: PSUser, PSPass, PSMachine and PSText. They take
                    // the username, password, target machine and script text from the view model.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSUser",
                        Value = preselection.PSUsername
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSPass",
                        Value = preselection.PSPassword
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSMachine",
                        Value = preselection.PSMachine
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSText",
                        Value = preselection.PSText
                    });
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.WMI)
                {
                    // WMI maps the view model fields to short keys. WMIScript goes to PWMIQ,
                    // WMIUser to PWMIU, WMIPassword to PWMIP and WMIMachine to PWMIM.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PWMIQ",
                        Value = preselection.WMIScript
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PWMIU",
                        Value = preselection.WMIUser
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PWMIP",
                        Value = preselection.WMIPassword
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PWMIM",
                        Value = preselection.WMIMachine
                    });
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.SSH)
                {
                    // SSH stores six rows. PSSHH is the machine, PSSHU the user, PSSHP the
                    // password and PSSHS the script; PSSHSC and PSSHInteractivity follow below.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHH",
                        Value = preselection.SSHMachine
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHU",
                        Value = preselection.SSHUsername
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHP",
                        Value = preselection.SSHPassword
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHS",
                        Value = preselection.SSHScript
                    });
                    // The certificate is stored under PSSHSC, next to the password, as its own
                    // row.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHSC",
                        Value = preselection.SSHCertificate
                    });
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSSHInteractivity",
                        Value = preselection.SSHInteractivity
                    });
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.JavaScript)
                {
                    // JavaScript stores the whole script in a single PSJavaScript row.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSJavaScript",
                        Value = preselection.JSScript
                    });
                    wfParameter.DefaultValue = string.Empty;
                }
                else if (preselection.Type == PreselectionType.Python)
                {
                    // Python stores its script in a single PSPython row.
                    wfParameter.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = preselection.Id,
                        Name = "PSPython",
                        Value = preselection.PyScript
                    });
                    wfParameter.DefaultValue = string.Empty;
                }

                // Reached by every type except None. A type matched by no branch keeps only the
                // HasPreselection row and its old default value. Since at least the marker row is
                // inserted, this save normally reports a change and returns true.
                return await this._flowsterContext.SaveChangesAsync() > 0;
            }
            catch (Exception ex)
            {
                // The log entry is tagged with the service and method name so it can be traced to
                // this call.
                await this._loggingService.LogException("ParametersManagement.SavePreselection()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Call to deserialize old type parameter XML to new type
        /// </summary>
        /// <param name="oldTypeVM">Old parameter XML and expected type to deserialize</param>
        /// <returns>Result dictionary of deserialization</returns>
        public async Task<Dictionary<string, object>> DeserializeOldParameters(DeserializeOldTypeVM oldTypeVM)
        {
            try
            {
                // Passes the old XML and the target type straight to the compatibility service and
                // returns its dictionary unchanged.
                return await this._parametersCompatibilityService.DeserializeOldParameters(oldTypeVM.XML, oldTypeVM.ToType);
            }
            catch (Exception ex)
            {
                await this._loggingService.LogException("ParametersManagement.DeserializeOldParameters()", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Call to evalute javascript preselection
        /// </summary>
        /// <param name="javascriptDataSource">JavaScript code to execute</param>
        public async Task<KeyValuePair<int, string>> ExecuteJavaScript(WfParameterJavaScriptDataSourceDto javascriptDataSource)
        {
            try
            {
                // Jint executes synchronously, so the run is moved onto a thread-pool task to keep
                // the caller awaitable.
                string response = await Task.Run(() =>
                {
                    // A new engine is created per call, so no variables or functions carry over
                    // from one script to the next.
                    Engine engine = new Engine();
                    string tempscript = javascriptDataSource.Script;

                    // The completion value is the value of the last evaluated statement. For
                    // example, the script "var a = 2; a * 3" completes with 6, which becomes the
                    // string "6".
                    var completionValue = engine.Execute(tempscript).GetCompletionValue();

                    // A missing completion value becomes an empty string, not null.
                    return completionValue?.ToString() ?? "";
                });

                // Status code 0 marks success, and the string is the script's result.
                return new KeyValuePair<int, string>(0, response);
            }
            catch (Exception ex)
            {
                // Errors are not logged or rethrown here. The caller receives status -1 with the
                // exception message instead of a result.
                return new KeyValuePair<int, string>(-1, ex.Message);
            }
        }

        /// <summary>
        /// Call to evalute python preselection
        /// </summary>
        /// <param name="pythonDataSource">Path of python script to execute</param>
        public async Task<KeyValuePair<int, string>> ExecutePythonScript(WfParameterPythonDataSourceDto pythonDataSource)
        {
            // Delegates directly; any exception from the compatibility service reaches the caller,
            // since nothing is caught here.
            return await this._parametersCompatibilityService.ExecutePythonScript(pythonDataSource);
        }

        /// <summary>
        /// Execute WMI query from SuperGrid
        /// </summary>
        /// <param name="datasourceGrid">WMI datasource from SuperGrid</param>
        public async Task<List<string>> EvaluateWMIQueryGridToList(GridDatasourceVM datasourceGrid)
        {
            // Delegates the grid's WMI datasource to the compatibility service and returns its
            // list of strings unchanged.
            return await this._parametersCompatibilityService.EvaluateWMIQueryGridToList(datasourceGrid);
        }

        /// <summary>
        /// Returns dependency trigger setting on empty
        /// </summary>
        /// <param name="id">Id from wizard timestamp</param>
        public async Task<bool> GetDependencyTriggerOnEmpty(int id)
        {
            try
            {
                // The id refers to a WfTimestamp row, which represents the wizard.
                var wizard = await this._flowsterContext.WfTimestamp.FirstOrDefaultAsync(r => r.Id == id);
                // Returns false when no row matches or when the flag is null, and true only when
                // it is explicitly set.
                return wizard != null && wizard.TriggerDependencyOnEmpty.GetValueOrDefault();
            }
            catch (Exception ex)
            {
                // The log entry uses the "Administration." prefix rather than
                // "ParametersManagement.", so search for that name when tracing failures of this
                // method.
                await this._loggingService.LogException("Administration.GetDependencyTriggerOnEmpty()", ex);
                throw ex;
            }
        }

        #endregion
    }
}
