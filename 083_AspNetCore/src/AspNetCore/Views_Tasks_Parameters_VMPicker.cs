/*
 * Renders one workflow parameter as a list item holding a drop-down of VM items, plus its
 * client-side validation script and an optional button that fetches attributes. It first looks for
 * up to three data sources in Model.DataSource, keyed by IdDataSourceType 3, 5 and 6. When the
 * parameter depends on no others, it fills one item list per source found from Model.Value, which
 * may be a Task, a ready List or JSON text. Each list is then written out as option elements, and
 * the matching session entry in Globals.session_multivalue, keyed by username plus Model.Name, is
 * replaced. A type-3 source also gets a button that passes a URL built from that source to
 * getAttributes_VM, along with an empty target div for the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.VMWare;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.Parameters;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
using RALVIDOR.Flowster.Web.Models;

namespace AspNetCore
{
    /// <summary>
    /// Page typed to WorkflowParameterDto; the checksum attributes tie it to the listed view files
    /// and are compared as opaque values.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksum("Sha256", "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c715", "/Views/Tasks/Parameters/VMPicker.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksum("Sha256", "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", "/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_VMPicker : Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        /// <summary>
        /// Shared by every option written in ExecuteAsync: each Begin call on the scope manager
        /// replaces it, and the matching End restores the enclosing context, so the calls must stay
        /// paired.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Holds the text captured between BeginWriteTagHelperAttribute and
        /// EndWriteTagHelperAttribute, then is handed straight to the option's attribute; it is
        /// overwritten for each captured attribute.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// A fresh OptionTagHelper is created for each option, so this field only ever refers to
        /// the helper of the option being written.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        /// <summary>
        /// Created lazily on first use and bound to the page's start and end writing-scope methods,
        /// so nested option bodies are captured instead of being written directly to the output.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }

        /// <summary>
        /// Filled by the view activator before ExecuteAsync runs; HttpContextAccessor is read in
        /// ExecuteAsync to get the request's culture cookie.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IHttpContextAccessor HttpContextAccessor { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Used through Html.Raw, for the description and for the empty selected attribute.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInject]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<WorkflowParameterDto> Html { get; private set; }
        /// <summary>
        /// One runner for the page; it runs the tag helpers attached to each option context in
        /// turn.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;

        /// <summary>
        /// Writes the whole fragment in document order, so the item lists are prepared before any
        /// markup because they feed both the options and the session entry. Writes to output are
        /// sequential and must not be reordered, since the script, list item, select and button
        /// rely on each other's ids.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
            // ViewBag is dynamic, so username is dynamic too; it only serves as the prefix of the
            // session key.
            var username = ViewBag.Username;
            // The three lists start empty, so a missing data source, or a parameter that depends
            // on others, gives loops that write no options and skip the session update.
            var reqvalsVM = new List<VMItemDto>();
            var reqvalsDC = new List<VMItemDto>();
            var reqvalsRS = new List<VMItemDto>();
            // Stays empty unless the type-3 source is present and the parameter has no DependsOn
            // entries; it is passed as-is to the attributes button.
            var hrefachmaster = "";

            // Each entry is cast to WfParameterVMPickerDataSourceDto inside the predicate, so
            // every entry in DataSource must be of that type or the cast throws. Only the first
            // entry of each type is used; later ones of the same type are ignored.
            var datasource = (WfParameterVMPickerDataSourceDto)Model.DataSource.FirstOrDefault(x => ((WfParameterVMPickerDataSourceDto)x).IdDataSourceType == 3);
            var datasourceDC = (WfParameterVMPickerDataSourceDto)Model.DataSource.FirstOrDefault(x => ((WfParameterVMPickerDataSourceDto)x).IdDataSourceType == 5);
            var datasourceRS = (WfParameterVMPickerDataSourceDto)Model.DataSource.FirstOrDefault(x => ((WfParameterVMPickerDataSourceDto)x).IdDataSourceType == 6);

            // Only a parameter with no DependsOn entries gets values here; any other parameter
            // renders a select with no options.
            if (Model.DependsOn.Count() == 0)
            {
                if (datasource != null)
                {
                    var protocol = "";
                    // A null Secure counts as false, so the scheme falls back to http.
                    if (datasource.Secure ?? false) { protocol = "https"; } else { protocol = "http"; }
                    hrefachmaster = protocol + "://" + datasource.Server;
                    if (datasource.Port != null && (int)datasource.Port != 0)
                    {
                        hrefachmaster += ":" + datasource.Port.ToString();
                    }
                    hrefachmaster += "/sdk";
                    // Model.Value may be a Task, whose Result is waited for synchronously, or a
                    // ready List, or anything else, whose ToString text is parsed as JSON. A null
                    // Value reaches the third branch as an empty string.
                    if (Model.Value is Task<List<VMItemDto>>)
                    {
                        reqvalsVM = (Model.Value as Task<List<VMItemDto>>).Result;
                    }
                    else if (Model.Value is List<VMItemDto>)
                    {
                        reqvalsVM = Model.Value as List<VMItemDto>;
                    }
                    else
                    {
                        reqvalsVM = JsonConvert.DeserializeObject<List<VMItemDto>>(Model.Value?.ToString() ?? "");
                    }

                    protocol = null;
                }

                // Reads the same Model.Value as the type-3 branch, so when more than one source
                // type is present, each of their lists receives the same items and those options
                // are written once per list.
                if (datasourceDC != null)
                {

                    if (Model.Value is Task<List<VMItemDto>>)
                    {
                        reqvalsDC = (Model.Value as Task<List<VMItemDto>>).Result;
                    }
                    else if (Model.Value is List<VMItemDto>)
                    {
                        reqvalsDC = Model.Value as List<VMItemDto>;
                    }
                    else
                    {
                        reqvalsDC = JsonConvert.DeserializeObject<List<VMItemDto>>(Model.Value?.ToString() ?? "");
                    }
                }

                // Same three-way conversion as above, this time into reqvalsRS; the order of the
                // three type tests matters only in that a Task is checked before a List.
                if (datasourceRS != null)
                {
                    if (Model.Value is Task<List<VMItemDto>>)
                    {
                        reqvalsRS = (Model.Value as Task<List<VMItemDto>>).Result;
                    }
                    else if (Model.Value is List<VMItemDto>)
                    {
                        reqvalsRS = Model.Value as List<VMItemDto>;
                    }
                    else
                    {
                        reqvalsRS = JsonConvert.DeserializeObject<List<VMItemDto>>(Model.Value?.ToString() ?? "");
                    }
                }
            }

            // Binds a click handler to the button with id fat-btn_ plus the parameter name,
            // switching it to its loading state; that button is written further down only when the
            // type-3 source exists.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n\r\n    $('#fat-btn_");
            Write(Model.Name);
            WriteLiteral("').click(function () {\r\n        var btn = $(this)\r\n        btn.button('loading')\r\n\r\n    });\r\n\r\n</script>\r\n\r\n<li class=\"list-group-item\"");
            // The list item id is paramList_ followed by Model.Id, e.g. Id 12 gives paramList_12.
            BeginWriteAttribute("id", " id=\"", 3557, "\"", 3581, 2);
            WriteAttributeValue("", 3562, "paramList_", 3562, 10, true);
            WriteAttributeValue("", 3572, Model.Id, 3572, 9, false);
            EndWriteAttribute();
            WriteLiteral(" ");

            // The item starts hidden when any Config entry named VisibilityExpression has a
            // non-empty value; comparing the bool? cast with true gives the same result as the
            // plain Any.
            if ((bool?)Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "") == true)
            {
                WriteLiteral(" style=\"display:none\" ");
            }

            WriteLiteral(">\r\n\r\n");
            // When a Regex config entry exists, a jQuery Validation method named regex_ plus the
            // parameter name is registered; it passes empty optional fields and otherwise tests
            // the value with XRegExp.
            if ((bool?)Model.Config.Any(x => x.Name.Equals("Regex")) == true)
            {
                WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n            $(document).ready(function () {\r\n            var regexMessage = \"Regex doesn't match.\"\r\n\r\n");
                // Only the exact cookie value shown switches the message to German; any other
                // culture, or a missing cookie, keeps the English text.
                string culture = HttpContextAccessor.HttpContext.Request.Cookies["_culture"];
                if (culture == "c=de-DE|uic=de-DE")
                {
                    WriteLiteral("                    ");
                    WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
                }

                // The custom message line is written after the culture line, so in the browser it
                // overrides both the English and the German defaults.
                var wfConfig = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (wfConfig != null)
                {
                    WriteLiteral("                   ");
                    WriteLiteral(" regexMessage = '");
                    Write(wfConfig.Value);
                    WriteLiteral("';\r\n");
                }

                WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
                Write(Model.Name);
                WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts('");
                // Uses the first Regex entry and doubles every backslash so the pattern survives
                // as a JavaScript string literal: a configured \d+ is written as \\d+ and read
                // back by the browser as \d+.
                Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));
                WriteLiteral("')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, regexMessage);\r\n\r\n\r\n            });\r\n\r\n        </script>\r\n");
            }
            else
            {
                // Without a Regex entry, a method of the same name that always returns true is
                // still registered, so the select's regex_ class always has a matching method.
                WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
                Write(Model.Name);
                WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, '');\r\n            });\r\n        </script>\r\n");
            }

            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            Write(Model.DisplayName);
            WriteLiteral("</label>\r\n\r\n");
            // IsOptional is compared with true, so both null and false show no optional marker.
            if (Model.IsOptional == true)
            {
                WriteLiteral("(");
                Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);
                WriteLiteral(")");
            }

            WriteLiteral("\r\n            <button type=\"button\"");
            BeginWriteAttribute("onclick", " onclick=\"", 5714, "\"", 5806, 3);
            WriteAttributeValue("", 5724, "triggerDependencyCheck($(this),", 5724, 31, true);
            // ViewData["triggerOnEmpty"] must be set, because ToString is called on it directly;
            // lower-casing turns a boolean True into the JavaScript literal true.
            WriteAttributeValue(" ", 5755, ((object)ViewData["triggerOnEmpty"]).ToString().ToLower(), 5756, 48, false);
            WriteAttributeValue("", 5804, ");", 5804, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            // Written through Html.Raw, so any markup in the description is rendered rather than
            // escaped.
            Write(Html.Raw(Model.Description));
            WriteLiteral("\r\n        </div>\r\n        <div");
            BeginWriteAttribute("class", " class=\"", 6035, "\"", 6117, 3);
            WriteAttributeValue("", 6043, "col-lg-12", 6043, 9, true);
            WriteAttributeValue(" ", 6052, "parameter-wrapper", 6053, 18, true);
            // The hasDependencies class is added only when Dependents has at least one entry;
            // otherwise an empty value follows the other two classes.
            WriteAttributeValue(" ", 6070, Model.Dependents.Any() ? "hasDependencies" : "", 6071, 46, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n\r\n            <select");
            // The select's id and name are both Model.Name, and the later script and button
            // selectors depend on that id.
            BeginWriteAttribute("id", " id=\"", 6142, "\"", 6158, 1);
            WriteAttributeValue("", 6147, Model.Name, 6147, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 6159, "\"", 6206, 4);
            WriteAttributeValue("", 6167, "form-control", 6167, 12, true);
            WriteAttributeValue(" ", 6179, "thevalue", 6180, 9, true);
            WriteAttributeValue(" ", 6188, "regex_", 6189, 7, true);
            WriteAttributeValue("", 6195, Model.Name, 6195, 11, false);
            EndWriteAttribute();
            WriteLiteral(" data-id=\"");
            Write(Model.Id);
            WriteLiteral("\" data-pgid=\"");
            Write(Model.IdWfParameterGroup);
            WriteLiteral("\" data-dependencies=\"");
            // Both data attributes are comma-joined keys; for example, DependsOn keys 4 and 7 give
            // data-dependson="4,7", and an empty collection gives an empty attribute.
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            WriteLiteral("\" data-dependson=\"");
            Write(string.Join(",", Model.DependsOn.Select(x => string.Format("{0}", x.Key.ToString())).ToArray()));
            WriteLiteral("\"");
            BeginWriteAttribute("onchange", " onchange=\"", 6457, "\"", 6541, 3);
            WriteAttributeValue("", 6468, "CheckDependencies(this,", 6468, 23, true);
            WriteAttributeValue(" ", 6491, ((object)ViewData["triggerOnEmpty"]).ToString().ToLower(), 6492, 48, false);
            WriteAttributeValue("", 6540, ")", 6540, 1, true);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 6542, "\"", 6560, 1);
            WriteAttributeValue("", 6549, Model.Name, 6549, 11, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");

            // Writes one option per item. An item whose Id equals DefaultValue.ToString() also
            // gets a valueless selected attribute; for example, a DefaultValue of 42 selects the
            // item with Id "42".
            foreach (var vm in reqvalsVM)
            {
                if (Model.DefaultValue.ToString() == vm.Id)
                {
                    WriteLiteral("                        ");
                    // Begin opens a nested scope whose body writes the item name followed by a
                    // space; the matching End further down closes it and restores the previous
                    // context.
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71523310", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    // An empty capture gives an empty buffer, which the minimized style writes as
                    // a bare selected attribute.
                    BeginWriteTagHelperAttribute();
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);

                    // The captured Id becomes the option helper's Value, which is also recorded as
                    // the value attribute of the output.
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    // If the helpers leave the content unchanged, the body lambda is run to
                    // produce it before the option is written out.
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
                else
                {
                    WriteLiteral("                        ");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71526095", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
            }
            WriteLiteral("\r\n");

            // Any existing entries under the key made of username plus parameter name are removed,
            // then a single entry is added whose list maps each item to Value = Id and
            // DisplayValue = Name. For example, user u1 and parameter Vm give the key "u1Vm".
            if (reqvalsVM.Count() > 0)
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == (username + Model.Name));
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>((username + Model.Name), reqvalsVM.Select(x => new ParameterLogVM { Name = Model.Name, Value = x.Id, DisplayValue = x.Name }).ToList()));
            }

            WriteLiteral("\r\n");
            // Same option output as the first loop, driven by the list from the type-5 source.
            foreach (var vm in reqvalsDC)
            {
                if (Model.DefaultValue.ToString() == vm.Id)
                {
                    WriteLiteral("                        ");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71529514", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    BeginWriteTagHelperAttribute();
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
                else
                {
                    WriteLiteral("                        ");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71532299", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
            }
            WriteLiteral("\r\n");

            // Uses the same key as the previous block, so when both lists are non-empty, this one
            // replaces the entry stored from reqvalsVM.
            if (reqvalsDC.Count() > 0)
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == (username + Model.Name));
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>((username + Model.Name), reqvalsDC.Select(x => new ParameterLogVM { Name = Model.Name, Value = x.Id, DisplayValue = x.Name }).ToList()));
            }

            WriteLiteral("\r\n");
            // Same option output again, for the list from the type-6 source.
            foreach (var vm in reqvalsRS)
            {
                if (Model.DefaultValue.ToString() == vm.Id)
                {
                    WriteLiteral("                        ");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71535718", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    BeginWriteTagHelperAttribute();
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
                else
                {
                    WriteLiteral("                        ");
                    __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "2000b7c40f2416a49674a4e7c4b602cc5f0832b57f4ac4fcbab91fe3fe27c71538503", async () =>
                    {
                        Write(vm.Name);
                        WriteLiteral(" ");
                    });
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                    __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                    BeginWriteTagHelperAttribute();
                    WriteLiteral(vm.Id);
                    __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
                    __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
                    __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                    await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                    if (!__tagHelperExecutionContext.Output.IsContentModified)
                    {
                        await __tagHelperExecutionContext.SetOutputContentAsync();
                    }
                    Write(__tagHelperExecutionContext.Output);
                    __tagHelperExecutionContext = __tagHelperScopeManager.End();
                    WriteLiteral("\r\n");
                }
            }
            WriteLiteral("\r\n");

            // Last of three writes to the same key, so of the three lists, the last non-empty one
            // is what stays stored.
            if (reqvalsRS.Count() > 0)
            {
                Globals.session_multivalue.RemoveAll(x => x.Key == (username + Model.Name));
                Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>((username + Model.Name), reqvalsRS.Select(x => new ParameterLogVM { Name = Model.Name, Value = x.Id, DisplayValue = x.Name }).ToList()));
            }

            WriteLiteral("\r\n            </select>\r\n\r\n");

            // The attributes button exists only when a type-3 source was found, even when the
            // parameter has DependsOn entries and its select is empty.
            if (datasource != null)
            {
                WriteLiteral("                <button type=\"button\"");
                BeginWriteAttribute("id", " id=\"", 9098, "\"", 9122, 2);
                WriteAttributeValue("", 9103, "fat-btn_", 9103, 8, true);
                WriteAttributeValue("", 9111, Model.Name, 9111, 11, false);
                EndWriteAttribute();
                WriteLiteral(" class=\"btn btn-default\" data-loading-text=\"");
                Write(RALVIDOR.Flowster.Web.Resources.Tasks.Loading);
                WriteLiteral("\"");
                BeginWriteAttribute("onclick", " onclick=\"", 9182, "\"", 9371, 21);
                // The first two arguments are the currently selected option's value, read at click
                // time, and the selector of the attr_ div written below.
                WriteAttributeValue("", 9192, "getAttributes_VM($('#", 9192, 21, true);
                WriteAttributeValue("", 9213, Model.Name, 9213, 11, false);
                WriteAttributeValue("", 9224, "').find(':selected').val(),", 9224, 27, true);
                WriteAttributeValue(" ", 9251, "'#attr_", 9252, 8, true);
                WriteAttributeValue("", 9259, Model.Name, 9259, 11, false);
                WriteAttributeValue("", 9270, "',", 9270, 2, true);
                WriteAttributeValue(" ", 9272, "'", 9273, 2, true);
                WriteAttributeValue("", 9274, Model.Name, 9274, 11, false);
                WriteAttributeValue("", 9285, "',", 9285, 2, true);
                WriteAttributeValue(" ", 9287, "'", 9288, 2, true);
                // When the parameter depends on others, hrefachmaster was never built, so the
                // empty string is passed here.
                WriteAttributeValue("", 9289, hrefachmaster, 9289, 9, false);
                WriteAttributeValue("", 9298, "',", 9298, 2, true);
                WriteAttributeValue(" ", 9300, "'", 9301, 2, true);
                WriteAttributeValue("", 9302, datasource.User.Replace("\\", "\\\\"), 9302, 31, false);
                WriteAttributeValue("", 9333, "',", 9333, 2, true);
                WriteAttributeValue(" ", 9335, "'", 9336, 2, true);
                WriteAttributeValue("", 9337, datasource.Pass, 9337, 11, false);
                WriteAttributeValue("", 9348, "',", 9348, 2, true);
                WriteAttributeValue(" ", 9350, "'", 9351, 2, true);
                WriteAttributeValue("", 9352, datasource.Attributes, 9352, 17, false);
                WriteAttributeValue("", 9369, "')", 9369, 2, true);
                EndWriteAttribute();
                WriteLiteral(">");
                Write(RALVIDOR.Flowster.Web.Resources.Tasks.GetAttributes);
                WriteLiteral("</button>\r\n");
            }

            // Empty container whose id, attr_ plus the parameter name, is the target selector
            // passed to getAttributes_VM by the button above.
            WriteLiteral("\r\n            <div");
            BeginWriteAttribute("id", " id=\"", 9437, "\"", 9458, 2);
            WriteAttributeValue("", 9442, "attr_", 9442, 5, true);
            WriteAttributeValue("", 9447, Model.Name, 9447, 11, false);
            EndWriteAttribute();
            WriteLiteral("> </div>\r\n\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n");
        }
    }
}
