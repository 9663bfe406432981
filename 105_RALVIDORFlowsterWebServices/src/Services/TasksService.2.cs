/*
 * Loads the values a workflow parameter needs before it is shown, choosing the work by the
 * parameter's control type and then by its data source type. It runs the configured source (SQL,
 * Active Directory, PowerShell, WMI, SSH, JavaScript or Python) or a VM or host lookup, then
 * parses the output into display/sent pairs. It writes the results back onto the same parameter
 * object: DisplaySentValues, Value when loadValues is true, and JsVariable when an output variable
 * is set. The parameter is changed in place and returned together with a dictionary that only the
 * VM picker and VMware host picker cases fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;
using Enums = RALVIDOR.Flowster.RestApi.Infrastructure.Enums;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public partial class TasksService : HttpClientService, ITasksService
    {
        /// <summary>
        /// Process one parameter to load it in case of need, because of the datasource configured
        /// </summary>
        public async Task<(WorkflowParameterDto, Dictionary<string, object>)> ProcessParameterByControlType(WorkflowParameterDto parameter, bool? loadValues = null)
        {
            // Starts empty and stays empty on every path except VMPicker and VMwareHostPicker, so
            // callers get an empty dictionary for all other control types.
            Dictionary<string, object> extraValues = new Dictionary<string, object>();
            // FileBrowser, Credential and any control type not listed return the parameter
            // untouched.
            switch (parameter.ControlTypeID)
            {
                //Simple Textbox ++
                case Enums.CustomControlTypeEnum.TextBox:
                    // Stays empty unless a data source branch replaces it with that source's
                    // result.
                    string textboxValue = "";
                    switch (parameter.DataSourceType)
                    {
                        //SQL Server Script ++
                        case Enums.DataSourceTypeEnum.SQL:
                            // FirstOrDefault keeps only the first row and gives null when the
                            // query returns nothing; the null is turned into an empty string
                            // further down. First() on DataSource throws if the parameter has no
                            // data source entry.
                            textboxValue = (await ExecuteSQLDTS(parameter.DataSource.First())).FirstOrDefault();
                            break;

                        //Active Directory ++
                        case Enums.DataSourceTypeEnum.AD:
                            textboxValue = (await ExecuteADDTS(parameter.DataSource.First())).FirstOrDefault();
                            break;

                        //PowerShell ++
                        case Enums.DataSourceTypeEnum.PS:
                            textboxValue = (await ExecutePSDTS(parameter.DataSource.First())).FirstOrDefault();
                            break;

                        //Windows Management Instrumentation [WMI] ++
                        case Enums.DataSourceTypeEnum.WMI:
                            textboxValue = (await ExecuteWMIDTS(parameter.DataSource.First())).FirstOrDefault();
                            break;

                        //SSH ++
                        case Enums.DataSourceTypeEnum.SSH:
                            // The SSH output is used as one whole string here; unlike the
                            // multiple-value controls, it is not split.
                            textboxValue = await ExecuteSSHDTSCertificate(parameter.DataSource.First());
                            break;
                        case Enums.DataSourceTypeEnum.JavaScript:
                            // FirstOrDefault passes null to ExecuteJavaScript when there is no
                            // data source entry. The result's Key reports the outcome and its
                            // Value holds the text.
                            var jsValue = await ExecuteJavaScript(parameter.DataSource.FirstOrDefault());
                            // A Key of -1 counts as a failed run. The error text is kept with a
                            // prefix, so a Value of "x is not defined" becomes "Error:x is not
                            // defined".
                            if(jsValue.Key == -1) {
                                textboxValue = "Error:"+jsValue.Value;
                            }
                            else {
                                textboxValue = jsValue.Value;
                            }
                            // JavaScript and Python set Value here whether or not loadValues is
                            // true; the other sources set it only when loadValues is true.
                            parameter.Value = textboxValue;
                            break;
                        case Enums.DataSourceTypeEnum.Python:
                            var pyValue = await ExecutePythonScript(parameter.DataSource.FirstOrDefault());
                            // Python follows the same -1 failure rule as the JavaScript branch
                            // above.
                            if(pyValue.Key == -1) {
                                textboxValue = "Error:"+pyValue.Value;
                            }
                            else {
                                textboxValue = pyValue.Value;
                            }
                            parameter.Value = textboxValue;
                            break;
                        default:
                            // For data source types not handled here, the method returns before it
                            // adds a display pair or runs an output script.
                            return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);
                    }

                    // loadValues is nullable, and only an explicit true counts; null and false
                    // both leave Value as it is.
                    if (loadValues == true)
                    {
                        parameter.Value = textboxValue;
                    }

                    // This runs after Value is assigned, so Value can still be null while the
                    // display pair below uses an empty string.
                    if(textboxValue == null) {
                        textboxValue = "";
                    }

                    // Adds a pair to the existing list instead of replacing it, with the same text
                    // as both the display and the sent value.
                    parameter.DisplaySentValues.Add(new KeyValuePair<string, string>(textboxValue, textboxValue));

                    // An OutputVariable of -1 means the parameter feeds no variable.
                    if (parameter.OutputVariable != -1)
                    {
                        //Get the variable created on database
                        if (!string.IsNullOrWhiteSpace(textboxValue))
                        {
                            // Finds the variable by id to get its name, then runs OutputScript for
                            // that name and value; the script's result is stored as a name/result
                            // pair in JsVariable.
                            JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                            string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, textboxValue);
                            parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                        }
                    }

                    // The extra-values dictionary is always empty here.
                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                //Multiple Textbox ++
                case Enums.CustomControlTypeEnum.MultipleTextbox:
                    // Each branch turns the source output into a list and replaces
                    // DisplaySentValues. Data source types not listed skip straight to the
                    // preselection step below.
                    switch (parameter.DataSourceType)
                    {
                        //Script SQL Server ++
                        case Enums.DataSourceTypeEnum.SQL:
                            List<string> values = await ExecuteSQLDTS(parameter.DataSource.First());

                            if (loadValues == true)
                            {
                                parameter.Value = values;
                            }

                            // A row with a comma is split into display and sent parts and both are
                            // trimmed, so "Spain, ES" gives ("Spain", "ES"). Only the first two
                            // parts are used: "a,b,c" gives ("a", "b"). A row without a comma
                            // becomes its own trimmed text on both sides.
                            parameter.DisplaySentValues = values.Select(x => x.Contains(',') ? new KeyValuePair<string, string>(x.Split(',')[0].Trim(), x.Split(',')[1].Trim()) : new KeyValuePair<string, string>(x.Trim(), x.Trim())).ToList();

                            // The output script runs only when the query returned at least one
                            // row.
                            if (parameter.OutputVariable != -1 && values.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, values);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        //Script Active Directory ++
                        case Enums.DataSourceTypeEnum.AD:
                            List<Tuple<string, string>> g = new List<Tuple<string, string>>();
                            // Pairs come from Active Directory only when both DisplayValueType and
                            // SentValueType config entries exist; if either is missing, the plain
                            // result list is used.
                            var dispValue = parameter.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                            var sentValue = parameter.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                            if (dispValue == null || sentValue == null)
                            {
                                var results = (await ExecuteADDTS(parameter.DataSource.First()));
                                if (loadValues == true)
                                {
                                    parameter.Value = results;
                                }

                                // Each plain result x becomes the pair (x, x).
                                g = results.Select(x => new Tuple<string, string>(x, x)).ToList();
                            }
                            else
                            {
                                g = await ExecuteADDTSDisplay(parameter.DataSource.First(), dispValue.Value, sentValue.Value);
                                if (loadValues == true)
                                {
                                    // In this path Value holds a list of tuples, not a list of
                                    // strings, so code that reads Value must handle both shapes.
                                    parameter.Value = g;
                                }
                            }
                            // Item1 becomes the key and Item2 the value of each display/sent pair.
                            parameter.DisplaySentValues = g.Select(x => new KeyValuePair<string, string>(x.Item1, x.Item2)).ToList();
                            if (parameter.OutputVariable != -1 && g.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, g);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        //Script PowerShell ++
                        case Enums.DataSourceTypeEnum.PS:
                            // PowerShell output lines are parsed with a separator that can be
                            // configured.
                            var results2 = await ExecutePSDTS(parameter.DataSource.First());
                            if (loadValues == true)
                            {
                                parameter.Value = results2;
                            }

                            // Uses ";" when the DisplaySentValueSeparator config value is missing
                            // or blank.
                            string displaySentValueSeparatorPS = ParameterHelper.GetValueFromConfig(parameter, "DisplaySentValueSeparator");
                            if (string.IsNullOrWhiteSpace(displaySentValueSeparatorPS))
                                displaySentValueSeparatorPS = ";";

                            parameter.DisplaySentValues = results2.Select(x =>
                            {
                                // Remove complex type data by retrieving substring until first space character, if any.
                                // (e.g. "Name", "Value" in [anonymous_type: Name = abc123, Value = System.String] becomes "Name" -> "Value"
                                var itemText = x.Substring(0, x.IndexOf(" ") > 0 ? x.IndexOf(" ") : x.Length);

                                // Contains tests the whole separator string, but
                                // Convert.ToChar(string) needs exactly one character. "Spain;ES"
                                // gives ("Spain", "ES"). A line without the separator uses the
                                // trimmed-at-space text as key and the full line as value, so
                                // "Server01 Running" gives ("Server01", "Server01 Running").
                                return x.Contains(displaySentValueSeparatorPS) ? new KeyValuePair<string, string>(x.Split(Convert.ToChar(displaySentValueSeparatorPS))[0], x.Split(Convert.ToChar(displaySentValueSeparatorPS))[1]) : new KeyValuePair<string, string>(itemText, x);
                            }).ToList();

                            if (parameter.OutputVariable != -1 && results2.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, results2);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        //Script Windows Management Instrumentation [WMI] ++
                        case Enums.DataSourceTypeEnum.WMI:
                            // WMI rows always use ";" between the display part and the sent part;
                            // this separator cannot be configured.
                            var results3 = await ExecuteWMIDTS(parameter.DataSource.First());
                            if (loadValues == true)
                            {
                                parameter.Value = results3;
                            }

                            // "Disk C;C:" gives ("Disk C", "C:"). Only the first two parts are
                            // kept, with no trimming.
                            parameter.DisplaySentValues = results3.Select(x => x.Contains(';') ? new KeyValuePair<string, string>(x.Split(';')[0], x.Split(';')[1]) : new KeyValuePair<string, string>(x, x)).ToList();

                            if (parameter.OutputVariable != -1 && results3.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, results3);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        //Script SSH ++
                        case Enums.DataSourceTypeEnum.SSH:

                            // The SSH output arrives as one string and is split into items below.
                            var resultGet = await ExecuteSSHDTSCertificate(parameter.DataSource.First());

                            char sshSeparator = ';';
                            // Only the first character of the SSHSeparator config value is used;
                            // the default is ";".
                            var sshSeparatorConfig = parameter.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }

                            // RemoveEmptyEntries drops blanks, so "a;;b;" gives ["a", "b"].
                            var sshMultipleValues = resultGet.Split(new[] { sshSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            string displaySentValueSeparatorSSH = ParameterHelper.GetValueFromConfig(parameter, "DisplaySentValueSeparator");
                            // Uses "," when the DisplaySentValueSeparator config value is missing
                            // or blank; it must be exactly one character for Convert.ToChar.
                            if (string.IsNullOrWhiteSpace(displaySentValueSeparatorSSH))
                                displaySentValueSeparatorSSH = ",";

                                    // "Alpha,A" gives ("Alpha", "A"), and "Alpha" alone gives
                                    // ("Alpha", "Alpha").
                                    parameter.DisplaySentValues = sshMultipleValues.Select(x => x.Contains(Convert.ToChar(displaySentValueSeparatorSSH)) ? new KeyValuePair<string, string>(x.Split(Convert.ToChar(displaySentValueSeparatorSSH))[0], x.Split(Convert.ToChar(displaySentValueSeparatorSSH))[1]) : new KeyValuePair<string, string>(x, x)).ToList();

                            if (parameter.OutputVariable != -1 && sshMultipleValues.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, sshMultipleValues);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        // Java Script [JS] Script
                        case Enums.DataSourceTypeEnum.JavaScript:

                            // With no data source entry, break skips the parsing but still reaches
                            // the preselection call after the switch.
                            if (parameter.DataSource is null || parameter.DataSource.Count == 0)
                            {   
                                break;
                            }

                            var javaScriptValues = new List<string>();
                            var resultJSGet = "";
                            // The result's Key is not checked in this branch, so Value is split
                            // whatever the outcome of the run.
                            var resultGetExecution = await ExecuteJavaScript(parameter.DataSource.First());
                            resultJSGet = resultGetExecution.Value;
                            char javaScriptSeparator = ';';
                            // Only the first character of the JSSeparator config value is used;
                            // the default is ";".
                            var javaScriptSeparatorConfig = parameter.Config.FirstOrDefault(x => x.Name == "JSSeparator");
                            if (javaScriptSeparatorConfig != null)
                            {
                                javaScriptSeparator = javaScriptSeparatorConfig.Value[0];
                            }
                            javaScriptValues = resultJSGet.Split(new[] { javaScriptSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                            // Uses "," when the DisplaySentValueSeparator config value is missing
                            // or blank.
                            var displaySentValueSeparator = ParameterHelper.GetValueFromConfig(parameter, "DisplaySentValueSeparator");
                            if (string.IsNullOrWhiteSpace(displaySentValueSeparator))
                                displaySentValueSeparator = ",";

                            // Split receives every character of the separator as a possible
                            // delimiter, while Contains tests the whole string; with a
                            // one-character separator the two checks agree. "Beta,B" gives
                            // ("Beta", "B").
                            parameter.DisplaySentValues = javaScriptValues.Select(x => x.Contains(displaySentValueSeparator) ? new KeyValuePair<string, string>(x.Split(displaySentValueSeparator.ToString().ToArray())[0], x.Split(displaySentValueSeparator.ToString().ToArray())[1]) : (new KeyValuePair<string, string>(x, x))).ToList();
                            if (parameter.OutputVariable != -1 && javaScriptValues.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, javaScriptValues);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;
                        //Python Script
                        case Enums.DataSourceTypeEnum.Python:

                            // Same steps as the JavaScript branch, but it reads the PYSeparator
                            // config value for splitting the items.
                            if (parameter.DataSource is null || parameter.DataSource.Count == 0)
                            {   
                                break;
                            }
                            var pythonValues = new List<string>();
                            var resultPYGet = "";
                            // As in the JavaScript branch, the result's Key is not checked and
                            // Value is split whatever the outcome.
                            var resultGetPYExecution = await ExecutePythonScript(parameter.DataSource.First());
                            resultPYGet = resultGetPYExecution.Value;

                            char pyScriptSeparator = ';';
                            var pyScriptSeparatorConfig = parameter.Config.FirstOrDefault(x => x.Name == "PYSeparator");
                            if (pyScriptSeparatorConfig != null)
                            {
                                pyScriptSeparator = pyScriptSeparatorConfig.Value[0];
                            }
                            pythonValues = resultPYGet.Split(new[] { pyScriptSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                            var displaySentValueSeparatorPY = ParameterHelper.GetValueFromConfig(parameter, "DisplaySentValueSeparator");
                            if (string.IsNullOrWhiteSpace(displaySentValueSeparatorPY))
                                displaySentValueSeparatorPY = ",";

                            // Pairs are split the same way as in the JavaScript branch: any
                            // character of the separator acts as a delimiter.
                            parameter.DisplaySentValues = pythonValues.Select(x => x.Contains(displaySentValueSeparatorPY) ? new KeyValuePair<string, string>(x.Split(displaySentValueSeparatorPY.ToString().ToArray())[0], x.Split(displaySentValueSeparatorPY.ToString().ToArray())[1]) : (new KeyValuePair<string, string>(x, x))).ToList();
                            if (parameter.OutputVariable != -1 && pythonValues.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, pythonValues);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;
                    }
                    // Runs for every multiple-textbox data source type, including the early breaks
                    // for an empty data source. It is passed this service instance.
                    await parameter.ExecutePreselectionDataSources(this);
                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                // No values are loaded for a file browser.
                case Enums.CustomControlTypeEnum.FileBrowser:
                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                case Enums.CustomControlTypeEnum.VMPicker:

                    List<RestApi.Infrastructure.Models.VMWare.VMItemDto> resultVM = new List<RestApi.Infrastructure.Models.VMWare.VMItemDto>();

                    string VMP_sUrl = "";
                    // Every DataSource entry checked must be a WfParameterVMPickerDataSourceDto,
                    // or the cast inside the predicate throws. Each lookup takes the first entry
                    // with IdDataSourceType 3, 5 or 6.
                    WfParameterVMPickerDataSourceDto vmDTS = (WfParameterVMPickerDataSourceDto)parameter.DataSource.FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == 3);
                    WfParameterVMPickerDataSourceDto vmHV = (WfParameterVMPickerDataSourceDto)parameter.DataSource.FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == 5);
                    WfParameterVMPickerDataSourceDto vmXEN = (WfParameterVMPickerDataSourceDto)parameter.DataSource.FirstOrDefault(a => ((WfParameterVMPickerDataSourceDto)a).IdDataSourceType == 6);

                    // When several entries are present, type 3 wins over 5, and 5 wins over 6.
                    // When none is present, resultVM stays an empty list and the URL stays empty.
                    if (vmDTS != null)
                    {
                        VMP_sUrl = ((vmDTS.Secure != null && vmDTS.Secure == true) ? "https" : "http") + "://" + vmDTS.Server;

                        if (vmDTS.Port != null && vmDTS.Port != 0)
                            VMP_sUrl += ":" + vmDTS.Port;

                        VMP_sUrl += "/sdk";

                        // The nullable Recursive and Templates flags count only when they are
                        // exactly true; null counts as false.
                        resultVM = await GetVMList(VMP_sUrl, vmDTS.User, vmDTS.Pass, vmDTS.FolderID, vmDTS.FullPath, vmDTS.Recursive != null && vmDTS.Recursive == true ? true : false, vmDTS.Templates != null && vmDTS.Templates == true ? true : false);

                    }
                    else if (vmHV != null)
                    {
                        // Builds the path "\\server\root\virtualization\v2" and passes an empty
                        // string where the other lookups pass a folder id.
                        string sHostName = @"\\" + vmHV.Server + @"\root\virtualization\v2";
                        resultVM = await GetHVVMList(sHostName, vmHV.User, vmHV.Pass, "", vmHV.FullPath, vmHV.Recursive != null && vmHV.Recursive == true ? true : false, vmHV.Templates != null && vmHV.Templates == true ? true : false);

                    }
                    else if (vmXEN != null)
                    {
                        string sHostXEN = vmXEN.Server;
                        string sUser = vmXEN.User;
                        string sPass = vmXEN.Pass;
                        // The explicit cast throws when Port is null, so a type 6 entry must have
                        // a port.
                        int nPort = (int)vmXEN.Port;

                        // Here a null FullPath becomes an empty string and null flags become
                        // false, using the ?? operator.
                        resultVM = await GetXENVMList(sHostXEN, sUser, sPass, nPort, vmXEN.FolderID, vmXEN.FullPath??"", vmXEN.Recursive ?? false, vmXEN.Templates ?? false);
                    }

                    if (loadValues == true)
                    {
                        parameter.Value = resultVM;
                    }

                    // The dictionary is new on each call, so Add cannot meet a duplicate key.
                    // vmDTS may be null, and VMP_sUrl is empty unless a type 3 entry was used.
                    extraValues.Add("resultVM", resultVM);
                    extraValues.Add("vmDTS", vmDTS);
                    extraValues.Add("VMP_sUrl", VMP_sUrl);

                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);
                case Enums.CustomControlTypeEnum.VMwareHostPicker:

                    // The as cast gives null when the first entry is another type, and the next
                    // line would then throw a NullReferenceException. The first entry must be a
                    // WfParameterVMwareHostPickerDataSourceDto.
                    WfParameterVMwareHostPickerDataSourceDto vmwareHPDTS = parameter.DataSource.First() as WfParameterVMwareHostPickerDataSourceDto;

                    // The URL is built by the same rules as in the VM picker: https only when
                    // Secure is true, the port only when it is set and not 0, then "/sdk".
                    string VMwareHP_sUrl = ((vmwareHPDTS.Secure != null && vmwareHPDTS.Secure == true) ? "https" : "http") + "://" + vmwareHPDTS.Server;
                    if (vmwareHPDTS.Port != null && vmwareHPDTS.Port != 0)
                        VMwareHP_sUrl += ":" + vmwareHPDTS.Port;

                    VMwareHP_sUrl += "/sdk";

                    var result = await GetDatacenters(VMwareHP_sUrl, vmwareHPDTS.User, vmwareHPDTS.Pass);
                    if (loadValues == true)
                    {
                        parameter.Value = result;
                    }

                    // The URL and the credentials go back to the caller through the extra-values
                    // dictionary.
                    extraValues.Add("VMwareHP_sUrl", VMwareHP_sUrl);
                    extraValues.Add("vmwareHPDTSUser", vmwareHPDTS.User);
                    extraValues.Add("vmwareHPDTSPass", vmwareHPDTS.Pass);

                    // Each datacenter string becomes its own display and sent value.
                    parameter.DisplaySentValues = result.Select(x => new KeyValuePair<string, string>(x, x)).ToList();

                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                //Dropdown ++
                case Enums.CustomControlTypeEnum.ComboBox:

                    // The branches differ in what they fill: SQL sets only Value, and the Active
                    // Directory branch does not touch DisplaySentValues.
                    switch (parameter.DataSourceType)
                    {
                        // Script SQL Server ++
                        case Enums.DataSourceTypeEnum.SQL:

                            // Neither DisplaySentValues nor an output variable is set for a SQL
                            // dropdown.
                            var values = await ExecuteSQLDTS(parameter.DataSource.First());

                            if (loadValues == true)
                            {
                                parameter.Value = values;
                            }
                            break;

                        // Script Active Directory Script ++
                        case Enums.DataSourceTypeEnum.AD:
                            List<Tuple<string, string>> g = new List<Tuple<string, string>>();
                            // Same choice as the multiple textbox: both DisplayValueType and
                            // SentValueType config entries are needed for display/sent pairs from
                            // Active Directory.
                            var dispValue = parameter.Config.Where(x => x.Name == "DisplayValueType").FirstOrDefault();
                            var sentValue = parameter.Config.Where(x => x.Name == "SentValueType").FirstOrDefault();
                            if (dispValue == null || sentValue == null)
                            {
                                var results = (await ExecuteADDTS(parameter.DataSource.First()));
                                if (loadValues == true)
                                {
                                    parameter.Value = results;
                                }

                                g = results.Select(x => new Tuple<string, string>(x, x)).ToList();
                            }
                            else
                            {
                                g = await ExecuteADDTSDisplay(parameter.DataSource.First(), dispValue.Value, sentValue.Value);
                                if (loadValues == true)
                                {
                                    parameter.Value = g;
                                }
                            }
                            // Only the output script uses the Active Directory results here; the
                            // dropdown's DisplaySentValues is left as it was.
                            if (parameter.OutputVariable != -1 && g.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, g);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        // Script PowerShell Script ++
                        case Enums.DataSourceTypeEnum.PS:
                            var results2 = await ExecutePSDTS(parameter.DataSource.First());

                            if (loadValues == true)
                            {
                                parameter.Value = results2;
                            }

                            // Uses a fixed ";" with no trimming, unlike the multiple textbox,
                            // where the PowerShell separator can be configured.
                            parameter.DisplaySentValues = results2.Select(x => x.Contains(';') ? new KeyValuePair<string, string>(x.Split(';')[0], x.Split(';')[1]) : new KeyValuePair<string, string>(x, x)).ToList();

                            if (parameter.OutputVariable != -1 && results2.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, results2);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        // Script Windows Management Instrumentation [WMI] Script ++
                        case Enums.DataSourceTypeEnum.WMI:
                            
                            var results3 = await ExecuteWMIDTS(parameter.DataSource.First());
                            if (loadValues == true)
                            {
                                parameter.Value = results3;
                            }

                            parameter.DisplaySentValues = results3.Select(x => x.Contains(';') ? new KeyValuePair<string, string>(x.Split(';')[0], x.Split(';')[1]) : new KeyValuePair<string, string>(x, x)).ToList();

                            if (parameter.OutputVariable != -1 && results3.Any())
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, results3);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        //SSH Script
                        case Enums.DataSourceTypeEnum.SSH:
                            var resultGet = await ExecuteSSHDTSCertificate(parameter.DataSource.First());

                            char sshSeparator = ';';
                            // Only the first character of the SSHSeparator config value is used;
                            // the default is ";".
                            var sshSeparatorConfig = parameter.Config.FirstOrDefault(x => x.Name == "SSHSeparator");
                            if (sshSeparatorConfig != null)
                            {
                                sshSeparator = sshSeparatorConfig.Value[0];
                            }
                            List<string> sshValues = new List<string>();

                            // Output without the separator, even a single value, leaves sshValues
                            // empty. DisplaySentValues then stays unchanged and the output script
                            // is skipped.
                            if (resultGet.Contains(sshSeparator))
                            {
                                sshValues = resultGet.Split(new[] { sshSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                // Items are split into display and sent parts on a fixed ",".
                                parameter.DisplaySentValues = sshValues.Select(x => x.Contains(',') ? new KeyValuePair<string, string>(x.Split(',')[0], x.Split(',')[1]) : (new KeyValuePair<string, string>(x, x))).ToList();
                            }

                            if ((parameter.OutputVariable != -1) && (sshValues.Any()))
                            {
                                JavascriptVariableDto assignedVarName = await GetJsVariableById(parameter.OutputVariable);
                                string res = await RunJSVarScript(parameter.OutputScript, assignedVarName.Name, sshValues);
                                parameter.JsVariable = new KeyValuePair<string, string>(assignedVarName.Name, res);
                            }
                            break;

                        // Java Script [JS] Script
                        case Enums.DataSourceTypeEnum.JavaScript:

                            // A Key of 0 marks success; any other Key skips the parsing and the
                            // inner preselection call. This branch sets no output variable.
                            var javaScriptValues = new List<string>();
                            var resultJSExecution = await ExecuteJavaScript(parameter.DataSource.First());
                            string jsSeparator = ";";
                            
                            if (resultJSExecution.Key == 0) {

                                // Unlike the multiple textbox, the whole JSSeparator string is
                                // used here, so a separator of more than one character works; the
                                // default is ";".
                                var jsSeparatorConfig = ParameterHelper.GetValueFromConfig(parameter, "JSSeparator");
                                if (!string.IsNullOrWhiteSpace(jsSeparatorConfig)) {
                                    jsSeparator = jsSeparatorConfig;
                                }
                                var jsValue = resultJSExecution.Value;

                                if (jsValue.Contains(jsSeparator))
                                {
                                        // "Alpha,A;Beta,B" gives [("Alpha", "A"), ("Beta", "B")].
                                        // Output with no separator leaves DisplaySentValues
                                        // unchanged.
                                        javaScriptValues = jsValue.Split(new string[] { jsSeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                        parameter.DisplaySentValues = javaScriptValues.Select(x => x.Contains(',') ? new KeyValuePair<string, string>(x.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries)[0], x.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries)[1]) : (new KeyValuePair<string, string>(x, x))).ToList();
                                }
                                // On success the preselection runs here and again after the
                                // switch.
                                await parameter.ExecutePreselectionDataSources(this);
                            }

                            break;
                        // Python Script
                        case Enums.DataSourceTypeEnum.Python:

                            // Same steps as the JavaScript dropdown branch, using the PYSeparator
                            // config value and the Python script result.
                            List<string> pythonValues = new List<string>();
                            var resultPYExecution = await ExecutePythonScript(parameter.DataSource.First());
                            string pySeparator = ";";
                            
                            if (resultPYExecution.Key == 0) {

                                var pySeparatorConfig = ParameterHelper.GetValueFromConfig(parameter, "PYSeparator");
                                if (!string.IsNullOrWhiteSpace(pySeparatorConfig)) {
                                    pySeparator = pySeparatorConfig;
                                }
                                var pyValue = resultPYExecution.Value;

                                if (pyValue.Contains(pySeparator))
                                {
                                        pythonValues = pyValue.Split(new string[] { pySeparator }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                        parameter.DisplaySentValues = pythonValues.Select(x => x.Contains(',') ? new KeyValuePair<string, string>(x.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries)[0], x.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries)[1]) : (new KeyValuePair<string, string>(x, x))).ToList();
                                }
                                // On success the preselection runs here and again after the
                                // switch.
                                await parameter.ExecutePreselectionDataSources(this);
                            }

                            break;
                    }
                    // Runs for every dropdown data source type, whether or not its branch loaded
                    // anything.
                    await parameter.ExecutePreselectionDataSources(this);
                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                // No values are loaded for a credential control.
                case Enums.CustomControlTypeEnum.Credential:

                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);

                // Control types not handled above are returned with no changes and an empty
                // dictionary.
                default:
                    return new ValueTuple<WorkflowParameterDto, Dictionary<string, object>>(parameter, extraValues);
            }
        }
    }
}
