using Resources = RALVIDOR.Flowster.Web.Resources;
namespace AspNetCore
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.RestApi.Infrastructure;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using RALVIDOR.Flowster.Web.Models;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"596a388ddb5f4111e08809af667dae44272dba645c582e2942e4dca49a6c05f3", @"/Views/Tasks/Parameters/Slider.cshtml")]
    public class Views_Tasks_Parameters_Slider : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
  
    var username = ViewBag.Username;

            BeginContext(321, 2, true);
            WriteLiteral("\r\n");
            EndContext();
  
    int counter = 1;
    int displayCounter = 1;
    bool hide = Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "");

            BeginContext(518, 27, true);
            WriteLiteral("<li class=\"list-group-item\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 545, "\"", 569, 2);
            WriteAttributeValue("", 550, "paramList_", 550, 10, true);
WriteAttributeValue("", 560, Model.Id, 560, 9, false);

            EndWriteAttribute();
            BeginContext(570, 1, true);
            WriteLiteral(" ");
            EndContext();
if (hide == true) { 

            BeginContext(609, 22, true);
            WriteLiteral(" style=\"display:none\" ");
            EndContext();
                                                                 }

            BeginContext(640, 7, true);
            WriteLiteral(">\r\n\r\n\r\n");
            EndContext();
     if (Model.Config.Any(x => x.Name.Equals("Regex")))
    {

            BeginContext(713, 146, true);
            WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n            $(document).ready(function () {\r\n             var regexMessage = \"Regex doesn't match.\"\r\n\r\n");
            EndContext();
                var culture = HttpContextAccessor.HttpContext.Request.Cookies["_culture"];
                if(culture == "c=de-DE|uic=de-DE")
                {

            BeginContext(1101, 20, true);
            WriteLiteral("                    ");
            EndContext();
            BeginContext(1123, 65, true);
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
            EndContext();
                }

                var customMessage = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (customMessage != null)
                {

            BeginContext(1387, 20, true);
            WriteLiteral("                    ");
            EndContext();
            BeginContext(1409, 17, true);
            WriteLiteral(" regexMessage = \'");
            EndContext();
            BeginContext(1427, 24, false);
                                       Write(customMessage.Value);

            EndContext();
            BeginContext(1451, 4, true);
            WriteLiteral("\';\r\n");
            EndContext();
                     }

            BeginContext(1492, 45, true);
            WriteLiteral("                $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(1538, 10, false);
                                            Write(Model.Name);

            EndContext();
            BeginContext(1548, 103, true);
            WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
            EndContext();
            BeginContext(1652, 83, false);
                                                Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));

            EndContext();
            BeginContext(1735, 150, true);
            WriteLiteral("\')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, regexMessage);\r\n\r\n            });\r\n        </script>\r\n");
            EndContext();
    }
    else
    {

            BeginContext(2099, 131, true);
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(2231, 10, false);
                                                Write(Model.Name);

            EndContext();
            BeginContext(2241, 126, true);
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
            EndContext();
    }

            BeginContext(2374, 131, true);
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            EndContext();
            BeginContext(2506, 17, false);
                                    Write(Model.DisplayName);

            EndContext();
            BeginContext(2523, 40, true);
            WriteLiteral(" : </label> <label class=\"control-label\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 2563, "\"", 2584, 2);
            WriteAttributeValue("", 2568, "hint-", 2568, 5, true);
WriteAttributeValue("", 2573, Model.Name, 2573, 11, false);

            EndWriteAttribute();
            BeginContext(2585, 13, true);
            WriteLiteral("></label>\r\n\r\n");
            EndContext();
             if (Model.IsOptional)
            {

            BeginContext(2653, 1, true);
            WriteLiteral("(");
            EndContext();
            BeginContext(2655, 14, false);
Write(Resources.Tasks.Optional);

            EndContext();
            BeginContext(2669, 1, true);
            WriteLiteral(")");
            EndContext();
                               
            }

            BeginContext(2680, 35, true);
            WriteLiteral("\r\n            <button type=\"button\"");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 2715, "\"", 2807, 3);
            WriteAttributeValue("", 2725, "triggerDependencyCheck($(this),", 2725, 31, true);
            WriteAttributeValue(" ", 2756, ViewData["triggerOnEmpty"].ToString().ToLower(), 2757, 48, false);
            WriteAttributeValue("", 2805, ");", 2805, 2, true);
            EndWriteAttribute();
            BeginContext(2808, 170, true);
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            EndContext();
            BeginContext(2979, 27, false);
       Write(Html.Raw(Model.Description));

            EndContext();
            BeginContext(3006, 30, true);
            WriteLiteral("\r\n        </div>\r\n        <div");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3036, "\"", 3118, 3);
            WriteAttributeValue("", 3044, "col-lg-12", 3044, 9, true);
            WriteAttributeValue(" ", 3053, "parameter-wrapper", 3054, 18, true);
