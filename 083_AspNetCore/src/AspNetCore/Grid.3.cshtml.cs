/*
 * Renders one grid workflow parameter as a list item holding a table, hidden form fields and an
 * inline script that builds and edits the table in the browser. The C# block reads the parameter's
 * Config entries once and turns them into flags: separator, read-only, send-all, selection limits
 * and multi-line cells. These flags are embedded as literals in the markup and script. In the
 * browser, FillDataTable_{Id} loads columns and rows, parseGridJson_{Id} renders them and
 * prefillAddNewRows_{Id} adds rows for defaults that no data row matches. Click, keyup and button
 * handlers then keep three things in step: the hidden row cells, the gridElements_{Id} array and
 * the posted gridData_{Id} field.
 */
#pragma checksum "Views/Tasks/Parameters/Grid.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "2c3bf80a93673d595236eeea609b8d1141930594ade25a530a1a63eb98dae301"
namespace AspNetCore
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Helpers;
    
    #line 1 "Views/Tasks/Parameters/Grid.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2c3bf80a93673d595236eeea609b8d1141930594ade25a530a1a63eb98dae301", @"/Views/Tasks/Parameters/Grid.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Parameters_Grid
        : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one pass. The C# block computes every flag before any
        /// markup that depends on it, because the script text embeds those values as literals. For
        /// example, hasSendAllGridData is written as "True" or "False", and the script lower-cases
        /// it before comparing it with "true". The method awaits nothing, so warning 1998 (async
        /// method without await) is suppressed around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // The container scrolls vertically, and each header cell is sticky at top -1px with an
            // opaque background, so column titles stay visible above rows scrolling beneath them.
            // The table container further down overrides the 200px height inline with height:100%
            // and max-height:200px. A short grid therefore shrinks to fit, while a long one still
            // scrolls inside 200px.
            WriteLiteral(@"
<style type=""text/css"">

    .fixed_header {
        overflow-y: auto;
        height: 200px;
    }

        .fixed_header table {
            border-collapse: collapse;
            width: 100%;
        }

        .fixed_header th,
        .fixed_header td {
            padding: 8px 16px;
        }

        .fixed_header th {
            position: sticky;
            top: -1px;
            background: #eee;
        }
</style>

");
            
            #line 35 "Views/Tasks/Parameters/Grid.cshtml"
  

    string locale = "";
    // English labels are the defaults. Only the German culture cookie replaces them, so every
    // other culture, and a missing cookie, renders these English strings.
    var multiSelectLabel = "Multiselect";
    var minRowsLabel = "Min Rows";
    var maxRowsLabel = "Max Rows";
    var invalidMinMaxMessage = "Please choose between minimum and maximum interval";
    // Clears Value on the model instance before rendering. Nothing later in this view reads Value;
    // the view works only from DefaultValue, Config, Id, Name and the dependency lists.
    Model.Value = null;

    // The cookie indexer returns null when the _culture cookie is absent, and null simply fails
    // the equality test below, so the English labels stay.
    var cultureInCookies = Context.Request.Cookies["_culture"];
    var searchLabel = "Search";
    var selectAllLabel = "Select All";
    var noneLabelCheckbox = "None selected";
    var invalidRegexMessage = "Regex doesn't match.";

    // Normalises DefaultValue to a string with every occurrence of the shared DefaultSeparator
    // constant removed, or leaves it null when it was null. Later code depends on this: the
    // (string) cast in the send-all check and the many ToString().Replace calls all expect a
    // string or null.
    Model.DefaultValue = Model.DefaultValue?.ToString().Replace(RALVIDOR.Helpers.Constants.DefaultSeparator, string.Empty);

    // Exact, case-sensitive match on the whole cookie value in the c=…|uic=… form used by ASP.NET
    // Core's cookie culture provider. A cookie carrying a different UI culture, or de-AT, keeps
    // the English labels.
    if (cultureInCookies == "c=de-DE|uic=de-DE")
    {
        multiSelectLabel = "Mehrfachauswahl";
        minRowsLabel = "mind. Einträge";
        maxRowsLabel = "max. Einträge";
        invalidMinMaxMessage = "Bitte wählen Sie mindestens und maximal so viele Elemente aus,  wie vorgeschrieben ist";

        searchLabel = "Suchen";
        selectAllLabel = "Alle Auswählen";
        noneLabelCheckbox = "Nicht Auswählen";
        invalidRegexMessage = "Eingabe stimmt nicht mit der Vorgabe überein";

    }
    WriteLiteral("\r\n");

    // Looks up the Separators entry of the Grid_Wf config type. Its value is the cell separator
    // used throughout the script to join cells, build row keys, split defaults and collapse
    // separator runs. Without an entry the separator is a single comma, which the examples in this
    // file assume.
    var hasSeparatorInConfig = Model.Config.FirstOrDefault(x => x.Key == "Separators" && x.FkTypeWfParameterConfig == "Grid_Wf");
    string config_Separators = hasSeparatorInConfig != null ? hasSeparatorInConfig.Value : ",";

    // The read-only flag becomes a lower-case string: the configured value when the entry exists,
    // otherwise "false". An entry whose Value is null yields null, and Write(null) outputs
    // nothing, so the script then sees an empty string. Only the exact text "true" makes inputs
    // readonly and disables the add and remove buttons.
    var hasReadOnly = Model.Config.FirstOrDefault(x => x.Key == "GridReadOnly" && x.FkTypeWfParameterConfig == "Grid_Wf") != null ? Model.Config.FirstOrDefault(x => x.Key == "GridReadOnly" && x.FkTypeWfParameterConfig == "Grid_Wf")?.Value?.ToLower() : "false";
    // The same pattern as the read-only flag. This value is later written as the initial
    // isAutoSelect in FillDataTable_{Id}, and only the exact text "true" makes parseGridJson_{Id}
    // render the first data row as active.
    var hasGridOnlyDropDownAndReadonly = Model.Config.FirstOrDefault(x => x.Key == "GridOnlyDropDownAndReadonly" && x.FkTypeWfParameterConfig == "Grid_Wf") != null ? Model.Config.FirstOrDefault(x => x.Key == "GridOnlyDropDownAndReadonly" && x.FkTypeWfParameterConfig == "Grid_Wf")?.Value?.ToLower() : "false";
    WriteLiteral("\r\n");

    // hasSelection holds the Selection config entry itself, not a bool. A non-null entry means
    // multi-select with checkboxes. Null means single select with radio buttons sharing the name
    // radio{Id}Single. The script receives this choice as Write(hasSelection != null), that is
    // "True" or "False".
    var hasSelection = Model.Config.FirstOrDefault(x => x.Key == "Selection" && x.FkTypeWfParameterConfig == "Grid_Wf");
    // Turns on send-all mode, in which the whole grid content, not only the selected rows, is
    // written into gridData_{Id}. Rows then get a remove icon instead of a checkbox, and row
    // clicks and the select-all toggle are ignored.
    var hasSendAllGridData = Model.Config.Any(x => x.Key == "GridSendAllData" && x.FkTypeWfParameterConfig == "Grid_Wf");
    // Evaluates exactly the same condition as hasSendAllGridData, so the two always hold the same
    // value. This one only decides, on document ready, whether the add-row button stays visible.
    var hasAllDataSend = Model.Config.Any(x => x.Key == "GridSendAllData" && x.FkTypeWfParameterConfig == "Grid_Wf");
    // GridRemoveRow enables the per-row remove icon handled by removeAllGridRow_{Id}, colours that
    // icon red instead of light gray, and keeps btnRemoveRow_{Id} visible after page load.
    var hasRemove = Model.Config.Any(x => x.Key == "GridRemoveRow" && x.FkTypeWfParameterConfig == "Grid_Wf");

    // Read through ParameterHelper with false as the fallback. The result is later lower-cased and
    // compared with "true", both in C# and inside the script. When it is "true", cell inputs and
    // the posted gridData field become textareas, so that values can contain line breaks.
    var hasMultiLineSupport = ParameterHelper.GetValueFromConfig(Model, "AllowMultipleRowsInOnCell", false);

    // Send-all overrides the selection settings. Clearing hasSelection skips the min/max parsing
    // below and the multi-select header checkbox. Nulling the dropdown/read-only flag makes
    // FillDataTable_{Id} start with an empty isAutoSelect, so no row is auto-selected.
    if (hasSendAllGridData)
    {
        hasSelection = null;
        hasGridOnlyDropDownAndReadonly = null;
    }


    // The defaults mean no limits. hasSelectionSet stays false unless a MinMaxRows entry yields a
    // positive minimum or maximum, and only then do the count checks appear in the script.
    bool hasSelectionSet = false;
    int minRows = 0;
    int maxRows = 0;
    if (hasSelection != null)
    {

        // The limits are stored under the Grid_Wf_Paramconfig type rather than Grid_Wf, and they
        // are read only when multi-select is configured.
        var configKeyMinMax = Model.Config.FirstOrDefault(x => x.Key == "MinMaxRows" && x.FkTypeWfParameterConfig == "Grid_Wf_Paramconfig");
        if (configKeyMinMax != null)
        {
            // The value format is "max;min", and the minimum is the part after the ';'. "5;2"
            // gives 2. Any failure is swallowed and keeps 0: no ';' (index out of range), a
            // non-number (FormatException) or a null Value.
            try { minRows = Convert.ToInt32(configKeyMinMax.Value.Split(';')[1]); } catch { } // value after ';' ; else set this min = 0

            // The maximum is the part before the ';'. "5;2" gives 5, and "7" gives 7 with minimum
            // 0. A failure sets 99, which the help label treats as "no maximum shown" but which
            // the count checks still enforce literally.
            try
            {
                maxRows = Convert.ToInt32(configKeyMinMax.Value.Split(';')[0]); //value before ';'); else max = 99
            }
            catch
            {
                maxRows = 99;
            }

            // Example: "x;y" fails both parses, giving minimum 0 and maximum 99. hasSelectionSet
            // is still true, so every later check requires between 0 and 99 checked rows.
            if (minRows > 0 || maxRows > 0)
            {
                hasSelectionSet = true;
            }
        }
    }
    


    #line default
    #line hidden
            // The li id paramList_{Id} is the anchor that checkDependencyOnBlur_{Id}, the
            // document-ready observer and CheckDependencies lookups use to find this parameter's
            // value field.
            WriteLiteral("\r\n<li class=\"list-group-item grid-custom-design\"");
            BeginWriteAttribute("id", " id=\"", 4305, "\"", 4329, 2);
            WriteAttributeValue("", 4310, "paramList_", 4310, 10, true);
#nullable restore
#line 137 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 4320, Model.Id, 4320, 9, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 137 "Views/Tasks/Parameters/Grid.cshtml"
                              // Either a Hidden or a GridHidden entry hides the whole item with
                              // inline display:none. Document ready then registers an observer, so
                              // textareas can be resized once the item becomes visible.
                              if (Model.Config.Any(x => x.Key == "Hidden" && x.FkTypeWfParameterConfig == "Grid_Wf") || Model.Config.Any(x => x.Key == "GridHidden" && x.FkTypeWfParameterConfig == "Grid_Wf"))
                                            {

#line default
#line hidden
#nullable disable
            WriteLiteral(" style=\"display:none\" ");
#nullable restore
#line 139 "Views/Tasks/Parameters/Grid.cshtml"
                                                            }

#line default
#line hidden
#nullable disable
            WriteLiteral(@">

    <div class=""form-group parameter-main-wrapper"">
        <div class=""col-lg-12"">
            <label class=""control-label"">");
#nullable restore
#line 143 "Views/Tasks/Parameters/Grid.cshtml"
                                     // Razor's Write HTML-encodes the display name, so any markup
                                     // in it is shown as text.
                                     Write(Model.DisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n\r\n");
#nullable restore
#line 145 "Views/Tasks/Parameters/Grid.cshtml"
             // Optional parameters get a localised "(Optional)" suffix. Required ones get the
             // required attribute on the gridData field further down instead.
             if (Model.IsOptional)
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("(");
#nullable restore
#line 147 "Views/Tasks/Parameters/Grid.cshtml"
Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
#nullable disable
            WriteLiteral(")");
#nullable restore
#line 147 "Views/Tasks/Parameters/Grid.cshtml"
                                               }

#line default
#line hidden
#nullable disable
            // Hidden trigger button that calls triggerDependencyCheck with itself.
            // ViewData["triggerOnEmpty"] must be set, because ToString() on a missing entry throws
            // while the view renders. The lower-cased text is written as a bare JavaScript
            // literal, so it must be "true" or "false" for the call to parse.
            WriteLiteral("\r\n            <button type=\"button\" id=\"btnTrigger\"");
            BeginWriteAttribute("onclick", " onclick=\"", 4859, "\"", 4951, 3);
            WriteAttributeValue("", 4869, "triggerDependencyCheck($(this),", 4869, 31, true);
#nullable restore
#line 149 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue(" ", 4900, ViewData["triggerOnEmpty"].ToString().ToLower(), 4901, 48, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 4949, ");", 4949, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\" style=\"text-align:left;\">\r\n");
#nullable restore
#line 153 "Views/Tasks/Parameters/Grid.cshtml"
                     // The label block renders only when a HelpLabel entry exists. The minimum and
                     // maximum lines inside it additionally need hasSelectionSet.
                     if (Model.Config.Any(x => x.Key == "HelpLabel" && x.FkTypeWfParameterConfig == "Grid_Wf"))
                    {
                        if (hasSelectionSet)
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 158 "Views/Tasks/Parameters/Grid.cshtml"
                                             // A minimum of 0 means no lower bound and is not
                                             // shown.
                                             if (minRows > 0)
                                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <i><small>");
#nullable restore
#line 160 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(minRowsLabel);

#line default
#line hidden
#nullable disable
            WriteLiteral(":");
#nullable restore
#line 160 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small></i> <br />\r\n");
#nullable restore
#line 161 "Views/Tasks/Parameters/Grid.cshtml"
                                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
#nullable restore
#line 163 "Views/Tasks/Parameters/Grid.cshtml"
                                             // 99 is the fallback for an unparsable maximum, so a
                                             // maximum is shown only when it lies between 1 and
                                             // 98.
                                             if (maxRows > 0 && maxRows < 99)
                                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                                            <i><small>");
#nullable restore
#line 165 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(maxRowsLabel);

#line default
#line hidden
#nullable disable
            WriteLiteral(":");
#nullable restore
#line 165 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small></i> <br />\r\n");
#nullable restore
#line 166 "Views/Tasks/Parameters/Grid.cshtml"
                                            }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        ");
#nullable restore
#line 168 "Views/Tasks/Parameters/Grid.cshtml"
                           }

#line default
#line hidden
#nullable disable
            // The multi-select label is written whenever the help label block renders, whether or
            // not Selection is configured.
            WriteLiteral("<i><small style=\"margin-right:5px\">");
#nullable restore
#line 169 "Views/Tasks/Parameters/Grid.cshtml"
                                                                     Write(multiSelectLabel);

#line default
#line hidden
#nullable disable
            WriteLiteral("</small> </i>\r\n                        <br /><i><small");
            // errorMSG{Id} starts hidden. The count checks in toggleAll_{Id}, the row click
            // handler, parseGridJson_{Id}, FillDataTable_{Id} and removeRow_{Id} show or hide it.
            BeginWriteAttribute("id", " id=\"", 6074, "\"", 6098, 2);
            WriteAttributeValue("", 6079, "errorMSG", 6079, 8, true);
#nullable restore
#line 170 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 6087, Model.Id, 6087, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"color:red;display:none;\">");
#nullable restore
#line 170 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                             Write(invalidMinMaxMessage);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</small></i>
                        <br />
                    ");
#nullable restore
#line 172 "Views/Tasks/Parameters/Grid.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("            </label>\r\n        </div>\r\n\r\n        <div class=\"col-lg-12\">\r\n            ");
#nullable restore
#line 176 "Views/Tasks/Parameters/Grid.cshtml"
       // Html.Raw writes Description without encoding, so any HTML it contains is rendered as
       // markup.
       Write(Html.Raw(Model.Description));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n        </div>\r\n\r\n        <div");
            BeginWriteAttribute("class", " class=\"", 6396, "\"", 6478, 3);
            WriteAttributeValue("", 6404, "col-lg-12", 6404, 9, true);
            WriteAttributeValue(" ", 6413, "parameter-wrapper", 6414, 18, true);
#nullable restore
#line 178 "Views/Tasks/Parameters/Grid.cshtml"
// Adds hasDependencies to the wrapper's classes only when other parameters depend on this one;
// otherwise an empty token is appended.
WriteAttributeValue(" ", 6431, (Model.Dependents.Any() ? "hasDependencies" : ""), 6432, 46, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n\r\n");
            WriteLiteral("\r\n");
#nullable restore
#line 181 "Views/Tasks/Parameters/Grid.cshtml"
             // With a RegexClient entry, a real validator named regex_{Name} is registered.
             // Without one, a validator that always passes is registered under the same name.
             // Either way the regex_{Name} class on the gridData field refers to a method that
             // exists.
             if (Model.Config.Any(x => x.Key == "RegexClient" && x.FkTypeWfParameterConfig == "Grid_Wf"))
            {

#line default
#line hidden
#nullable disable
            // Replaces the native String.prototype.replaceAll page-wide. The new version escapes
            // regex metacharacters in the search text and doubles every $ in a string replacement,
            // so both are taken literally. A truthy third argument switches to case-insensitive
            // matching. Example: "a.b".replaceAll(".", "-") gives "a-b", with only the dot
            // replaced.
            WriteLiteral(@"                    <script type=""text/javascript"">


    String.prototype.replaceAll = function (str1, str2, ignore) {
        return this.replace(new RegExp(str1.replace(/([\/\,\!\\\^\$\{\}\[\]\(\)\.\*\+\?\|\<\>\-\&])/g, ""\\$&""), (ignore ? ""gi"" : ""g"")), (typeof (str2) == ""string"") ? str2.replace(/\$/g, ""$$$$"") : str2);
    }


    $(document).ready(function () {
");
#nullable restore
#line 196 "Views/Tasks/Parameters/Grid.cshtml"
            // The RegexClient value becomes the message shown when validation fails, replacing the
            // localised default.
            var value = Model.Config.FirstOrDefault(x => x.Key == "RegexClient" && x.FkTypeWfParameterConfig == "Grid_Wf");
            if (value != null)
            {
                invalidRegexMessage = value.Value;
            }

#line default
#line hidden
#nullable disable
            // Model.Name is HTML-encoded by Write here, as it is in the class attribute of the
            // gridData field, so both produce the same method name.
            WriteLiteral("\r\n            $.validator.addMethod(\"regex_");
#nullable restore
#line 199 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", function (value, element) {\r\n");
#nullable restore
#line 201 "Views/Tasks/Parameters/Grid.cshtml"
                 // Before testing, separator runs are collapsed once. With separator ";" every
                 // ";," becomes ";". With the comma default every ",,," becomes ",,", so "a,,,b"
                 // is tested as "a,,b".
                 if (config_Separators != ",")
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        value = value.replaceAll(\"");
#nullable restore
#line 204 "Views/Tasks/Parameters/Grid.cshtml"
                                            Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(",\", \"");
#nullable restore
#line 204 "Views/Tasks/Parameters/Grid.cshtml"
                                                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                        ");
#nullable restore
#line 205 "Views/Tasks/Parameters/Grid.cshtml"
                   }
                else
                {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                        value = value.replaceAll("",,,"", "",,"");
                        ");
#nullable restore
#line 210 "Views/Tasks/Parameters/Grid.cshtml"
                   }

#line default
#line hidden
#nullable disable
            // The pattern comes from the Regex entry via First(), so a RegexClient entry without a
            // Regex entry throws InvalidOperationException while rendering. Backslashes are
            // doubled so they survive the single-quoted JavaScript literal: \d+ is written as \\d+
            // and reaches ReplaceUmlauts, then parseHtmlEntities, then XRegExp as \d+.
            WriteLiteral("                        var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
#nullable restore
#line 211 "Views/Tasks/Parameters/Grid.cshtml"
                                                                    Write(Model.Config.Where(x => x.Key == "Regex" && x.FkTypeWfParameterConfig == "Grid_Wf").First().Value.Replace("\\", "\\\\"));

#line default
#line hidden
#nullable disable
            // An empty optional field passes through this.optional. Otherwise re.test must find a
            // match in the collapsed value.
            WriteLiteral("\')));\r\n                return this.optional(element) || re.test(value);\r\n            }, \"");
#nullable restore
#line 213 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                 // Write HTML-encodes the message, so a double quote
                                                                                                 // in it becomes an entity and cannot end the
                                                                                                 // JavaScript string literal.
                                                                                                 Write(invalidRegexMessage);

#line default
#line hidden
#nullable disable
            // ignore: [] makes jQuery Validate check every field, hidden ones included. It is a
            // page-wide default set inside document ready, not limited to this grid.
            WriteLiteral(@""");

        $.validator.setDefaults({
            ignore: [],
            // any other default options and/or rules
        });
    });

    </script>
");
#nullable restore
#line 228 "Views/Tasks/Parameters/Grid.cshtml"
            }
            else
            {

#line default
#line hidden
#nullable disable
            // Placeholder validator: it returns true for every value and has an empty message, so
            // this grid never fails the regex rule.
            WriteLiteral("                    <script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $.validator.addMethod(\"regex_");
#nullable restore
#line 232 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", function (value, element) {\r\n            return true;\r\n        }, \'\');\r\n    });\r\n    </script>\r\n");
#nullable restore
#line 236 "Views/Tasks/Parameters/Grid.cshtml"
            }

#line default
#line hidden
#nullable disable
            // Starts the per-grid script. gridElements_{Id} holds one string per contributing row,
            // and each string ends in two separators, for example "a,1,,". Joined with
            // defaultGridRowSeparator, the array becomes the gridData_{Id} value in most code
            // paths.
            WriteLiteral(@"
        <script type=""text/javascript"">
var gridElements_");
#nullable restore
#line 238 "Views/Tasks/Parameters/Grid.cshtml"
               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // columnsNumberGlobal, Data, isAsc and the helper functions without an Id suffix are
            // page globals. When several grids render on one page, they share these variables, and
            // each later script redefines the helpers.
            WriteLiteral(@" =[];
var columnsNumberGlobal = 0;


//default grid row separator
var defaultGridRowSeparator = htmlEncode(""");
#nullable restore
#line 242 "Views/Tasks/Parameters/Grid.cshtml"
                                     // The shared DefaultSeparator constant, HTML-encoded by
                                     // Write, is passed to htmlEncode to form the string inserted
                                     // between rows. The C# side strips this same constant from
                                     // DefaultValue before any of it is written.
                                     Write(RALVIDOR.Helpers.Constants.DefaultSeparator);

#line default
#line hidden
#nullable disable
            // Data starts empty and is extended by parseSendingValues and typeCell_{Id} in
            // send-all mode. escapeGridMarkup replaces & first, so the entities added afterwards
            // are not escaped again: "a<b & c" becomes "a&lt;b &amp; c". containsValue scans from
            // the end and compares both sides through skipLineBreaks. trimChars strips leading and
            // trailing runs of the given characters: ",,a,b,".trimChars(",") is "a,b".
            WriteLiteral(@""");
var Data = """";

//encode plain text before it is placed into markup
function escapeGridMarkup(value) {
    return String(value).replace(/&/g, ""&amp;"").replace(/</g, ""&lt;"").replace(/>/g, ""&gt;"").replace(/""/g, ""&quot;"").replace(/'/g, ""&#39;"");
}

//add contains extension function to array
function containsValue(arr, obj) {
    var i = arr.length;
    while (i--) {
        if (skipLineBreaks(arr[i]) === skipLineBreaks(obj)) {
            return true;
        }
    }
    return false;
}
//scroll automatically to bottom after ading a new row
function scrolltoBottom(id) {
    var element = document.getElementById(id);
    element.scrollTop = element.scrollHeight - element.clientHeight;
}
//trim with specific character
String.prototype.trimChars = function (c) {
    var re = new RegExp(""^["" + c + ""]+|["" + c + ""]+$"", ""g"");
    return this.replace(re, """");
}
//check the dependencies also
function checkDependencyOnBlur");
#nullable restore
#line 271 "Views/Tasks/Parameters/Grid.cshtml"
                              // Wired as the onblur handler of the cell controls. It re-runs the
                              // page's CheckDependencies on this parameter's .thevalue field,
                              // which is the gridData input, and passes the triggerOnEmpty flag.
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n    CheckDependencies($(\'#paramList_");
#nullable restore
#line 272 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .thevalue\'), ");
#nullable restore
#line 272 "Views/Tasks/Parameters/Grid.cshtml"
                                                                       Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
}
var hasGridEmptyRow");
#nullable restore
#line 274 "Views/Tasks/Parameters/Grid.cshtml"
                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = false;
//add new rows to be selected
function prefillAddNewRows");
#nullable restore
#line 276 "Views/Tasks/Parameters/Grid.cshtml"
                              // prefillAddNewRows_{Id} adds editable rows for default values that
                              // no loaded data row matches, fills their cells, and marks them
                              // checked and active. It must run after parseGridJson_{Id} has built
                              // the table, because it appends rows through addNewRow_{Id} and
                              // addresses cells by their txt{Id}-row-column ids.
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(jsonData) {
    if (jsonData === undefined) {
        return;
    }
");
#nullable restore
#line 280 "Views/Tasks/Parameters/Grid.cshtml"
     
     // repeating2x and replacVal2x are three and two copies of the first separator character; with
     // "," they are ",,," and ",,". Only the first character counts, so a separator "||" gives
     // "|||" and "||".
     var repeating2x = new string(config_Separators[0], 3);
        var replacVal2x = new string(config_Separators[0], 2);
     

#line default
#line hidden
#nullable disable
            // The empty-row flag may arrive at the top level (HasEmptyRow) or inside data
            // (hasEmptyRow). A missing flag counts as false.
            WriteLiteral(@"        var hasEmptyRow = jsonData.HasEmptyRow == undefined ? false : jsonData.HasEmptyRow;
    if (hasEmptyRow == false && jsonData.data != undefined) {
        hasEmptyRow = jsonData.data.hasEmptyRow == undefined ? false : jsonData.data.hasEmptyRow;
    }
    var preselectedValues = parseHtmlEntities(""");
#nullable restore
#line 287 "Views/Tasks/Parameters/Grid.cshtml"
                                         // Triple separators in the default are collapsed to
                                         // double, so the split below yields one entry per row:
                                         // "a,1,,,b,2" becomes "a,1,,b,2", which splits into "a,1"
                                         // and "b,2". JavaScriptStringEncode and then Write's HTML
                                         // encoding keep quotes from ending the literal. A script
                                         // element does not decode entities, so parseHtmlEntities
                                         // receives the entity-bearing text.
                                         Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().Replace(repeating2x, replacVal2x)));

#line default
#line hidden
#nullable disable
            // Without defaults there is nothing to prefill. dataValues are the row strings of the
            // loaded data, and each default row is compared against them.
            WriteLiteral(@""");
    if (preselectedValues.length == 0) {
        return;
    }
    var dataValues = jsonData.DS;
    var defaultValues = preselectedValues.split(""");
#nullable restore
#line 291 "Views/Tasks/Parameters/Grid.cshtml"
                                            Write(replacVal2x);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");//,,is separator for rows
    //keep in separate list the remaining values
    var remainingDefaultValues = preselectedValues.split(""");
#nullable restore
#line 293 "Views/Tasks/Parameters/Grid.cshtml"
                                                     Write(replacVal2x);

#line default
#line hidden
#nullable disable
            // Default rows already present in the data are dropped, since parseGridJson_{Id}
            // already rendered and selected them. Only the first remaining row string is split
            // into cells, on a plain comma whatever the configured separator. Example with two
            // columns and defaults "a,1,,b,2" where "a,1" exists: remaining is ["b,2"],
            // remainingAux is ["b","2"] and hiddenValues_Array is ["b,2"].
            WriteLiteral(@""");//,,is separator for rows
    for (var i = 0; i < defaultValues.length; i++) {
        if (defaultValues[i].trim() != """" && containsValue(dataValues, defaultValues[i])) {
            remainingDefaultValues.splice(remainingDefaultValues.indexOf(defaultValues[i]), 1);
        }
    }

    //check the length of remaining default values after checks, if it is not zero then we add rows for each value
    let remainingAux = remainingDefaultValues[0].split("",""); //mutable object to be spliced
    let remainingAux2 = remainingDefaultValues[0].split("","");// initial copy of the mutable object
    let l_remainingAux = remainingAux.length;//original size of the list of items, before splicing
    let hiddenValues_Array = parse_string_To_array_Of_str(remainingAux2, jsonData.Cols.length);//parses the values string into the correct format to be injected in the html tag
    try {
        if (remainingAux.length > 0) {
            var lastIndexInitial = jsonData.DS.length;
            for (var i = 0; i <= l_remainingAux; i++) {
                if (remainingAux.length == 0) {
                    break
                }
                    addNewRow");
#nullable restore
#line 314 "Views/Tasks/Parameters/Grid.cshtml"
                              // Each pass appends one blank row, fills it, and then removes one
                              // row's worth of values from the front of remainingAux. The loop
                              // stops as soon as that array is empty, so the example above adds
                              // exactly one row.
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The new row's index is the data row count plus the pass number. This lines up with
            // the ids addNewRow_{Id} generates only while the table holds one rendered row per DS
            // entry.
            WriteLiteral(@"();//call the method for each default value
                var lastIndex = lastIndexInitial + i;
                var columnsNumber = jsonData.Cols.length;

                for (var k = 0; k < columnsNumber; k++) {

                    if ($(""#txt");
#nullable restore
#line 319 "Views/Tasks/Parameters/Grid.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A text box receives the value for column k only when the box exists and the value is
            // defined and non-empty; the value is trimmed first.
            WriteLiteral("-\" + (lastIndex) + \"-\" + k).length > 0 && typeof (remainingAux[k]) != \'undefined\' && remainingAux[k] != \'\') {\r\n                        //set the value to the textbox control\r\n                        $(\"#txt");
#nullable restore
#line 321 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndex) + ""-"" + k).val(remainingAux[k].trim()); //fix this lastindex

                    } else if ($(""#dl");
#nullable restore
#line 323 "Views/Tasks/Parameters/Grid.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The select is looked up only when no text box exists at that position, since a
            // column renders either a text control or a select, never both.
            WriteLiteral("-\" + (lastIndex) + \"-\" + k).length > 0) {\r\n                        //set the value to select drop down\r\n                        $(\"#dl");
#nullable restore
#line 325 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndex) + ""-"" + k).val(remainingAux[hiddenValues_Arrayk].trim());
                    }
                }
                remainingAux.splice(0, columnsNumber);
                $(""#hidden");
#nullable restore
#line 328 "Views/Tasks/Parameters/Grid.cshtml"
                                              // The consumed values were just spliced off the
                                              // front, so the next pass starts at the next row's
                                              // first cell. The hidden value cell of the new row
                                              // then receives the combined row string from
                                              // hiddenValues_Array.
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The new row's checkbox is checked, and its tr (the hidden cell's parent) gets the
            // active class, so the prefilled row counts as selected for the selection handlers.
            WriteLiteral(@"_"" + lastIndex).text(hiddenValues_Array[i]);//set the default value in the hidden field

                var hiddenIdValue = ""#hidden");
#nullable restore
#line 330 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_"" + lastIndex;
                $(""#chkRow"" + lastIndex + ""_");
#nullable restore
#line 331 "Views/Tasks/Parameters/Grid.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            // parseSendingValues builds the full send-all value from every default cell and writes
            // it to gridData_{Id}; see that function for the format.
            WriteLiteral(@""").prop(""checked"", ""checked"");
                $($(hiddenIdValue).parent()).addClass(""active"");

            }

            Data = parseSendingValues(remainingAux2, columnsNumber);
            if (""");
#nullable restore
#line 336 "Views/Tasks/Parameters/Grid.cshtml"
             Write(hasSendAllGridData.ToString().ToLower());

#line default
#line hidden
#nullable disable
            // In send-all mode the first clickable row is the empty placeholder row delivered with
            // the data, and it is removed. Every later row shifts up by one, so each
            // position-based attribute is renumbered below.
            WriteLiteral("\" == \"true\") {\r\n                $(\".clickable-row\").removeClass(\"active\");\r\n                //Remove the first Row That comes as default as empty\r\n                var clickableRows = $(\"#grid_");
#nullable restore
#line 339 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Renumbers row-index on the remove icons to 0…n-1 in document order. This matches the
            // splice index that removeAllGridRow_{Id} uses on gridElements_{Id}.
            WriteLiteral(@" .clickable-row"");
                $(clickableRows[0]).remove();

                // //remake the row indexes after remove
                var currentGridIndexes = $("".remove-grid-row-");
#nullable restore
#line 342 "Views/Tasks/Parameters/Grid.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                for (var index = 0; index < currentGridIndexes.length; index++) {
                    $(currentGridIndexes[index]).attr(""row-index"", index);
                }

                // //remake the row indexes after remove
                var currentGridHiddenRows = $("".grid-hidden-row-");
#nullable restore
#line 347 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Renumbers the hidden value cells to hidden{Id}_0, hidden{Id}_1 and so on.
            // typeCell_{Id} finds a row's hidden cell from the row number in a control id.
            WriteLiteral(@""");
                for (var index = 0; index < currentGridHiddenRows.length; index++) {
                    $(currentGridHiddenRows[index]).attr(""id"", ""hidden");
#nullable restore
#line 349 "Views/Tasks/Parameters/Grid.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_"" + index);
                }

                var gridEditableRows = $("".grid-row-");
#nullable restore
#line 352 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Rewrites the second dash-separated segment of each text cell's id and name to the
            // row's new position, so txt42-3-1 at position 2 becomes txt42-2-1. This requires ids
            // of exactly the form prefix-row-column, with no dash inside the prefix or the Id.
            WriteLiteral(@""")
                for (var index = 0; index < gridEditableRows.length; index++) {
                    //for textbox editing
                    var currentGridEditCells = $(gridEditableRows[index]).find("".grid-cell-edit-");
#nullable restore
#line 355 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    for (var k = 0; k < currentGridEditCells.length; k++) {
                        var cellId = $(currentGridEditCells[k]).attr(""id"");
                        var cellName = $(currentGridEditCells[k]).attr(""name"");
                        //recreate the ids
                        var cellIdValues = cellId.split(""-"");
                        cellIdValues[1] = index;
                        cellId = cellIdValues.join(""-"");
                        //and names for the textbox cells
                        var cellNameValues = cellName.split(""-"");
                        cellNameValues[1] = index;
                        cellName = cellNameValues.join(""-"");
                        //apply them
                        $(currentGridEditCells[k]).attr(""id"", cellId);
                        $(currentGridEditCells[k]).attr(""name"", cellName);
                    }
                    //for grid cell dropdown values
                    var currentGridDropDownCells = $(gridEditableRo");
            // Select cells use the same dl{Id}-row-column scheme and are renumbered the same way.
            WriteLiteral("ws[index]).find(\".grid-cell-dropdown-");
#nullable restore
#line 376 "Views/Tasks/Parameters/Grid.cshtml"
                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    for (var k = 0; k < currentGridDropDownCells.length; k++) {
                        var cellId = $(currentGridDropDownCells[k]).attr(""id"");
                        var cellName = $(currentGridDropDownCells[k]).attr(""name"");
                        //recreate the ids
                        var cellIdValues = cellId.split(""-"");
                        cellIdValues[1] = index;
                        cellId = cellIdValues.join(""-"");
                        //and names for the dropdown cells
                        var cellNameValues = cellName.split(""-"");
                        cellNameValues[1] = index;
                        cellName = cellNameValues.join(""-"");
                        //apply them
                        $(currentGridDropDownCells[k]).attr(""id"", cellId);
                        $(currentGridDropDownCells[k]).attr(""name"", cellName);
                    }
                }

            }

            if (hasEmptyRow) {
                $($(""#grid_");
#nullable restore
#line 400 "Views/Tasks/Parameters/Grid.cshtml"
                                              // When the data reported an empty row, the first
                                              // clickable row is hidden rather than removed, and
                                              // hasGridEmptyRow{Id} records that.
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" .clickable-row"")[0]).hide();
                    hasGridEmptyRow");
#nullable restore
#line 401 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The catch discards any prefill error, leaving the grid as parseGridJson_{Id} built
            // it. parse_string_To_array_Of_str walks the values in steps of colsNumber and joins
            // each group's first two values with the separator. A group whose second value is
            // empty is skipped. ["a","11","b","12"] with 2 columns gives ["a,11","b,12"].
            WriteLiteral(@"= true;
            }
        }
    } catch (err) {

    }
}

//Auxiliary function to prepare string Values in the format of [""a"",""11"",""b"",""12"",""c"",""13""] to [""a,11"",""b,12"",""c,13""] to use in prefillAddNewRows when filling the #hidden values tag
//lenght of each individual string of the result array depends on the number of columns predefined in the grid
function parse_string_To_array_Of_str(arr, colsNumber) {
    let result = []
    try {
        for (let i = 0; i < arr.length; i += colsNumber) {
            if (arr[i + 1]) {
                result.push(arr[i] + """);
#nullable restore
#line 417 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
            // parseSendingValues turns a flat list of cell values into the complete send-all
            // value, but only when send-all is on.
            WriteLiteral(@""" + arr[i + 1])
            }
        }
        return result;
    } catch (err) {

    }

}

            function parseSendingValues(remainingAux2, columnsNumber) {
                try {
                    var arr = []
                    if (""");
#nullable restore
#line 431 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(hasSendAllGridData.ToString().ToLower());

#line default
#line hidden
#nullable disable
            // Example with columnsNumber 2 and values ["a","1","b","2"]: the slices are ["a","1"]
            // and ["b","2"]. Each slice is joined with Array.join's default comma, not the
            // configured separator, giving "a,1" and "b,2".
            WriteLiteral(@""" == ""true"") //push all the values to the array in this situation
                    {
                        for (var i = 0; i < remainingAux2.length; i += columnsNumber) {

                            arr.push(remainingAux2.slice(i, i + columnsNumber))

                        }
                        let subarray2 = []
                        let subarray3 = []
                        for (let i = 0; i < arr.length; i++) {
                            try {
                                let subarray = arr[i]
                                subarray2.push(subarray.join());
                            }
                            catch (error) {

                            }
                        }
                        subarray3.push(subarray2.join('");
#nullable restore
#line 458 "Views/Tasks/Parameters/Grid.cshtml"
                                                    Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 458 "Views/Tasks/Parameters/Grid.cshtml"
                                                                            Write(config_Separators);

#line default
#line hidden
#nullable disable
            // Rows are joined with two separators plus defaultGridRowSeparator, and two more
            // separators close the string. With "," this gives "a,1,," + row separator + "b,2,,".
            WriteLiteral(@"' + defaultGridRowSeparator))
                        let subarrayStr = subarray3[0].concat('");
#nullable restore
#line 459 "Views/Tasks/Parameters/Grid.cshtml"
                                                         Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 459 "Views/Tasks/Parameters/Grid.cshtml"
                                                                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The result is appended to whatever Data already holds, written into gridData_{Id}
            // and returned. Outside send-all mode nothing is written, and the function returns
            // undefined.
            WriteLiteral(@"')

                        Data = Data.concat(subarrayStr)

                        $('#gridData_");
#nullable restore
#line 463 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').val(Data)

                        return Data;
                    }
                }
                catch (err) {

                }
            }




function remove_");
#nullable restore
#line 474 "Views/Tasks/Parameters/Grid.cshtml"
               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // remove_{Id} deletes the first occurrence of element in place and returns its former
            // index, or returns -1 and leaves the array unchanged.
            WriteLiteral(@"(array, element) {
    const index = array.indexOf(element);

    if (index !== -1) {
        array.splice(index, 1);
    }

    return index;
}

                function typeCell");
#nullable restore
#line 484 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            // typeCell_{Id} runs on every keyup of a text cell and every change of a select. It
            // rebuilds the edited row's string in the hidden cell and replaces that row's entry in
            // gridElements_{Id}. In send-all mode it also updates Data and gridData_{Id}.
            WriteLiteral("(object)\r\n                {\r\n                    var separator = \'");
#nullable restore
#line 486 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The separator is embedded as a literal. The row number is the second and the column
            // the third dash-separated part of the control id, so "txt42-3-1" gives row "3" and
            // column "1".
            WriteLiteral(@"';
                    var idObj = object.id;
                    var valueObj = object.value;
                    var hiddenIdValue = ""#hidden");
#nullable restore
#line 489 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_""  /* + lastIndex  */;
                    
                    var rowExpected = idObj.split(""-"")[1];
                    
                    var colExpected = idObj.split(""-"")[2];
                    
                    var hiddenValue = $(""#hidden");
#nullable restore
#line 495 "Views/Tasks/Parameters/Grid.cshtml"
                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The row's hidden cell holds its current values joined by the separator. Splitting it
            // gives one slot per column to overwrite.
            WriteLiteral(@"_"" + rowExpected);
                    var rowValue = hiddenValue.html();
                    
                    
                    var rowValues = rowValue.split(""");
#nullable restore
#line 499 "Views/Tasks/Parameters/Grid.cshtml"
                                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            // Before the typed value is stored in its column slot, it is passed through the page's
            // replaceAll helper with the separator and an empty string.
            WriteLiteral(@""");
                    valueObj = replaceAll(valueObj, """);
#nullable restore
#line 500 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
            // If isBlank holds, the value is stored trimmed; otherwise it is stored as typed. When
            // the row contains a select, the slots are instead rebuilt from every control in the
            // row, columnsNumberGlobal columns wide, so the select's current choice is captured
            // too.
            WriteLiteral("\", \"\");\r\n                    \r\n                    rowValues[colExpected] = isBlank(valueObj) ? valueObj.trim() : valueObj;\r\n\r\n                    let columnsNumber = columnsNumberGlobal;\r\n\r\n                    if (possibleDropDownOnRow(rowExpected) != undefined) {\r\n                        var valueArray = new Array(columnsNumber);\r\n                        for (var i = 0; i < columnsNumber; i++) {\r\n                            if ($(\"#txt");
#nullable restore
#line 507 "Views/Tasks/Parameters/Grid.cshtml"
                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + rowExpected + ""-"" + i).length > 0) {
                                valueArray[i] = $(""#txt");
#nullable restore
#line 508 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + rowExpected + ""-"" + i).val();
                            } else if ($(""#dl");
#nullable restore
#line 509 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + rowExpected + ""-"" + i).length > 0) {
                                valueArray[i] = $(""#dl");
#nullable restore
#line 510 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + rowExpected + ""-"" + i).val();
                            }
                        }
                        rowValues = valueArray;
                    }

                    
                    var newRowValue = rowValues.join(""");
#nullable restore
#line 517 "Views/Tasks/Parameters/Grid.cshtml"
                                                  // Joining and trimming gives the row string; for
                                                  // example ["b","7"] becomes "b,7".
                                                  Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").trim();
                    var newRowValueRaw = newRowValue.replace(""");
#nullable restore
#line 518 "Views/Tasks/Parameters/Grid.cshtml"
                                                       Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The row string is written back into the hidden cell with html(). newRowValueRaw,
            // with separators and the first space removed, is derived from the same string.
            WriteLiteral("\", \"\").replace(\" \", \"\").trim();\r\n                    \r\n                    \r\n\r\n                    hiddenValue.html(newRowValue);\r\n\r\n                    //remove from the specific row index\r\n                    let gridData = $(\"#gridData_");
#nullable restore
#line 523 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n                    let gridElements = gridElements_");
#nullable restore
#line 524 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
                    gridElements_");
#nullable restore
#line 525 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // gridElements_{Id} gets the row string plus two separators at the row's index, so row
            // 1 becomes "b,7,,". splice with a start beyond the array's end appends instead of
            // replacing.
            WriteLiteral(".splice(parseInt(rowExpected), 1, newRowValue + \"");
#nullable restore
#line 525 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 525 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n\r\n\r\n                    var gridEditableRows = $(\".grid-row-");
#nullable restore
#line 528 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""")
                    for (var index = 0; index < gridEditableRows.length; index++) {
                        var currentGridEditCells = $(gridEditableRows[index]).find("".grid-cell-edit-");
#nullable restore
#line 530 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    }
                    //add to the grid data field only if the send all grid data is enabled
                    if (""");
#nullable restore
#line 533 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            // Only send-all mode updates Data and gridData_{Id} here. In selection mode the posted
            // value is written by the click and toggle handlers.
            WriteLiteral("\".toLowerCase() === \"true\") {\r\n                        //if we have Values in the Data Object(approval phase)\r\n                        if (Data != \"\") {\r\n                            \r\n                            DataAux = Data.toString().split(\"");
#nullable restore
#line 536 "Views/Tasks/Parameters/Grid.cshtml"
                                                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 536 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                          Write(config_Separators);

#line default
#line hidden
#nullable disable
            // When Data is non-empty, it is split into DataAux, one entry per row, on two
            // separators plus defaultGridRowSeparator. A row index inside DataAux replaces that
            // entry and rejoins the list. A larger index is treated as a new row.
            WriteLiteral(@""" + defaultGridRowSeparator); //=> Desconstruct the String of Data to Array
                            

                            if (rowExpected <= DataAux.length - 1) { //if updating existing row

                                if (possibleDropDownOnRow(rowExpected) != undefined) {
                                    var htmlContentFromDropDOwn = $(""#"" + possibleDropDownOnRow(rowExpected)).html(); //we have drop down list, we get the results
                                    defaultDropDownValue = defaultValueOfDropDown(htmlContentFromDropDOwn);
                                    var selectedValue = handleChange(possibleDropDownOnRow(rowExpected))

                                    if (defaultDropDownValue == selectedValue) {
                                        Data += """);
#nullable restore
#line 546 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 546 "Views/Tasks/Parameters/Grid.cshtml"
                                                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultGridRowSeparator + newRowValue + \"");
#nullable restore
#line 546 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultDropDownValue;//=> construct the sending Data as a string accordingly\r\n                                        \r\n                                        $(\"#gridData_");
#nullable restore
#line 548 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val(Data);
                                    }
                                    else if (defaultDropDownValue != SelectedValue) {
                                        

                                        DataAux[rowExpected] = newRowValue
                                        let updatedValues = DataAux.join(""");
#nullable restore
#line 553 "Views/Tasks/Parameters/Grid.cshtml"
                                                                      Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 553 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" + defaultGridRowSeparator);//=> construct the sending Data as a string accordingly

                                        Data = updatedValues;
                                        $(""#gridData_");
#nullable restore
#line 555 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val(Data);
                                    }

                                }
                                else{
                                    DataAux[rowExpected] = newRowValue;
                                    let updatedValues = DataAux.join(""");
#nullable restore
#line 560 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 560 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" + defaultGridRowSeparator);//=> construct the sending Data as a string accordingly

                                    Data = updatedValues;
                                    $(""#gridData_");
#nullable restore
#line 562 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The new-row branch appends a separator pair, the row separator and the row string to
            // Data. Rows containing a select also append the separator and the select's first
            // option value.
            WriteLiteral(@""").val(Data);
                                }
                               
                            } 
                            //if adding new row
                            else {
                                //if there is dropdown in row
                                if (possibleDropDownOnRow(rowExpected) != undefined) {
                                    var htmlContentFromDropDOwn = $(""#"" + possibleDropDownOnRow(rowExpected)).html(); //we have drop down list, we get the results
                                    defaultDropDownValue = defaultValueOfDropDown(htmlContentFromDropDOwn);

                                    var selectedValue = handleChange(possibleDropDownOnRow(rowExpected))

                                    if (defaultDropDownValue == SelectedValue) {
                                        Data += """);
#nullable restore
#line 574 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 574 "Views/Tasks/Parameters/Grid.cshtml"
                                                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultGridRowSeparator + newRowValue + \"");
#nullable restore
#line 574 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultDropDownValue;//=> construct the sending Data as a string accordingly\r\n                                        \r\n                                        $(\"#gridData_");
#nullable restore
#line 576 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val(Data);
                                    }
                                    else if (defaultDropDownValue != SelectedValue) {

                                        Data += """);
#nullable restore
#line 579 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 579 "Views/Tasks/Parameters/Grid.cshtml"
                                                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultGridRowSeparator + newRowValue + \"");
#nullable restore
#line 579 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultDropDownValue;//=> construct the sending Data as a string accordingly\r\n                                        \r\n\r\n                                        $(\"#gridData_");
#nullable restore
#line 583 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val(Data);
                                    }
                                }
                                else {//else if there is no dropdown
                                    Data += """);
#nullable restore
#line 586 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 586 "Views/Tasks/Parameters/Grid.cshtml"
                                                                       Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" + defaultGridRowSeparator + newRowValue;//=> construct the sending Data as a string accordingly
                                    

                                    $(""#gridData_");
#nullable restore
#line 589 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // With Data still empty, no stored send-all value exists yet, so the value is built
            // from gridElements_{Id} joined with defaultGridRowSeparator.
            WriteLiteral(@""").val(Data);

                                 }

                             }
                       
                        } 
                        //if we dont have Values in the Data Object(WF init sphase)
                        else {
                             //if we have dropDown menus on the row
                             if (possibleDropDownOnRow(rowExpected) != undefined) {
                                   var htmlContentFromDropDOwn = $(""#"" + possibleDropDownOnRow(rowExpected)).html(); //we have drop down list, we get the results
                                   defaultDropDownValue = defaultValueOfDropDown(htmlContentFromDropDOwn);
                                   
                                   
                                   var SelectedValue = handleChange(possibleDropDownOnRow(rowExpected));

                                   if(defaultDropDownValue == SelectedValue){
                                       if(rowExpected == 0){ // if its the first row
                                            gridElements_");
#nullable restore
#line 605 "Views/Tasks/Parameters/Grid.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".splice(parseInt(rowExpected), 1, newRowValue + \"");
#nullable restore
#line 605 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 605 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                                            $(""#gridData_");
#nullable restore
#line 606 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val(gridElements_");
#nullable restore
#line 606 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".join(defaultGridRowSeparator)); //=> when adding the gridElements to the Data Object and inject to gridData_
                                            
                                       }else{
                                           gridElements_");
#nullable restore
#line 609 "Views/Tasks/Parameters/Grid.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".splice(parseInt(rowExpected), 1, newRowValue   /* +  \"");
#nullable restore
#line 609 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + defaultDropDownValue  */+ \"");
#nullable restore
#line 609 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 609 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                                           $(""#gridData_");
#nullable restore
#line 610 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val(gridElements_");
#nullable restore
#line 610 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".join(defaultGridRowSeparator)); //=> when adding the gridElements to the Data Object and inject to gridData_
                                           
                                       }
                                       
                                   }
                                   //else
                                   else if (defaultDropDownValue != SelectedValue) {
                                        gridElements_");
#nullable restore
#line 616 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".splice(parseInt(rowExpected), 1, newRowValue + \"");
#nullable restore
#line 616 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" + \"");
#nullable restore
#line 616 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                         Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"""); //this is for when you change the dropdown value
                                        
                                   }
                                }
                            
                            //we dont have dropdown on the row. Normal insert
                            else{
                                $(""#gridData_");
#nullable restore
#line 620 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Without a select in the row, gridData_{Id} becomes Data followed by the joined
            // array.
            WriteLiteral("\").val(Data + gridElements_");
#nullable restore
#line 620 "Views/Tasks/Parameters/Grid.cshtml"
                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".join(defaultGridRowSeparator)); //=> when adding the gridElements to the Data Object and inject to gridData_
                                
                            }

                         }
                    }
                    
                }

                function possibleDropDownOnRow(rowExpected){
                    var clickableRows = $(""#grid_");
#nullable restore
#line 632 "Views/Tasks/Parameters/Grid.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            // possibleDropDownOnRow returns the id of the first select found in the given row, or
            // undefined. The cell count comes from the first clickable row minus its trailing
            // hidden cell, so at least one clickable row must exist.
            WriteLiteral(@" .clickable-row"");
                    var numberOfCells = clickableRows[0].children.length - 1;
                    for (var i = 0; i < numberOfCells; i++) {
                        var possibleSelectOnCurrentRow = $(""#dl");
#nullable restore
#line 635 "Views/Tasks/Parameters/Grid.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // handleChange returns the value of the selected option. With no option selected,
            // selectedIndex is -1, options[-1] is undefined, and reading its value throws.
            WriteLiteral(@"-"" + rowExpected + ""-"" + i).attr(""id"");
                        if (possibleSelectOnCurrentRow != undefined) {
                            return possibleSelectOnCurrentRow;
                        }
                        
                    }
                    return undefined;
                }

                function handleChange(elementID) {
                  var dropdown = document.getElementById(elementID);
                  var selectedValue = dropdown.options[dropdown.selectedIndex].value;
                  return selectedValue;
                }

function sortTable_");
#nullable restore
#line 651 "Views/Tasks/Parameters/Grid.cshtml"
               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // sortTable_{Id} sorts body rows in place by one column and flips the direction on
            // each click of that header. colNumber is the td index, one more than the column
            // index, because every row's first td holds the selection control or the remove icon.
            WriteLiteral("(colNumber, rowSelect) {\r\n    var table, rows, switching, i, x, y, shouldSwitch;\r\n    table = document.getElementById(\"grid_");
#nullable restore
#line 653 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The direction is kept as a jQuery property on the header element, not in the
            // type-sort attribute rendered in the markup. The property starts undefined, so the
            // first click takes the ascending branch and stores "true".
            WriteLiteral(@""");
    switching = true;
    var isAsc = $(rowSelect).prop(""type-sort"");
    var sortSymbols = $(""#grid_");
#nullable restore
#line 655 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" .sort-type-symbol"");
    for (var i = 0; i < sortSymbols.length; i++) {
        $(sortSymbols[i]).hide();
    }
    var sortSymbolCurrent = $(""#grid_");
#nullable restore
#line 658 "Views/Tasks/Parameters/Grid.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Only the clicked column's arrow is shown: down after a descending sort, up after an
            // ascending one.
            WriteLiteral(@" .sort-type-"" + colNumber + ""-symbol"")[0];
    $(sortSymbolCurrent).show();
    if (isAsc == ""true"") {
        $(sortSymbolCurrent)[0].classList.remove(""glyphicon-arrow-up"");
        $(sortSymbolCurrent)[0].classList.add(""glyphicon-arrow-down"");

    } else {
        $(sortSymbolCurrent)[0].classList.remove(""glyphicon-arrow-down"");
        $(sortSymbolCurrent)[0].classList.add(""glyphicon-arrow-up"");
    }
    $(rowSelect).prop(""type-sort"", (isAsc == ""true"" ? ""false"" : ""true""));
    //  rowSelect.attributes[""type-sort""].value = isAsc==""true""?""false"":""true"";
    /*Make a loop that will continue until
    no switching has been done:*/

    while (switching) {
        //start by saying: no switching is done:
        switching = false;
        rows = table.rows;
        /*Loop through all table rows (except the
        first, which contains table headers):*/
        for (i = 1; i < (rows.length - 1); i++) {
            //start by saying there should be no switching:
            shouldSwitch = false;");
            // Adjacent-swap sort. Each pass scans from the first body row (rows[0] is the header),
            // swaps the first out-of-order pair it finds and starts over; a pass with no swap ends
            // the loop. Values are compared as lower-cased strings of each cell's first child
            // control, so "10" sorts before "9".
            WriteLiteral(@"
            /*Get the two elements you want to compare,
            one from current row and one from the next:*/
            x = rows[i].getElementsByTagName(""TD"")[colNumber];
            y = rows[i + 1].getElementsByTagName(""TD"")[colNumber];
            //check if the two rows should switch place:
            if (isAsc == ""true"") {
                if (x.children[0].value.toLowerCase() < y.children[0].value.toLowerCase()) {
                    //if so, mark as a switch and break the loop:
                    shouldSwitch = true;
                    break;
                }
            } else {
                if (x.children[0].value.toLowerCase() > y.children[0].value.toLowerCase()) {
                    //if so, mark as a switch and break the loop:
                    shouldSwitch = true;
                    break;
                }
            }
        }
        if (shouldSwitch) {
            /*If a switch has been marked, make the switch
            and mark that a switch has been done:*/
            rows[i].parentNode.insertBefore(rows[i + 1], rows[i]);
            switching = true;
        }
    }
}
var isAsc = false;
function filterData_");
#nullable restore
#line 709 "Views/Tasks/Parameters/Grid.cshtml"
               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // filterData_{Id} shows a row when any visible cell's control value contains the
            // search text, ignoring case. The header row is skipped. A match breaks out for that
            // row, while a miss hides it until a later cell matches. An empty search shows every
            // row, since indexOf("") is 0.
            WriteLiteral("() {\r\n    var value = $(\"#search_");
#nullable restore
#line 710 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val();
    var rows = $(""#grid_");
#nullable restore
#line 711 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""")[0].rows;
    for (var i = 1; i < rows.length; i++) {
        var cells = rows[i].children;
        for (var j = 0; j < cells.length; j++) {
            if (cells[j].style.display != ""none"") {
                var valueFromCell = cells[j].children[0].value;
                if (valueFromCell != undefined) {
                    if (valueFromCell.toLowerCase().trim(' ').indexOf(value.toLowerCase().trim(' ')) == -1) {
                        rows[i].style.display = ""none"";
                    } else {
                        rows[i].style.display = """";
                        break;
                    }
                }
            }
        }
    }

}
            function cellTyped");
#nullable restore
#line 736 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            // cellTyped_{Id} acts only in send-all mode. It rebuilds gridData_{Id} from every
            // hidden value cell of this grid, matched by the id substring hidden{Id}_. Cells that
            // are empty after trimming separators are skipped; the rest get two separators
            // appended and are joined with defaultGridRowSeparator. Hidden cells "a,1" and ","
            // give "a,1,,".
            WriteLiteral("(control) {\r\n                if (\"");
#nullable restore
#line 737 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() != ""true"") {
                    return;//do nothing if it is not configured
                }
                var elementId = $(control).attr('id');
                var allValues = $(""[id*=hidden");
#nullable restore
#line 741 "Views/Tasks/Parameters/Grid.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_]"");
                var allElements = [];
                for (var i = 0; i < allValues.length; i++) {
                    var currentValue = $(allValues[i]).text();
                    if (currentValue === '') {
                        currentValue = """";//add an empty space if we don't have value
                    }
                    if (currentValue.trimChars('");
#nullable restore
#line 746 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n                        allElements.push(currentValue + \'");
#nullable restore
#line 747 "Views/Tasks/Parameters/Grid.cshtml"
                                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 747 "Views/Tasks/Parameters/Grid.cshtml"
                                                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');
                    }
                }

                $('#gridData_");
#nullable restore
#line 750 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').val(allElements.join(defaultGridRowSeparator)); //set all data to grid data hidden field
            }
            function uncheckAll");
#nullable restore
#line 752 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            // uncheckAll_{Id} clears all selections, both the active class and the checked state
            // of body checkboxes, except in send-all mode. Radio buttons do not match the
            // [type=checkbox] selector.
            WriteLiteral("() {\r\n                if (\"");
#nullable restore
#line 753 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""true"") {
                    return;//skip the functionality if all data is send
                }
                var rows = $(""#grid_");
#nullable restore
#line 755 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""")[0].rows;
                $(rows).removeClass(""active"");
                $(""#grid_");
#nullable restore
#line 756 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(">tbody>tr [type=checkbox]\").prop(\"checked\", false);\r\n            }\r\n            function uncheckFirst");
#nullable restore
#line 758 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // uncheckFirst_{Id} removes the checked attribute from the header checkbox chk_{Id}.
            WriteLiteral("()\r\n            {\r\n                $(\"#chk_");
#nullable restore
#line 760 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").removeAttr(\"checked\");\r\n            }\r\n            function toggleAll_");
#nullable restore
#line 762 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // toggleAll_{Id} handles the header checkbox and does nothing in send-all mode. It
            // empties gridElements_{Id}, then either clears every selection and gridData_{Id}, or
            // marks every row not hidden by removeRow_{Id} as active and checked and collects
            // their row strings.
            WriteLiteral("() {\r\n                if (\"");
#nullable restore
#line 763 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""true"") {
                    return;//skip the functionality if all data is send
                }

                var rows = $(""#grid_");
#nullable restore
#line 766 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row:not(.hide)\");\r\n                var isSelected = $(\"#chk_");
#nullable restore
#line 767 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").is(\":checked\");\r\n                        gridElements_");
#nullable restore
#line 768 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".length = 0;\r\n\r\n                if (!isSelected) {\r\n                    $(rows).removeClass(\"active\");\r\n                    $(\"#grid_");
#nullable restore
#line 771 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(">tbody>tr [type=checkbox]\").prop(\"checked\", false);\r\n                    $(\'#gridData_");
#nullable restore
#line 772 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n                } else {\r\n                    $(rows).removeClass(\"active\");\r\n                    $(rows).addClass(\"active\");\r\n                    $(\"#grid_");
#nullable restore
#line 775 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The td index is compared loosely with gridNo_{Id}, which parseGridJson_{Id} sets to
            // 1 plus the visible column count. With three columns, none hidden, index 4 is the
            // hidden value cell after them. Its text is pushed with two separators appended if it
            // is non-empty after trimming separators.
            WriteLiteral(">tbody>tr [type=checkbox]\").prop(\"checked\", true);\r\n\r\n                    for (var i = 0; i < rows.length; i++) {\r\n                        $(rows[i]).find(\'td\').each(function (entry) {\r\n                            if (entry == $(\'#gridNo_");
#nullable restore
#line 779 "Views/Tasks/Parameters/Grid.cshtml"
                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val() && $(this)[0].innerText.trimChars(\'");
#nullable restore
#line 779 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                    Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\')) {\r\n                                            gridElements_");
#nullable restore
#line 780 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push($(this)[0].innerText + \'");
#nullable restore
#line 780 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                      Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 780 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            // isValid turns false only through the count check below; otherwise the collected rows
            // are committed.
            WriteLiteral("\');\r\n                            }\r\n                        });\r\n                    }\r\n                }\r\n\r\n                var isValid = true;\r\n\r\n");
#nullable restore
#line 787 "Views/Tasks/Parameters/Grid.cshtml"
                 // With limits, the visible checked checkboxes must number between minRows and
                 // maxRows inclusive. Otherwise gridData_{Id} is cleared and the error is shown.
                 // With limits 1 to 3, selecting all five rows leaves gridData empty.
                 if (hasSelectionSet)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                             var checkedRows = $(\"#grid_");
#nullable restore
#line 790 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"").length;
                    if (checkedRows <= ");
#nullable restore
#line 791 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && checkedRows >= ");
#nullable restore
#line 791 "Views/Tasks/Parameters/Grid.cshtml"
                                                            Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n                        $(\"#errorMSG");
#nullable restore
#line 792 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                    } else {\r\n                        $(\'#gridData_");
#nullable restore
#line 794 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n                        isValid = false;\r\n                        $(\"#errorMSG");
#nullable restore
#line 796 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                    }\r\n                                ");
#nullable restore
#line 798 "Views/Tasks/Parameters/Grid.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                          var gridSelectedRows = $(\"#grid_");
#nullable restore
#line 799 "Views/Tasks/Parameters/Grid.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The remove button is enabled exactly when at least one visible row is checked.
            WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\");\r\n                if (gridSelectedRows.length > 0) {\r\n                    $(\"#btnRemoveRow");
#nullable restore
#line 801 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                } else {\r\n                    $(\"#btnRemoveRow");
#nullable restore
#line 803 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Only after a select-all with a valid count is gridData_{Id} set, the table's change
            // event raised and dependencies re-checked. Unchecking has already cleared the value
            // above.
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                }\r\n\r\n                if (isSelected && isValid) {\r\n                    $(\'#gridData_");
#nullable restore
#line 807 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 807 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".join(defaultGridRowSeparator));
                    $('#grid_");
#nullable restore
#line 808 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').trigger(\"change\");\r\n                    CheckDependencies($(\'#paramList_");
#nullable restore
#line 809 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .thevalue\'), ");
#nullable restore
#line 809 "Views/Tasks/Parameters/Grid.cshtml"
                                                                           Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(")\r\n                }\r\n            }\r\n\r\nfunction parseGridJson");
#nullable restore
#line 813 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            // parseGridJson_{Id} rebuilds the whole table from json (Cols, DS, DataGrid, MaxRows,
            // DropDownSeparators). Column names carry markers: #:…:# hides the column, %:…:% makes
            // it read-only and dl:…:dl renders a select. Only the string "true" as isAutoSelect
            // renders the first row active regardless of defaults.
            WriteLiteral("(json, isAutoSelect) {\r\n\r\n    $(\'#grid_");
#nullable restore
#line 815 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').html('');
    var tableData = ""<thead> <tr>"";
");
#nullable restore
#line 817 "Views/Tasks/Parameters/Grid.cshtml"
                 // With multi-select, a header checkbox calling toggleAll_{Id} is added. Send-all
                 // mode instead gets an empty first header cell, as single select does.
                 if (hasSelection != null)
                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                        if (");
#nullable restore
#line 819 "Views/Tasks/Parameters/Grid.cshtml"
                       Write(hasSendAllGridData.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(" != \"true\") { //no checkboxes if this function is enabled\r\n            tableData += \"<th style=\'width:1%\'><input type=\'checkbox\'");
            // The header checkbox chk_{Id} calls toggleAll_{Id} when clicked; the attribute writer
            // HTML-encodes the Id in both attributes.
            BeginWriteAttribute("id", " id=\'", 39041, "\'", 39061, 2);
            WriteAttributeValue("", 39046, "chk_", 39046, 4, true);
#nullable restore
#line 820 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 39050, Model.Id, 39050, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\'", 39062, "\'", 39095, 3);
            WriteAttributeValue("", 39072, "toggleAll_", 39072, 10, true);
#nullable restore
#line 820 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 39082, Model.Id, 39082, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 39093, "()", 39093, 2, true);
            EndWriteAttribute();
            WriteLiteral("/></th>\";\r\n        } else {\r\n            tableData += \"<th style=\'width:1%;z-index:0\'></th>\";\r\n        }\r\n                    ");
#nullable restore
#line 823 "Views/Tasks/Parameters/Grid.cshtml"
                    }
                    else
                    {

#line default
#line hidden
#nullable disable
            // Single select gets an empty narrow first header cell with z-index 0.
            WriteLiteral(@"
                        var titleCheckboxDisabled = ""Only for multiselect"";
        tableData += ""<th style='width:1%;z-index:0'></th>"";
                    ");
#nullable restore
#line 827 "Views/Tasks/Parameters/Grid.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // Header text is escaped with escapeGridMarkup after the markers are stripped, while
            // hidden columns keep their markers but are not displayed. Sortable headers pass i +
            // 1, because the first td of every row is the selection or remove cell.
            WriteLiteral(@"
                for (var i = 0; i < json.Cols.length; i++) {

        if (json.Cols[i].indexOf(""#:"") >= 0 && json.Cols[i].indexOf("":#"") >= 0) {
            tableData += ""<th style='display:none'>"" + escapeGridMarkup(json.Cols[i]) + ""</th>"";
        } else if (json.Cols[i].indexOf(""%:"") >= 0 && json.Cols[i].indexOf("":%"") >= 0) {
            // tableData += ""<th>"" + json.Cols[i].replace(""%:"", """").replace("":%"", """") + "" - <small>ReadOnly</small></th>"";
            tableData += ""<th style='cursor:pointer;' type-sort=true onclick='sortTable_");
#nullable restore
#line 834 "Views/Tasks/Parameters/Grid.cshtml"
                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(\" + (i + 1) + \",this)\'><i style=\'display:none\' class=\'glyphicon glyphicon-arrow-down sort-type-symbol sort-type-\" + (i + 1) + \"-symbol\'></i> \" + escapeGridMarkup(json.Cols[i].replace(\"%:\", \"\").replace(\":%\", \"\").replace(\"dl:\", \"\").replace(\":dl\", \"\")) + \" </th > \";\r\n            // - <small>ReadOnly</small>\r\n\r\n        } else {\r\n            tableData += \"<th style=\'cursor:pointer;\' type-sort=true onclick=\'sortTable_");
#nullable restore
#line 839 "Views/Tasks/Parameters/Grid.cshtml"
                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A trailing hidden header matches the hidden value cell that ends every row, so
            // header and body column counts line up.
            WriteLiteral("(\" + (i + 1) + \",this)\'><i style=\'display:none\' class=\'glyphicon glyphicon-arrow-down sort-type-symbol sort-type-\" + (i + 1) + \"-symbol\'></i> \" + escapeGridMarkup(json.Cols[i].replace(\"dl:\", \"\").replace(\":dl\", \"\")) + \" </th>\";\r\n        }\r\n    }\r\n    tableData += \"<th  style=\'display:none\'>D</th>\";\r\n    tableData += \"</thead></tr>\";\r\n\r\n    $(\'#grid_");
#nullable restore
#line 844 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').append(tableData);

    var tableRows = "" <tbody id=grid_body");
#nullable restore
#line 846 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            // If the data holds fewer rows than the minimum, the error is shown at once, since the
            // limit cannot be met.
            WriteLiteral(">\";\r\n    if (json.MaxRows < ");
#nullable restore
#line 847 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n        $(\"#errorMSG");
#nullable restore
#line 848 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n    } else {\r\n\r\n        $(\"#errorMSG");
#nullable restore
#line 851 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n\r\n    }\r\n\r\n");
#nullable restore
#line 855 "Views/Tasks/Parameters/Grid.cshtml"
                 if (hasSelectionSet)
                {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                              //get active rows\r\n                               var checkedRows = $(\"#grid_");
#nullable restore
#line 858 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(">tbody>tr [type=checkbox]:checked\").length;\r\n        if (checkedRows <= ");
#nullable restore
#line 859 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && checkedRows >= ");
#nullable restore
#line 859 "Views/Tasks/Parameters/Grid.cshtml"
                                                Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n            $(\"#errorMSG");
#nullable restore
#line 860 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n        } else {\r\n            $(\'#gridData_");
#nullable restore
#line 862 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n            $(\"#errorMSG");
#nullable restore
#line 863 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n        }\r\n                    ");
#nullable restore
#line 865 "Views/Tasks/Parameters/Grid.cshtml"
                }

#line default
#line hidden
#nullable disable
            WriteLiteral("                         var matrixSeparator = \"");
#nullable restore
#line 866 "Views/Tasks/Parameters/Grid.cshtml"
                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The default value is split into row strings on a doubled separator, after line
            // breaks are turned into the separator. With ",", "a,1,,b,2" gives ["a,1","b,2"], and
            // "a,1,\nb,2" splits the same way.
            WriteLiteral(@""";
    var rowValue = parseHtmlEntities(""");
#nullable restore
#line 867 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().Replace(Environment.NewLine, config_Separators)));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
    var rowValues = [];
    if (""");
#nullable restore
#line 869 "Views/Tasks/Parameters/Grid.cshtml"
     Write(hasMultiLineSupport);

#line default
#line hidden
#nullable disable
            // With multi-line cells the raw default is used instead, so newlines stay inside cell
            // values and only doubled separators split rows.
            WriteLiteral(@""".toLowerCase() === ""true"") {
        //do not replace the new lines when allow multiple rows for cell is enabled
        rowValue = parseHtmlEntities(""");
#nullable restore
#line 871 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString()));

#line default
#line hidden
#nullable disable
            // Each data row up to MaxRows is compared with every default row, using skipLineBreaks
            // on both sides. When isBlank reports the default as not blank, isAutoSelect is
            // cleared, so explicit defaults take precedence over auto selection.
            WriteLiteral(@""");
        rowValues = rowValue.split(matrixSeparator + matrixSeparator);
    } else {
        rowValues = rowValue.replace(/(?:\r\n|\r|\n)/g, matrixSeparator).split(matrixSeparator + matrixSeparator);
    }
    for (var i = 0; i < json.MaxRows; i++) {
        var rowDSValues = json.DS[i];
        var isOk = false;

        if (!isBlank(rowValue)) {
            isAutoSelect = """";
        }
        var clickableClass = ""clickable-row"";
        var checkRowDisabled = """";
        for (var h = 0; h < rowValues.length; h++) {
            if (skipLineBreaks(rowValues[h]) === skipLineBreaks(rowDSValues) || isAutoSelect == ""true"") {
                isOk = true;

                                gridElements_");
#nullable restore
#line 891 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push(rowDSValues + \'");
#nullable restore
#line 891 "Views/Tasks/Parameters/Grid.cshtml"
                                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 891 "Views/Tasks/Parameters/Grid.cshtml"
                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#gridData_");
#nullable restore
#line 892 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 892 "Views/Tasks/Parameters/Grid.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A matching row is added to gridElements_{Id} with two separators, and gridData_{Id}
            // is rewritten at once, so the posted value reflects the defaults even if the user
            // never clicks.
            WriteLiteral(".join(defaultGridRowSeparator));\r\n                break;\r\n            }\r\n\r\n            if (\"");
#nullable restore
#line 895 "Views/Tasks/Parameters/Grid.cshtml"
             Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() == \"true\" && \"");
#nullable restore
#line 895 "Views/Tasks/Parameters/Grid.cshtml"
                                                          Write(string.IsNullOrWhiteSpace((string)Model.DefaultValue).ToString().ToLower());

#line default
#line hidden
#nullable disable
            // In send-all mode with an empty default, every data row is collected whether or not
            // it matches.
            WriteLiteral("\" == \"true\") {\r\n                                gridElements_");
#nullable restore
#line 896 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push(rowDSValues + \'");
#nullable restore
#line 896 "Views/Tasks/Parameters/Grid.cshtml"
                                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 896 "Views/Tasks/Parameters/Grid.cshtml"
                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n            }\r\n\r\n        }\r\n\r\n        if (\"");
#nullable restore
#line 901 "Views/Tasks/Parameters/Grid.cshtml"
         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() == \"true\") {\r\n            $(\'#gridData_");
#nullable restore
#line 902 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 902 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Send-all rewrites gridData_{Id} from all rows collected so far on every iteration,
            // so the field holds the full grid when the loop ends.
            WriteLiteral(@".join(defaultGridRowSeparator)); //set all data to grid data hidden field
            //clickableClass = """";//no more clickable class
            checkRowDisabled = ""disabled"";//disabled checkrow
        }

        if (isOk || isAutoSelect == ""true"") {
            tableRows += ""<tr class='grid-row-");
#nullable restore
#line 908 "Views/Tasks/Parameters/Grid.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" \" + clickableClass + \" active\' style=\'width:100%\'>\";\r\n        } else {\r\n            tableRows += \"<tr class=\'grid-row-");
#nullable restore
#line 910 "Views/Tasks/Parameters/Grid.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            // isAutoSelect is cleared after the first row, so auto selection applies only to row
            // 0. Every later row becomes active only through a default match.
            WriteLiteral(" \" + clickableClass + \"\' style=\'width:100%\'>\";\r\n        }\r\n        isAutoSelect = \"\";\r\n\r\n        if (\"");
#nullable restore
#line 913 "Views/Tasks/Parameters/Grid.cshtml"
         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            // Single-select rows share the radio name radio{Id}Single, so the browser allows one
            // checked row; multi-select rows get independent checkboxes. The ids chkRow{i}_{Id}
            // let prefill and the click handler reach a row's control.
            WriteLiteral("\".toLowerCase() != \"true\") { //we don\'t have checkboxes for send all grid data\r\n            var inputType = \"checkbox\";\r\n            var isMultiSelectEnabled = \"");
#nullable restore
#line 915 "Views/Tasks/Parameters/Grid.cshtml"
                                   Write(hasSelection != null);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""true"";
            var inputTypeRadioName = """";
            if (isMultiSelectEnabled != true) {
                inputType = ""radio"";
                inputTypeRadioName = ""name='radio");
#nullable restore
#line 918 "Views/Tasks/Parameters/Grid.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"Single'"";
            }
            tableRows += ""<td><input "" + inputTypeRadioName + "" type='"" + inputType + ""' "" + checkRowDisabled + "" class='chkTable");
#nullable restore
#line 920 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" toggler' id='chkRow"" + i + ""_");
#nullable restore
#line 920 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            // In send-all mode the first cell is a remove icon instead. It turns light gray when
            // removal is not configured or the grid is read-only, and it carries row-index i for
            // removeAllGridRow_{Id}.
            WriteLiteral(@"' /></td>"";
        } else {
            var removeButtonColor = ""red"";
            if (""");
#nullable restore
#line 923 "Views/Tasks/Parameters/Grid.cshtml"
             Write(hasRemove.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" != \"true\" || \"");
#nullable restore
#line 923 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(hasReadOnly?.ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" == ""true"") {
                removeButtonColor = ""lightgray"";
            }
            tableRows += ""<td><i style='color:"" + removeButtonColor + "";font-size:large' title='");
#nullable restore
#line 926 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Remove);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' class=\'glyphicon glyphicon-remove-sign remove-grid-row-");
#nullable restore
#line 926 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' row-index=\" + i + \" onclick=\'removeAllGridRow");
#nullable restore
#line 926 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // colsNo starts at 1 for the selection cell and grows by one per visible column. Its
            // final value goes into gridNo_{Id}.
            WriteLiteral(@"(this)'/></td>"";
        }
        var colsNo = 1;
        for (var j = 0; j < json.Cols.length; j++) {

            var rowVisibility = """";
            var colReadOnly = """";
            var hasDropDownList = false;

            if (json.Cols[j].indexOf(""#:"") >= 0 && json.Cols[j].indexOf("":#"") >= 0) {
                rowVisibility = ""style='display:none'"";
            } else {
                colsNo++;
            }

            if (json.Cols[j].indexOf(""%:"") >= 0 && json.Cols[j].indexOf("":%"") >= 0) {
                colReadOnly = ""readonly"";
            }
            var dropDownSeparator = "":"";
            var currentColumnValue = """";
            if (json.Cols[j].indexOf(""dl:"") >= 0 && json.Cols[j].indexOf("":dl"") >= 0) {
                hasDropDownList = true;
                var columnCurrentName = json.Cols[j].replace(""dl:"", """").replace("":dl"", """");
                dropDownSeparator = json.DropDownSeparators[columnCurrentName];
                var dropDownInitialValues = json.DS[i].");
            WriteLiteral("split(\'");
#nullable restore
#line 953 "Views/Tasks/Parameters/Grid.cshtml"
                                                                       Write(config_Separators);

#line default
#line hidden
#nullable disable
            // For a select column, the DS row is rewritten so that column holds only the first
            // option. With separator "," and dropdown separator ":", "x,Red:Green:Blue" becomes
            // "x,Red", and currentColumnValue is "Red".
            WriteLiteral("\')[j].split(dropDownSeparator)[0];//take the first value by default in dropdown\r\n                var allColumnValues = json.DS[i].split(\'");
#nullable restore
#line 954 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"'); //separate the default values retrieved
                allColumnValues[j] = dropDownInitialValues;//assign the first value
                json.DS[i] = allColumnValues.join('");
#nullable restore
#line 956 "Views/Tasks/Parameters/Grid.cshtml"
                                            Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');//compose the values joined
                currentColumnValue = allColumnValues[j];//get the current column value
            }

            if (""");
#nullable restore
#line 959 "Views/Tasks/Parameters/Grid.cshtml"
             Write(hasReadOnly);

#line default
#line hidden
#nullable disable
            // A read-only grid drops the per-column readonly token, because the C# side already
            // writes readonly into every text cell. Both row buttons are disabled.
            WriteLiteral("\" == \"true\") {\r\n                colReadOnly = \"\";\r\n                $(\"#btnAddNewRow");
#nullable restore
#line 961 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                $(\"#btnRemoveRow");
#nullable restore
#line 962 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Cell text comes from DataGrid[column name][row] and is escaped. A missing, null or
            // whitespace-only value gives an empty cell.
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n            }\r\n\r\n            var currentCellValue = \"\";\r\n            if (json.DataGrid[json.Cols[j]][i] !== undefined &&\r\n                json.DataGrid[json.Cols[j]][i] !== null &&\r\n                json.DataGrid[json.Cols[j]][i].trim() !== \"\"\r\n            ) {\r\n                currentCellValue = escapeGridMarkup(json.DataGrid[json.Cols[j]][i]);\r\n            }\r\n            var currentControl = \"<input type=\'text\' class=\'grid-cell-edit-");
#nullable restore
#line 970 "Views/Tasks/Parameters/Grid.cshtml"
                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' onblur=\'checkDependencyOnBlur");
#nullable restore
#line 970 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("()' ");
#nullable restore
#line 970 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                               // hasReadOnly is compared on the server, so "true"
                                                                                               // writes readonly into the markup of every text
                                                                                               // cell.
                                                                                               Write(hasReadOnly == "true" ? "readonly" : "");

#line default
#line hidden
#nullable disable
            WriteLiteral(" \" + colReadOnly + \" autocomplete=\'off\' name=\'txt");
#nullable restore
#line 970 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""'  id='txt");
#nullable restore
#line 971 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""' style='border:none;width:100%' onkeyup='typeCell");
#nullable restore
#line 971 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)' title='"" + currentCellValue + ""' value='"" + currentCellValue + ""' onblur='cellTyped");
#nullable restore
#line 971 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)' />"";
            if (""");
#nullable restore
#line 972 "Views/Tasks/Parameters/Grid.cshtml"
             Write(hasMultiLineSupport);

#line default
#line hidden
#nullable disable
            // Multi-line mode swaps the input for a textarea with the same id and name; its keyup
            // resizes it before calling typeCell_{Id}.
            WriteLiteral(@""".toLowerCase() === ""true"") {
                //switch to textarea in order to support new lines
                currentControl = ""<textarea onkeyup='resizeTextAreaHeight(this), typeCell");
#nullable restore
#line 974 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)' class='grid-cell-edit-");
#nullable restore
#line 974 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' onblur=\'checkDependencyOnBlur");
#nullable restore
#line 974 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("()' ");
#nullable restore
#line 974 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                      Write(hasReadOnly == "true" ? "readonly" : "");

#line default
#line hidden
#nullable disable
            WriteLiteral(" \" + colReadOnly + \" autocomplete=\'off\' name=\'txt");
#nullable restore
#line 974 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""'  id='txt");
#nullable restore
#line 975 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""' style='border:none;width:100%' title='"" + currentCellValue + ""' value='"" + currentCellValue + ""' onblur='cellTyped");
#nullable restore
#line 975 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A select column replaces the text control. Its options come from the unmodified
            // DataGrid value split on the column's dropdown separator, so every row needs a
            // DataGrid value for such a column.
            WriteLiteral(@"(this)'>"" + currentCellValue + ""</textarea>"";
            }
            if (hasDropDownList) {
                var dropDownItems = json.DataGrid[json.Cols[j]][i].split(dropDownSeparator);
                var dropDownList = ""<select name='dl");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""' id='dl");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + i + ""-"" + j + ""' onchange='typeCell");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\' onload=\'typeCell");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(this)\' class=\'grid-cell-dropdown-");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' onblur=\'cellTyped");
#nullable restore
#line 979 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // An option is selected when it equals currentColumnValue, which is the first item, so
            // a freshly rendered table shows the first option in each select. Values and labels
            // are escaped.
            WriteLiteral(@"(this)'>"";
                for (var dl = 0; dl < dropDownItems.length; dl++) {
                    //select the item if the dropwdown value matches with the current column value
                    var isSelected = currentColumnValue === dropDownItems[dl] ? ""selected"" : """";
                    dropDownList += ""<option "" + isSelected + "" value='"" + escapeGridMarkup(dropDownItems[dl]) + ""'>"" + escapeGridMarkup(dropDownItems[dl]) + ""</option>"";
                }
                dropDownList += ""</select>"";
                currentControl = dropDownList;
            }


            tableRows += ""<td"" + rowVisibility + "">"" + currentControl + ""</td>"";
            if (j == json.Cols.length - 1) {
                tableRows += ""<td style='display:none' class='grid-hidden-row-");
#nullable restore
#line 990 "Views/Tasks/Parameters/Grid.cshtml"
                                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' id=\'hidden");
#nullable restore
#line 990 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // After the last column, the hidden value cell hidden{Id}_{i} receives the DS row,
            // possibly rewritten above, in escaped form. Every handler reads a row's value from
            // this cell.
            WriteLiteral("_\" + i + \"\'>\" + escapeGridMarkup(json.DS[i]) + \"</td>\";\r\n            }\r\n        }\r\n        tableRows += \"</tr>\";\r\n    }\r\n    tableRows += \"</tbody>\";\r\n    $(\'#gridNo_");
#nullable restore
#line 995 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // gridNo_{Id} stores colsNo for toggleAll_{Id} and the click handler, which use it to
            // pick the hidden value cell by index.
            WriteLiteral("\').val(colsNo);\r\n\r\n    $(\'#grid_");
#nullable restore
#line 997 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Rows rendered active are now checked: radios for single select, checkboxes for
            // multi-select.
            WriteLiteral(@"').append(tableRows);

    var selectType = ""checkbox"";
    if (""");
#nullable restore
#line 999 "Views/Tasks/Parameters/Grid.cshtml"
     Write(hasSelection != null);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() != ""true"") {
        selectType = ""radio"";
    }
    $('#grid_");
#nullable restore
#line 1002 "Views/Tasks/Parameters/Grid.cshtml"
         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" tr.active [type=\' + selectType + \']\').prop(\"checked\", true); //check active rows...\r\n\r\n    //enable the remove button if we have at least one row selected\r\n    if ($(\'#grid_");
#nullable restore
#line 1005 "Views/Tasks/Parameters/Grid.cshtml"
          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" tr.active [type=\' + selectType + \']\').is(\":checked\")) {\r\n        $(\"#btnRemoveRow");
#nullable restore
#line 1006 "Views/Tasks/Parameters/Grid.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n        $(\"#gridData_");
#nullable restore
#line 1007 "Views/Tasks/Parameters/Grid.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            // If any active row is checked, the remove button is enabled and gridData_{Id} is
            // blurred, which runs its onblur CheckDependencies call.
            WriteLiteral("\").blur();//trigger the dependencies on blur\r\n    }\r\n\r\n    //enable the auto resize textarea height\r\n    if (\"");
#nullable restore
#line 1010 "Views/Tasks/Parameters/Grid.cshtml"
     Write(hasMultiLineSupport);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() === ""true"") {
        var gridEditCells = $("".grid-cell-edit-");
#nullable restore
#line 1011 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
        for (var i = 0; i < gridEditCells.length; i++) {
            resizeTextAreaHeight($(gridEditCells[i])[0]);
        }
    }
}


            function removeAllGridRow");
#nullable restore
#line 1018 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            // removeAllGridRow_{Id} handles the send-all remove icon. It deletes the row from the
            // DOM, from gridElements_{Id} and from gridData_{Id}, then renumbers the rows that
            // remain.
            WriteLiteral(@"(selectedRow) {

                var rows = JSON.stringify($(""#grid_");
#nullable restore
#line 1020 "Views/Tasks/Parameters/Grid.cshtml"
                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"""));

                if (""");
#nullable restore
#line 1022 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasRemove.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral("\" != \"true\") {\r\n                    alert(\"Remove row is disabled\");\r\n                    return;\r\n                }\r\n                if (\"");
#nullable restore
#line 1025 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasReadOnly?.ToLower());

#line default
#line hidden
#nullable disable
            // Both guards show an alert and return without changing anything, when removal is not
            // configured or when the grid is read-only. The row value is read from the hidden cell
            // before the tr is removed.
            WriteLiteral("\" == \"true\") {\r\n                    alert(\"Remove row is disabled because the grid is readonly\");\r\n                    return;\r\n                }\r\n\r\n                var rowValue = $(selectedRow.parentNode.parentNode).find(\"[id*=hidden]\").text();\r\n                $(selectedRow.parentNode.parentNode).find(\"[id*=hidden]\").text(\"\");\r\n                $(selectedRow.parentNode.parentNode).find(\"[id*=txt]\").val(\"\");\r\n                $(selectedRow.parentNode.parentNode).remove();\r\n\r\n                var gridElementIndexVlue = $(selectedRow).attr(\"row-index\").value;\r\n\r\n                var gridElementIndex = $(selectedRow).attr(\"row-index\");\r\n\r\n                        gridElements_");
#nullable restore
#line 1035 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // gridElements_{Id} is spliced at the row-index attribute. The renumbering below keeps
            // that attribute equal to the row's position.
            WriteLiteral(@".splice(gridElementIndex, 1);

                var currentValue = $(""#gridData_");
#nullable restore
#line 1037 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val();\r\n\r\n                var preselectedValues = parseHtmlEntities(\"");
#nullable restore
#line 1039 "Views/Tasks/Parameters/Grid.cshtml"
                                           Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().Replace(repeating2x, replacVal2x)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                var remainingDefaultValues = preselectedValues.split(\"");
#nullable restore
#line 1040 "Views/Tasks/Parameters/Grid.cshtml"
                                                     Write(replacVal2x);

#line default
#line hidden
#nullable disable
            // If gridData_{Id} does not end with the separator, two are appended, so the last row
            // also ends in separators like the others.
            WriteLiteral(@""");

                //get the last character of the current values
                var lastCharacter = currentValue.charAt(currentValue.length - 1);
                if (lastCharacter != """);
#nullable restore
#line 1043 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\") {\r\n                    currentValue += \"");
#nullable restore
#line 1044 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1044 "Views/Tasks/Parameters/Grid.cshtml"
                                                              Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The row is cut from the value by first replacing it followed by three separators,
            // then followed by two; replace only touches the first occurrence. With ",": "a,1,," +
            // row separator + "b,2" gains ",," and then loses "b,2,,".
            WriteLiteral("\";\r\n                }\r\n                currentValue = currentValue.replace(rowValue + \"");
#nullable restore
#line 1046 "Views/Tasks/Parameters/Grid.cshtml"
                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1046 "Views/Tasks/Parameters/Grid.cshtml"
                                                                         Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1046 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"\");\r\n                currentValue = currentValue.replace(rowValue + \"");
#nullable restore
#line 1047 "Views/Tasks/Parameters/Grid.cshtml"
                                           Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1047 "Views/Tasks/Parameters/Grid.cshtml"
                                                                         Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"\");\r\n                $(\"#gridData_");
#nullable restore
#line 1048 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Data is resynchronised with the field, so later typeCell_{Id} edits start from the
            // shortened value.
            WriteLiteral(@""").val(currentValue);
                Data = $(""#gridData_");
#nullable restore
#line 1049 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The same renumbering as after prefill: remove-icon row-index, hidden cell ids, then
            // text and select ids and names.
            WriteLiteral(@""").val();

                //remake the row indexes after remove
                var currentGridIndexes = $("".remove-grid-row-");
#nullable restore
#line 1052 "Views/Tasks/Parameters/Grid.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                for (var index = 0; index < currentGridIndexes.length; index++) {
                    $(currentGridIndexes[index]).attr(""row-index"", index);
                }

                //remake the row indexes after remove
                var currentGridHiddenRows = $("".grid-hidden-row-");
#nullable restore
#line 1057 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                for (var index = 0; index < currentGridHiddenRows.length; index++) {
                    $(currentGridHiddenRows[index]).attr(""id"", ""hidden");
#nullable restore
#line 1059 "Views/Tasks/Parameters/Grid.cshtml"
                                                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"_"" + index);
                }
                //get the editable rows
                var gridEditableRows = $("".grid-row-");
#nullable restore
#line 1062 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""")
                for (var index = 0; index < gridEditableRows.length; index++) {
                    //for textbox editing
                    var currentGridEditCells = $(gridEditableRows[index]).find("".grid-cell-edit-");
#nullable restore
#line 1065 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    for (var k = 0; k < currentGridEditCells.length; k++) {
                        var cellId = $(currentGridEditCells[k]).attr(""id"");
                        var cellName = $(currentGridEditCells[k]).attr(""name"");
                        //recreate the ids
                        var cellIdValues = cellId.split(""-"");
                        cellIdValues[1] = index;
                        cellId = cellIdValues.join(""-"");
                        //and names for the textbox cells
                        var cellNameValues = cellName.split(""-"");
                        cellNameValues[1] = index;
                        cellName = cellNameValues.join(""-"");
                        //apply them
                        $(currentGridEditCells[k]).attr(""id"", cellId);
                        $(currentGridEditCells[k]).attr(""name"", cellName);
                    }
                    //for grid cell dropdown values
                    var currentGridDropDownCells = $(gridEditableRo");
            WriteLiteral("ws[index]).find(\".grid-cell-dropdown-");
#nullable restore
#line 1086 "Views/Tasks/Parameters/Grid.cshtml"
                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    for (var k = 0; k < currentGridDropDownCells.length; k++) {
                        var cellId = $(currentGridDropDownCells[k]).attr(""id"");
                        var cellName = $(currentGridDropDownCells[k]).attr(""name"");
                        //recreate the ids
                        var cellIdValues = cellId.split(""-"");
                        cellIdValues[1] = index;
                        cellId = cellIdValues.join(""-"");
                        //and names for the dropdown cells
                        var cellNameValues = cellName.split(""-"");
                        cellNameValues[1] = index;
                        cellName = cellNameValues.join(""-"");
                        //apply them
                        $(currentGridDropDownCells[k]).attr(""id"", cellId);
                        $(currentGridDropDownCells[k]).attr(""name"", cellName);
                    }
                }
                        checkDependencyOnBlur");
#nullable restore
#line 1108 "Views/Tasks/Parameters/Grid.cshtml"
                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // UpdateGridDataTable_{Id} posts the id and newData to /Tasks/UpdateGridData. Because
            // async is false, the caller blocks until the response arrives.
            WriteLiteral("();\r\n            }\r\n\r\nfunction UpdateGridDataTable_");
#nullable restore
#line 1111 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridJson, newData){\r\n    $.ajax({\r\n        url: \'/Tasks/UpdateGridData\',\r\n        type: \'post\',\r\n        dataType: \'json\',\r\n        async: false,\r\n        cache: false,\r\n        data: { id: \'");
#nullable restore
#line 1117 "Views/Tasks/Parameters/Grid.cshtml"
                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\', newData: newData },\r\n        success: function (json) {\r\n\r\n            if (json !== null) {\r\n                var gridDefaultValues = parseHtmlEntities(\"");
#nullable restore
#line 1120 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");

            }
        }
    })
}

function FillDataTable_");
#nullable restore
#line 1126 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // FillDataTable_{Id} renders the grid either from gridJson handed in by the caller or,
            // when none is given, from a POST to /Tasks/GetGridData with id and emptyRow. async is
            // false, so the table exists when the call returns, and the count check at the end
            // sees the rendered rows.
            WriteLiteral("(gridJson, emptyRow) {\r\n    var isAutoSelect = \"");
#nullable restore
#line 1127 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasGridOnlyDropDownAndReadonly);

#line default
#line hidden
#nullable disable
            // Write(null) outputs nothing, so in send-all mode isAutoSelect starts as an empty
            // string.
            WriteLiteral(@""";
    if (emptyRow === undefined) {
        emptyRow = false;
    }
    if (gridJson != undefined) {
                parseGridJson");
#nullable restore
#line 1130 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridJson, isAutoSelect);\r\n                prefillAddNewRows");
#nullable restore
#line 1131 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(json);\r\n        $(\"#searchArea");
#nullable restore
#line 1132 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n        $(\"#btnAddNewRow");
#nullable restore
#line 1133 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n        if (\"");
#nullable restore
#line 1134 "Views/Tasks/Parameters/Grid.cshtml"
         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            // Write(bool) prints "True" or "False", and lower-casing makes the comparison work, so
            // the remove button is shown exactly when send-all is off.
            WriteLiteral(@""".toLowerCase() == ""false"") {
            $(""#btnRemoveRow");
#nullable restore
#line 1135 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").show();
        }
    }
    else {
        $.ajax({
            
            url: '/Tasks/GetGridData',
            type: 'post',
            dataType: 'json',
            async: false,
            cache: false,
            data: { id: '");
#nullable restore
#line 1145 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\', emptyRow: emptyRow },\r\n            success: function (json) {\r\n                if (json !== null &&\r\n                    json !== undefined &&\r\n                    json !== \"\") {\r\n                    \r\n\r\n\r\n                     let gridData = $(\"#gridData_");
#nullable restore
#line 1154 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The response nests lower-case names under data. They are copied onto the capitalised
            // names that parseGridJson_{Id} and prefillAddNewRows_{Id} read. columnsNumberGlobal
            // takes this grid's column count for typeCell_{Id}.
            WriteLiteral(@""").val();
                    

                    //set Column Number global Variable
                    columnsNumberGlobal = json.data.cols.length
                    //retrieve the grid configuration
                    json.Cols = json.data.cols;
                    json.DataGrid = json.data.dataGrid;
                    json.MaxRows = json.data.maxRows;
                    json.DS = json.data.ds;
                    json.DropDownSeparators = json.data.dropDownSeparators;
                    var gridDefaultValues = parseHtmlEntities(""");
#nullable restore
#line 1164 "Views/Tasks/Parameters/Grid.cshtml"
                                                       Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                    parseGridJson");
#nullable restore
#line 1165 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(json, isAutoSelect);\r\n                    prefillAddNewRows");
#nullable restore
#line 1166 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(json);\r\n                    $(\"#searchArea");
#nullable restore
#line 1167 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                    $(\"#btnAddNewRow");
#nullable restore
#line 1168 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                    //check if send all grid data is enabled / if not, make visible the remove button\r\n                    if (\"");
#nullable restore
#line 1170 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() == \"false\") {\r\n                        $(\"#btnRemoveRow");
#nullable restore
#line 1171 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                    }\r\n                }\r\n            }\r\n        });\r\n    }\r\n\r\n");
#nullable restore
#line 1178 "Views/Tasks/Parameters/Grid.cshtml"
     // After loading, the limits are checked against the checked body checkboxes. Outside the
     // limits, gridData_{Id} is cleared and the error shown.
     if (hasSelectionSet)
                        {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            var checkedRows = $(\"#grid_");
#nullable restore
#line 1180 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@">tbody>tr [type=checkbox]:checked"").length;

        if (checkedRows <= ");
#nullable restore
#line 1182 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && checkedRows >= ");
#nullable restore
#line 1182 "Views/Tasks/Parameters/Grid.cshtml"
                                                Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n            $(\"#errorMSG");
#nullable restore
#line 1183 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n        } else {\r\n            invalid = true;\r\n            $(\'#gridData_");
#nullable restore
#line 1186 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n            $(\"#errorMSG");
#nullable restore
#line 1187 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n        }\r\n                    ");
#nullable restore
#line 1189 "Views/Tasks/Parameters/Grid.cshtml"
                        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
            }
function triggerDepsChecks");
#nullable restore
#line 1191 "Views/Tasks/Parameters/Grid.cshtml"
                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            // triggerDepsChecks_{Id} fills the grid immediately unless one of the parameters it
            // depends on has a .thevalue field inside this parameter's group; in that case filling
            // is left to the dependency code.
            WriteLiteral("() {\r\n    var hasGridDependencies");
#nullable restore
#line 1192 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = false;\r\n    var dataGridDependencies");
#nullable restore
#line 1193 "Views/Tasks/Parameters/Grid.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = \"");
#nullable restore
#line 1193 "Views/Tasks/Parameters/Grid.cshtml"
                                                    Write(string.Join(",", Model.DependsOn.Select(x => x.Key)));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
    if (dataGridDependencies");
#nullable restore
#line 1194 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" != """" ) {
        var deps");
#nullable restore
#line 1195 "Views/Tasks/Parameters/Grid.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" = dataGridDependencies");
#nullable restore
#line 1195 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".split(',');
        for (var i = 0; i < deps");
#nullable restore
#line 1196 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@".length; i++) {
            if ($('#paramGroups .pgrp[data-id=");
#nullable restore
#line 1197 "Views/Tasks/Parameters/Grid.cshtml"
                                          // A parameter without a group uses -1 as the group id in
                                          // the selector. Example: with DependsOn keys 7 and 9 in
                                          // group 3, filling is skipped when an element matches
                                          // #paramGroups .pgrp[data-id=3] .thevalue[data-id=9].
                                          Write(Model.IdWfParameterGroup.GetValueOrDefault(-1));

#line default
#line hidden
#nullable disable
            WriteLiteral("] .thevalue[data-id=\' + deps");
#nullable restore
#line 1197 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("[i] + \']\').length != 0) {\r\n                            hasGridDependencies");
#nullable restore
#line 1198 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = true;
                break;
            }
        }

    }

    if (hasGridDependencies");
#nullable restore
#line 1205 "Views/Tasks/Parameters/Grid.cshtml"
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"== false)
    {
                FillDataTable_");
#nullable restore
#line 1207 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();
    }
}
var hasShown");
#nullable restore
#line 1209 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Every time the modal container is shown, the dependency check and fill run again.
            // hasShown{Id} records that it was shown at least once.
            WriteLiteral(@" = false;
$(""#modal_container"").on('shown.bs.modal', function () {
                triggerDepsChecks");
#nullable restore
#line 1211 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                hasShown");
#nullable restore
#line 1212 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = true;
});


//enable the textarea resize
function enableResizeTextAreaHeight");
#nullable restore
#line 1216 "Views/Tasks/Parameters/Grid.cshtml"
                              // enableResizeTextAreaHeight_{Id} re-runs resizeTextAreaHeight on
                              // every cell control, but only in multi-line mode.
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n    if (\"");
#nullable restore
#line 1217 "Views/Tasks/Parameters/Grid.cshtml"
     Write(hasMultiLineSupport);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() === ""true"") {
        var gridEditCells = $("".grid-cell-edit-");
#nullable restore
#line 1218 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
        for (var i = 0; i < gridEditCells.length; i++) {
            resizeTextAreaHeight($(gridEditCells[i])[0]);
        }
    }
}

$(document).ready(function () {
    try {
                    triggerDepsChecks");
#nullable restore
#line 1225 "Views/Tasks/Parameters/Grid.cshtml"
                               // On document ready the grid is filled first. If the item starts
                               // hidden, an observer on paramList_{Id} resizes the textareas when
                               // it changes, since their scrollHeight is 0 while hidden. Errors
                               // are swallowed so the handlers below are still wired.
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"();

        //get the target node for style observing (used for in case the parameter has visilibity expression and it's hidden)
        const targetNode = $('#paramList_");
#nullable restore
#line 1228 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"')[0];
        if (targetNode.style.display === 'none') {
            addElementObserver(""paramList_");
#nullable restore
#line 1230 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", (mutation, target) => {
                            enableResizeTextAreaHeight");
#nullable restore
#line 1231 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(); //enable the resizing text area (when is hidden the scrollHeight property is set to 0)
            });
        }

    } catch (exception) {
    }

    if (""");
#nullable restore
#line 1237 "Views/Tasks/Parameters/Grid.cshtml"
     // hasAllDataSend prints "True" or "False". The add button stays visible only in send-all
     // mode, and the remove button only when GridRemoveRow is configured.
     Write(hasAllDataSend);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() != \"true\") {\r\n        $(\"#btnAddNewRow");
#nullable restore
#line 1238 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n    }\r\n\r\n    if (\"");
#nullable restore
#line 1241 "Views/Tasks/Parameters/Grid.cshtml"
     Write(hasRemove);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() != \"true\") {\r\n        $(\"#btnRemoveRow");
#nullable restore
#line 1242 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n    }\r\n\r\n    $(\'#grid_");
#nullable restore
#line 1245 "Views/Tasks/Parameters/Grid.cshtml"
          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Row clicks are delegated from the table, so rows built later by parseGridJson_{Id}
            // or addNewRow_{Id} are covered without rebinding.
            WriteLiteral("\').on(\'click\', \'.clickable-row\', function (event) {\r\n\r\n        if (\"");
#nullable restore
#line 1247 "Views/Tasks/Parameters/Grid.cshtml"
         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            // Send-all ignores clicks, and only clicks on the selection control (class toggler)
            // act. The row number comes from the last cell's id: "hidden42_3" split on '_' gives
            // "3", which requires an Id without underscores. The active class is toggled and the
            // row's checkbox set to match.
            WriteLiteral(@""".toLowerCase() == ""true"") {
            return;//skip the rest of functionality
        }
        //only if it contains the toggler class
        if (!event.target.classList.contains(""toggler"")) {
            return;
        }

        var idTarget = event.currentTarget.children[event.currentTarget.children.length - 1].attributes[""id""].value.split('_')[1];
        $(this).toggleClass('active');

        var isActive = $(this).hasClass(""active"");
        $(""#chkRow"" + idTarget + ""_");
#nullable restore
#line 1256 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"checked\", isActive);\r\n        var invalid = false;\r\n        if (\"");
#nullable restore
#line 1258 "Views/Tasks/Parameters/Grid.cshtml"
         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() == \"true\") {\r\n            $(\"#btnRemoveRow");
#nullable restore
#line 1259 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n        }\r\n\r\n        var hasMultipleEnabled = \"");
#nullable restore
#line 1262 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(hasSelection != null);

#line default
#line hidden
#nullable disable
            // Counts checked radios in single select, or checked checkboxes in multi-select, among
            // rows not hidden by removeRow_{Id}.
            WriteLiteral("\".toLowerCase() == \"true\";\r\n        var gridSelectorCheckboxes = \"#grid_");
#nullable restore
#line 1263 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row:not(.hide) [type=radio]:checked\";\r\n        if (hasMultipleEnabled) {\r\n            gridSelectorCheckboxes = \"#grid_");
#nullable restore
#line 1265 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\";\r\n        }\r\n\r\n        var hasSelectedRows = $(gridSelectorCheckboxes).length > 0;\r\n        if (hasSelectedRows) {\r\n            $(\"#btnRemoveRow");
#nullable restore
#line 1269 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n        } else {\r\n            $(\"#btnRemoveRow");
#nullable restore
#line 1271 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n        }\r\n\r\n\r\n");
#nullable restore
#line 1275 "Views/Tasks/Parameters/Grid.cshtml"
         // With limits, an out-of-range count sets invalid, clears gridData_{Id} and shows the
         // error, so the commit at the end is skipped.
         if (hasSelectionSet)
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                            //get the checked rows available\r\n                            var checkedRows = $(\"#grid_");
#nullable restore
#line 1278 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"").length;
            //and compare them with the min max limits
            if (checkedRows <= ");
#nullable restore
#line 1280 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && checkedRows >= ");
#nullable restore
#line 1280 "Views/Tasks/Parameters/Grid.cshtml"
                                                    Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n                $(\"#errorMSG");
#nullable restore
#line 1281 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n            } else {\r\n                invalid = true;\r\n                $(\'#gridData_");
#nullable restore
#line 1284 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n                $(\"#errorMSG");
#nullable restore
#line 1285 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n            }\r\n                    ");
#nullable restore
#line 1287 "Views/Tasks/Parameters/Grid.cshtml"
                            }
                        else
                        {
                            
                            // Without limits, PreventUncheckOtherRows clears every other selection
                            // first and re-applies the clicked row's state. This leaves one
                            // selected row even with checkboxes.
                            if(Model.Config.Any(x => x.Key == "PreventUncheckOtherRows" && x.FkTypeWfParameterConfig == "Grid_Wf"))
                            {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                    uncheckAll");
#nullable restore
#line 1292 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("();\r\n                $(\"#chkRow\" + idTarget + \"_");
#nullable restore
#line 1293 "Views/Tasks/Parameters/Grid.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").prop(\"checked\", isActive);\r\n                if (isActive) {\r\n                    $(this).addClass(\'active\');\r\n                }\r\n                        ");
#nullable restore
#line 1296 "Views/Tasks/Parameters/Grid.cshtml"
                               
                            }

                        }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n            gridElements_");
#nullable restore
#line 1300 "Views/Tasks/Parameters/Grid.cshtml"
              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // gridElements_{Id} is rebuilt from scratch from every checked row, checkbox or radio.
            // In each, the td whose index equals gridNo_{Id} contributes its text plus two
            // separators when the text is non-empty after trimming separators.
            WriteLiteral(".length = 0;\r\n        var checkedRows = $(\"#grid_");
#nullable restore
#line 1301 "Views/Tasks/Parameters/Grid.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(">tbody>tr:has([type=checkbox]:checked), #grid_");
#nullable restore
#line 1301 "Views/Tasks/Parameters/Grid.cshtml"
                                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@">tbody>tr:has([type=radio]:checked)"");
        for (var i = 0; i < checkedRows.length; i++) {
            $(checkedRows[i]).find('td').each(function (entry) {
                if (entry == $('#gridNo_");
#nullable restore
#line 1303 "Views/Tasks/Parameters/Grid.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val() && $(this)[0].innerText.trimChars(\'");
#nullable restore
#line 1303 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                          Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') != \"\") {\r\n                                gridElements_");
#nullable restore
#line 1304 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push($(this)[0].innerText + \'");
#nullable restore
#line 1304 "Views/Tasks/Parameters/Grid.cshtml"
                                                                       Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 1304 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                Write(config_Separators);

#line default
#line hidden
#nullable disable
            // Only a valid selection is committed: the joined value is written, the change event
            // raised and dependencies checked.
            WriteLiteral("\');\r\n                }\r\n            });\r\n        }\r\n\r\n        if (invalid == false) {\r\n            $(\'#gridData_");
#nullable restore
#line 1309 "Views/Tasks/Parameters/Grid.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 1309 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".join(defaultGridRowSeparator));\r\n            $(\'#grid_");
#nullable restore
#line 1310 "Views/Tasks/Parameters/Grid.cshtml"
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').trigger(\"change\");\r\n            CheckDependencies($(\'#paramList_");
#nullable restore
#line 1311 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .thevalue\'), ");
#nullable restore
#line 1311 "Views/Tasks/Parameters/Grid.cshtml"
                                                                       Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
#nullable disable
            // addCustomStyleLabel applies the grid-custom-design styling once the handlers are
            // wired. addNewRow_{Id} appends one blank row modelled on the first row.
            WriteLiteral(")\r\n        }\r\n    });\r\n    //add custom design label\r\n    addCustomStyleLabel(\".grid-custom-design\", true)\r\n});\r\n            function addNewRow");
#nullable restore
#line 1315 "Views/Tasks/Parameters/Grid.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"() {
                
                //add a new row in grid;
                var clickableRows = $(""#grid_");
#nullable restore
#line 1317 "Views/Tasks/Parameters/Grid.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            // With no rows yet, the data is fetched with emptyRow true and rendered through
            // parseGridJson_{Id}. This call then returns without appending a row of its own.
            WriteLiteral(@" .clickable-row"");

                if (clickableRows.length == 0) {
                    //no rows available, Render an Empty Grid with 1 empty row
                    $.ajax({

                        url: '/Tasks/GetGridData',
                        type: 'post',
                        dataType: 'json',
                        async: false,
                        cache: false,
                        data: { id: '");
#nullable restore
#line 1326 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"', emptyRow: true },
                        success: function (json) {
                            if (json !== null &&
                                json !== undefined &&
                                json !== """") {
                    
                                //set Column Number global Variable
                                columnsNumberGlobal = json.data.cols.length
                                //retrieve the grid configuration
                                json.Cols = json.data.cols;
                                json.DataGrid = json.data.dataGrid;
                                json.MaxRows = json.data.maxRows;
                                json.DS = json.data.ds;
                                json.DropDownSeparators = json.data.dropDownSeparators;
                                var gridDefaultValues = parseHtmlEntities(""");
#nullable restore
#line 1338 "Views/Tasks/Parameters/Grid.cshtml"
                                                                   Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n                                parseGridJson");
#nullable restore
#line 1339 "Views/Tasks/Parameters/Grid.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(json, true);\r\n                                $(\"#searchArea");
#nullable restore
#line 1340 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                                $(\"#btnAddNewRow");
#nullable restore
#line 1341 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                                //check if send all grid data is enabled / if not, make visible the remove button\r\n                                if (\"");
#nullable restore
#line 1343 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""false"") {
                                    $(""#btnRemoveRow");
#nullable restore
#line 1344 "Views/Tasks/Parameters/Grid.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // numberOfCells counts the selection cell and the data cells, excluding the trailing
            // hidden cell. With three data columns a row has five tds and numberOfCells is 4. The
            // new row index is the current number of clickable rows, hidden ones included.
            WriteLiteral(@""").show();
                                }
                            }
                        }
                    });
                    return;
                }
                if (clickableRows[0].children.length == 0) {
                    //no td available, return
                    return;
                }
                //get the number of cells from one row
                var numberOfCells = clickableRows[0].children.length - 1; //the last one is the hidden row (we don't count it)
                var lastIndexOfRows = clickableRows.length;

                //build tr and tds
                var rowBody = """";
                var rowHeader = ""<tr class='clickable-row grid-row-");
#nullable restore
#line 1364 "Views/Tasks/Parameters/Grid.cshtml"
                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // In send-all mode the new row's selection control is rendered disabled.
            WriteLiteral(@"' style='width:100%'>""; //row begining
                var rowBottom = ""</tr>"";//row ending

                var checkboxDisabled = """";
                //check if all data must be send
                if (""");
#nullable restore
#line 1368 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""true"") {
                    checkboxDisabled = ""disabled"";
                }

                //add the new tds for the row
                var newTd = """";
                var startIndex = 1;
                var inputType = ""checkbox"";
                var isMultiSelectEnabled = """);
#nullable restore
#line 1375 "Views/Tasks/Parameters/Grid.cshtml"
                                       Write(hasSelection != null);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""".toLowerCase() == ""true"";
                var inputTypeRadioName = """";
                if (isMultiSelectEnabled != true) {
                    inputType = ""radio"";
                    inputTypeRadioName = ""name='radio");
#nullable restore
#line 1378 "Views/Tasks/Parameters/Grid.cshtml"
                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"Single'"";
                }

                if (""");
#nullable restore
#line 1380 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasSendAllGridData.ToString().ToLower());

#line default
#line hidden
#nullable disable
            // Outside send-all mode the first cell is a checkbox, or for single select a radio
            // named radio{Id}Single, with id chkRow{n}_{Id}.
            WriteLiteral(@""" != ""true"") {
                    newTd = ""<td>"";
                    newTd += ""<input "" + inputTypeRadioName + "" type='"" + inputType + ""' "" + checkboxDisabled + "" class='chkTable");
#nullable restore
#line 1382 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" toggler' id='chkRow"" + (lastIndexOfRows) + ""_");
#nullable restore
#line 1382 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"'"";//checkbox for multiple selection
                    newTd += ""</td>"";

                } else if (""");
#nullable restore
#line 1385 "Views/Tasks/Parameters/Grid.cshtml"
                        Write(hasSendAllGridData.ToString().ToLower());

#line default
#line hidden
#nullable disable
            // In send-all mode the first cell is a remove icon instead, light gray when removal is
            // not configured, and carrying row-index n.
            WriteLiteral(@""" == ""true"") {
                    var removeButtonColor = ""red"";
                    if (""");
#nullable restore
#line 1387 "Views/Tasks/Parameters/Grid.cshtml"
                     Write(hasRemove.ToString().ToLower());

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" != ""true"") {
                        removeButtonColor = ""lightgray"";
                    }
                    newTd = ""<td>"";
                    newTd += ""<i style='color:"" + removeButtonColor + "";font-size:large' class='glyphicon glyphicon-remove-sign remove-grid-row-");
#nullable restore
#line 1391 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"' row-index="" + lastIndexOfRows + "" onclick='removeAllGridRow");
#nullable restore
#line 1391 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Each data column copies the kind of control row 0 has at the same column: a select
            // with its options, otherwise a text box or textarea.
            WriteLiteral(@"(this)'/>"";//checkbox for multiple selection
                    newTd += ""</td>"";
                }
                var currentData = """";
                for (var i = startIndex; i < numberOfCells; i++) {
                    var skipFirstPosition = i - 1;
");
            WriteLiteral("                    var possibleSelectOnCurrentRow = $(\"#dl");
#nullable restore
#line 1399 "Views/Tasks/Parameters/Grid.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Row 0's text box decides read-only: if it carries the readonly attribute, the new
            // cell does too.
            WriteLiteral("-\" + 0 + \"-\" + skipFirstPosition).attr(\"id\");\r\n                    if (possibleSelectOnCurrentRow == undefined) { //we don\'t have dropdown list, the dl prefix means drop down list\r\n                        //check if we have readonly\r\n                        var hasReadonly = $(\"#txt");
#nullable restore
#line 1401 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-0-"" + skipFirstPosition).attr(""readonly"") == ""readonly"";
                        var readonlyAttribute = """";
                        if (hasReadonly) {
                            readonlyAttribute = ""readonly"";
                        }
                        //check if we have the option has multiple rows in cell checked
                        if (""");
#nullable restore
#line 1407 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(hasMultiLineSupport);

#line default
#line hidden
#nullable disable
            // Single-line mode builds an input named and identified txt{Id}-{n}-{column}, with
            // typeCell_{Id} on keyup and class grid-cell-edit-{Id} for renumbering.
            WriteLiteral(@""".toLowerCase() !== ""true"") {
                            newTd += ""<td>"";
                            newTd += ""<input onblur='checkDependencyOnBlur");
#nullable restore
#line 1409 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("()\' type=\'text\' \" + readonlyAttribute + \" autocomplete=\'off\'\";\r\n                            newTd += \"name = \'txt");
#nullable restore
#line 1410 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                            newTd += ""id = 'txt");
#nullable restore
#line 1411 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                            newTd += ""style = 'border: none; width: 100%' onkeyup = 'typeCell");
#nullable restore
#line 1412 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)' class='valid grid-cell-edit-");
#nullable restore
#line 1412 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"' aria-invalid='false' value='' onblur='cellTyped");
#nullable restore
#line 1412 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)'> "";
                            newTd += ""</td>"";
                        } else { //add the multiline (textarea) if the option has multiple rows for cell is checked
                            newTd += ""<td>"";
                            newTd += ""<textarea onblur='checkDependencyOnBlur");
#nullable restore
#line 1415 "Views/Tasks/Parameters/Grid.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("()\' type=\'text\' \" + readonlyAttribute + \" autocomplete=\'off\'\";\r\n                            newTd += \"name = \'txt");
#nullable restore
#line 1416 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                            newTd += ""id = 'txt");
#nullable restore
#line 1417 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                            newTd += ""style = 'border: none; width: 100%' onkeyup = 'typeCell");
#nullable restore
#line 1418 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)' class='valid grid-cell-edit-");
#nullable restore
#line 1418 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"' aria-invalid='false'  onblur='cellTyped");
#nullable restore
#line 1418 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A copied select keeps row 0's option markup. defaultValueOfDropDown returns its
            // first option value, which becomes the row's initial data.
            WriteLiteral(@"(this)'></textarea>"";
                            newTd += ""</td>"";
                        }
                    } else {
                        var htmlContentFromDropDOwn = $(""#"" + possibleSelectOnCurrentRow).html(); //we have drop down list, we get the results
                        defaultArrayValue = defaultValueOfDropDown(htmlContentFromDropDOwn);
                        newTd += ""<td>"";
                        newTd += ""<select onchange='typeCell");
#nullable restore
#line 1422 "Views/Tasks/Parameters/Grid.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)' class='grid-cell-dropdown-");
#nullable restore
#line 1422 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"' onblur='cellTyped");
#nullable restore
#line 1422 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"(this)'"";
                        newTd += ""name = 'dl");
#nullable restore
#line 1423 "Views/Tasks/Parameters/Grid.cshtml"
                                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                        newTd += ""id = 'dl");
#nullable restore
#line 1424 "Views/Tasks/Parameters/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'>"";
                        newTd += htmlContentFromDropDOwn;
                        newTd += ""</select> "";
                        newTd += ""</td>"";
                        //currentData += $(""#"" + possibleSelectOnCurrentRow).val() + """);
#nullable restore
#line 1427 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\";//take the default value for the new row\r\n                        currentData += defaultArrayValue  /* + \"");
#nullable restore
#line 1428 "Views/Tasks/Parameters/Grid.cshtml"
                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            // The hidden cell hidden{Id}_{n} holds only the select defaults gathered above,
            // escaped; text columns start empty.
            WriteLiteral("\" */;//take the default value for the new row\r\n                    }\r\n                }\r\n                newTd += \"<td style=\'display:none\' class=\'grid-hidden-row-");
#nullable restore
#line 1431 "Views/Tasks/Parameters/Grid.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' id=\'hidden");
#nullable restore
#line 1431 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + (lastIndexOfRows) + \"\'>\";\r\n                newTd += escapeGridMarkup(currentData);\r\n                newTd += \"</td>\";\r\n\r\n                //compose the row body\r\n                rowBody += rowHeader + newTd + rowBottom;\r\n\r\n                //append to the grid body\r\n                $(\"#grid_body");
#nullable restore
#line 1438 "Views/Tasks/Parameters/Grid.cshtml"
                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The remove button is enabled when hidden rows do not outnumber active rows.
            WriteLiteral("\").append(rowBody);\r\n\r\n                //enable the button\r\n                if ($(\"#grid_");
#nullable restore
#line 1441 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row.hide\").length <= $(\"#grid_");
#nullable restore
#line 1441 "Views/Tasks/Parameters/Grid.cshtml"
                                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row.active\").length) {\r\n                    $(\"#btnRemoveRow");
#nullable restore
#line 1442 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Leading separators pad the entry to the column count, numberOfCells - 2 copies.
            // Three columns give ",,", so a row whose last column defaults to "Red" becomes
            // ",,Red" and is stored as ",,Red,,".
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                }\r\n                //push the new values to the array and also the separator added\r\n\r\n\r\n                var separators = \"");
#nullable restore
#line 1446 "Views/Tasks/Parameters/Grid.cshtml"
                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".repeat(numberOfCells - 2)\r\n                currentData=separators+currentData\r\n                \r\n                \r\n                gridElements_");
#nullable restore
#line 1449 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push(currentData + \'");
#nullable restore
#line 1449 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 1449 "Views/Tasks/Parameters/Grid.cshtml"
                                                                            Write(config_Separators);

#line default
#line hidden
#nullable disable
            // Only send-all mode writes the enlarged array to gridData_{Id}; in selection mode the
            // new row counts once it is selected. The container then scrolls to show the new row.
            WriteLiteral("\');\r\n                \r\n                //add to the grid data field only if the send all grid data is enabled\r\n                if (\"");
#nullable restore
#line 1451 "Views/Tasks/Parameters/Grid.cshtml"
                 Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            WriteLiteral("\".toLowerCase() === \"true\") {\r\n                    $(\"#gridData_");
#nullable restore
#line 1452 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").val(gridElements_");
#nullable restore
#line 1452 "Views/Tasks/Parameters/Grid.cshtml"
                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".join(defaultGridRowSeparator));\r\n                }\r\n                scrolltoBottom(\'fixed_header");
#nullable restore
#line 1454 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(Model.Id);

#line default
#line hidden
#nullable disable
            // removeRow_{Id} handles the Remove row button. It hides the active rows and removes
            // their values from gridElements_{Id} and gridData_{Id}.
            WriteLiteral(@"');

            }


            //remove current selected row
            function removeRow");
#nullable restore
#line 1458 "Views/Tasks/Parameters/Grid.cshtml"
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("() {\r\n                //prevent from removing more than the minimum limit\r\n");
#nullable restore
#line 1460 "Views/Tasks/Parameters/Grid.cshtml"
                 if (hasSelectionSet)
                                {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                var allAvailableRows = $(\"#grid_");
#nullable restore
#line 1463 "Views/Tasks/Parameters/Grid.cshtml"
                                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]\").length;\r\n                    var currentCheckedRows = $(\"#grid_");
#nullable restore
#line 1464 "Views/Tasks/Parameters/Grid.cshtml"
                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\").length;\r\n                    var remainedRows = allAvailableRows - currentCheckedRows;\r\n                    if (remainedRows ");
#nullable restore
#line 1466 "Views/Tasks/Parameters/Grid.cshtml"
                                // With limits, removing the checked rows must leave at least
                                // minRows selectable rows, or a confirm dialog lets the user
                                // cancel. Html.Raw writes the < operator unencoded, since Write
                                // would emit &lt; into the script. The quoted minRows is coerced
                                // to a number by the comparison.
                                Write(Html.Raw("<"));

#line default
#line hidden
#nullable disable
            WriteLiteral(" \"");
#nullable restore
#line 1466 "Views/Tasks/Parameters/Grid.cshtml"
                                    Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral("\")\r\n                    {\r\n                        if (!confirm(\"Rows selected to be removed exceeds the minimum limit of rows(");
#nullable restore
#line 1468 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"). Are you sure you want to continue?"")) {
                            return;
                        }
                    }
                                ");
#nullable restore
#line 1472 "Views/Tasks/Parameters/Grid.cshtml"
                                }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"                        //when send all grid data disabled
                        if (""");
#nullable restore
#line 1473 "Views/Tasks/Parameters/Grid.cshtml"
                         Write(hasSendAllGridData);

#line default
#line hidden
#nullable disable
            // Rows are hidden with the hide class rather than removed. Ids such as hidden{Id}_{n}
            // and txt{Id}-n-c therefore keep their numbers and need no renumbering, and every
            // selector that counts rows excludes .hide.
            WriteLiteral("\".toLowerCase() != \"true\") {\r\n                    //only the active rows\r\n                    var clickedRows = $(\"#grid_");
#nullable restore
#line 1475 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(" .clickable-row.active\");\r\n                    clickedRows.removeClass(\"active\");\r\n                    clickedRows.addClass(\"hide\");\r\n                    //get the current value\r\n                    var currentValue = $(\"#gridData_");
#nullable restore
#line 1479 "Views/Tasks/Parameters/Grid.cshtml"
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").val();
                    //get the last character of the current values
                    var lastCharacter = currentValue.charAt(currentValue.length - 1);
                    if (lastCharacter != """);
#nullable restore
#line 1481 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\") {\r\n                        currentValue += \"");
#nullable restore
#line 1482 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1482 "Views/Tasks/Parameters/Grid.cshtml"
                                                                  Write(config_Separators);

#line default
#line hidden
#nullable disable
            // For each hidden row, its separator-trimmed value plus two separators is looked up in
            // gridElements_{Id} and spliced out, and its hidden cell and text boxes are emptied.
            WriteLiteral("\";\r\n                    }\r\n                    //remove the current rows from hidden fields and from the array\r\n                    for (var i = 0; i < clickedRows.length; i++) {\r\n                        var rowValue = $(clickedRows[i]).find(\"[id*=hidden]\").text();\r\n                        rowValue = rowValue.trimChars(\'");
#nullable restore
#line 1487 "Views/Tasks/Parameters/Grid.cshtml"
                                                   Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"');
                        $(clickedRows[i]).find(""[id*=hidden]"").text("""");
                        $(clickedRows[i]).find(""[id*=txt]"").val("""");
                        var gridElementIndex = gridElements_");
#nullable restore
#line 1489 "Views/Tasks/Parameters/Grid.cshtml"
                                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".indexOf(rowValue + \"");
#nullable restore
#line 1489 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                            Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1489 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                         Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                                gridElements_");
#nullable restore
#line 1490 "Views/Tasks/Parameters/Grid.cshtml"
                                          Write(Model.Id);

#line default
#line hidden
#nullable disable
            // As in removeAllGridRow_{Id}, the row is cut from the field value by first replacing
            // it followed by three separators, then followed by two, first occurrence only.
            WriteLiteral(@".splice(gridElementIndex, 1);
                        //clear the current value from the sent value
                        currentValue = currentValue.replace(rowValue + """);
#nullable restore
#line 1492 "Views/Tasks/Parameters/Grid.cshtml"
                                                                     Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1492 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1492 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                             Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral("\", \"\");\r\n                        currentValue = currentValue.replace(rowValue + \"");
#nullable restore
#line 1493 "Views/Tasks/Parameters/Grid.cshtml"
                                                 Write(config_Separators);

#line default
#line hidden
#nullable disable
#nullable restore
#line 1493 "Views/Tasks/Parameters/Grid.cshtml"
                                                                               Write(config_Separators);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""", """");
                    }
                    //set the new cleared value
                    $(""#gridData_");
#nullable restore
#line 1495 "Views/Tasks/Parameters/Grid.cshtml"
                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            // The remaining checked rows are recounted for the limit check and for the button
            // state.
            WriteLiteral(@""").val(currentValue);
                    //get checked rows
                    var checkedRows = $(""#grid_");
#nullable restore
#line 1497 "Views/Tasks/Parameters/Grid.cshtml"
                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"").length;
");
#nullable restore
#line 1498 "Views/Tasks/Parameters/Grid.cshtml"
                         if (hasSelectionSet)
                                    {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                                        if (checkedRows <= ");
#nullable restore
#line 1500 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(maxRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(" && checkedRows >= ");
#nullable restore
#line 1500 "Views/Tasks/Parameters/Grid.cshtml"
                                                        Write(minRows);

#line default
#line hidden
#nullable disable
            WriteLiteral(") {\r\n                            $(\"#errorMSG");
#nullable restore
#line 1501 "Views/Tasks/Parameters/Grid.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").hide();\r\n                        }\r\n                        else {\r\n                            $(\'#gridData_");
#nullable restore
#line 1504 "Views/Tasks/Parameters/Grid.cshtml"
                                     Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(null);\r\n                            isValid = false;\r\n                            $(\"#errorMSG");
#nullable restore
#line 1506 "Views/Tasks/Parameters/Grid.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\").show();\r\n                        }\r\n                                ");
#nullable restore
#line 1508 "Views/Tasks/Parameters/Grid.cshtml"
                                }

#line default
#line hidden
#nullable disable
            // With nothing checked, the button is disabled and gridData_{Id} emptied. Dependencies
            // are re-checked in either case.
            WriteLiteral(@"
                            if (checkedRows == 0) {
                        $(""#btnRemoveRow");
#nullable restore
#line 1510 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").prop(""disabled"", ""disabled"");
                        $('#gridData_");
#nullable restore
#line 1511 "Views/Tasks/Parameters/Grid.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').val("""");
                    }
                    else {
                        $(""#btnRemoveRow");
#nullable restore
#line 1514 "Views/Tasks/Parameters/Grid.cshtml"
                                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""").prop(""disabled"", """");
                    }
                            checkDependencyOnBlur");
#nullable restore
#line 1515 "Views/Tasks/Parameters/Grid.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            // getSeparator_{Id} returns this grid's configured separator as a string literal.
            WriteLiteral(@"();
                }
            }

function getSeparator");
#nullable restore
#line 1518 "Views/Tasks/Parameters/Grid.cshtml"
                Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(){\r\n    return \'");
#nullable restore
#line 1519 "Views/Tasks/Parameters/Grid.cshtml"
        Write(config_Separators);

#line default
#line hidden
#nullable disable
            // defaultValueOfDropDown parses option markup in a detached div and returns the first
            // option's value, or undefined when there is none.
            WriteLiteral(@"';
}

                function defaultValueOfDropDown(htmlContent) {
                    var valuesArray = [];
                    var tempContainer = document.createElement('div');
                    tempContainer.innerHTML = htmlContent;
                    // Select all <option> elements
                    var optionElements = tempContainer.querySelectorAll('option');
                    // Iterate over the option elements and extract their values
                    optionElements.forEach(function (option) {
                        valuesArray.push(option.value);
                    });
                    return (valuesArray[0]);

                }


</script>

            <input type=""hidden""");
            // gridNo_{Id} receives 1 plus the visible column count from parseGridJson_{Id}.
            BeginWriteAttribute("name", " name=\"", 80086, "\"", 80111, 2);
            WriteAttributeValue("", 80093, "gridNo_", 80093, 7, true);
#nullable restore
#line 1561 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80100, Model.Id, 80100, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 80112, "\"", 80135, 2);
            WriteAttributeValue("", 80117, "gridNo_", 80117, 7, true);
#nullable restore
#line 1561 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80124, Model.Id, 80124, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            // gridSeparator_{Id} posts the separator alongside the data, HTML-encoded by the
            // attribute writer.
            BeginWriteAttribute("name", " name=\"", 80173, "\"", 80205, 2);
            WriteAttributeValue("", 80180, "gridSeparator_", 80180, 14, true);
#nullable restore
#line 1562 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80194, Model.Id, 80194, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 80206, "\"", 80236, 2);
            WriteAttributeValue("", 80211, "gridSeparator_", 80211, 14, true);
#nullable restore
#line 1562 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80225, Model.Id, 80225, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 80237, "\"", 80263, 1);
#nullable restore
#line 1562 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80245, config_Separators, 80245, 18, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("name", " name=\"", 80301, "\"", 80331, 2);
            WriteAttributeValue("", 80308, "gridColumns_", 80308, 12, true);
#nullable restore
#line 1563 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80320, Model.Id, 80320, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 80332, "\"", 80360, 2);
            WriteAttributeValue("", 80337, "gridColumns_", 80337, 12, true);
#nullable restore
#line 1563 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80349, Model.Id, 80349, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" />\r\n");
#nullable restore
#line 1564 "Views/Tasks/Parameters/Grid.cshtml"
             // In multi-line mode the posted field is a textarea, so values may contain line
             // breaks; otherwise it is a text input. Both carry identical attributes.
             if (hasMultiLineSupport.ToLower() != "true")
            {

#line default
#line hidden
#nullable disable
            WriteLiteral("                    <input type=\"text\"");
            BeginWriteAttribute("onblur", " onblur=\"", 80481, "\"", 80564, 4);
            WriteAttributeValue("", 80490, "CheckDependencies(this,", 80490, 23, true);
#nullable restore
#line 1566 "Views/Tasks/Parameters/Grid.cshtml"
// Blurring the field runs CheckDependencies on it with the triggerOnEmpty flag, the same call
// checkDependencyOnBlur_{Id} makes.
WriteAttributeValue(" ", 80513, ViewData["triggerOnEmpty"].ToString().ToLower(), 80514, 48, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 80562, ")", 80562, 1, true);
            WriteAttributeValue(" ", 80563, "", 80564, 1, true);
            EndWriteAttribute();
            // thevalue marks this as the parameter's value field for the dependency code, and
            // regex_{Name} names the validator registered above.
            BeginWriteAttribute("class", " class=\"", 80565, "\"", 80612, 4);
            WriteAttributeValue("", 80573, "thevalue", 80573, 8, true);
            WriteAttributeValue(" ", 80581, "regex_", 80582, 7, true);
#nullable restore
#line 1566 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80588, Model.Name, 80588, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 80599, "grid-control", 80600, 13, true);
            EndWriteAttribute();
            // The name ends in [] and carries the Id. The value is the joined row string built by
            // the script.
            BeginWriteAttribute("name", " name=\"", 80613, "\"", 80642, 3);
            WriteAttributeValue("", 80620, "gridData_", 80620, 9, true);
#nullable restore
#line 1566 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80629, Model.Id, 80629, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 80640, "[]", 80640, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 80643, "\"", 80668, 2);
            WriteAttributeValue("", 80648, "gridData_", 80648, 9, true);
#nullable restore
#line 1566 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 80657, Model.Id, 80657, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                     // Non-optional parameters get required, so an empty value fails validation.
                     if(!Model.IsOptional) {

#line default
#line hidden
#nullable disable
            WriteLiteral(" required");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(" data-id=\"");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-pgid=\"");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                   Write(Model.IdWfParameterGroup);

#line default
#line hidden
#nullable disable
            // visibility:hidden hides the field while it keeps its layout box, so jQuery's :hidden
            // selector does not match it. data-dependson lists the keys this grid depends on, and
            // data-dependencies lists the keys of parameters that depend on it.
            WriteLiteral("\" style=\"visibility:hidden;\" data-dependson=\"");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                       Write(string.Join(",", Model.DependsOn.Select(x => x.Key.ToString()).ToArray()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-dependencies=\"");
#nullable restore
#line 1567 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" />\r\n");
#nullable restore
#line 1568 "Views/Tasks/Parameters/Grid.cshtml"
                    }
                    else
                    {

#line default
#line hidden
#nullable disable
            // Textarea variant with the same handlers, classes, name, id and data attributes as
            // the input above.
            WriteLiteral("                    <textarea");
            BeginWriteAttribute("onblur", " onblur=\"", 81137, "\"", 81220, 4);
            WriteAttributeValue("", 81146, "CheckDependencies(this,", 81146, 23, true);
#nullable restore
#line 1570 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue(" ", 81169, ViewData["triggerOnEmpty"].ToString().ToLower(), 81170, 48, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 81218, ")", 81218, 1, true);
            WriteAttributeValue(" ", 81219, "", 81220, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 81221, "\"", 81268, 4);
            WriteAttributeValue("", 81229, "thevalue", 81229, 8, true);
            WriteAttributeValue(" ", 81237, "regex_", 81238, 7, true);
#nullable restore
#line 1570 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81244, Model.Name, 81244, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue(" ", 81255, "grid-control", 81256, 13, true);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 81269, "\"", 81298, 3);
            WriteAttributeValue("", 81276, "gridData_", 81276, 9, true);
#nullable restore
#line 1570 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81285, Model.Id, 81285, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 81296, "[]", 81296, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 81299, "\"", 81324, 2);
            WriteAttributeValue("", 81304, "gridData_", 81304, 9, true);
#nullable restore
#line 1570 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81313, Model.Id, 81313, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                     if(!Model.IsOptional) {

#line default
#line hidden
#nullable disable
            WriteLiteral(" required");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                    }

#line default
#line hidden
#nullable disable
            WriteLiteral(" data-id=\"");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-pgid=\"");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                   Write(Model.IdWfParameterGroup);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" style=\"visibility:hidden;\" data-dependson=\"");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                       Write(string.Join(",", Model.DependsOn.Select(x => x.Key.ToString()).ToArray()));

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-dependencies=\"");
#nullable restore
#line 1571 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
#nullable disable
            WriteLiteral("\"></textarea>\r\n");
#nullable restore
#line 1572 "Views/Tasks/Parameters/Grid.cshtml"
                    }

#line default
#line hidden
#nullable disable
            // Maps the parameter name to its Id: a hidden input whose name and id are Model.Name
            // and whose value is Model.Id.
            WriteLiteral("            <input type=\"hidden\"");
            BeginWriteAttribute("name", " name=\"", 81772, "\"", 81792, 1);
#nullable restore
#line 1573 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81779, Model.Name, 81779, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 81793, "\"", 81811, 1);
#nullable restore
#line 1573 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81798, Model.Name, 81798, 13, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 81812, "\"", 81831, 1);
#nullable restore
#line 1573 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81820, Model.Id, 81820, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The search box starts hidden and is shown once the grid is filled; each keyup runs
            // filterData_{Id}.
            WriteLiteral(" />\r\n\r\n            <div style=\"margin-bottom:10px;display:none\"");
            BeginWriteAttribute("id", " id=\"", 81895, "\"", 81921, 2);
            WriteAttributeValue("", 81900, "searchArea", 81900, 10, true);
#nullable restore
#line 1575 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81910, Model.Id, 81910, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n                <label");
            BeginWriteAttribute("for", " for=\"", 81947, "\"", 81971, 2);
            WriteAttributeValue("", 81953, "search_", 81953, 7, true);
#nullable restore
#line 1576 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 81960, Model.Id, 81960, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">");
#nullable restore
#line 1576 "Views/Tasks/Parameters/Grid.cshtml"
                                         Write(searchLabel);

#line default
#line hidden
#nullable disable
            WriteLiteral(":</label>\r\n\r\n                <input type=\"text\" style=\"border-style:solid;border-width:1px;border-color:black\"");
            BeginWriteAttribute("id", " id=\"", 82094, "\"", 82117, 2);
            WriteAttributeValue("", 82099, "search_", 82099, 7, true);
#nullable restore
#line 1578 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82106, Model.Id, 82106, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onkeyup", " onkeyup=\"", 82118, "\"", 82152, 3);
            WriteAttributeValue("", 82128, "filterData_", 82128, 11, true);
#nullable restore
#line 1578 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82139, Model.Id, 82139, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 82150, "()", 82150, 2, true);
            EndWriteAttribute();
            // fixed_header{Id} is the scrolling container that scrolltoBottom targets after a row
            // is added, and grid_{Id} is the table parseGridJson_{Id} fills.
            WriteLiteral(" />\r\n            </div>\r\n            <div class=\"fixed_header\"");
            BeginWriteAttribute("id", " id=\"", 82215, "\"", 82243, 2);
            WriteAttributeValue("", 82220, "fixed_header", 82220, 12, true);
#nullable restore
#line 1580 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82232, Model.Id, 82232, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" style=\"height:100%;max-height:200px;z-index:100000000\"> <table");
            BeginWriteAttribute("id", " id=\"", 82307, "\"", 82328, 2);
            WriteAttributeValue("", 82312, "grid_", 82312, 5, true);
#nullable restore
#line 1580 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82317, Model.Id, 82317, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The remove button starts hidden and disabled. Filling the grid shows it outside
            // send-all mode, and the selection handlers enable it.
            WriteLiteral(" class=\"table table-bordered\" cellspacing=\"0\"></table></div>\r\n            &nbsp;<button type=\"button\" style=\"display:none\" class=\"btn btn-xs btn-custom-style pull-right\" disabled");
            BeginWriteAttribute("id", " id=\"", 82507, "\"", 82535, 2);
            WriteAttributeValue("", 82512, "btnRemoveRow", 82512, 12, true);
#nullable restore
#line 1581 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82524, Model.Id, 82524, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 82536, "\"", 82568, 3);
            WriteAttributeValue("", 82546, "removeRow", 82546, 9, true);
#nullable restore
#line 1581 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82555, Model.Id, 82555, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 82566, "()", 82566, 2, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"glyphicon glyphicon-minus-sign\"></i>&nbsp;");
#nullable restore
#line 1581 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                           Write(RALVIDOR.Flowster.Web.Resources.Shared.RemoveRow);

#line default
#line hidden
#nullable disable
            // The add button starts hidden. Filling the grid shows it, and document ready hides it
            // again outside send-all mode.
            WriteLiteral("</button>\r\n            <button type=\"button\" style=\"display:none;margin-right:10px\" class=\"btn btn-xs btn-custom-style pull-right\"");
            BeginWriteAttribute("id", " id=\"", 82769, "\"", 82797, 2);
            WriteAttributeValue("", 82774, "btnAddNewRow", 82774, 12, true);
#nullable restore
#line 1582 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82786, Model.Id, 82786, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 82798, "\"", 82830, 3);
            WriteAttributeValue("", 82808, "addNewRow", 82808, 9, true);
#nullable restore
#line 1582 "Views/Tasks/Parameters/Grid.cshtml"
WriteAttributeValue("", 82817, Model.Id, 82817, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 82828, "()", 82828, 2, true);
            EndWriteAttribute();
            WriteLiteral("><i class=\"glyphicon glyphicon-plus-sign\"></i>&nbsp;");
#nullable restore
#line 1582 "Views/Tasks/Parameters/Grid.cshtml"
                                                                                                                                                         Write(RALVIDOR.Flowster.Web.Resources.Shared.AddNewRow);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>&nbsp;\r\n\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n");
        }
        #pragma warning restore 1998
    }
}
