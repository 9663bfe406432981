#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using RALVIDOR.Flowster.Web;
    using Web.Services;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Resources;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"b4f0e5b2db0b96b3c25841b258201da78cc49a9bf09dc9896b36fcb62379e08d", @"/Views/Tasks/Parameters/LoggedInUser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_LoggedInUser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");

            var name = Model.DefaultValue?.ToString() ?? "";

            var userRole = @ViewBag.Username;
            if (string.IsNullOrWhiteSpace(name))
            {
                if (userRole.GetType() == typeof(string))
                {
                    name = userRole.ToString();
                }
                else if (userRole.GetType() == typeof(List<string>))
                {
                    name = ((List<string>)userRole).FirstOrDefault() ?? "";
                }
            }
            if (name.StartsWith(@"custom\"))
            {
                name = name.Substring(7);
            }

            WriteLiteral("\r\n<li class=\"list-group-item\"");
            BeginWriteAttribute("id", " id=\"", 828, "\"", 852, 2);
            WriteAttributeValue("", 833, "paramList_", 833, 10, true);
            WriteAttributeValue("", 843, Model.Id, 843, 9, false);
            EndWriteAttribute();
            WriteLiteral(" ");
            if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true") || Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
            {
                WriteLiteral(" style=\"display:none\" ");
            }
            WriteLiteral(">\r\n\r\n");

            if (Model.Config.Any(x => x.Name.Equals("Regex")))
            {
                WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n            $(document).ready(function () {\r\n             var regexMessage = \"Regex doesn't match.\"\r\n\r\n");
                var HttpContext = HttpContextAccessor.HttpContext;
                string culture = HttpContext.Request.Cookies["_culture"];
                if (culture == "c=de-DE|uic=de-DE")
                {
                    WriteLiteral("                    ");
                    WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
                }

                var msg = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (msg != null)
                {
                    WriteLiteral("                    ");
                    WriteLiteral(" regexMessage = '");
                    Write(msg.Value);
                    WriteLiteral("';\r\n");
                }
                WriteLiteral("                $.validator.addMethod(\"regex_");
                Write(Model.Name);
                WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts('");
                Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));
                WriteLiteral("')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, regexMessage);\r\n\r\n\r\n            });\r\n\r\n        </script>\r\n");
            }
            else
            {
                WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
                Write(Model.Name);
                WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, '');\r\n            });\r\n        </script>\r\n");
            }

            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            Write(Model.DisplayName);
            WriteLiteral("</label>\r\n\r\n");
            if (Model.IsOptional)
            {
                WriteLiteral("(");
                Write(global::RALVIDOR.Flowster.Web.Resources.Tasks.Optional);
                WriteLiteral(")");
            }
            WriteLiteral("\r\n            <button type=\"button\"");
            BeginWriteAttribute("onclick", " onclick=\"", 3068, "\"", 3160, 3);
            WriteAttributeValue("", 3078, "triggerDependencyCheck($(this),", 3078, 31, true);
            WriteAttributeValue(" ", 3109, ViewData["triggerOnEmpty"].ToString().ToLower(), 3110, 48, false);
            WriteAttributeValue("", 3158, ");", 3158, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n\r\n        <div class=\"col-lg-12\">\r\n            ");
            Write(Html.Raw(Model.Description));
            WriteLiteral("\r\n        </div>\r\n\r\n        <div");
            BeginWriteAttribute("class", " class=\"", 3393, "\"", 3475, 3);
            WriteAttributeValue("", 3401, "col-lg-12", 3401, 9, true);
            WriteAttributeValue(" ", 3410, "parameter-wrapper", 3411, 18, true);
            WriteAttributeValue(" ", 3428, Model.Dependents.Any() ? "hasDependencies" : "", 3429, 46, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
            if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true"))
            {
                WriteLiteral("                <input");
                BeginWriteAttribute("class", " class=\"", 3605, "\"", 3753, 5);
                WriteAttributeValue("", 3613, "form-control", 3613, 12, true);
                WriteAttributeValue(" ", 3625, "thevalue", 3626, 9, true);
                WriteAttributeValue(" ", 3634, "regex_", 3635, 7, true);
                WriteAttributeValue("", 3641, Model.Name, 3641, 11, false);
                WriteAttributeValue(" ", 3652, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        WriteLiteral("required");
                    }
                    PopWriter();
                }), 3653, 100, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text\" data-id=\"");
                Write(Model.Id);
                WriteLiteral("\" data-pgid=\"");
                Write(Model.IdWfParameterGroup);
                WriteLiteral("\" data-dependson=\"");
                Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));
                WriteLiteral("\" data-dependencies=\"");
                Write(string.Join<int>(",", Model.Dependents.Select(x => x.Key)));
                WriteLiteral("\" style=\"display:none\"");
                BeginWriteAttribute("value", " value=\"", 4037, "\"", 4055, 1);
                WriteAttributeValue("", 4045, name, 4045, 10, false);
                EndWriteAttribute();
                BeginWriteAttribute("name", " name=\"", 4056, "\"", 4074, 1);
                WriteAttributeValue("", 4063, Model.Name, 4063, 11, false);
                EndWriteAttribute();
                BeginWriteAttribute("onblur", " onblur=\"", 4075, "\"", 4157, 3);
                WriteAttributeValue("", 4084, "CheckDependencies(this,", 4084, 23, true);
                WriteAttributeValue(" ", 4107, ViewData["triggerOnEmpty"].ToString().ToLower(), 4108, 48, false);
                WriteAttributeValue("", 4156, ")", 4156, 1, true);
                EndWriteAttribute();
                WriteLiteral(" />\r\n");
            }
            else
            {
                WriteLiteral("                <input");
                BeginWriteAttribute("class", " class=\"", 4233, "\"", 4381, 5);
                WriteAttributeValue("", 4241, "form-control", 4241, 12, true);
                WriteAttributeValue(" ", 4253, "thevalue", 4254, 9, true);
                WriteAttributeValue(" ", 4262, "regex_", 4263, 7, true);
                WriteAttributeValue("", 4269, Model.Name, 4269, 11, false);
                WriteAttributeValue(" ", 4280, new global::Microsoft.AspNetCore.Mvc.Razor.HelperResult(async (__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        WriteLiteral("required");
                    }
                    PopWriter();
                }), 4281, 100, false);
                EndWriteAttribute();
                WriteLiteral(" type=\"text\" data-id=\"");
                Write(Model.Id);
                WriteLiteral("\" data-pgid=\"");
                Write(Model.IdWfParameterGroup);
                WriteLiteral("\" data-dependson=\"");
                Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));
                WriteLiteral("\" data-dependencies=\"");
                Write(string.Join<int>(",", Model.Dependents.Select(x => x.Key)));
                WriteLiteral("\"");
                BeginWriteAttribute("value", " value=\"", 4644, "\"", 4662, 1);
                WriteAttributeValue("", 4652, name, 4652, 10, false);
                EndWriteAttribute();
                BeginWriteAttribute("name", " name=\"", 4663, "\"", 4681, 1);
                WriteAttributeValue("", 4670, Model.Name, 4670, 11, false);
                EndWriteAttribute();
                BeginWriteAttribute("onblur", " onblur=\"", 4682, "\"", 4764, 3);
                WriteAttributeValue("", 4691, "CheckDependencies(this,", 4691, 23, true);
                WriteAttributeValue(" ", 4714, ViewData["triggerOnEmpty"].ToString().ToLower(), 4715, 48, false);
                WriteAttributeValue("", 4763, ")", 4763, 1, true);
                EndWriteAttribute();
                WriteLiteral(" />\r\n");
            }
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n\r\n");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