WriteAttributeValue(" ", 3071, Model.Dependents.Any() ? "hasDependencies" : "", 3072, 46, false);

            EndWriteAttribute();
            BeginContext(3119, 7, true);
            WriteLiteral(">\r\n\r\n\r\n");
            EndContext();
             if (Model.Config.Any(x => x.Name.Equals("IsNumeric") && x.Value == "true"))
            {

            BeginContext(3231, 49, true);
            WriteLiteral("                <script type=\"text/javascript\">\r\n");
            EndContext();
                    if (!Model.IsOptional)
                    {

            BeginContext(3378, 4, true);
            WriteLiteral("$(\"#");
            EndContext();
            BeginContext(3383, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(3393, 22, true);
            WriteLiteral("\").trigger(\'oninput\');");
            EndContext();
                    }

            BeginContext(3447, 45, true);
            WriteLiteral("                    function updateTextInput_");
            EndContext();
            BeginContext(3494, 10, false);
                                           Write(Model.Name);

            EndContext();
            BeginContext(3505, 64, true);
            WriteLiteral("(val) {\r\n                        document.getElementById(\'label_");
            EndContext();
            BeginContext(3570, 10, false);
                                                     Write(Model.Name);

            EndContext();
            BeginContext(3580, 67, true);
            WriteLiteral("\').innerHTML = val;\r\n                        CheckDependencies($(\'#");
            EndContext();
            BeginContext(3649, 10, false);
                                   Write(Model.Name);

            EndContext();
            BeginContext(3660, 13, true);
            WriteLiteral(".thevalue\'), ");
            EndContext();
            BeginContext(3674, 47, false);
                                                                                          Write(ViewData["triggerOnEmpty"].ToString().ToLower());

            EndContext();
            BeginContext(3721, 67, true);
            WriteLiteral(");\r\n                    }\r\n                      $(\'#sliderNumeric-");
            EndContext();
            BeginContext(3789, 10, false);
                                     Write(Model.Name);

            EndContext();
            BeginContext(3799, 42, true);
            WriteLiteral("\').slider({\r\n                        min: ");
            EndContext();
            BeginContext(3842, 54, false);
                         Write(Model.Config.Where(x => x.Name.Equals("MinVal")).First().Value);

            EndContext();
            BeginContext(3896, 32, true);
            WriteLiteral(",\r\n                        max: ");
            EndContext();
            BeginContext(3929, 54, false);
                         Write(Model.Config.Where(x => x.Name.Equals("MaxVal")).First().Value);

            EndContext();
            BeginContext(3983, 37, true);
            WriteLiteral(",\r\n                        value:$(\"#");
            EndContext();
            BeginContext(4022, 10, false);
                                   Write(Model.Name);

            EndContext();
            BeginContext(4033, 40, true);
            WriteLiteral("\").val(),\r\n                        step:");
            EndContext();
            BeginContext(4074, 55, false);
                         Write(Model.Config.Where(x => x.Name.Equals("StepVal")).First().Value);

            EndContext();
            BeginContext(4129, 88, true);
            WriteLiteral(",\r\n                        slide:function(event, ui){\r\n                             $(\"#");
            EndContext();
            BeginContext(4219, 10, false);
                                              Write(Model.Name);

            EndContext();
            BeginContext(4230, 52, true);
            WriteLiteral("\").val(ui.value);\r\n                             $(\"#");
            EndContext();
            BeginContext(4284, 10, false);
                                              Write(Model.Name);

            EndContext();
            BeginContext(4295, 97, true);
            WriteLiteral("\").change();\r\n                           }\r\n                     });\r\n                </script>\r\n");
            EndContext();
  
            var defaultValue = (Model.DefaultValue != null ? Model.DefaultValue.ToString() : Model.Config.Where(x => x.Name.Equals("StartValueNumericSlider")).FirstOrDefault()?.Value);
            if(defaultValue != null && defaultValue.Contains("%"))
            {
                defaultValue = "0";
            }

            BeginContext(4768, 20, true);
            WriteLiteral("                <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 4788, "\"", 4818, 2);
            WriteAttributeValue("", 4793, "sliderNumeric-", 4793, 14, true);
WriteAttributeValue("", 4807, Model.Name, 4807, 11, false);

            EndWriteAttribute();
            BeginContext(4819, 65, true);
            WriteLiteral("></div>\r\n                <input type=\"range\" style=\"display:none\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 4884, "\"", 4937, 3);
            WriteAttributeValue("", 4895, "updateTextInput_", 4895, 16, true);
WriteAttributeValue("", 4911, Model.Name, 4911, 13, false);

            WriteAttributeValue("", 4924, "(this.value);", 4924, 13, true);
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 4938, "\"", 4969, 1);
WriteAttributeValue("", 4946, defaultValue, 4946, 23, false);

            EndWriteAttribute();
            BeginWriteAttribute("oninput", " oninput=\"", 4970, "\"", 5022, 3);
            WriteAttributeValue("", 4980, "updateTextInput_", 4980, 16, true);
WriteAttributeValue("", 4996, Model.Name, 4996, 13, false);

            WriteAttributeValue("", 5009, "(this.value);", 5009, 13, true);
            EndWriteAttribute();
            BeginWriteAttribute("min", " min=\"", 5023, "\"", 5084, 1);
WriteAttributeValue("", 5029, Model.Config.Where(x => x.Name.Equals("MinVal")).First().Value, 5029, 55, false);

            EndWriteAttribute();
            BeginWriteAttribute("max", " max=\"", 5085, "\"", 5146, 1);
WriteAttributeValue("", 5091, Model.Config.Where(x => x.Name.Equals("MaxVal")).First().Value, 5091, 55, false);

            EndWriteAttribute();
            BeginWriteAttribute("step", " step=\"", 5147, "\"", 5210, 1);
WriteAttributeValue("", 5154, Model.Config.Where(x => x.Name.Equals("StepVal")).First().Value, 5154, 56, false);

            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 5211, "\"", 5325, 5);
            WriteAttributeValue("", 5219, "form-control", 5219, 12, true);
            WriteAttributeValue(" ", 5231, "regex_", 5232, 7, true);
