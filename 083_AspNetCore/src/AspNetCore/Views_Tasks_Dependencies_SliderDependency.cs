/*
 * Renders one workflow parameter as a slider control, followed by an optional info icon. When the
 * config marks the parameter numeric, it emits a jQuery UI slider that drives a hidden range
 * input, with min, max and step taken from config entries. Otherwise it builds a slider over the
 * CustomValue list, using two JavaScript tables that map 1-based slider positions to display text
 * and to the submitted value. Both branches write dependency data attributes and call the
 * client-side CheckDependencies function when the value changes. The non-numeric branch also
 * replaces this user's entry in Globals.session_multivalue before any of its markup is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace AspNetCore
{
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4c762cf6aca7edf5eff9bed3d3d28648eddd66bf5c1b66c4ef62d88416a26e3b", @"/Views/Tasks/Dependencies/SliderDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_SliderDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the markup strictly in call order, so the order of the Write calls is the order
        /// of the HTML. Moving a block moves its output, and can move a script before or after the
        /// elements it selects.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Declared dynamic because ViewBag is dynamic. It is read only as the prefix of the
            // session key in the non-numeric branch.
            dynamic username;

            // Each write is bracketed by a BeginContext and EndContext pair; keep the pairs
            // balanced when adding or removing output.
            BeginContext(180, 2, true);
            WriteLiteral("\r\n");
            EndContext();

            username = ViewBag.Username;
            // Both counters start at 1 so that the keys of the JavaScript tables match the slider
            // positions, which run from 1 to CustomValue.Count. With three custom values, the keys
            // are 1, 2 and 3.
            int CountForTitle = 1;
            int CountForValue = 1;
            // True when any VisibilityExpression config entry has a value other than the empty
            // string. A null value also counts, because null != "" is true. The flag is used only
            // to add the ignoreValidation class in the non-numeric branch.
            bool ignoreValidation = Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "");

            BeginContext(377, 6, true);
            WriteLiteral("\r\n\r\n\r\n");
            EndContext();
            // The match is exact and case-sensitive, so only the lowercase string "true" selects
            // the numeric slider; "True" or "1" fall through to the value-list slider.
            if (Model.Config.Any(x => x.Name.Equals("IsNumeric") && x.Value == "true"))
            {
                BeginContext(464, 37, true);
                WriteLiteral("    <script type=\"text/javascript\">\r\n");
                EndContext();
                // Only required parameters get an initial oninput trigger on the input whose id is
                // Model.Name. It is emitted before the function definitions that follow.
                if (!Model.IsOptional)
                {
                    BeginContext(599, 4, true);
                    WriteLiteral("$(\"#");
                    EndContext();
                    BeginContext(604, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(614, 22, true);
                    WriteLiteral("\").trigger(\'oninput\');");
                    EndContext();
                }
                // Defines updateTextInput_{Name}(val). It writes val into the label_{Name} element
                // and runs CheckDependencies on the element matched by '#{Name}.thevalue', which
                // is the hidden range input carrying the thevalue class.
                BeginContext(668, 45, true);
                WriteLiteral("                    function updateTextInput_");
                EndContext();
                BeginContext(715, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(726, 64, true);
                WriteLiteral("(val) {\r\n                        document.getElementById(\'label_");
                EndContext();
                BeginContext(791, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(801, 67, true);
                WriteLiteral("\').innerHTML = val;\r\n                        CheckDependencies($(\'#");
                EndContext();
                BeginContext(870, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(881, 13, true);
                WriteLiteral(".thevalue\'), ");
                EndContext();
                BeginContext(895, 47, false);
                // ViewData must contain triggerOnEmpty, because ToString is called on it directly.
                // The ToLower turns a C# boolean into a JavaScript literal: true becomes "True",
                // which becomes "true".
                Write(ViewData["triggerOnEmpty"].ToString().ToLower());
                EndContext();
                BeginContext(942, 65, true);
                WriteLiteral(");\r\n                    }\r\n                    $('#sliderNumeric-");
                EndContext();
                // Starts the slider on the sliderNumeric-{Name} div written below, and takes its
                // starting value from the hidden input's current value.
                BeginContext(1008, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(1018, 42, true);
                WriteLiteral("').slider({\r\n                        min: ");
                EndContext();
                BeginContext(1061, 54, false);
                // MinVal, MaxVal and StepVal config entries are required; First throws
                // InvalidOperationException if one is missing. Their values are inserted into the
                // script verbatim, so they must already be valid JavaScript numbers.
                Write(Model.Config.First(x => x.Name.Equals("MinVal")).Value);
                EndContext();
                BeginContext(1115, 32, true);
                WriteLiteral(",\r\n                        max: ");
                EndContext();
                BeginContext(1148, 54, false);
                Write(Model.Config.First(x => x.Name.Equals("MaxVal")).Value);
                EndContext();
                BeginContext(1202, 37, true);
                WriteLiteral(",\r\n                        value:$(\"#");
                EndContext();
                BeginContext(1241, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(1252, 40, true);
                WriteLiteral("\").val(),\r\n                        step:");
                EndContext();
                BeginContext(1293, 55, false);
                Write(Model.Config.First(x => x.Name.Equals("StepVal")).Value);
                EndContext();
                BeginContext(1348, 88, true);
                // The slide handler copies the slider value into the hidden input and fires change
                // on it. That triggers the input's onchange, which calls updateTextInput_{Name},
                // which updates the label and re-runs CheckDependencies.
                WriteLiteral(",\r\n                        slide:function(event, ui){\r\n                             $(\"#");
                EndContext();
                BeginContext(1438, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(1449, 52, true);
                WriteLiteral("\").val(ui.value);\r\n                             $(\"#");
                EndContext();
                BeginContext(1503, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(1514, 93, true);
                WriteLiteral("\").change();\r\n                           }\r\n                     });\r\n    </script>\r\n    <div");
                EndContext();
                // This div is the visible control. The script above finds it by the sliderNumeric-
                // prefix, so the id and the selector must change together.
                BeginWriteAttribute("id", " id=\"", 1607, "\"", 1637, 2);
                WriteAttributeValue("", 1612, "sliderNumeric-", 1612, 14, true);
                WriteAttributeValue("", 1626, Model.Name, 1626, 11, false);
                EndWriteAttribute();
                BeginContext(1638, 53, true);
                // The range input stays hidden. It holds the value that is posted and the value
                // that dependency checks read.
                WriteLiteral("></div>\r\n    <input type=\"range\" style=\"display:none\"");
                EndContext();
                // Both onchange and oninput route to the same update function, so programmatic
                // change events and direct input give the same label and dependency updates.
                BeginWriteAttribute("onchange", " onchange=\"", 1691, "\"", 1744, 3);
                WriteAttributeValue("", 1702, "updateTextInput_", 1702, 16, true);
                WriteAttributeValue("", 1718, Model.Name, 1718, 13, false);
                WriteAttributeValue("", 1731, "(this.value);", 1731, 13, true);
                EndWriteAttribute();
                BeginWriteAttribute("value", " value=\"", 1745, "\"", 1772, 1);
                // Starts from DefaultValue, which the slider init above reads back through .val().
                WriteAttributeValue("", 1753, Model.DefaultValue, 1753, 19, false);
                EndWriteAttribute();
                BeginWriteAttribute("oninput", " oninput=\"", 1773, "\"", 1825, 3);
                WriteAttributeValue("", 1783, "updateTextInput_", 1783, 16, true);
                WriteAttributeValue("", 1799, Model.Name, 1799, 13, false);
                WriteAttributeValue("", 1812, "(this.value);", 1812, 13, true);
                EndWriteAttribute();
                // Repeats the config bounds on the native range input, so it accepts the same
                // range and step as the slider.
                BeginWriteAttribute("min", " min=\"", 1826, "\"", 1887, 1);
                WriteAttributeValue("", 1832, Model.Config.First(x => x.Name.Equals("MinVal")).Value, 1832, 55, false);
                EndWriteAttribute();
                BeginWriteAttribute("max", " max=\"", 1888, "\"", 1949, 1);
                WriteAttributeValue("", 1894, Model.Config.First(x => x.Name.Equals("MaxVal")).Value, 1894, 55, false);
                EndWriteAttribute();
                BeginWriteAttribute("step", " step=\"", 1950, "\"", 2013, 1);
                WriteAttributeValue("", 1957, Model.Config.First(x => x.Name.Equals("StepVal")).Value, 1957, 56, false);
                EndWriteAttribute();
                BeginWriteAttribute("class", " class=\"", 2014, "\"", 2108, 3);
                WriteAttributeValue("", 2022, "form-control", 2022, 12, true);
                WriteAttributeValue(" ", 2034, "thevalue", 2035, 9, true);
                // Adds the required class only when the parameter is not optional. The class list
                // is then "form-control thevalue required", or "form-control thevalue" followed by
                // an empty part.
                WriteAttributeValue(" ", 2043, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        BeginContext(2092, 8, true);
                        WriteLiteral("required");
                        EndContext();
                    }
                    PopWriter();
                }), 2044, 64, false);
                EndWriteAttribute();
                BeginContext(2109, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(2120, 8, false);
                // data-id and data-pgid expose the parameter id and its parameter group id to
                // client script.
                Write(Model.Id);
                EndContext();
                BeginContext(2128, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(2142, 24, false);
                Write(Model.IdWfParameterGroup);
                EndContext();
                BeginContext(2166, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(2185, 101, false);
                // Joins the DependsOn keys with commas, so keys 4 and 7 give "4,7" and an empty
                // DependsOn gives an empty attribute. The Format with "{0}" yields the key's
                // ToString text unchanged.
                Write(string.Join(",",Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));
                EndContext();
                BeginContext(2286, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(2308, 53, false);
                // Lists the keys of the parameters that depend on this one, in the same
                // comma-separated form.
                Write(string.Join(",",Model.Dependents.Select(x => x.Key)));
                EndContext();
                BeginContext(2361, 1, true);
                WriteLiteral("\"");
                EndContext();
                // name and id are both Model.Name, so the form posts under the parameter name and
                // every '#{Name}' selector in the scripts resolves to this input.
                BeginWriteAttribute("name", " name=\"", 2362, "\"", 2380, 1);
                WriteAttributeValue("", 2369, Model.Name, 2369, 11, false);
                EndWriteAttribute();
                BeginWriteAttribute("id", " id=\"", 2381, "\"", 2397, 1);
                WriteAttributeValue("", 2386, Model.Name, 2386, 11, false);
                EndWriteAttribute();
                // Leaving the field also re-runs CheckDependencies, with the same triggerOnEmpty
                // flag as the update function.
                BeginWriteAttribute("onblur", " onblur=\"", 2398, "\"", 2480, 3);
                WriteAttributeValue("", 2407, "CheckDependencies(this,", 2407, 23, true);
                WriteAttributeValue(" ", 2430, ViewData["triggerOnEmpty"].ToString().ToLower(), 2431, 48, false);
                WriteAttributeValue("", 2479, ")", 2479, 1, true);
                EndWriteAttribute();
                BeginContext(2481, 3, true);
                WriteLiteral(">\r\n");
                EndContext();
                BeginContext(2486, 31, true);
                // The label_{Name} element is empty at first and is filled by
                // updateTextInput_{Name}.
                WriteLiteral("    <span>Value: </span> <label");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 2517, "\"", 2539, 2);
                WriteAttributeValue("", 2522, "label_", 2522, 6, true);
                WriteAttributeValue("", 2528, Model.Name, 2528, 11, false);
                EndWriteAttribute();
                BeginContext(2540, 11, true);
                WriteLiteral("></label>\r\n");
                EndContext();
            }
            else
            {
                // The key is username followed directly by the parameter name, so user "u1" with
                // parameter "Level" gives "u1Level". All existing pairs with that key are removed
                // first, so this page leaves exactly one entry for the key.
                Globals.session_multivalue.RemoveAll(x=> x.Key == username + Model.Name);
                // Copies each CustomValue into a ParameterLogVM that keeps the parameter name, the
                // value and its display text, in list order.
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>(username + Model.Name, Model.CustomValue.Select(x => new ParameterLogVM {Name = Model.Name, Value = x.Value, DisplayValue = x.DisplayValue}).ToList())); 

                BeginContext(2878, 8, true);
                WriteLiteral("    <div");
                EndContext();
                // slider-{Name} is the target of the slider init at the end of the script.
                // hint-{Name} shows the display text of the selected position.
                BeginWriteAttribute("id", " id=\"", 2886, "\"", 2909, 2);
                WriteAttributeValue("", 2891, "slider-", 2891, 7, true);
                WriteAttributeValue("", 2898, Model.Name, 2898, 11, false);
                EndWriteAttribute();
                BeginContext(2910, 17, true);
                WriteLiteral("></div>\r\n    <div");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 2927, "\"", 2948, 2);
                WriteAttributeValue("", 2932, "hint-", 2932, 5, true);
                WriteAttributeValue("", 2937, Model.Name, 2937, 11, false);
                EndWriteAttribute();
                BeginContext(2949, 33, true);
                // The hidden input carries the value that is actually posted. It is filled from
                // sentValues{Name}, never typed by the user.
                WriteLiteral("></div>\r\n    <input type=\"hidden\"");
                EndContext();
                BeginWriteAttribute("class", " class=\"", 2982, "\"", 3106, 4);
                WriteAttributeValue("", 2990, "form-control", 2990, 12, true);
                WriteAttributeValue(" ", 3002, "thevalue", 3003, 9, true);
                WriteAttributeValue(" ", 3011, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        BeginContext(3041, 8, true);
                        WriteLiteral("required");
                        EndContext();
                    }
                    PopWriter();
                }), 3012, 45, false);
                // Adds ignoreValidation when a visibility expression is configured; otherwise it
                // adds an empty class part.
                WriteAttributeValue(" ", 3057, ignoreValidation ? "ignoreValidation" : "", 3058, 48, false);
                EndWriteAttribute();
                BeginContext(3107, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(3118, 8, false);
                Write(Model.Id);
                EndContext();
                BeginContext(3126, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(3140, 24, false);
                Write(Model.IdWfParameterGroup);
                EndContext();
                BeginContext(3164, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(3183, 101, false);
                Write(string.Join(",",Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));
                EndContext();
                BeginContext(3284, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(3306, 53, false);
                Write(string.Join(",",Model.Dependents.Select(x => x.Key)));
                EndContext();
                BeginContext(3359, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("name", " name=\"", 3360, "\"", 3378, 1);
                WriteAttributeValue("", 3367, Model.Name, 3367, 11, false);
                EndWriteAttribute();
                BeginWriteAttribute("id", " id=\"", 3379, "\"", 3395, 1);
                WriteAttributeValue("", 3384, Model.Name, 3384, 11, false);
                EndWriteAttribute();
                BeginContext(3396, 5, true);
                WriteLiteral(" />\r\n");
                EndContext();
                BeginContext(3403, 71, true);
                // Builds dispValues{Name} as an object keyed by slider position. For CustomValue
                // [("a","Low"),("b","High")] it writes {1:"Low",2:"High",}; a trailing comma is
                // valid in a JavaScript object literal.
                WriteLiteral("    <script type=\"text/javascript\">\r\n                    var dispValues");
                EndContext();
                BeginContext(3476, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(3487, 6, true);
                WriteLiteral(" = {\r\n");
                EndContext();
                foreach (var item in Model.CustomValue)
                {
                    BeginContext(3583, 5, false);
                    Write(CountForTitle);
                    EndContext();
                    BeginContext(3601, 1, true);
                    WriteLiteral(":");
                    EndContext();
                    BeginContext(3617, 27, false);
                    // Json.Serialize writes the display text as a quoted JavaScript string
                    // literal, so quotes in the text do not end the script string.
                    Write(Json.Serialize(item.DisplayValue));
                    EndContext();
                    BeginContext(3644, 2, true);
                    WriteLiteral(",");
                    EndContext();
                    CountForTitle++;
                }
                BeginContext(3698, 32, true);
                // sentValues{Name} uses the same position keys, but holds the values to submit.
                // Both tables iterate CustomValue in the same order, so each position pairs a
                // display text with its value.
                WriteLiteral("        };\r\n\r\n    var sentValues");
                EndContext();
                BeginContext(3732, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(3743, 6, true);
                WriteLiteral(" = {\r\n");
                EndContext();
                foreach (var item in Model.CustomValue)
                {
                    BeginContext(3825, 6, false);
                    Write(CountForValue);
                    EndContext();
                    BeginContext(3844, 1, true);
                    WriteLiteral(":");
                    EndContext();
                    BeginContext(3860, 20, false);
                    Write(Json.Serialize(item.Value));
                    EndContext();
                    BeginContext(3880, 2, true);
                    WriteLiteral(",");
                    EndContext();
                    CountForValue++;
                }
                BeginContext(3936, 127, true);
                // predefinedValueStart is assigned by calling prefillValues, which is defined
                // afterwards. Function declarations are hoisted in JavaScript, so the call works.
                // The call also sets the input and the hint before the slider exists.
                WriteLiteral("        };\r\n                    var predefinedValueStart = prefillValues();\r\n\r\n                    function prefillValues() {\r\n");
                EndContext();
                // The as cast gives null for a DefaultValue that is not a string, and that sends
                // rendering to the position-1 branch.
                string defaultValue = Model.DefaultValue as string;
                // If several custom values equal the default, the first one is chosen.
                var matchingPred = Model.CustomValue.FirstOrDefault(x => x.Value == defaultValue);
                // A non-blank default that matches a custom value preselects that entry. A default
                // of "b" that matches the second item, at index 1, makes prefillValues return
                // position 2.
                if (!string.IsNullOrWhiteSpace(defaultValue) && matchingPred != null)
                {
                    BeginContext(4425, 31, true);
                    WriteLiteral("\r\n                         $('#");
                    EndContext();
                    BeginContext(4457, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(4467, 8, true);
                    WriteLiteral("').val('");
                    EndContext();
                    BeginContext(4476, 12, false);
                    // The default is written inside a single-quoted JavaScript string, through
                    // Write.
                    Write(defaultValue);
                    EndContext();
                    BeginContext(4488, 39, true);
                    WriteLiteral("');\r\n                         $('#hint-");
                    EndContext();
                    BeginContext(4528, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(4538, 9, true);
                    WriteLiteral("').html('");
                    EndContext();
                    BeginContext(4548, 24, false);
                    Write(matchingPred.DisplayValue);
                    EndContext();
                    BeginContext(4572, 59, true);
                    WriteLiteral("').text();\r\n                         CheckDependencies($('#");
                    EndContext();
                    BeginContext(4632, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(4642, 38, true);
                    // This call passes only the element, without the triggerOnEmpty flag that the
                    // numeric branch passes.
                    WriteLiteral("'));\r\n                         return ");
                    EndContext();
                    BeginContext(4682, 42, false);
                    Write(Model.CustomValue.IndexOf(matchingPred) + 1);
                    EndContext();
                    BeginContext(4725, 24, true);
                    WriteLiteral("\r\n\r\n                    ");
                    EndContext();
                }
                else
                {
                    // With no usable default, position 1 is selected: the hint takes
                    // dispValues{Name}[1], the input takes sentValues{Name}[1], and the function
                    // returns 1. An empty CustomValue list has no key 1, so both lookups give
                    // undefined.
                    BeginContext(4877, 36, true);
                    WriteLiteral("\r\n                         $('#hint-");
                    EndContext();
                    BeginContext(4914, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(4924, 18, true);
                    WriteLiteral("').html(dispValues");
                    EndContext();
                    BeginContext(4944, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(4955, 42, true);
                    WriteLiteral("[1]).text();\r\n                        $('#");
                    EndContext();
                    BeginContext(4998, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(5008, 17, true);
                    WriteLiteral("').val(sentValues");
                    EndContext();
                    BeginContext(5027, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(5038, 54, true);
                    WriteLiteral("[1]);\r\n                         CheckDependencies($('#");
                    EndContext();
                    BeginContext(5093, 10, false);
                    Write(Model.Name);
                    EndContext();
                    BeginContext(5103, 39, true);
                    WriteLiteral("'));\r\n                         return 1");
                    EndContext();
                }
                BeginContext(5205, 58, true);
                // refresh{Name}(e, ui) is the slide handler. It treats a missing ui as position 1,
                // then uses the position to set the hint text and the hidden value, and re-runs
                // CheckDependencies.
                WriteLiteral("                    }\r\n\r\n\r\n                    var refresh");
                EndContext();
                BeginContext(5265, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5276, 126, true);
                WriteLiteral(" = function (e, ui) {\r\n                        var value = ui === undefined ? 1 : ui.value;\r\n                        $('#hint-");
                EndContext();
                BeginContext(5403, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5413, 18, true);
                WriteLiteral("').html(dispValues");
                EndContext();
                BeginContext(5433, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5444, 46, true);
                WriteLiteral("[value]).text();\r\n                        $('#");
                EndContext();
                BeginContext(5491, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5501, 17, true);
                WriteLiteral("').val(sentValues");
                EndContext();
                BeginContext(5520, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5531, 57, true);
                WriteLiteral("[value]);\r\n                        CheckDependencies($('#");
                EndContext();
                BeginContext(5589, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5599, 65, true);
                WriteLiteral("'));\r\n                    };\r\n\r\n\r\n                    $('#slider-");
                EndContext();
                BeginContext(5665, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5675, 92, true);
                // The slider runs from 1 to CustomValue.Count in whole steps, so with five values
                // the positions 1 to 5 each index both tables. It starts at the position returned
                // by prefillValues.
                WriteLiteral("').slider({\r\n            min: 1,\r\n            value:predefinedValueStart,\r\n            max: ");
                EndContext();
                BeginContext(5768, 23, false);
                Write(Model.CustomValue.Count);
                EndContext();
                BeginContext(5791, 29, true);
                WriteLiteral(",\r\n            slide: refresh");
                EndContext();
                BeginContext(5822, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(5833, 30, true);
                WriteLiteral("\r\n        });\r\n    </script>\r\n");
                EndContext();
            }
            BeginContext(5866, 30, true);
            WriteLiteral("\r\n\r\n\r\n<div class=\"col-lg-1\">\r\n");
            EndContext();
            // Only a Description equal to the empty string hides the icon; a null Description
            // still renders it, with an empty title.
            if (Model.Description != "")
            {
                BeginContext(5938, 70, true);
                WriteLiteral("        <span class=\"glyphicon glyphicon-info-sign\" data-rel=\"tooltip\"");
                EndContext();
                // The tooltip text comes from the title attribute, and data-html="true" marks it
                // to be shown as HTML.
                BeginWriteAttribute("title", " title=\"", 6008, "\"", 6034, 1);
                WriteAttributeValue("", 6016, Model.Description, 6016, 18, false);
                EndWriteAttribute();
                BeginContext(6035, 27, true);
                WriteLiteral(" data-html=\"true\"></span>\r\n");
                EndContext();
            }
            BeginContext(6069, 8, true);
            WriteLiteral("</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are set by the framework before ExecuteAsync runs.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// Supplies the Json.Serialize calls that write the display and value tables.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<WorkflowParameterDto> Html { get; private set; }
    }
}
