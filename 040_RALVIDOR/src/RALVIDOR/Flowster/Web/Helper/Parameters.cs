/*
 * Turns a posted workflow-run form into three outputs, using the workflow's parameter definitions:
 * typed argument values keyed by form field, log entries for virtual parameters, and a map from
 * display name to posted string. SetParametersFromRequestForm walks every form key, skips a fixed
 * set of non-parameter fields, and finds the parameter definition with the same name. It then
 * branches on whether the parameter is virtual, whether it is a password, and its control type.
 * Combo box handling reads the current user's option list from the shared
 * Models.Globals.session_multivalue collection, picked out through SessionMultiValueCheck, and
 * saves display values through StoreDisplayValues. GetDisplaySentValue splits stored option
 * strings into display/sent pairs, and CheckIfParameterHasDistinctValues reads the config flag
 * that decides whether selected ids are deduplicated.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Extensions;
using RALVIDOR.Flowster.Web.Models;
using RALVIDOR.Helpers;
using RALVIDOR.Helpers.Cryptography;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Web;
using HttpContext = Microsoft.AspNetCore.Http.HttpContext;

namespace RALVIDOR.Flowster.Web.Helper
{
    /// <summary>
    /// Static helpers that have no state of their own; the only shared state they touch is the HTTP
    /// session and Models.Globals.session_multivalue.
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Matches a session_multivalue key against the session Username followed by the parameter
        /// name, ignoring case. For example, Username "Ann" and parameter "Region" match the key
        /// "annregion" or "AnnRegion". With no Username in the session, the null string
        /// concatenates as empty, so the parameter name alone is compared.
        /// </summary>
        private static bool SessionMultiValueCheck(HttpContext httpContext, WorkflowParameterDto selectedParameter, string key)
        {
            try
            {
                var currentUserParameterKey = (httpContext?.Session?.GetString("Username") + selectedParameter?.Name)?.ToLower();
                return key?.ToLower() == currentUserParameterKey;
            }
            catch (Exception ex)
            {
                // Any exception is logged against the request and the method returns false, so
                // that entry is treated as not matching.
                ex.LogFlowsterException(httpContext);
            }
            return false;
        }

        /// <summary>
        /// The three ref collections are appended to and never replaced, so the caller must pass
        /// non-null instances. parameters is keyed by form key, which is unique within a form.
        /// allParameters is keyed by DisplayName and its Add calls are wrapped in an empty catch,
        /// so if two parameters share a display name, the first value stays and the second is
        /// dropped. An exception thrown inside the typed switch ends the loop, leaving later keys
        /// unprocessed but keeping the entries already added.
        /// </summary>
        public static void SetParametersFromRequestForm(IFormCollection form, List<WorkflowParameterDto> dbParams, HttpContext httpContext,
            ref Dictionary<string, object> parameters, ref List<ParameterLogVM> virtualParams, ref Dictionary<string, string> allParameters)
        {
            foreach (var key in form.Keys)
            {
                // These form fields carry run settings rather than workflow parameters, so they
                // never reach any of the three outputs.
                if (key == "workflowID" || key == "comments" || key == "schedule_time" || key == "runtimeGroup" || key == "linuxRuntimeGroup")
                    continue;

                // Matching is exact and case-sensitive. Form keys with no definition, such as the
                // helper fields gridData_, vl_ and _duplicated_values, are ignored here and only
                // read indirectly by the branches below.
                var selectedParameter = dbParams.FirstOrDefault(x => x.Name == key);

                if (selectedParameter != null)
                {
                    Type type;
                    // Virtual parameters only produce ParameterLogVM entries. The continue at the
                    // end of this block keeps them out of parameters and allParameters.
                    if (selectedParameter.IsVirtual)
                    {
                        // A virtual parameter whose Hidden or RenderingHidden config value is
                        // "true" (in any letter case) is skipped completely and leaves no log
                        // entry.
                        if (selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.Hidden)}") && x.Value?.ToLower() == "true") ||
                            selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.RenderingHidden)}") && x.Value?.ToLower() == "true"))
                            continue;

                        if (!selectedParameter.IsPassword)
                        {
                            // A virtual text box is read as grid data. Its rows come from
                            // gridData_{Id}[] and its column separator from gridSeparator_{Id},
                            // not from the field's own value.
                            if (selectedParameter.ControlTypeID == CustomControlTypeEnum.TextBox)
                            {
                                try
                                {
                                    var gridData = form["gridData_" + selectedParameter.Id.ToString() + "[]"].ToString();
                                    var sep = form["gridSeparator_" + selectedParameter.Id.ToString()].ToString();
                                    // StringValues.ToString joins several posted values with
                                    // commas. When the grid separator is not a comma, each
                                    // "separator+comma" pair is collapsed to the separator. For
                                    // example, with ";" the joined "a;b;,c;d;" becomes "a;b;c;d;".
                                    if (sep != ",")
                                    {
                                        gridData = gridData.Replace(sep + ",", sep);
                                    }

                                    // TrimEnd removes trailing commas left by the join. Any
                                    // exception in this block is swallowed and no entry is added.
                                    virtualParams.Add(new ParameterLogVM
                                    {
                                        Name = selectedParameter.DisplayName,
                                        Value = gridData.TrimEnd(','),
                                        ParameterName = selectedParameter.Name,
                                        OrderIndex = selectedParameter.OrderIndex
                                    });
                                }
                                catch { }
                            }
                            else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.ComboBox) //multiselect combobox
                            {
                                // Looks up the entry for this user and parameter, and falls back
                                // to an empty list when the lookup yields no Value.
                                var sessionParameterValues = Models.Globals.session_multivalue.FirstOrDefault(x => SessionMultiValueCheck(httpContext, selectedParameter, x.Key)).Value ?? new List<ParameterLogVM>();
                                try
                                {
                                    var sessionType = Type.GetType(selectedParameter.Type);
                                    // The "single" test compares the Selection config value
                                    // case-sensitively. The chosen value is read from the
                                    // companion field vl_{key}, not from the key itself.
                                    if (selectedParameter.Config.Any(x => x.Name.Equals(WfParameterConfigNamesEnum.Selection.ToString()) && x.Value == "single"))
                                    {
                                        var objSelectorValue = form["vl_" + key].ToString();
                                        if (!string.IsNullOrWhiteSpace(objSelectorValue))
                                        {
                                            var sentMultiValueParameter = new ParameterLogVM
                                            {
                                                ParameterName = selectedParameter.Name,
                                                Name = selectedParameter.DisplayName,
                                                Value = string.Join(Constants.DefaultSeparator, new List<string>() { objSelectorValue }),
                                                OrderIndex = selectedParameter.OrderIndex
                                            };

                                            // The stored option strings are split into (display,
                                            // sent) pairs by GetDisplaySentValue, using the
                                            // DisplaySentValueSeparator config value. Every option
                                            // whose sent part equals the posted value contributes
                                            // its display part. For example, stored "North|N" with
                                            // separator "|" and posted "N" gives DisplayValue
                                            // "North".
                                            var storedValues = selectedParameter.GetStoredDisplayValues(httpContext);
                                            var displaySentValueSeparator = selectedParameter.GetValueFromConfig(WfParameterConfigNamesEnum.DisplaySentValueSeparator.ToString());
                                            var variables = storedValues
                                                .Select(a => GetDisplaySentValue(a, displaySentValueSeparator))
                                                .ToList();
                                            var displayValues = variables.Where(a => objSelectorValue == a.Value);
                                            sentMultiValueParameter.DisplayValue = string.Join(",", displayValues.Select(a => a.Key));
                                            virtualParams.Add(sentMultiValueParameter);
                                        }
                                    }
                                    else
                                    {
                                        // In multi-select mode, the selections in vl_{key} are
                                        // separated by '╥'. Repeated selections are dropped unless
                                        // the AllowDuplicates config value is "true".
                                        var allowDuplicates = selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.AllowDuplicates)}") && x.Value?.ToLower() == "true");
                                        var selectedValues = form["vl_" + key].ToString();
                                        var objSelectedValues = allowDuplicates ? selectedValues.Split('╥').ToArray() : selectedValues.Split('╥').Distinct().ToArray();
                                        // Split always returns at least one element, so an empty
                                        // vl_ field still produces one empty selection and a log
                                        // entry.
                                        if (objSelectedValues.Count() > 0)
                                        {
                                            var sentMultiValueParameter = new ParameterLogVM
                                            {
                                                ParameterName = selectedParameter.Name,
                                                Name = selectedParameter.DisplayName,
                                                Value = string.Join(Constants.DefaultSeparator, objSelectedValues).EscapeCharacters(),
                                                OrderIndex = selectedParameter.OrderIndex

                                            };
                                            var storedValues = selectedParameter.GetStoredDisplayValues(httpContext);
                                            var displaySentValueSeparator = selectedParameter.GetValueFromConfig(WfParameterConfigNamesEnum.DisplaySentValueSeparator.ToString());
                                            var variables = storedValues
                                                .Select(a => GetDisplaySentValue(a, displaySentValueSeparator))
                                                .ToList();
                                            // Display values follow the order of the stored
                                            // options, not the order of the selections, and are
                                            // joined with commas.
                                            var displayValues = variables.Where(a => objSelectedValues.Any(p => a.Value == p));
                                            sentMultiValueParameter.DisplayValue = string.Join(",", displayValues.Select(a => a.Key));
                                            virtualParams.Add(sentMultiValueParameter);
                                        }
                                    }
                                }
                                catch { }
                            }
                            else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.CheckBox) //checkbox
                            {
                                // Only a first posted value exactly equal to "on" counts as
                                // checked. Anything else is logged as "false".
                                var checkBoxValue = form[key].First();
                                if (checkBoxValue == "on")
                                {
                                    virtualParams.Add(new ParameterLogVM
                                    {
                                        Name = selectedParameter.DisplayName,
                                        Value = "true",
                                        ParameterName = selectedParameter.Name,
                                        OrderIndex = selectedParameter.OrderIndex

                                    });
                                }
                                else
                                {
                                    virtualParams.Add(new ParameterLogVM
                                    {
                                        Name = selectedParameter.DisplayName,
                                        Value = "false",
                                        ParameterName = selectedParameter.Name,
                                        OrderIndex = selectedParameter.OrderIndex

                                    });
                                }
                            }
                            else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.TextBox) //HTML Editor
                            {
                                var htmlValue = HttpUtility.HtmlEncode(form[key].First());
                                virtualParams.Add(new ParameterLogVM
                                {
                                    Name = selectedParameter.DisplayName,
                                    Value = htmlValue,
                                    ParameterName = selectedParameter.Name,
                                    OrderIndex = selectedParameter.OrderIndex

                                });
                            }
                            else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.ComboBox) //combobox
                            {
                                var isInEditMode = selectedParameter.Config.Any(x => x.Name == WfParameterConfigNamesEnum.IsComboBox.ToString() && x.Value?.ToLower() != "true");
                                var sessionParameterValues = Models.Globals.session_multivalue.FirstOrDefault(x => SessionMultiValueCheck(httpContext, selectedParameter, x.Key)).Value ?? new List<ParameterLogVM>();

                                if (!isInEditMode)
                                {
                                    var selValue = form[key].ToString();
                                    var sessionParameterValue = sessionParameterValues.FirstOrDefault(x => x.Value == selValue);

                                    if (sessionParameterValue != null)
                                        virtualParams.Add(new ParameterLogVM { Name = selectedParameter.DisplayName, Value = form[key].ToString(), DisplayValue = sessionParameterValue.DisplayValue, ParameterName = selectedParameter.Name, OrderIndex = selectedParameter.OrderIndex });
                                    else
                                        virtualParams.Add(new ParameterLogVM { Name = selectedParameter.DisplayName, Value = form[key].ToString(), ParameterName = selectedParameter.Name, OrderIndex = selectedParameter.OrderIndex });
                                }
                                else
                                {
                                    var ids = sessionParameterValues.Select(x => x.Value);
                                    if (ids == null)
                                        ids = new List<string>();
                                    //make sure the display values are correct and match the id values. This is because some web services might return a list of duplicate values
                                    var storeDuplicatedDisplayValues = !(selectedParameter.GetValueFromConfig(WfParameterConfigNamesEnum.HasDistinctValues.ToString())?.ToLower() == "true");
                                    if (storeDuplicatedDisplayValues)
                                    {
                                        var duplicatedIds = form[selectedParameter.Id.ToString() + "_duplicated_values"].ToString();
                                        var duplicatedList = duplicatedIds?.Split(Constants.DefaultSeparator).ToList();
                                        ids = duplicatedList;
                                    }
                                    else
                                    {
                                        if (form.ContainsKey(selectedParameter.Name))
                                        {
                                            ids = form[selectedParameter.Name].ToList();
                                        }
                                    }

                                    var firstElementOfDisplayValuesStr = form[selectedParameter.Id.ToString() + "_duplicated_display_values"].ToString();
                                    var firstElementOfDisplayValues = firstElementOfDisplayValuesStr?.Split(Constants.DefaultSeparator).ToList();

                                    selectedParameter.StoreDisplayValues(httpContext, firstElementOfDisplayValues);
                                    var joinedDisplayValues = string.Join(",", firstElementOfDisplayValues);

                                    if (ids != null && isInEditMode)
                                    {
                                        var storedValues = new List<string>();
                                        if (CheckIfParameterHasDistinctValues(selectedParameter))
                                        {
                                            ids = ids.Distinct();
                                        }

                                        foreach (var another in ids)
                                        {
                                            string res = form[key].ToString().Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(p => p.Equals(another));
                                            if (res != null)
                                            {
                                                storedValues.Add(res);
                                            }
                                        }

                                        var joinedValuesPara = string.Empty;

                                        if (form.ContainsKey(key))
                                        {
                                            joinedValuesPara = string.Join(Constants.DefaultSeparator, storedValues);
                                        }

                                        virtualParams.Add(new ParameterLogVM { Name = selectedParameter.DisplayName, Value = joinedValuesPara, DisplayValue = joinedDisplayValues.TrimEnd(','), ParameterName = selectedParameter.Name, OrderIndex = selectedParameter.OrderIndex });
                                    }
                                    else
                                    {
                                        virtualParams.Add(new ParameterLogVM { Name = selectedParameter.DisplayName, Value = form[key].ToString(), ParameterName = selectedParameter.Name, OrderIndex = selectedParameter.OrderIndex });
                                    }
                                }
                            }
                            else
                            {
                                // Other control types log the raw posted string. Several values
                                // for the same key appear comma-joined.
                                virtualParams.Add(new ParameterLogVM { Name = selectedParameter.DisplayName, Value = form[key].ToString(), ParameterName = selectedParameter.Name, OrderIndex = selectedParameter.OrderIndex });
                            }
                        }
                        else
                        {
                            // A virtual password is logged only in AES-encrypted form, using the
                            // key returned by Globals.GetString(Globals.lsb). DisplayValue is the
                            // fixed label "Encrypted", so log views show the label rather than the
                            // cipher text.
                            try
                            {
                                var processedValue = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(form[key].ToString(), Globals.GetString(Globals.lsb));

                                virtualParams.Add(new ParameterLogVM
                                {
                                    Name = selectedParameter.DisplayName,
                                    Value = processedValue,
                                    ParameterName = selectedParameter.Name,
                                    DisplayValue = "Encrypted",
                                    OrderIndex = selectedParameter.OrderIndex

                                });
                            }
                            catch (Exception ex)
                            {
                                // If encryption fails, the error is logged and the parameter gets
                                // no log entry, while processing goes on with the next key.
                                ex.LogFlowsterException(httpContext);
                            }
                        }
                        continue;
                    }
                    // From here on the parameter is not virtual. This block only fills the
                    // display-name map. Any exception in it, including a duplicate DisplayName, is
                    // swallowed, and the typed value below is still produced.
                    try
                    {
                        if (!selectedParameter.IsPassword)
                        {
                            if (selectedParameter.ControlTypeID == CustomControlTypeEnum.TextBox)
                            {
                                try
                                {
                                    // Uses the same grid reconstruction as the virtual text box:
                                    // rows from gridData_{Id}[], separator-comma pairs collapsed,
                                    // and trailing commas trimmed.
                                    var gridDataVal = form["gridData_" + selectedParameter.Id.ToString() + "[]"].ToString();
                                    var sepTim = form["gridSeparator_" + selectedParameter.Id.ToString()].ToString();
                                    if (sepTim != ",")
                                    {
                                        gridDataVal = gridDataVal.Replace(sepTim + ",", sepTim);
                                    }
                                    allParameters.Add(selectedParameter.DisplayName, gridDataVal.TrimEnd(','));
                                }
                                catch { }
                            }
                            else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.CheckBox) //checkbox
                            {
                                // The cast joins all posted values with commas, and a substring
                                // test decides the state. This differs from the typed path below,
                                // which tests only whether the first value equals "on".
                                var checkBoxValue = (string)form[key];
                                if (checkBoxValue.Contains("on"))
                                {
                                    allParameters.Add(selectedParameter.DisplayName, "true");
                                }
                                else
                                {
                                    allParameters.Add(selectedParameter.DisplayName, "false");
                                }
                            }
                            else
                            {
                                if (selectedParameter.ControlTypeID == CustomControlTypeEnum.ComboBox) //multiselect combobox
                                {
                                    // Multi-select selections arrive separated by '╥' in vl_{key}
                                    // and are rewritten with Constants.DefaultSeparator for the
                                    // map.
                                    allParameters.Add(selectedParameter.DisplayName, form["vl_" + key].ToString().Replace("╥", Constants.DefaultSeparator));
                                }
                                else if (selectedParameter.ControlTypeID == CustomControlTypeEnum.DateTimePicker)
                                {
                                    allParameters.Add(selectedParameter.DisplayName, form[key].ToString());
                                }
                                else
                                {
                                    allParameters.Add(selectedParameter.DisplayName, form[key].ToString());
                                }
                            }
                        }
                        else
                        {
                            allParameters.Add(selectedParameter.DisplayName, form[key].ToString());
                        }
                    }
                    catch
                    {

                    }

                    // Type.GetType returns null for a name it cannot resolve, and the
                    // Convert.ChangeType calls below then throw. That exception is not caught here
                    // and ends the whole loop.
                    type = Type.GetType(selectedParameter.Type);
                    // A checkbox flagged with Dropbox config "true" does not pass its checked
                    // state. It passes the client name stored in session under "DropboxClient_"
                    // plus the parameter name, converted to the parameter type.
                    if (selectedParameter.ControlTypeID == CustomControlTypeEnum.CheckBox && selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.Dropbox)}") && x.Value?.ToLower() == "true"))
                    {
                        var clientName = httpContext.Session.GetString("DropboxClient_" + selectedParameter.Name);
                        parameters.Add(key, Convert.ChangeType(clientName, type));
                    }
                    else
                    {
                        switch (selectedParameter.ControlTypeID)
                        {
                            #region CustomControlTypeEnum.PasswordBox
                            case CustomControlTypeEnum.PasswordBox:
                                // The check reads IsHidden, not the Hidden key used for virtual
                                // parameters. With IsHidden "true" the value is passed as posted;
                                // otherwise it is AES-encrypted with the same key as the virtual
                                // password path.
                                if (selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.IsHidden)}") && x.Value?.ToLower() == "true"))
                                {
                                    parameters.Add(key, Convert.ChangeType(form[key].ToString(), type));
                                }
                                else
                                {
                                    var encryptedValue = RALVIDOR.Helpers.Cryptography.Encrypt.WithAES(form[key].ToString(), Globals.GetString(Globals.lsb));
                                    parameters.Add(key, Convert.ChangeType(encryptedValue, type));
                                }
                                break;
                            #endregion
                            //Check if is combobox and is multiple
                            #region CustomControlTypeEnum.ComboBox
                            case CustomControlTypeEnum.ComboBox:
                                // Edit mode is on only when an IsComboBox config entry exists with
                                // a value other than "true". If the entry is missing, or its value
                                // is "true", the plain conversion at the end of this case is used.
                                var isInEditMode = selectedParameter.Config.Any(x => x.Name == WfParameterConfigNamesEnum.IsComboBox.ToString() && x.Value?.ToLower() != "true");
                                var arrayType = Type.GetType(selectedParameter.Type.Replace("[]", string.Empty));
                                var comboBoxValues = Models.Globals.session_multivalue.FirstOrDefault(x => SessionMultiValueCheck(httpContext, selectedParameter, x.Key)).Value;
                                var ids = comboBoxValues?.Select(x => x.Value);
                                // All posted values for the key are joined with
                                // Constants.DefaultSeparator. They are split again below to filter
                                // against the known ids.
                                var multipleIds = string.Join(Constants.DefaultSeparator, form[key].ToList());

                                if (ids == null)
                                    ids = new List<string>();

                                //make sure the display values are correct and match the id values. This is because some web services might return a list of duplicate values
                                var storeDuplicatedDisplayValues = !(selectedParameter.GetValueFromConfig(WfParameterConfigNamesEnum.HasDistinctValues.ToString())?.ToLower() == "true");
                                // Unless HasDistinctValues is "true", the candidate ids come from
                                // {Id}_duplicated_values, split on Constants.DefaultSeparator.
                                // This keeps ids aligned one-to-one with display values even when
                                // the option list repeats a value.
                                if (storeDuplicatedDisplayValues)
                                {
                                    var duplicatedIds = form[selectedParameter.Id.ToString() + "_duplicated_values"].ToString();
                                    var duplicatedList = duplicatedIds?.Split(Constants.DefaultSeparator).ToList();
                                    ids = duplicatedList;
                                }
                                else
                                {
                                    // Otherwise the candidates are the values posted under the
                                    // parameter name. Because the definition was matched on that
                                    // name, these are the values of the current key. If the field
                                    // is absent, the ids from the session list remain.
                                    if (form.ContainsKey(selectedParameter.Name))
                                    {
                                        ids = form[selectedParameter.Name].ToList();
                                    }
                                }

                                // The display values posted in {Id}_duplicated_display_values are
                                // saved for this parameter through StoreDisplayValues before any
                                // filtering, so they are saved in edit mode and outside it.
                                var firstElementOfDisplayValuesStr = form[selectedParameter.Id.ToString() + "_duplicated_display_values"].ToString();
                                var firstElementOfDisplayValues = firstElementOfDisplayValuesStr?.Split(Constants.DefaultSeparator).ToList();

                                selectedParameter.StoreDisplayValues(httpContext, firstElementOfDisplayValues);
                                // ids is never null at this point: the session fallback supplies
                                // an empty list, and the duplicated-values path always yields a
                                // list. So in practice only isInEditMode decides which branch
                                // runs.
                                if (ids != null && isInEditMode)
                                {
                                    var storedValues = new List<string>();
                                    // Deduplication is on unless HasDistinctValues is explicitly
                                    // "false". A missing entry therefore both takes the
                                    // duplicated-values path above and deduplicates here.
                                    if (CheckIfParameterHasDistinctValues(selectedParameter))
                                    {
                                        ids = ids.Distinct();
                                    }

                                    // The result keeps the order of the candidate ids and includes
                                    // only those that were also posted. For example, candidates
                                    // [3, 1, 2] with posted values 1 and 3 give [3, 1]. Posted
                                    // values that are not among the candidates are dropped.
                                    foreach (var another in ids)
                                    {
                                        // Passing DefaultSeparator as a char array splits on each
                                        // of its characters separately, and empty pieces are
                                        // discarded.
                                        string res = multipleIds.Split(Constants.DefaultSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(p => p.Equals(another));
                                        if (res != null)
                                        {
                                            storedValues.Add(res);
                                        }
                                    }

                                    var values = storedValues.ToArray();
                                    // Int, string and bool arrays are built directly. Any other
                                    // type is converted element by element using its array element
                                    // type. A non-array type has no element type, so the
                                    // conversion throws and the exception leaves the method.
                                    if (type == typeof(System.Int32[]))
                                        parameters.Add(key, values.Select(n => Convert.ToInt32(n)).ToArray());
                                    else if (type == typeof(System.String[]))
                                        parameters.Add(key, values);
                                    else if (type == typeof(System.Boolean[]))
                                        parameters.Add(key, values.Select(n => Convert.ToBoolean(n)).ToArray());
                                    else
                                    {
                                        var elementType = type.GetElementType();
                                        var collectionValues = Array.ConvertAll(values, elem => Convert.ChangeType(elem, elementType));
                                        parameters.Add(key, collectionValues);
                                    }
                                }
                                else
                                {
                                    // Outside edit mode the comma-joined posted string is
                                    // converted to the declared type as a whole.
                                    parameters.Add(key, Convert.ChangeType(form[key].ToString(), type));
                                }
                                break;
                            #endregion
                            #region CustomControlTypeEnum.ComboBoxWithMultiselect
                            // case (int)CustomControlTypeEnum.ComboBox: (the region's control type is not in CustomControlTypeEnum and repeats a case above: this section is not reached)
                                try
                                {
                                    if (selectedParameter.Config.Any(x => x.Name.Equals(WfParameterConfigNamesEnum.Selection.ToString()) && x.Value == "single"))
                                    {
                                        var objSelectorValue = form["vl_" + key].ToString();
                                        var sendValue = objSelectorValue ?? string.Empty;
                                        parameters.Add(key, Convert.ChangeType(sendValue, type));
                                    }
                                    else
                                    {
                                        var allowDuplicates = selectedParameter.Config.Any(x => x.Name.Equals($"{nameof(WfParameterConfigNamesEnum.AllowDuplicates)}") && x.Value?.ToLower() == "true");
                                        var selectedValues = form["vl_" + key].ToString();
                                        var objSelectedValues = allowDuplicates ? selectedValues.Split('╥').ToArray() : selectedValues.Split('╥').Distinct().ToArray();

                                        if (objSelectedValues.Count() > 0)
                                        {
                                            parameters.Add(key, Convert.ChangeType(objSelectedValues, type));
                                        }
                                    }
                                }
                                catch { }
                                break;
                            #endregion
                            #region CustomControlTypeEnum.CheckBox
                            case CustomControlTypeEnum.CheckBox:
                                // First() throws if the key has no values. Checked means a first
                                // value exactly "on". The boolean is then converted to the
                                // declared type, so a string parameter receives "True" or "False".
                                var checkBoxValue = form[key].First();
                                if (checkBoxValue == "on")
                                {
                                    parameters.Add(key, Convert.ChangeType(true, type));
                                }
                                else
                                {
                                    parameters.Add(key, Convert.ChangeType(false, type));
                                }
                                break;
                            #endregion
                            #region CustomControlTypeEnum.HTMLEditor
                            // case (int)CustomControlTypeEnum.TextBox: (the region's control type is not in CustomControlTypeEnum and repeats a case above: this section is not reached)
                                var htmlValue = HttpUtility.HtmlEncode(form[key].First());

                                parameters.Add(key, htmlValue);
                                break;
                            #endregion
                            #region CustomControlTypeEnum.DynamicControlVirtual
                            // case (int)CustomControlTypeEnum.TextBox: (the region's control type is not in CustomControlTypeEnum and repeats a case above: this section is not reached)
                                var gridResult = new GridRowTrimmer();
                                var gridData = form["gridData_" + form[key].ToString() + "[]"].ToString();
                                gridResult.gridSeparator = form["gridSeparator_" + form[key].ToString()].ToString();

                                var rawList = gridData.Split(new[] { Constants.DefaultSeparator }, StringSplitOptions.None).Select(gridResult.TrimSeparator).ToList();
                                var collection = new Collection<Collection<string>>();

                                foreach (var item in rawList)
                                {
                                    if (string.IsNullOrEmpty(item)) continue;
                                    var splitted = item.Split(new[] { gridResult.gridSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                    var nc = new Collection<string>(splitted);
                                    collection.Add(nc);
                                }
                                parameters.Add(key, Convert.ChangeType(collection, typeof(Collection<Collection<string>>)));
                                break;
                            #endregion
                            #region CustomControlTypeEnum.TextBox
                            case CustomControlTypeEnum.TextBox:

                                // Text box values are always passed as strings, whatever type the
                                // parameter declares.
                                var textBoxValue = form[key].ToString();
                                parameters.Add(key, Convert.ChangeType(textBoxValue, typeof(string)));
                                break;
                            #endregion
                            #region CustomControlTypeEnum.DateTimePicker (Same as default)
                            case CustomControlTypeEnum.DateTimePicker:
                                // Date picker values are passed as the posted string without
                                // parsing. Only parameters that fall to the default case and
                                // declare DateTime are parsed.
                                var dateValue = form[key].ToString();
                                parameters.Add(key, Convert.ChangeType(dateValue, typeof(string)));
                                break;
                            #endregion
                            #region CustomControlTypeEnum.CheckBoxInline
                            // case (int)CustomControlTypeEnum.CheckBox: (the region's control type is not in CustomControlTypeEnum and repeats a case above: this section is not reached)
                                var checkBoxInlineValue = form[key].ToString();
                                if (type.IsAssignableFrom(typeof(string[])))
                                {
                                    var stringArray = checkBoxInlineValue.Split(',');
                                    parameters.Add(key, Convert.ChangeType(stringArray, type));
                                }
                                else
                                {
                                    throw new InvalidCastException("Invalid cast from 'System.String[]' to '" + type + "'.");
                                }
                                break;
                            #endregion
                            #region Default
                            default:
                                // A DateTime value containing ':' must match exactly "dd/MM/yyyy
                                // HH:mm". Any other DateTime value must match
                                // Constants.DefaultDateFormat. In both cases a ParseExact failure
                                // is not caught and leaves the method.
                                if (type == typeof(DateTime))
                                {
                                    if (form[key].ToString().Contains(":"))
                                    {
                                        parameters.Add(key, DateTime.ParseExact(form[key].ToString(), "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        parameters.Add(key, DateTime.ParseExact(form[key].ToString(), Constants.DefaultDateFormat, CultureInfo.InvariantCulture));
                                    }
                                }
                                else
                                {
                                    try
                                    {
                                        // An empty first value for a parameter declared as
                                        // System.Int32 becomes 0 instead of failing conversion.
                                        if (string.IsNullOrEmpty(form[key].First()) && selectedParameter.Type == typeof(int).ToString())
                                        {
                                            parameters.Add(key, 0);
                                        }
                                        else
                                        {
                                            parameters.Add(key, Convert.ChangeType(form[key].ToString(), type));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any other conversion failure is rethrown with the
                                        // parameter's display name and target type name, and the
                                        // original exception kept as its inner exception. This
                                        // ends processing of the remaining keys.
                                        throw new ArgumentNullException($"The input in the {selectedParameter.DisplayName} is not on the corret format it should be of type {type.Name}!!!", ex);
                                    }
                                }
                                break;
                                #endregion
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns true unless the config holds a HasDistinctValues entry whose value is "false" in
        /// any letter case. A null Config or a missing entry therefore means distinct values and
        /// deduplication. The combo box code also tests separately whether the same entry equals
        /// "true".
        /// </summary>
        public static bool CheckIfParameterHasDistinctValues(this WorkflowParameterDto selectedParameter)
        {
            var isHidden = selectedParameter.Config?.FirstOrDefault(a => a.Name == WfParameterConfigNamesEnum.HasDistinctValues.ToString() && a.Value?.ToLower() == "false") != null;
            return !isHidden;
        }


        /// <summary>
        /// Splits a value with 'default separator' and returns a display value
        /// </summary>
        public static KeyValuePair<string, string> GetDisplaySentValue(string value, string defaultSeparator)
        {
            // With a blank separator nothing is split, and both halves are the whole escaped
            // value.
            if (string.IsNullOrWhiteSpace(defaultSeparator))
            {
                return new KeyValuePair<string, string>(value.EscapeCharacters(), value.EscapeCharacters());
            }
            var key = string.Empty;
            var keyValue = string.Empty;
            // Empty pieces are removed before counting. "North|N" with "|" gives ("North", "N"),
            // and "a|b|c" keeps only "a" and "b". A value that is empty, or made only of
            // separators, gives two empty strings.
            var split = value.Split(defaultSeparator, StringSplitOptions.RemoveEmptyEntries);
            if (split.Length > 1)
            {
                key = split[0];
                keyValue = split[1];
            }
            else if (split.Length == 1)
            {
                // A single piece serves as both the display value and the sent value.
                key = keyValue = split[0];
            }
            return new KeyValuePair<string, string>(key.EscapeCharacters(), keyValue.EscapeCharacters());
        }

        /// <summary>
        /// Holds the grid separator so that TrimSeparator can be passed as a method group to
        /// Select.
        /// </summary>
        private sealed class GridRowTrimmer
        {
            /// <summary>
            /// Must be set to a non-empty string before TrimSeparator is called.
            /// </summary>
            public string gridSeparator;
            /// <summary>
            /// Removes every trailing occurrence of the first character of the separator only. For
            /// example, with ";" the row "a;b;;" becomes "a;b". An empty separator makes the index
            /// throw.
            /// </summary>
            internal string TrimSeparator(string row) => row.TrimEnd(this.gridSeparator[0]);
        }

    }
}