WriteAttributeValue("", 5238, Model.Name, 5238, 13, false);

            WriteAttributeValue(" ", 5251, "thevalue", 5252, 9, true);
            WriteAttributeValue(" ", 5260, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(5309, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 5261, 64, false);
            EndWriteAttribute();
            BeginContext(5326, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(5337, 8, false);
                                                                                                                                                                       Write(Model.Id);

            EndContext();
            BeginContext(5345, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(5359, 24, false);
                                                                                                                                                                                         Write(Model.IdWfParameterGroup);

            EndContext();
            BeginContext(5383, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(5402, 101, false);
                                                                                                                                                                                                                                                                   Write(string.Join(",", Model.DependsOn.Select(x => x.Key.ToString()).ToArray()));

            EndContext();
            BeginContext(5503, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(5525, 53, false);
                                                                                                                                                                                                                                                                                                              Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

            EndContext();
            BeginContext(5578, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 5579, "\"", 5597, 1);
WriteAttributeValue("", 5586, Model.Name, 5586, 11, false);

            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 5598, "\"", 5614, 1);
WriteAttributeValue("", 5603, Model.Name, 5603, 11, false);

            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 5615, "\"", 5697, 3);
            WriteAttributeValue("", 5624, "CheckDependencies(this,", 5624, 23, true);
            WriteAttributeValue(" ", 5647, ViewData["triggerOnEmpty"].ToString().ToLower(), 5648, 48, false);
            WriteAttributeValue("", 5696, ")", 5696, 1, true);
            EndWriteAttribute();
            BeginContext(5698, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
            BeginContext(5703, 22, true);
            WriteLiteral("                <label");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 5725, "\"", 5747, 2);
            WriteAttributeValue("", 5730, "label_", 5730, 6, true);
WriteAttributeValue("", 5736, Model.Name, 5736, 11, false);

            EndWriteAttribute();
            BeginContext(5748, 11, true);
            WriteLiteral("></label>\r\n");
            EndContext();
            }
            else
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == username + Model.Name);
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>(username + Model.Name, Model.CustomValue.Select(x => new ParameterLogVM { Name = Model.Name, Value = x.Value, DisplayValue = x.DisplayValue }).ToList()));


            BeginContext(6134, 20, true);
            WriteLiteral("                <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 6154, "\"", 6177, 2);
            WriteAttributeValue("", 6159, "slider-", 6159, 7, true);
