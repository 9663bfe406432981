/*
 * Reads and writes the per-parameter configuration rows (WfParameterConfig, matched by
 * IdWfParameter and Name) of workflow parameters through the shared _flowsterContext.
 * SaveEvaluateVisibilityExpression replaces the validation and visibility rows of one parameter.
 * It deletes the old rows and commits, then attaches a new row for each non-blank field of the
 * view model and commits again. GetPreselection reads a parameter's rows by name and folds them
 * into a PreselectionVM, whose Type names the source family those values belong to. Both methods
 * log any exception with a method label and then rethrow it.
 */
using RALVIDOR.Flowster.AssetsManagementService.Interfaces;
using RALVIDOR.Flowster.CompatibilityManagementService.Interfaces;
using RALVIDOR.Flowster.DAL.DtoLibrary.Contexts;
using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.LoggingService.Interfaces;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using Jint;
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
    /// <summary>
    /// Contains all methods needed for workflow parameters management
    /// </summary>
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Save a parameters evaluate visibility expression
        /// </summary>
        /// <param name="visibility">Parameter visibility configuration to save</param>
        /// <returns>True if save successfully, false if not</returns>
        /// <remarks>
        /// Takes in a parameters visibility configuration, and saves those changes to the database. 
        /// If the evaluate visibility changes were populate, the parameter visibility configuration
        /// will remova all related expression configurations, and adds new one's.
        /// </remarks>
        public async Task<bool> SaveEvaluateVisibilityExpression(VisibilityExpressionVM visibility)
        {
            try
            {
                // Only these four names are replaced; any other config rows of the parameter are
                // left untouched. The query is deferred and runs when RemoveRange enumerates it.
                var currentExpConfiguration = _flowsterContext
                   .WfParameterConfig?.Where(
                       a => a.IdWfParameter == visibility.Id &&
                       (
                        a.Name == "Regex" ||
                        a.Name == "Regex Textbox Value" ||
                        a.Name == "VisibilityExpression" ||
                        a.Name == "CustomRegexMessage"
                       ));

                // Removing every existing row first means a field left blank in the view model
                // ends up with no row at all, rather than keeping its old value.
                _flowsterContext.WfParameterConfig.RemoveRange(currentExpConfiguration);

                // The deletions are committed on their own, before the new rows are attached. If
                // the later save fails, the old rows are already gone.
                await _flowsterContext.SaveChangesAsync();

                // The parameter is loaded without its config collection, so the navigation may be
                // null. That is why it is replaced with an empty list before new rows are added.
                var eo = await _flowsterContext
                .WfParameter
                .FirstOrDefaultAsync(a =>
                    a.Id == visibility.Id);

                // Null check variables
                if (eo.WfParameterConfig == null)
                    eo.WfParameterConfig = new List<WfParameterConfig>();

                // Each field is checked with IsNullOrWhiteSpace, so empty or space-only input adds
                // no row. Only the filled fields become new rows.
                if (!string.IsNullOrWhiteSpace(visibility.RegularExpression))
                {
                    eo.WfParameterConfig.Add(item: new WfParameterConfig
                    {
                        IdWfParameter = visibility.Id,
                        Name = "Regex",
                        Value = visibility.RegularExpression
                    });
                }

                // The test value is stored under the name "Regex Textbox Value", one of the four
                // names cleared at the start.
                if (!string.IsNullOrWhiteSpace(visibility.TestValue))
                {
                    eo.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = visibility.Id,
                        Name = "Regex Textbox Value",
                        Value = visibility.TestValue,
                    });
                }

                if (!string.IsNullOrWhiteSpace(visibility.VisibilityExpression))
                {
                    eo.WfParameterConfig.Add(new WfParameterConfig
                    {
                        IdWfParameter = visibility.Id,
                        Name = "VisibilityExpression",
                        Value = visibility.VisibilityExpression
                    });
                }

                // Only the custom regex message can carry translations. They are attached to its
                // row only when the list is non-null and non-empty.
                if (!string.IsNullOrWhiteSpace(visibility.CustomRegexMessage))
                {
                    var expressionConfig = new WfParameterConfig
                    {
                        IdWfParameter = visibility.Id,
                        Name = "CustomRegexMessage",
                        Value = visibility.CustomRegexMessage
                    };

                    // Save translations
                    if (visibility.WfParameterConfigTranslations != null &&
                        visibility.WfParameterConfigTranslations.Count() > 0)
                    {
                        // The incoming translation collection is assigned as-is to the new row, so
                        // it is saved together with that row in the second commit.
                        expressionConfig.WfParameterConfigTranslations =
                            visibility.WfParameterConfigTranslations;
                    }
                    eo.WfParameterConfig.Add(expressionConfig);
                }

                // The second commit writes only what was added after the deletions. For example,
                // if only RegularExpression and VisibilityExpression are filled, two rows are
                // added and the result is at least 2, giving true.
                var saveResult = await _flowsterContext.SaveChangesAsync();

                // When every field is blank, nothing is added, so the second save writes 0 entries
                // and the method returns false, even though the old rows were removed by the first
                // save.
                return saveResult > 0;
            }
            catch (Exception e)
            {
                // The exception is logged with this method's label and then rethrown, so callers
                // still see the failure.
                await _loggingService.LogException("ParametersManagement.SaveEvaluateVisibilityExpression()", e);
                throw e;
            }
        }

        /// <summary>
        /// Get preselection for a specific parameter
        /// </summary>
        /// <param name="id">Id of the parameter to get the preselection for</param>
        /// <returns>Preselections information</returns>
        public async Task<PreselectionVM> GetPreselection(int id)
        {

            try
            {
                // The filter stays an IQueryable. Each FirstOrDefaultAsync below adds a Name
                // condition and runs as its own database query.
                IQueryable<WfParameterConfig> configs = _flowsterContext.WfParameterConfig?.Where(a => a.IdWfParameter == id);
                PreselectionVM preselectionItem = new PreselectionVM()
                {
                    Id = id
                };

                // Preselection data is read only when a "HasPreselection" row exists and its value
                // is exactly the lower-case string "true". In any other case the result carries
                // only the Id with Type None.
                WfParameterConfig hasPreselection = await configs.FirstOrDefaultAsync(a => a.Name == "HasPreselection");

                // Type starts as None and is overwritten by every matching key found below.
                preselectionItem.Type = PreselectionType.None;
                if (hasPreselection != null && hasPreselection.Value == "true")
                {
                    #region PowerShell
                    // Within each region, any one matching key both fills its field and sets the
                    // region's Type, so a partial set of keys still selects that family.
                    WfParameterConfig PSUser = await configs.FirstOrDefaultAsync(a => a.Name == "PSUser");
                    if (PSUser != null)
                    {
                        preselectionItem.Type = PreselectionType.Powershell;
                        preselectionItem.PSUsername = PSUser.Value;
                    }
                    WfParameterConfig PSPass = await configs.FirstOrDefaultAsync(a => a.Name == "PSPass");
                    if (PSPass != null)
                    {
                        preselectionItem.Type = PreselectionType.Powershell;
                        preselectionItem.PSPassword = PSPass.Value;
                    }
                    WfParameterConfig PSMachine = await configs.FirstOrDefaultAsync(a => a.Name == "PSMachine");
                    if (PSMachine != null)
                    {
                        preselectionItem.Type = PreselectionType.Powershell;
                        preselectionItem.PSMachine = PSMachine.Value;
                    }
                    WfParameterConfig PSText = await configs.FirstOrDefaultAsync(a => a.Name == "PSText");
                    if (PSText != null)
                    {
                        preselectionItem.Type = PreselectionType.Powershell;
                        preselectionItem.PSText = PSText.Value;
                    }
                    #endregion

                    #region Database
                    WfParameterConfig DBCon = await configs.FirstOrDefaultAsync(a => a.Name == "DBCon");
                    if (DBCon != null)
                    {
                        preselectionItem.Type = PreselectionType.Database;
                        preselectionItem.DBConnection = DBCon.Value;
                    }
                    WfParameterConfig DBCommand = await configs.FirstOrDefaultAsync(a => a.Name == "DBCommand");
                    if (DBCommand != null)
                    {
                        preselectionItem.Type = PreselectionType.Database;
                        preselectionItem.DBCommand = DBCommand.Value;
                    }
                    #endregion

                    #region Active Directory
                    // The regions run in a fixed order, so when keys from several families exist
                    // the last region that matches decides Type. Fields from the earlier regions
                    // stay filled. For example, a "PSUser" row plus a "PSJavaScript" row gives
                    // Type JavaScript with PSUsername still set.
                    WfParameterConfig ADLdap = await configs.FirstOrDefaultAsync(a => a.Name == "PADLdap");
                    if (ADLdap != null)
                    {
                        preselectionItem.Type = PreselectionType.ActiveDirectory;
                        preselectionItem.ADLdap = ADLdap.Value;
                    }
                    WfParameterConfig ADAttribute = await configs.FirstOrDefaultAsync(a => a.Name == "PADAttribute");
                    if (ADAttribute != null)
                    {
                        preselectionItem.Type = PreselectionType.ActiveDirectory;
                        preselectionItem.ADAttribute = ADAttribute.Value;
                    }
                    WfParameterConfig ADFilter = await configs.FirstOrDefaultAsync(a => a.Name == "PADFilter");
                    if (ADFilter != null)
                    {
                        preselectionItem.Type = PreselectionType.ActiveDirectory;
                        preselectionItem.ADFilter = ADFilter.Value;
                    }
                    #endregion

                    #region WMI
                    WfParameterConfig WMIScript = await configs.FirstOrDefaultAsync(a => a.Name == "PWMIQ");
                    if (WMIScript != null)
                    {
                        preselectionItem.Type = PreselectionType.WMI;
                        preselectionItem.WMIScript = WMIScript.Value;
                    }
                    WfParameterConfig WMIUser = await configs.FirstOrDefaultAsync(a => a.Name == "PWMIU");
                    if (WMIUser != null)
                    {
                        preselectionItem.Type = PreselectionType.WMI;
                        preselectionItem.WMIUser = WMIUser.Value;
                    }
                    WfParameterConfig WMIPassword = await configs.FirstOrDefaultAsync(a => a.Name == "PWMIP");
                    if (WMIPassword != null)
                    {
                        preselectionItem.Type = PreselectionType.WMI;
                        preselectionItem.WMIPassword = WMIPassword.Value;
                    }
                    WfParameterConfig WMIMachine = await configs.FirstOrDefaultAsync(a => a.Name == "PWMIM");
                    if (WMIMachine != null)
                    {
                        preselectionItem.Type = PreselectionType.WMI;
                        preselectionItem.WMIMachine = WMIMachine.Value;
                    }
                    #endregion

                    #region SSH
                    // The SSH region has the most keys; any one of its six names, including
                    // "PSSHInteractivity", is enough to set Type to SSH.
                    WfParameterConfig SSHMachine = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHH");
                    if (SSHMachine != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHMachine = SSHMachine.Value;
                    }
                    WfParameterConfig SSHUsername = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHU");
                    if (SSHUsername != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHUsername = SSHUsername.Value;
                    }
                    WfParameterConfig SSHPassword = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHP");
                    if (SSHPassword != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHPassword = SSHPassword.Value;
                    }
                    WfParameterConfig SSHScript = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHS");
                    if (SSHScript != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHScript = SSHScript.Value;
                    }
                    WfParameterConfig SSHCertificate = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHSC");
                    if (SSHCertificate != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHCertificate = SSHCertificate.Value;
                    }
                    WfParameterConfig SSHInteractivity = await configs.FirstOrDefaultAsync(a => a.Name == "PSSHInteractivity");
                    if (SSHInteractivity != null)
                    {
                        preselectionItem.Type = PreselectionType.SSH;
                        preselectionItem.SSHInteractivity = SSHInteractivity.Value;
                    }
                    #endregion

                    #region JavaScript
                    // JavaScript and Python each use a single key, and Python is checked last, so
                    // a "PSPython" row always wins the Type over every other family.
                    WfParameterConfig JSScript = await configs.FirstOrDefaultAsync(a => a.Name == "PSJavaScript");
                    if (JSScript != null)
                    {
                        preselectionItem.Type = PreselectionType.JavaScript;
                        preselectionItem.JSScript = JSScript.Value;
                    }
                    #endregion

                    #region Python
                    WfParameterConfig PyScript = await configs.FirstOrDefaultAsync(a => a.Name == "PSPython");
                    if (PyScript != null)
                    {
                        preselectionItem.Type = PreselectionType.Python;
                        preselectionItem.PyScript = PyScript.Value;
                    }
                    #endregion

                    // The static default is used only as a fallback, when HasPreselection is
                    // "true" but none of the family keys above was found.
                    if (preselectionItem.Type == PreselectionType.None)
                    {
                        // The parameter is looked up again by Id. If it does not exist, the result
                        // stays at Type None.
                        var parameter = await _flowsterContext.WfParameter.FirstOrDefaultAsync(a => a.Id == preselectionItem.Id);
                        if (parameter != null)
                        {
                            var parameterDefaultValue = parameter.DefaultValue;

                            // A null, empty or whitespace-only DefaultValue leaves Type at None.
                            // Any other value makes the preselection Static and copies that value.
                            if (!string.IsNullOrWhiteSpace(parameterDefaultValue))
                            {
                                preselectionItem.Type = PreselectionType.Static;
                                preselectionItem.DefaultValue = parameterDefaultValue;
                            }
                        }
                    }
                }


                // The view model is returned in every non-failing case, even when no preselection
                // applies.
                return preselectionItem;
            }
            catch (Exception e)
            {
                // The exception is logged with this method's label and then rethrown, so callers
                // still see the failure.
                await _loggingService.LogException("ParametersManagement.GetPreselection()", e);
                throw e;
            }
        }
    }
}
