/*
 * Extension helpers for workflow parameters. They split "display;value" lists into DTOs or pairs,
 * read, update and add named config entries on parameter DTOs and edit models, and replace
 * global-variable placeholders in parameter text. The config helpers find an entry by exact,
 * case-sensitive Name comparison, take the first match, change the passed object in place and
 * return that same object so calls can be chained. ReplaceGVValues uses the two private regex
 * extractors to find placeholders, and uses the AES helpers with one key to read encrypted input
 * and password variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class ParameterHelper
    {
        /// <summary>
        /// Input is a comma-separated list of "display;value" entries. For example, "Yes;1,No;0"
        /// gives two DTOs: DisplayValue "Yes" with Value "1", and "No" with "0". Empty entries
        /// between commas are dropped. currentValues must not be null, and each entry needs a
        /// non-empty part on both sides of ';', otherwise indexing [1] throws
        /// IndexOutOfRangeException. Text after a second ';' is ignored.
        /// </summary>
        public static List<WfParameterValueDto> ToDisplayValues(this string currentValues, int parameterId)
        {
            var values = currentValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            var listOfReturn = new List<WfParameterValueDto>();
            foreach (var value in values)
            {
                var display = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[0];
                var val = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[1];
                var newListObj = new WfParameterValueDto
                {
                    IdWfParameter = parameterId,
                    Value = val,
                    DisplayValue = display,
                    Display_Value = display
                };
                listOfReturn.Add(newListObj);
            }
            return listOfReturn;
        }
        /// <summary>
        /// Same parsing and requirements as ToDisplayValues, but returns the display text as Key
        /// and the value as Value, so "Yes;1" becomes ("Yes", "1"). Duplicate display texts are all
        /// kept because a list is built, not a dictionary.
        /// </summary>
        public static List<KeyValuePair<string, string>> ToDisplayValuesPair(this string currentValues)
        {
            var values = currentValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            var listOfReturn = new List<KeyValuePair<string, string>>();
            foreach (var value in values)
            {
                var display = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[0];
                var val = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries)[1];
                var newListObj =  new KeyValuePair<string, string>(display, val);                
                listOfReturn.Add(newListObj);
            }
            return listOfReturn;
        }

        /// <summary>
        /// Upserts a config named configName on the edit model's Configs list and creates the list
        /// when it is null. A new entry is stamped with id as IdWfParameter, while an existing one
        /// only has its Value replaced and keeps its IdWfParameter.
        /// </summary>
        public static WorkflowParameterEditVM AddNewConfigFromModalParameter(this WorkflowParameterEditVM parameter, int id, string configName, string configValue, bool skipAddIfIsEmpty = false)
        {
            // With skipAddIfIsEmpty set, a blank value leaves the model untouched, so an existing
            // entry is not cleared either.
            if (skipAddIfIsEmpty && string.IsNullOrWhiteSpace(configValue))
            {
                return parameter;
            }
            WfParameterConfigDto existingConfig = parameter.Configs?.FirstOrDefault(a => a.Name == configName);
            if (existingConfig != null)
            {
                existingConfig.Value = configValue;
                return parameter;
            }
            else
            {
                if (parameter.Configs == null)
                {
                    parameter.Configs = new List<WfParameterConfigDto>();
                }

                WfParameterConfigDto newCongig = new WfParameterConfigDto
                {
                    IdWfParameter = id,
                    Name = configName,
                    Value = configValue
                };

                parameter.Configs.Add(newCongig);

                return parameter;
            }
        }

        /// <summary>
        /// Same upsert as AddNewConfigFromModalParameter, but on the DTO's Config list, and new
        /// entries are created without setting IdWfParameter.
        /// </summary>
        public static WorkflowParameterDto AddNewConfig(this WorkflowParameterDto parameter, string configName, string configValue)
        {
            WfParameterConfigDto existingConfig = parameter.Config?.FirstOrDefault(a => a.Name == configName);
            if (existingConfig != null)
            {                
                existingConfig.Value = configValue;
                return parameter;
            }
            else
            {
                if (parameter.Config == null)
                {
                    parameter.Config = new List<WfParameterConfigDto>();
                }

                WfParameterConfigDto newCongig = new WfParameterConfigDto
                {
                    Name = configName,
                    Value = configValue
                };

                parameter.Config.Add(newCongig);
               
                return parameter;
            }
        }

        /// <summary>
        /// Only updates an existing entry and never adds one. A missing name is ignored unless
        /// throwException is set, in which case a plain Exception naming the config is thrown.
        /// </summary>
        public static WorkflowParameterDto SetValueToConfig(this WorkflowParameterDto parameter, string configName, string configValue, bool throwException = false)
        {
            WfParameterConfigDto existingConfig = parameter.Config?.FirstOrDefault(a => a.Name == configName);
            if (existingConfig != null)
            {
                existingConfig.Value = configValue;
                return parameter;
            }
            else
            {
                if (throwException)
                {
                    throw new Exception($"The specified config name ->'{configName}' cannot be found");
                }
                return parameter;
            }
        }

        /// <summary>
        /// A null parameter or a missing name yields string.Empty, or an Exception for the missing
        /// name when throwException is set. A found entry returns its Value as stored, which may
        /// itself be null.
        /// </summary>
        public static string GetValueFromConfig(this WorkflowParameterDto parameter, string configName, bool throwException = false)
        {
            if (parameter == null)
            {
                return string.Empty;
            }

            WfParameterConfigDto existingConfig = parameter.Config?.FirstOrDefault(a => a.Name == configName);
            if (existingConfig != null)
            {
                return existingConfig.Value;
            }
            else
            {
                if (throwException)
                {
                    throw new Exception($"The specified config name ->'{configName}' cannot be found");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns every whole match including the delimiters, e.g. "%#A#%" from "x %#A#% y". Null
        /// text gives an empty list. The delimiters go into the regex unescaped, so they must not
        /// contain regex metacharacters. The lazy .*? stops at the first end delimiter and does not
        /// cross line breaks.
        /// </summary>
        private static List<string> ExtractFromStringWithChars(string text, string startString, string endString)
        {
            List<string> resultList = new List<string>();
            try
            {
                if (text is object)
                {
                    string pattern = startString + "(?<variable>(.*?))" + endString;
                    System.Text.RegularExpressions.MatchCollection mcForSearchLiteral = System.Text.RegularExpressions.Regex.Matches(text, pattern);
                    foreach (System.Text.RegularExpressions.Match matchLiteral in mcForSearchLiteral)
                        resultList.Add(matchLiteral.Value);
                }

            }
            catch (Exception ex)
            {
                // Any regex error is rewrapped with the method name as message and the original as
                // InnerException.
                throw new Exception("ExtractFromStringWithChars()", ex);
            }

            return resultList;
        }

        /// <summary>
        /// Same matching as ExtractFromStringWithChars, but returns only the named group, so
        /// "%#A#%" yields "A".
        /// </summary>
        private static List<string> ExtractFromStringWithoutChars(string text, string startString, string endString)
        {
            List<string> resultList = new List<string>();
            try
            {
                if (text is object)
                {
                    string pattern = startString + "(?<variable>(.*?))" + endString;
                    System.Text.RegularExpressions.MatchCollection mcForSearchLiteral = System.Text.RegularExpressions.Regex.Matches(text, pattern);
                    foreach (System.Text.RegularExpressions.Match matchLiteral in mcForSearchLiteral)
                        resultList.Add(matchLiteral.Groups["variable"].Value);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("ParametersManagement.ExtractFromStringWithoutChars()", ex);
            }
            return resultList;
        }

        /// <summary>
        /// Contain logic to handles extract values from GlobalVariables
        /// </summary>
        /// <param name="parameterValue">Parameter with the references to GV</param>
        /// <param name="globalVars">This should be loaded with all if needed</param>
        /// <returns></returns>
        public static string ReplaceGVValues(this string parameterValue,List<CVariableDto> globalVars)
        {
            // If the whole input decrypts with the AES key from Globals, substitution runs on the
            // plaintext and the result is encrypted again at the end. Input that fails to decrypt
            // is treated as plain text, and the exception is swallowed.
            var needsEncryption = false;
            try
            {
                var decrypted = RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(parameterValue, Globals.GetString(Globals.lsb));
                needsEncryption = true;
                parameterValue = decrypted;
            }
            catch
            {
                //Nothing to do, beacause it cannot decrypt the data
            }


            // Placeholders take the form %#Name#% or %#Name.Attribute#%. For example,
            // "Server=%#Db.Host#%" with a variable Db whose attribute Host is "sql01" becomes
            // "Server=sql01". Names with no matching variable stay in the text unchanged.
            var replaceList = ExtractFromStringWithChars(parameterValue, "%#", "#%");
            foreach (var replaceString in replaceList)
            {
                var matchFound = ExtractFromStringWithoutChars(replaceString, "%#", "#%").First();
                // A dotted name is compared with variable name plus "." plus attribute name across
                // all variables, stopping at the first variable that has a matching attribute.
                if (matchFound.Contains('.'))
                {
                    VariableAttributeDto GV = null;
                    foreach (var gv in globalVars)
                    {
                        GV = gv.Attributes.FirstOrDefault(a => (gv.Name + "." + a.Name) == matchFound);
                        if (GV != null)
                        {
                            break;
                        }
                    }
                    // string.Replace swaps every occurrence of the placeholder at once, so a
                    // repeated placeholder is fully handled on its first pass. Password-typed
                    // values are AES-decrypted before insertion, so the substituted text holds the
                    // plaintext.
                    if (GV != null)
                        parameterValue = parameterValue.Replace(replaceString, GV.Type == Enums.GlobalVariableType.Password ? RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(GV.Value, Globals.GetString(Globals.lsb)) : GV.Value);
                }
                else
                {
                    // An undotted name must equal a variable's Name exactly, and the variable's
                    // own Value is used, not its attributes.
                    var GV = globalVars.FirstOrDefault(x => x.Name == matchFound);
                    if (GV != null)
                        parameterValue = parameterValue.Replace(replaceString, GV.Type == Enums.GlobalVariableType.Password ? RALVIDOR.Helpers.Cryptography.Decrypt.WithAES(GV.Value, Globals.GetString(Globals.lsb)) : GV.Value);
                }

            }

            if (needsEncryption)
            {
                parameterValue = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(parameterValue, Globals.GetString(Globals.lsb));
            }


            return parameterValue;
        }

    }
}
