using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
using RALVIDOR.Flowster.ParametersManagementService.Interfaces;
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.GlobalVariables;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.UserManagementService.Interfaces;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace RALVIDOR.Flowster.ParametersManagementService
{
    public partial class ParametersManagementService : IParametersManagementService
    {
        /// <summary>
        /// Builds the client-side DTO for one stored parameter and appends it to tz.parameterList.
        /// Placeholders have the form %#Name#% for a whole variable or %#Name.Attribute#% for one
        /// of its attributes. A placeholder that matches nothing is left in the text unchanged.
        /// Only the final append is locked, so calls that share one ParseParamModel may run
        /// concurrently as long as nothing else in them writes shared state.
        /// </summary>
        private async Task ParseParam(ParseParamModel tz, WfParameter param)
        {
            // The group DTO is null when the navigation isn't loaded or the parameter has no
            // group. Icon?.ToArray() gives the DTO its own byte array instead of the entity's, and
            // a null icon stays null.
            var WorkflowParameterGroupDto = (param.WfParameterGroup != null ?
                new WorkflowParameterGroupDto
                {
                    Id = param.WfParameterGroup.Id,
                    IdWfTimestamp = param.WfParameterGroup.IdWfTimestamp,
                    Name = param.WfParameterGroup.Name,
                    Description = param.WfParameterGroup.Description,
                    Icon = param.WfParameterGroup.Icon?.ToArray(),
                    OrderIndex = param.WfParameterGroup.OrderIndex
                } : null
            );

            // A null InputVariable or OutputVariable becomes -1, and a null IsHidden becomes
            // false. The control type is a plain cast with no range check. An id with no enum
            // member simply matches no case in the switch below.
            var parameter = new WorkflowParameterDto
            {
                Id = param.Id,
                IdWfTimestamp = param.IdWfTimestamp,
                ControlTypeID = (CustomControlTypeEnum)param.IdCustomControlType,
                Name = param.Name,
                DisplayName = param.DisplayName,
                DefaultValue = param.DefaultValue,
                Description = param.Description,
                Type = param.Type,
                IsOptional = param.IsOptional,
                IsPassword = param.IsPassword,
                IsVirtual = param.IsVirtual,
                MaxDateValue = param.MaxDateValue,
                Today = param.Today,
                MinDateValue = param.MinDateValue,
                Adusprop = param.Adusprop,
                Adfilter = param.Adfilter,
                Ldap = param.Ldap,
                IdWfParameterGroup = param.IdWfParameterGroup,
                OutputScript = param.OutputScript,
                InputScript = param.InputScript,
                InputVariable = param.InputVariable ?? -1,
                OutputVariable = param.OutputVariable ?? -1,
                ParameterGroup = WorkflowParameterGroupDto,
                IsHidden = param.IsHidden ?? false
            };

            // Dependency
            if (param.DependsOn.Contains(";"))
            {
                // DependsOn must not be null here. Blank entries are skipped, so "3;7;" yields 3
                // and 7. int.Parse throws FormatException on any non-numeric entry, which aborts
                // the whole parameter.
                foreach (var item in param.DependsOn.Split(';').Where(x => !string.IsNullOrWhiteSpace(x)).Select(int.Parse))
                {
                    // An id with no matching parameter in paramsList, or one whose name is empty,
                    // is dropped without an error.
                    var name = tz.paramsList.FirstOrDefault(x => x.Id == item)?.Name;
                    if (!string.IsNullOrEmpty(name))
                    {
                        parameter.DependsOn.Add(item, name);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(param.DependsOn))
            {
                // This branch handles a single id with no separator. Convert.ToInt32 throws on
                // non-numeric text.
                int id = Convert.ToInt32(param.DependsOn);
                var name = tz.paramsList.FirstOrDefault(x => x.Id == id)?.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    parameter.DependsOn.Add(id, name);
                }
            }

            parameter.OrderIndex = param.OrderIndex;
            parameter.DataSourceType = (DataSourceTypeEnum)param.DataSourceType;

            // The loop writes the resolved text back into the entity's own Value, because ToList
            // copies references and not the config rows. Any later read of param.WfParameterConfig
            // therefore sees the substituted text.
            var configParameters = param.WfParameterConfig.ToList();
            foreach (var config in configParameters)
            {
                foreach (var m in await tz.tu.ExtractFromStringWithChars(config.Value, "%#", "#%"))
                {
                    // First() throws if the inner extraction yields nothing. Each match m is
                    // expected to hold exactly one name.
                    var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                    if (mm.Contains('.'))
                    {
                        VariableAttributeDto find = null;
                        foreach (var gv in tz.globalVars)
                        {
                            // The part before the dot is never compared with gv.Name. Only the
                            // length of each variable's name is used to cut mm, and the first
                            // variable whose cut gives an existing attribute name wins. For
                            // example, with gv.Name "Mail" (4 chars) and mm "Mail.Host", the cut
                            // is Substring(5), which gives "Host". Attribute names are trimmed
                            // before comparing, but mm is not. If mm is shorter than a variable's
                            // name plus one, Substring throws before any later variable is tried.
                            find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                            if (find != null)
                            {
                                break;
                            }
                        }

                        if (find != null)
                        {
                            // Encrypted attributes are decrypted before insertion, so the DTO
                            // carries plain text. string.Replace swaps every occurrence of m at
                            // once, so a repeated placeholder is done in one step. Later duplicate
                            // matches then find nothing left to replace.
                            config.Value = config.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                        }
                    }
                    else
                    {
                        var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                        if (GV != null)
                        {
                            config.Value = config.Value.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                        }
                    }
                }

                // The DTO is created after substitution, so it holds the resolved value. Later
                // passes over parameter.Config (Matrix) work on these copies, not on the entities.
                parameter.Config.Add(new WfParameterConfigDto() { Id = config.Id, IdWfParameter = config.IdWfParameter, Name = config.Name, Value = config.Value });
            }

            // setting up custom values
            var customValues = param.WfParameterValue.ToList().Select(x => new WfParameterValueDto() { Id = x.Id, Value = x.Value, IdWfParameter = x.IdWfParameter, DisplayValue = x.DisplayValue });

            // customValues is a lazy Select, and this foreach is its only enumeration. The DTOs
            // changed here are the same instances that get added to parameter.CustomValue.
            // Enumerating it again would create fresh, unsubstituted DTOs.
            foreach (var customValue in customValues)
            {
                foreach (var m in await tz.tu.ExtractFromStringWithChars(customValue.Value, "%#", "#%"))
                {
                    var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                    if (mm.Contains('.'))
                    {
                        VariableAttributeDto find = null;
                        foreach (var gv in tz.globalVars)
                        {
                            find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                            if (find != null)
                            {
                                break;
                            }
                        }

                        if (find != null)
                        {
                            customValue.Value = customValue.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                        }
                    }
                    else
                    {
                        var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                        if (GV != null)
                        {
                            // For a plain variable, its Value is inserted as stored, with no
                            // decrypt step. Only dotted attributes are decrypted in the custom
                            // value and display value passes.
                            customValue.Value = customValue.Value.Replace(m, GV.Value);
                        }
                    }
                }

                foreach (var m in await tz.tu.ExtractFromStringWithChars(customValue.DisplayValue, "%#", "#%"))
                {
                    var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                    if (mm.Contains('.'))
                    {
                        VariableAttributeDto find = null;
                        foreach (var gv in tz.globalVars)
                        {
                            find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                            if (find != null)
                            {
                                break;
                            }
                        }

                        if (find != null)
                        {
                            customValue.DisplayValue = customValue.DisplayValue.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                        }
                    }
                    else
                    {
                        var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                        if (GV != null)
                        {
                            customValue.DisplayValue = customValue.DisplayValue.Replace(m, GV.Value);
                        }
                    }
                }

                parameter.CustomValue.Add(customValue);
            }

            // Control types without a case here get no extra preparation beyond the copying and
            // substitution above.
            switch (parameter.ControlTypeID)
            {
                case CustomControlTypeEnum.ComboBox:
                    if (parameter.DefaultValue != null)
                    {
                        // DefaultValue is turned into a string, and that string is stored back,
                        // whatever its original type was.
                        var defaultValue = parameter.DefaultValue.ToString();

                        foreach (var m in await tz.tu.ExtractFromStringWithChars(defaultValue, "%#", "#%"))
                        {
                            var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                            if (mm.Contains('.'))
                            {
                                VariableAttributeDto find = null;
                                foreach (var gv in tz.globalVars)
                                {
                                    find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                    if (find != null)
                                    {
                                        break;
                                    }
                                }

                                if (find != null)
                                {
                                    defaultValue = defaultValue.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                }
                            }
                            else
                            {
                                var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                if (GV != null)
                                {
                                    // As with custom values, a plain variable goes into the
                                    // ComboBox default as stored, while dotted attributes are
                                    // decrypted.
                                    defaultValue = defaultValue.Replace(m, GV.Value);
                                }
                            }
                        }

                        parameter.DefaultValue = defaultValue;
                    }

                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);
                    break;
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.Listbox:
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);
                    break;
#endif
                case CustomControlTypeEnum.DateTimePicker:
                    await tz.tu.ConfigureDateTimePickerScriptDefaultValue(tz.globalVars, parameter);
                    break;
                case CustomControlTypeEnum.TermsOfUse:
                    await tz.tu.ConfigureTermsOfUseParameter(tz.globalVars, parameter);
                    break;
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.ChosenListBox:
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);
                    break;
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.CheckList:
                    foreach (var customValue in parameter.CustomValue)
                    {
                        foreach (var m in await tz.tu.ExtractFromStringWithChars(customValue.DisplayValue, "%#", "#%"))
                        {
                            customValue.DisplayValue = customValue.DisplayValue.Replace(m, customValue.DisplayValue);
                        }

                        foreach (var m in await tz.tu.ExtractFromStringWithChars(customValue.Value, "%#", "#%"))
                        {
                            customValue.Value = customValue.Value.Replace(m, customValue.Value);
                        }
                    }

                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);
                    break;
#endif
                case CustomControlTypeEnum.PasswordBox:
                    // The stored default is ciphertext. It is decrypted, its placeholders are
                    // resolved, and it is encrypted again with the same key. The client therefore
                    // receives an encrypted value that already contains the substituted text.
                    // DefaultValue must not be null, or ToString throws.
                    var v = Helpers.Cryptography.Decrypt.WithAES(parameter.DefaultValue.ToString(), RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb));

                    foreach (var m in await tz.tu.ExtractFromStringWithChars(v, "%#", "#%"))
                    {
                        var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                        if (mm.Contains('.'))
                        {
                            VariableAttributeDto find = null;
                            foreach (var gv in tz.globalVars)
                            {
                                find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                if (find != null)
                                {
                                    break;
                                }
                            }

                            if (find != null)
                            {
                                v = v.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                            }
                        }
                        else
                        {
                            var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                            if (GV != null)
                            {
                                // Encrypted variables are decrypted before insertion, because the
                                // whole string is re-encrypted once below.
                                v = v.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                            }
                        }
                    }

                    // v is reused by the LDAP case. Switch sections share one scope, so LDAP
                    // assigns it again before reading it.
                    parameter.DefaultValue = Helpers.Cryptography.Encrypt.WithAES(v, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb));
                    break;
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.DatagridComboBox:
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);

                    // The credential placeholders in these four settings are only resolved when
                    // there is no custom view. "ClientID" and "Client_ID" are separate keys, and
                    // each is handled on its own.
                    if (!tz.hasCustomView)
                    {
                        var ccid = param.WfParameterConfig.FirstOrDefault(a => a.Name == "ClientID");
                        if (ccid != null)
                        {
                            // These rows are the same entities that the first config loop already
                            // rewrote. This pass only changes placeholders that are still present,
                            // including any brought in by a substituted value.
                            var ms = (await tz.tu.ExtractFromStringWithChars(ccid.Value, "%#", "#%"));
                            foreach (var m in ms)
                            {
                                var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                                if (mm.Contains('.'))
                                {
                                    VariableAttributeDto find = null;
                                    foreach (var gv in tz.globalVars)
                                    {
                                        find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                        if (find != null)
                                        {
                                            break;
                                        }
                                    }

                                    if (find != null)
                                    {
                                        ccid.Value = ccid.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                                else
                                {
                                    var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                    if (GV != null)
                                    {
                                        ccid.Value = ccid.Value.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                                    }
                                }
                            }
                        }

                        var accessToken = param.WfParameterConfig.FirstOrDefault(a => a.Name == "AccessToken");
                        if (accessToken != null)
                        {
                            var ms = (await tz.tu.ExtractFromStringWithChars(accessToken.Value, "%#", "#%"));
                            foreach (var m in ms)
                            {
                                var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                                if (mm.Contains('.'))
                                {
                                    VariableAttributeDto find = null;
                                    foreach (var gv in tz.globalVars)
                                    {
                                        find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                        if (find != null)
                                        {
                                            break;
                                        }
                                    }

                                    if (find != null)
                                    {
                                        accessToken.Value = accessToken.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                                else
                                {
                                    var find = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                    if (find != null)
                                    {
                                        accessToken.Value = accessToken.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                            }
                        }

                        var clientId = param.WfParameterConfig.FirstOrDefault(a => a.Name == "Client_ID");
                        if (clientId != null)
                        {
                            var ms = (await tz.tu.ExtractFromStringWithChars(clientId.Value, "%#", "#%"));
                            foreach (var m in ms)
                            {
                                var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                                if (mm.Contains('.'))
                                {
                                    VariableAttributeDto find = null;
                                    foreach (var gv in tz.globalVars)
                                    {
                                        find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                        if (find != null)
                                        {
                                            break;
                                        }
                                    }

                                    if (find != null)
                                    {
                                        clientId.Value = clientId.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                                else
                                {
                                    var find = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                    if (find != null)
                                    {
                                        clientId.Value = clientId.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                            }
                        }

                        var clientSecret = param.WfParameterConfig.FirstOrDefault(a => a.Name == "Client_Secret");
                        if (clientSecret != null)
                        {
                            var ms = (await tz.tu.ExtractFromStringWithChars(clientSecret.Value, "%#", "#%"));
                            foreach (var m in ms)
                            {
                                var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                                if (mm.Contains('.'))
                                {
                                    VariableAttributeDto find = null;
                                    foreach (var gv in tz.globalVars)
                                    {
                                        find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                        if (find != null)
                                        {
                                            break;
                                        }
                                    }

                                    if (find != null)
                                    {
                                        clientSecret.Value = clientSecret.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                                else
                                {
                                    var find = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                    if (find != null)
                                    {
                                        clientSecret.Value = clientSecret.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                    }
                                }
                            }
                        }
                    }
                    break;
#endif
#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.SelectItem:
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);
                    break;
#endif
                case CustomControlTypeEnum.ADPicker:
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);

                    // Matches are taken from the original param.Ldap, while replacements build up
                    // in v. Every match is therefore still found, even after earlier replacements
                    // have changed v.
                    v = param.Ldap;

                    foreach (var m in await tz.tu.ExtractFromStringWithChars(param.Ldap, "%#", "#%"))
                    {
                        var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                        if (mm.Contains('.'))
                        {
                            VariableAttributeDto find = null;
                            foreach (var gv in tz.globalVars)
                            {
                                find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                if (find != null)
                                {
                                    break;
                                }
                            }

                            if (find != null)
                            {
                                v = v.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                            }
                        }
                        else
                        {
                            var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                            if (GV != null)
                            {
                                v = v.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                            }
                        }
                    }

                    // This overwrites the raw copy made in the initializer. It runs after
                    // ConfigureDatasources has been called with the parameter.
                    parameter.Ldap = v;

                    v = param.Adusprop;

                    foreach (var m in await tz.tu.ExtractFromStringWithChars(param.Adusprop, "%#", "#%"))
                    {
                        var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                        if (mm.Contains('.'))
                        {
                            VariableAttributeDto find = null;
                            foreach (var gv in tz.globalVars)
                            {
                                find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                if (find != null)
                                {
                                    break;
                                }
                            }

                            if (find != null)
                            {
                                v = v.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                            }
                        }
                        else
                        {
                            var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                            if (GV != null)
                            {
                                v = v.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                            }
                        }
                    }

                    // Adfilter is copied again without placeholder substitution. Only Ldap and
                    // Adusprop are resolved for this control type.
                    parameter.Adusprop = v;
                    parameter.Adfilter = param.Adfilter;

                    break;
                case CustomControlTypeEnum.Grid:
                    tz.tu.ConfigureGridScriptDefaultValue(tz.globalVars, parameter);
                    await tz.tu.ConfigureDatasources(param, parameter, tz.hasCustomView, tz.globalVars);

                    // This works on the config DTOs, whose values were already substituted when
                    // they were built. A second pass resolves placeholders that a substituted
                    // value brought in.
                    var matrixValue = parameter.Config.FirstOrDefault(a => a.Name == "MatrixValue");
                    if (matrixValue != null)
                    {
                        foreach (var m in await tz.tu.ExtractFromStringWithChars(matrixValue.Value, "%#", "#%"))
                        {
                            var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                            if (mm.Contains('.'))
                            {
                                VariableAttributeDto find = null;
                                foreach (var gv in tz.globalVars)
                                {
                                    find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                    if (find != null)
                                    {
                                        break;
                                    }
                                }

                                if (find != null)
                                {
                                    matrixValue.Value = matrixValue.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                }
                            }
                            else
                            {
                                var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                if (GV != null)
                                {
                                    matrixValue.Value = matrixValue.Value.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                                }
                            }
                        }
                    }

                    // GridColumns gets the same second pass as MatrixValue. Encrypted values are
                    // decrypted into the DTO here.
                    var gridcolumnscfg = parameter.Config.FirstOrDefault(a => a.Name == "GridColumns");
                    if (gridcolumnscfg != null)
                    {
                        foreach (var m in await tz.tu.ExtractFromStringWithChars(gridcolumnscfg.Value, "%#", "#%"))
                        {
                            var mm = (await tz.tu.ExtractFromStringWithoutChars(m, "%#", "#%")).First();
                            if (mm.Contains('.'))
                            {
                                VariableAttributeDto find = null;
                                foreach (var gv in tz.globalVars)
                                {
                                    find = gv.Attributes.FirstOrDefault(p => p.Name.Trim() == mm.Substring(gv.Name.Length + 1));
                                    if (find != null)
                                    {
                                        break;
                                    }
                                }

                                if (find != null)
                                {
                                    gridcolumnscfg.Value = gridcolumnscfg.Value.Replace(m, (find.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(find.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : find.Value));
                                }
                            }
                            else
                            {
                                var GV = tz.globalVars.FirstOrDefault(p => p.Name == mm);
                                if (GV != null)
                                {
                                    gridcolumnscfg.Value = gridcolumnscfg.Value.Replace(m, (GV.Type == GlobalVariableType.Password ? Helpers.Cryptography.Decrypt.WithAES(GV.Value, RALVIDOR.Globals.GetString(RALVIDOR.Globals.lsb)) : GV.Value));
                                }
                            }
                        }
                    }
                    break;

#if LEFT_OUT // CustomControlTypeEnum has no such control type
                case CustomControlTypeEnum.DayPicker:
                    // When DisplayValues is set, the custom values built above are replaced
                    // wholesale by the list parsed from it. When it is blank or missing, they are
                    // kept.
                    var displayValues = ParameterHelper.GetValueFromConfig(parameter, "DisplayValues", false);
                    if (!string.IsNullOrWhiteSpace(displayValues))
                    {
                        parameter.CustomValue = ParameterHelper.ToDisplayValues(displayValues, parameter.Id);
                    }
                    break;
#endif

                case CustomControlTypeEnum.TimePicker:
                    await tz.tu.ConfigureTimePickerScriptDefaultValue(tz.globalVars, parameter);
                    break;
            }

            // This is the only synchronized step. tz.parameterList is shared between calls, and
            // concurrent appends to it must not interleave.
            lock (tz.parameterList)
            {
                tz.parameterList.Add(parameter);
            }
        }
    }
}
