#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Razor;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Services;
    using Microsoft.AspNetCore.Html;
    using Web.Services;
    using RALVIDOR.Flowster.Web.Resources;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #line 1 "/Views/Settings/GlobalVariables.cshtml"
    using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e", @"/Views/Settings/GlobalVariables.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Settings_GlobalVariables : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(140169, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 10 "/Views/Settings/GlobalVariables.cshtml"
  
    Layout = "_AjaxLayout";
    ViewData["Title"] = Shared.Text;

#line default
#line hidden
            BeginContext(140246, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(141317, 253, true);
            WriteLiteral(@"
<div class=""col-xs-12"">
    <div class=""py15"">
        <label for=""Text"">");
            EndContext();
            BeginContext(140221, 11, false);
            Write(Shared.Text);
            EndContext();
            BeginContext(140232, 104, true);
            WriteLiteral(@"</label>
        <input type=""Text"" class=""form-control"" id=""var-Text"" value=""Text"" readonly disabled>
    </div>
    <div class=""py15"">
        <label for=""Password"">");
            EndContext();
            BeginContext(140336, 15, false);
            Write(Shared.Password);
            EndContext();
            BeginContext(140351, 102, true);
            WriteLiteral(@"</label>
        <input type=""Password"" class=""form-control"" id=""var-Password"" value=""Password"" readonly disabled>
    </div>
    <div class=""py15"">
        <label for=""Binary"">");
            EndContext();
            BeginContext(140453, 13, false);
            Write(Shared.Binary);
            EndContext();
            BeginContext(140466, 103, true);
            WriteLiteral(@"</label>
        <input type=""Binary"" class=""form-control"" id=""var-Binary"" value=""Binary"" readonly disabled>
    </div>
    <div class=""py15"">
        <label for=""Integer"">");
            EndContext();
            BeginContext(140569, 14, false);
            Write(Shared.Integer);
            EndContext();
            BeginContext(140583, 102, true);
            WriteLiteral(@"</label>
        <input type=""Integer"" class=""form-control"" id=""var-Integer"" value=""Integer"" readonly disabled>
    </div>
    <div class=""py15"">
        <label for=""Double"">");
            EndContext();
            BeginContext(140685, 13, false);
            Write(Shared.Double);
            EndContext();
            BeginContext(140698, 120, true);
            WriteLiteral("</label>\r\n        <input type=\"Double\" class=\"form-control\" id=\"var-Double\" value=\"Double\" readonly disabled>\r\n    </div>\r\n</div>\r\n");
            EndContext();
#line 32 "/Views/Settings/GlobalVariables.cshtml"
  
    bool edit = true;
    string id = Shared.Text;
    string type = "Text";
    var variables = Web.Services.SettingsServices.ResolveGlobalVariables();

#line default
#line hidden
            BeginContext(141614, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(141625, 1, false);
#line 38 "/Views/Settings/GlobalVariables.cshtml"
   await Html.RenderPartialAsync("Partials/_VariableForm"); 

#line default
#line hidden
            EndContext();
            BeginContext(141637, 11, true);
            WriteLiteral("\r\n            ");
            EndContext();
            BeginContext(140253, 78, false);
#line 4 "/Views/Settings/GlobalVariables.cshtml"
Write(await Html.PartialAsync("~/Views/Settings/Partials/_SettingsTabLayout.cshtml"));

#line default
#line hidden
            EndContext();
#line 42 "/Views/Settings/GlobalVariables.cshtml"
  
    id = Shared.Password; type = "Password";

#line default
#line hidden
            BeginContext(141714, 1, false);
#line 43 "/Views/Settings/GlobalVariables.cshtml"
   await Html.RenderPartialAsync("Partials/_VariableForm"); 

#line default
#line hidden
            EndContext();
            BeginContext(141726, 11, true);
            WriteLiteral("\r\n            ");
            EndContext();
#line 44 "/Views/Settings/GlobalVariables.cshtml"
  
    id = Shared.Binary; type = "Binary";

#line default
#line hidden
            BeginContext(141802, 1, false);
#line 45 "/Views/Settings/GlobalVariables.cshtml"
   await Html.RenderPartialAsync("Partials/_VariableForm"); 

#line default
#line hidden
            EndContext();
            BeginContext(141814, 11, true);
            WriteLiteral("\r\n            ");
            EndContext();
#line 46 "/Views/Settings/GlobalVariables.cshtml"
  
    id = Shared.Integer; type = "Integer";

#line default
#line hidden
            BeginContext(141893, 1, false);
#line 47 "/Views/Settings/GlobalVariables.cshtml"
   await Html.RenderPartialAsync("Partials/_VariableForm"); 

#line default
#line hidden
            EndContext();
            BeginContext(141905, 11, true);
            WriteLiteral("\r\n            ");
            EndContext();
#line 48 "/Views/Settings/GlobalVariables.cshtml"
  
    id = Shared.Double; type = "Double";

#line default
#line hidden
            BeginContext(141980, 1, false);
#line 49 "/Views/Settings/GlobalVariables.cshtml"
   await Html.RenderPartialAsync("Partials/_VariableForm"); 

#line default
#line hidden
            EndContext();
            BeginContext(140148, 2195, true);
            WriteLiteral(@"

            <script type=""text/javascript"">
                $(document).ready(function () {
                    console.log(""SourceForm: "" + $(""#SourceForm"").length);

                    var valueFakeAfterSave = """";

                    $(document).on(""click"", "".result-data :input"", function () {
                        $(this).attr('readonly', true);
                        $(this).attr('disabled', true);
                        valueFakeAfterSave = $(this).val();
                    });

                    $(document).on(""mouseover mouseout"", "".result-data :input"", function () {
                        $(this).removeClass(""editable-field"");
                        $(this).nextAll("".edit-button"").addClass(""d-none"");
                        if (!$(this).attr(""readonly"")) {
                            $(this).addClass(""editable-field"");
                        }
                    });

                    var editableField;
                    $(document).on(""click"", "".edit-button"", function () {
                        editableField = $(this).prevAll(""input"");
                        $(editableField).toggleClass(""editable-field"");
                        $(editableField).removeAttr(""readonly"");
                        $(editableField).removeAttr(""disabled"");
                        $(editableField).focus();
                        $(this).addClass(""d-none"");
                        console.log($(this));
                    });

                    $(""#btnRevert"").on(""click"", function () {
                        $(editableField).attr(""readonly"", true);
                        $(editableField).attr(""disabled"", true);
                        $(editableField).addClass(""editable-field"");
                        $(editableField).val(valueFakeAfterSave);
                        $(editableField).next("".edit-button"").removeClass(""d-none"");
                    })
                })
            </script>
");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