WriteAttributeValue("", 6166, Model.Name, 6166, 11, false);

            EndWriteAttribute();
            BeginContext(6178, 9, true);
            WriteLiteral("></div>\r\n");
            EndContext();
            BeginContext(6191, 36, true);
            WriteLiteral("                <input type=\"hidden\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 6227, "\"", 6373, 6);
            WriteAttributeValue("", 6235, "form-control", 6235, 12, true);
            WriteAttributeValue(" ", 6247, "regex_", 6248, 7, true);
WriteAttributeValue("", 6254, Model.Name, 6254, 13, false);

            WriteAttributeValue(" ", 6267, "thevalue", 6268, 9, true);
            WriteAttributeValue(" ", 6276, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                if (!Model.IsOptional)
                {
                    BeginContext(6308, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            }
            ), 6277, 47, false);
            WriteAttributeValue(" ", 6324, hide ? "ignoreValidation":"", 6325, 48, false);
            EndWriteAttribute();
            BeginContext(6374, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(6385, 8, false);
                                                                                                                                                                      Write(Model.Id);

            EndContext();
            BeginContext(6393, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(6407, 24, false);
                                                                                                                                                                                        Write(Model.IdWfParameterGroup);

            EndContext();
            BeginContext(6431, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(6450, 101, false);
                                                                                                                                                                                                                                                                   Write(string.Join(",", Model.DependsOn.Select(x => x.Key.ToString()).ToArray()));

            EndContext();
            BeginContext(6551, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(6573, 53, false);
                                                                                                                                                                                                                                                                                                              Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

            EndContext();
            BeginContext(6626, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 6627, "\"", 6645, 1);
WriteAttributeValue("", 6634, Model.Name, 6634, 11, false);

            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 6646, "\"", 6662, 1);
WriteAttributeValue("", 6651, Model.Name, 6651, 11, false);

            EndWriteAttribute();
            BeginContext(6663, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
            BeginContext(6670, 83, true);
            WriteLiteral("                <script type=\"text/javascript\">\r\n                    var dispValues");
            EndContext();
            BeginContext(6755, 10, false);
                                                     Write(Model.Name);

            EndContext();
            BeginContext(6766, 6, true);
            WriteLiteral(" = {\r\n");
            EndContext();
                         foreach (var pair in Model.CustomValue)
                        {

            BeginContext(6862, 5, false);
                   Write(counter);

            EndContext();
            BeginContext(6880, 1, true);
            WriteLiteral(":");
            EndContext();
            BeginContext(6894, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginContext(6896, 47, false);
                                                      Write(Html.Raw(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(pair.DisplayValue)));

            EndContext();
            BeginContext(6943, 2, true);
            WriteLiteral("\",");
            EndContext();
                                                                                                  counter += 1;
                        }

            BeginContext(6997, 32, true);
            WriteLiteral("        };\r\n\r\n    var sentValues");
            EndContext();
            BeginContext(7031, 10, false);
                                       Write(Model.Name);

            EndContext();
            BeginContext(7042, 6, true);
            WriteLiteral(" = {\r\n");
            EndContext();
                         foreach (var pair in Model.CustomValue)
                        {

            BeginContext(7124, 6, false);
                   Write(displayCounter);

            EndContext();
            BeginContext(7143, 1, true);
            WriteLiteral(":");
            EndContext();
            BeginContext(7157, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginContext(7159, 41, false);
                                                 Write(Html.Raw(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(pair.Value)));

            EndContext();
            BeginContext(7200, 2, true);
            WriteLiteral("\",");
            EndContext();
                                                                                              displayCounter += 1;
                        }

            BeginContext(7256, 127, true);
            WriteLiteral("        };\r\n                    var predefinedValueStart = prefillValues();\r\n\r\n                    function prefillValues() {\r\n");
            EndContext();
                     var defaultValue = System.Web.HttpUtility.HtmlDecode(Model.DefaultValue as string ?? "").Trim();

                    
                    var preselectedValue = Model.CustomValue.FirstOrDefault(x => x.Value.Trim() == defaultValue); 
                        
                    if (!string.IsNullOrWhiteSpace(defaultValue) && preselectedValue != null)
                    {

            BeginContext(7789, 31, true);
            WriteLiteral("\r\n                         $(\'#");
            EndContext();
            BeginContext(7821, 10, false);
                                    Write(Model.Name);

            EndContext();
            BeginContext(7831, 8, true);
            WriteLiteral("\').val(\'");
            EndContext();
            BeginContext(7840, 12, false);
                                                       Write(defaultValue);

            EndContext();
            BeginContext(7852, 39, true);
            WriteLiteral("\');\r\n                         $(\'#hint-");
            EndContext();
            BeginContext(7892, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(7902, 9, true);
            WriteLiteral("\').html(\'");
            EndContext();
            BeginContext(7912, 45, false);
                                                                Write(preselectedValue.DisplayValue.Replace("\\", "\\\\"));

            EndContext();
            BeginContext(7957, 58, true);
            WriteLiteral("\').text()\r\n                         CheckDependencies($(\'#");
            EndContext();
            BeginContext(8016, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(8026, 38, true);
            WriteLiteral("\'));\r\n                         return ");
            EndContext();
            BeginContext(8066, 42, false);
                          Write(Model.CustomValue.IndexOf(preselectedValue) + 1);

            EndContext();
            BeginContext(8109, 24, true);
            WriteLiteral("\r\n\r\n                    ");
            EndContext();
                    } 
                    else {

            BeginContext(8261, 35, true);
            WriteLiteral("\r\n                        $(\'#hint-");
            EndContext();
            BeginContext(8297, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(8307, 18, true);
            WriteLiteral("\').html(dispValues");
            EndContext();
            BeginContext(8327, 10, false);
                                                                                               Write(Model.Name);

            EndContext();
            BeginContext(8338, 42, true);
            WriteLiteral("[1]).text();\r\n                        $(\'#");
            EndContext();
            BeginContext(8381, 10, false);
                                    Write(Model.Name);

            EndContext();
            BeginContext(8391, 17, true);
            WriteLiteral("\').val(sentValues");
            EndContext();
            BeginContext(8410, 10, false);
                                                                              Write(Model.Name);

            EndContext();
            BeginContext(8421, 54, true);
            WriteLiteral("[1]);\r\n                         CheckDependencies($(\'#");
            EndContext();
            BeginContext(8476, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(8486, 39, true);
            WriteLiteral("\'));\r\n                         return 1");
            EndContext();
                    }
            

            BeginContext(8588, 58, true);
            WriteLiteral("                    }\r\n\r\n\r\n                    var refresh");
            EndContext();
            BeginContext(8648, 10, false);
                                               Write(Model.Name);

            EndContext();
            BeginContext(8659, 126, true);
            WriteLiteral(" = function (e, ui) {\r\n                        var value = ui === undefined ? 1 : ui.value;\r\n                        $(\'#hint-");
            EndContext();
            BeginContext(8786, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(8796, 18, true);
            WriteLiteral("\').html(dispValues");
            EndContext();
            BeginContext(8816, 10, false);
                                                                                               Write(Model.Name);

            EndContext();
            BeginContext(8827, 46, true);
            WriteLiteral("[value]).text();\r\n                        $(\'#");
            EndContext();
            BeginContext(8874, 10, false);
                                    Write(Model.Name);

            EndContext();
            BeginContext(8884, 17, true);
            WriteLiteral("\').val(sentValues");
            EndContext();
            BeginContext(8903, 10, false);
                                                                              Write(Model.Name);

            EndContext();
            BeginContext(8914, 57, true);
            WriteLiteral("[value]);\r\n                        CheckDependencies($(\'#");
            EndContext();
            BeginContext(8972, 10, false);
                                        Write(Model.Name);

            EndContext();
            BeginContext(8982, 65, true);
            WriteLiteral("\'));\r\n                    };\r\n\r\n\r\n                    $(\'#slider-");
            EndContext();
            BeginContext(9048, 10, false);
                                         Write(Model.Name);

            EndContext();
            BeginContext(9058, 92, true);
            WriteLiteral("\').slider({\r\n            min: 1,\r\n            value:predefinedValueStart,\r\n            max: ");
            EndContext();
            BeginContext(9151, 23, false);
             Write(Model.CustomValue.Count);

            EndContext();
            BeginContext(9174, 29, true);
            WriteLiteral(",\r\n            slide: refresh");
            EndContext();
            BeginContext(9205, 10, false);
                                Write(Model.Name);

            EndContext();
            BeginContext(9216, 42, true);
            WriteLiteral("\r\n        });\r\n                </script>\r\n");
            EndContext();
            }

            BeginContext(9273, 41, true);
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
