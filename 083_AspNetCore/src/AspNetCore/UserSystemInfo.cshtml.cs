/*
 * Renders one workflow parameter as a list item holding a read-only text input, plus the inline
 * scripts that fill and validate that input in the browser. The model's `Config` name/value
 * entries drive the output: "SystemInfoIndex" adds a script that fetches the input's value from
 * the server, "IsHidden" and "VisibilityExpression" hide the item, and "Regex" with
 * "CustomRegexMessage" sets up a jQuery Validate rule. `Dependents` and `DependsOn` become data
 * attributes, and blur and click hooks take the "triggerOnEmpty" flag from `ViewData`. Everything
 * is written in order to the page writer. The scripts come before the input in the markup, but
 * their work runs on document ready, once the input exists.
 */
#pragma checksum "/Views/Tasks/Parameters/UserSystemInfo.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "fa9f57f8312e4f40b84588c3dbb3ae93e208b4ab9fbdd60a3946da2c61aa7914"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.Web.Resources;
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    /// <summary>
    /// These attributes record a SHA-256 checksum of the named view file and of the shared imports
    /// file that this class is paired with.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"fa9f57f8312e4f40b84588c3dbb3ae93e208b4ab9fbdd60a3946da2c61aa7914", @"/Views/Tasks/Parameters/UserSystemInfo.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_UserSystemInfo : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in a single pass with no awaits. Every piece of markup is
        /// emitted in the order it must appear, so moving a block changes the HTML structure.
        /// `Model.Config` is enumerated many times, so it must be non-null, and each entry's `Name`
        /// must be non-null for the `Equals` calls.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each `BeginContext`/`EndContext` pair brackets one write with its offset and length
            // in the view file. The boolean marks whether the text is literal markup or an
            // evaluated expression.
            BeginContext(212, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // The fetch script is emitted only when a "SystemInfoIndex" entry exists. Without it
            // the input is still rendered but stays empty unless something else fills it.
            if(Model.Config.Any(x => x.Name.Equals("SystemInfoIndex")))
            {
                // This takes the first matching entry, so if several "SystemInfoIndex" entries
                // exist, only the first one's value is sent as the index.
                var list = Model.Config.FirstOrDefault(a => a.Name == "SystemInfoIndex");
                if (list != null)
                {
                    BeginContext(427, 81, true);
                    // Opens a script that defines a per-parameter function. Its name ends with the
                    // model `Id`, so several parameters on one page get distinct functions; with
                    // `Id` 42 it becomes `FillSystemInfo_42`.
                    WriteLiteral("\r\n\r\n            <script type=\"text/javascript\">\r\n\r\n\r\n    function FillSystemInfo_");
                    EndContext();
                    BeginContext(510, 8, false);
#line 12 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                      // `Write` HTML-encodes its value, so the `Id` lands in the
                                      // function name exactly as its string form.
                                      Write(Model.Id);

#line default
#line hidden
                    EndContext();
                    BeginContext(519, 151, true);
                    // The request is a synchronous POST (`async: false`), so the browser waits for
                    // the response before `FillSystemInfo_` returns and any later ready handlers
                    // run.
                    WriteLiteral("() {\r\n\r\n        $.ajax({\r\n            url: \'/Tasks/GetSystemInfoData\',\r\n            type: \'post\',\r\n            async: false,\r\n            data: { id: \'");
                    EndContext();
                    BeginContext(672, 8, false);
#line 18 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                        Write(Model.Id);

#line default
#line hidden
                    EndContext();
                    BeginContext(681, 9, true);
                    // The posted data carries two fields: `id` is the parameter `Id`, and `index`
                    // is the value of the "SystemInfoIndex" config entry.
                    WriteLiteral("\',index:\'");
                    EndContext();
                    BeginContext(691, 21, false);
#line 18 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                       // `list.Value` lands inside a single-quoted
                                                       // JavaScript string after HTML encoding.
                                                       Write(list.Value);

#line default
#line hidden
                    EndContext();
                    BeginContext(712, 69, true);
                    // On success the response body becomes the value of the element with id "sys"
                    // followed by the `Id`. This is the read-only input rendered further down, so
                    // both ids must keep the same pattern; with `Id` 42 the target is `#sys42`.
                    WriteLiteral("\' },\r\n            success: function (dt) {\r\n\r\n                $(\"#sys");
                    EndContext();
                    BeginContext(783, 8, false);
#line 21 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                       Write(Model.Id);

#line default
#line hidden
                    EndContext();
                    BeginContext(792, 114, true);
                    // The fill function is called from a document-ready handler, not inline. That
                    // is needed because the target input is written after this script in the
                    // markup.
                    WriteLiteral("\").val(dt);\r\n\r\n            }\r\n        });\r\n    }\r\n\r\n\r\n    $(document).ready(function () {\r\n        FillSystemInfo_");
                    EndContext();
                    BeginContext(908, 8, false);
#line 30 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                         Write(Model.Id);

#line default
#line hidden
                    EndContext();
                    BeginContext(917, 53, true);
                    WriteLiteral("();\r\n    });\r\n\r\n\r\n            </script>\r\n\r\n\r\n        ");
                    EndContext();
                }
            }
            BeginContext(993, 29, true);
            // Opens the list item. Its id is "paramList_" followed by the `Id`, for example
            // `paramList_42`.
            WriteLiteral("\r\n<li class=\"list-group-item\"");
            EndContext();
            // The attribute writer joins the literal prefix and the `Id` into one quoted `id`
            // attribute.
            BeginWriteAttribute("id", " id=\"", 1022, "\"", 1046, 2);
            WriteAttributeValue("", 1027, "paramList_", 1027, 10, true);
#line 39 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 1037, Model.Id, 1037, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1047, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 39 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                        // The whole item starts hidden when "IsHidden" is exactly
                                        // the string "true", or when any "VisibilityExpression"
                                        // entry has a non-empty value. A null value also counts as
                                        // non-empty here, since `null != ""` holds. Values such as
                                        // "True" do not match the first test.
                                        if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true") || Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
                                        {

#line default
#line hidden
            BeginContext(1213, 22, true);
            // Only an inline style is added; the element stays in the page so scripts can still
            // find it by id and show it later.
            WriteLiteral(" style=\"display:none\" ");
            EndContext();
#line 39 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                             }

#line default
#line hidden
            BeginContext(1244, 5, true);
            WriteLiteral(">\r\n\r\n");
            EndContext();
#line 41 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
         // A "Regex" entry selects the real validation script. Otherwise the else branch registers
         // a rule that accepts everything, so the input's `regex_` class always names a registered
         // method in either case.
         if (Model.Config.Any(x => x.Name.Equals("Regex")))
        {

#line default
#line hidden
            BeginContext(1315, 139, true);
            // The JavaScript variable `regexMessage` starts with the English default. The culture
            // and custom-message branches below may append assignments that overwrite it.
            WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n\r\n        $(document).ready(function () {\r\n        var regexMessage = \"Regex doesn\'t match.\"\r\n\r\n");
            EndContext();
#line 47 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
               // The culture comes from the request's "_culture" cookie, read through the injected
               // accessor. A missing cookie gives null and keeps the English text.
               var httpCtx = HttpContextAccessor.HttpContext;
               var culture = httpCtx.Request.Cookies["_culture"];
               // The match is an exact string comparison against the full cookie value; any other
               // format, such as only "c=de-DE", keeps the English default.
               if (culture == "c=de-DE|uic=de-DE")
               {

#line default
#line hidden
            BeginContext(1674, 16, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(1692, 65, true);
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
            EndContext();
#line 51 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
               }

                // A "CustomRegexMessage" entry is written after the German assignment, so in the
                // browser it wins over both the default and the German text.
                var customRegexMessage = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                 if (customRegexMessage != null)
                 {

#line default
#line hidden
            BeginContext(1939, 16, true);
            WriteLiteral("                ");
            EndContext();
            BeginContext(1957, 17, true);
            // The custom message goes inside a single-quoted JavaScript string. Its value is
            // HTML-encoded by `Write`, not escaped for JavaScript.
            WriteLiteral(" regexMessage = \'");
            EndContext();
            BeginContext(1975, 24, false);
#line 54 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                     // Only the first "CustomRegexMessage" entry is used.
                                     Write(customRegexMessage.Value);

#line default
#line hidden
            EndContext();
            BeginContext(1999, 4, true);
            WriteLiteral("\';\r\n");
            EndContext();
#line 55 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                }

#line default
#line hidden
            BeginContext(2031, 45, true);
            // Registers a jQuery Validate method named "regex_" plus the parameter `Name`. The
            // input below carries the same name as a CSS class, and jQuery Validate applies
            // registered methods whose names match an element's classes; with `Name` "Email" both
            // read `regex_Email`.
            WriteLiteral("\r\n\r\n            $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(2077, 10, false);
#line 58 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                      Write(Model.Name);

#line default
#line hidden
            EndContext();
            BeginContext(2087, 99, true);
            // The pattern string passes through `ReplaceUmlauts`, then `parseHtmlEntities`, then
            // `XRegExp` in the browser. These helpers must already be loaded on the page; the
            // entity step undoes the HTML encoding that `Write` applies to the pattern.
            WriteLiteral("\", function (value, element) {\r\n                var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
            EndContext();
            BeginContext(2187, 83, false);
#line 59 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                              // `First` cannot fail here because this branch runs
                                                                              // only when a "Regex" entry exists. Backslashes are
                                                                              // doubled so the JavaScript string literal yields
                                                                              // the original pattern: a stored `\d+` is written as
                                                                              // `\\d+` and read back as `\d+`.
                                                                              Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));

#line default
#line hidden
            EndContext();
            BeginContext(2270, 142, true);
            // `this.optional(element)` lets an empty field pass this rule, so emptiness is left to
            // the `required` rule alone.
            WriteLiteral("\')));\r\n                return this.optional(element) || re.test(value);\r\n            }, regexMessage);\r\n\r\n\r\n        });\r\n\r\n        </script>\r\n");
            EndContext();
#line 66 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
        }
        else
        {

#line default
#line hidden
            BeginContext(2626, 131, true);
            // The fallback registers the same method name with an always-true test and an empty
            // message.
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(2758, 10, false);
#line 70 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                          Write(Model.Name);

#line default
#line hidden
            EndContext();
            BeginContext(2768, 126, true);
            // Returning true means the `regex_` class never blocks form submission when no pattern
            // is configured.
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
            EndContext();
#line 77 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
        }

#line default
#line hidden
            BeginContext(2901, 131, true);
            // Starts the visible body: a label holding the display name, written HTML-encoded.
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            EndContext();
            BeginContext(3033, 17, false);
#line 82 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                    Write(Model.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(3050, 12, true);
            WriteLiteral("</label>\r\n\r\n");
            EndContext();
#line 84 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
             // Optional parameters get the localized "Optional" text from the `Tasks` resource
             // class, wrapped in parentheses after the label.
             if (Model.IsOptional)
            {
                         
#line default
#line hidden
            BeginContext(3117, 1, true);
            WriteLiteral("(");
            EndContext();
            BeginContext(3119, 14, false);
#line 85 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                            Write(Tasks.Optional);

#line default
#line hidden
            EndContext();
            BeginContext(3133, 1, true);
            WriteLiteral(")");
            EndContext();
#line 85 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                          }

#line default
#line hidden
            BeginContext(3144, 35, true);
            // The refresh button carries the `hide` and `dep-trigger` classes. Its click handler
            // passes the button and the "triggerOnEmpty" flag to `triggerDependencyCheck`.
            WriteLiteral("\r\n            <button type=\"button\"");
            EndContext();
            // The button id is three parts joined with no separators: "btn_", the model object's
            // string form, and the literal ".ID".
            BeginWriteAttribute("id", " id=\"", 3179, "\"", 3199, 3);
            WriteAttributeValue("", 3184, "btn_", 3184, 4, true);
#line 86 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 3188, Model, 3188, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 3196, ".ID", 3196, 3, true);
            EndWriteAttribute();
            // The onclick value is built from three parts. The middle part is written with a
            // leading space, giving `triggerDependencyCheck($(this), true);` when the flag is
            // true.
            BeginWriteAttribute("onclick", " onclick=\"", 3200, "\"", 3292, 3);
            WriteAttributeValue("", 3210, "triggerDependencyCheck($(this),", 3210, 31, true);
        // `ViewData["triggerOnEmpty"]` must be set by the caller, because `ToString` is called on
        // it directly. `ToLower` turns a bool's "True" or "False" into the JavaScript literals
        // `true` or `false`.
        WriteAttributeValue(" ", 3241, 
#line 86 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                 ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
                                                                                    , 3242, 48, false);

            WriteAttributeValue("", 3290, ");", 3290, 2, true);
            EndWriteAttribute();
            BeginContext(3293, 170, true);
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            EndContext();
            BeginContext(3464, 27, false);
#line 89 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
       // `Html.Raw` writes the description without encoding, so any markup it holds is rendered as
       // HTML.
       Write(Html.Raw(Model.Description));

#line default
#line hidden
            EndContext();
            BeginContext(3491, 30, true);
            WriteLiteral("\r\n        </div>\r\n        <div");
            EndContext();
            // The wrapper's class list gets "hasDependencies" only when `Dependents` has at least
            // one entry. Otherwise an empty value is appended after "parameter-wrapper".
            BeginWriteAttribute("class", " class=\"", 3521, "\"", 3603, 3);
            WriteAttributeValue("", 3529, "col-lg-12", 3529, 9, true);
            WriteAttributeValue(" ", 3538, "parameter-wrapper", 3539, 18, true);
#line 90 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue(" ", 3556, Model.Dependents.Any() ? "hasDependencies" : "", 3557, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3604, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 91 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
             // Both branches render the same read-only input with the same id, name and data
             // attributes. The hidden branch adds only `style="display:none"`, and it tests
             // "IsHidden" alone, not "VisibilityExpression".
             if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true"))
            {

#line default
#line hidden
            BeginContext(3711, 31, true);
            // `readonly` keeps the user from typing. The value arrives only through the fill
            // script or other page scripts.
            WriteLiteral("                <input readonly");
            EndContext();
            // The class list holds five values: "form-control", "thevalue", "regex_" joined
            // directly to the `Name`, and an optional "required". With `Name` "Email" on a
            // required parameter it reads `form-control thevalue regex_Email required`.
            BeginWriteAttribute("class", " class=\"", 3742, "\"", 3878, 5);
            WriteAttributeValue("", 3750, "form-control", 3750, 12, true);
            WriteAttributeValue(" ", 3762, "thevalue", 3763, 9, true);
            WriteAttributeValue(" ", 3771, "regex_", 3772, 7, true);
#line 92 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 3778, Model.Name, 3778, 11, false);

#line default
#line hidden
            // The last class value is built by a helper that temporarily redirects output into the
            // attribute writer. `PushWriter` and `PopWriter` must stay paired, or later writes
            // would go to the wrong target.
            WriteAttributeValue(" ", 3789, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 92 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                        // Non-optional parameters get the "required" class, which jQuery Validate
                        // treats as its built-in required rule.
                        if (!Model.IsOptional)
                        {
                        
#line default
#line hidden
            BeginContext(3862, 8, true);
            WriteLiteral("required");
            EndContext();
#line 95 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                            }

#line default
#line hidden
                PopWriter();
            }
            ), 3790, 88, false);
            EndWriteAttribute();
            BeginContext(3879, 22, true);
            // `data-id` holds the parameter `Id`, and `data-pgid` holds its parameter-group id.
            WriteLiteral(" type=\"text\" data-id=\"");
            EndContext();
            BeginContext(3902, 8, false);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                      Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3910, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3924, 24, false);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                           Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3948, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3970, 50, false);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                             // `data-dependencies` lists the keys of `Dependents`
                                                                                                                                                                                                                             // joined by commas. With keys 3 and 7 it reads
                                                                                                                                                                                                                             // "3,7", and with no dependents it is empty.
                                                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(4020, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(4039, 101, false);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                                                                                                    // `data-dependson` lists the keys of `DependsOn` the
                                                                                                                                                                                                                                                                                                    // same way, each turned to a string first.
                                                                                                                                                                                                                                                                                                    Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(4140, 22, true);
            // Only this branch hides the input itself.
            WriteLiteral("\" style=\"display:none\"");
            EndContext();
            // The id is "sys" followed by the `Id`. This must match the selector built in the fill
            // script above, or the fetched value would never reach this input.
            BeginWriteAttribute("id", " id=\"", 4162, "\"", 4181, 2);
            WriteAttributeValue("", 4167, "sys", 4167, 3, true);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 4170, Model.Id, 4170, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // The form field name is the parameter `Name`, so the posted value is keyed by it.
            BeginWriteAttribute("name", " name=\"", 4182, "\"", 4200, 1);
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 4189, Model.Name, 4189, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // On blur the input calls `CheckDependencies` with itself and the same lower-cased
            // "triggerOnEmpty" flag as the refresh button, for example `CheckDependencies(this,
            // false)`.
            BeginWriteAttribute("onblur", " onblur=\"", 4201, "\"", 4283, 3);
            WriteAttributeValue("", 4210, "CheckDependencies(this,", 4210, 23, true);
            WriteAttributeValue(" ", 4233, 
#line 97 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                    ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
            , 4234, 48, false);

            // The closing parenthesis is a separate literal part, so it follows the flag with no
            // space.
            WriteAttributeValue("", 4282, ")", 4282, 1, true);
            EndWriteAttribute();
            BeginContext(4284, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 98 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
            }
            else
            {

#line default
#line hidden
            // The visible variant mirrors the hidden one attribute for attribute. A change to one
            // branch usually has to be copied to the other.
            BeginContext(4337, 31, true);
            WriteLiteral("                <input readonly");
            EndContext();
            // Same five-part class list as the hidden branch, including the `regex_` class the
            // validation script depends on.
            BeginWriteAttribute("class", " class=\"", 4368, "\"", 4504, 5);
            WriteAttributeValue("", 4376, "form-control", 4376, 12, true);
            WriteAttributeValue(" ", 4388, "thevalue", 4389, 9, true);
            WriteAttributeValue(" ", 4397, "regex_", 4398, 7, true);
#line 101 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 4404, Model.Name, 4404, 11, false);

#line default
#line hidden
            // Same redirected-writer helper as above, adding "required" only for non-optional
            // parameters.
            WriteAttributeValue(" ", 4415, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 101 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                        if (!Model.IsOptional)
                        {
                        
#line default
#line hidden
            BeginContext(4488, 8, true);
            WriteLiteral("required");
            EndContext();
#line 104 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                            }

#line default
#line hidden
                PopWriter();
            }
            ), 4416, 88, false);
            EndWriteAttribute();
            BeginContext(4505, 22, true);
            WriteLiteral(" type=\"text\" data-id=\"");
            EndContext();
            BeginContext(4528, 8, false);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                      Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(4536, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(4550, 24, false);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                           Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(4574, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(4596, 50, false);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(4646, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(4665, 101, false);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                                                                                                    Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(4766, 1, true);
            // Here the `data-dependson` attribute is closed with no style attribute, which is the
            // only markup difference from the hidden branch.
            WriteLiteral("\"");
            EndContext();
            // Same "sys" plus `Id` pattern that the fill script's selector targets.
            BeginWriteAttribute("id", " id=\"", 4767, "\"", 4786, 2);
            WriteAttributeValue("", 4772, "sys", 4772, 3, true);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 4775, Model.Id, 4775, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 4787, "\"", 4805, 1);
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
WriteAttributeValue("", 4794, Model.Name, 4794, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 4806, "\"", 4888, 3);
            WriteAttributeValue("", 4815, "CheckDependencies(this,", 4815, 23, true);
            WriteAttributeValue(" ", 4838, 
#line 106 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                    ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
            , 4839, 48, false);

            WriteAttributeValue("", 4887, ")", 4887, 1, true);
            EndWriteAttribute();
            BeginContext(4889, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 107 "/Views/Tasks/Parameters/UserSystemInfo.cshtml"
            }

#line default
#line hidden
            BeginContext(4909, 41, true);
            // Closes the column, the form group and the list item opened at the top, in reverse
            // order.
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with this attribute are filled by the view engine when the page is
        /// activated. `HttpContextAccessor` supplies the request whose cookie picks the validation
        /// message language.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// `Html` is the typed helper that supplies `Raw` for the unencoded description.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
