#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Helpers;
    using RALVIDOR.Flowster.Web.Models;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Http.Authentication;
    using Microsoft.AspNetCore.Http.Features.Authentication;
    using Microsoft.AspNetCore.Routing;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e327d05e040a70c47b534694b1e1c5bb65eaff0a1ac60248bc2dbcbb8f6eff2f", @"/Views/AdminHome/EditParameters.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_AdminHome_EditParameters : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
            public async override global::System.Threading.Tasks.Task ExecuteAsync()
            {
                global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
  
    
    Layout = "_LayoutWindow";

                WriteLiteral("\r\n\r\n<script>\r\n");
                WriteLiteral(@"
    window.addEventListener(""resize"", onwindowresize);
    function onwindowresize() {
        var divtab = document.getElementById(""dvHeader"");
        var divtree = document.getElementById(""dvFields"");
        
        window.frameElement.contentWindow.scrollTo(0, document.body.scrollHeight);        
    }

</script>
<style>
    html, body {
        width: 100%;
    }  
    body {
        margin: 0 !important;
    }
</style>

<div class=""container-fluid"">
    <form class=""form-horizontal"" method=""post"">
        <div class=""row"">
            <div class=""col-3"">
                <div id=""dvtree"" style=""height: 100%; min-height: 38em; overflow-y: auto; border: 1px solid #dee2e6;"">
                    ");
               Write(await Component.InvokeAsync("Tree", new { ajaxUrl = Url.Action("GetParametersTree"), targetFrame = "treeframe" }));

                WriteLiteral(@"
                </div>
            </div>            
            <div class=""col-9"">
                <div id=""dvFields"" style=""Min-height: 38em; border: 1px solid #dee2e6;"">

                    <div class=""form-group"">
                        <br />
                        <label class=""control-label"" for=""parameterName"">Parameter Name:</label>
                        <input type=""text"" class=""form-control"" id=""parameterName"" />
                    </div>

                    <div class=""form-group"">
                        <label class=""control-label"" for=""fieldType"">Field Type:</label>
                        <select type=""text"" class=""form-control"" id=""fieldType"">
                            ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "e327d05e040a70c47b534694b1e1c5bb65eaff0a1ac60248bc2dbcbb8f6eff2f8011", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n                        </select>\r\n                    </div>\r\n                    <div class=\"form-group\">\r\n");
                         if (true)
                        {

                WriteLiteral("                                            <label class=\"control-label\" for=\"regxvalidation\">RegEx Validation:</label>\r\n                                            <textarea type=\"text\" class=\"form-control\" id=\"regxvalidation\"></textarea>\r\n");
                        }

                WriteLiteral("                    </div>\r\n\r\n                    <div class=\"form-group\" id=\"dsplayname\">\r\n");
                         await Html.DevextremeRenderAsync(async () =>
                        {

                BeginContext(32759, 273, true);
                WriteLiteral("\r\n                                                <label class=\"control-label\" for=\"displayName\">Display Name:</label>\r\n                                                <input type=\"text\" class=\"form-control\" id=\"displayName\" />\r\n                                            ");
                EndContext();
                                                                                    
                        });

                WriteLiteral("                    </div>\r\n\r\n                    <div class=\"form-group\" id=\"optional\">\r\n");
                         await Html.DevextremeRenderAsync(async () =>
                        {

                BeginContext(33167, 273, true);
                WriteLiteral("\r\n                                                <label class=\"control-label\" for=\"chkOptional\">Optional:</label>\r\n                                                <input type=\"checkbox\" class=\"form-control\" id=\"chkOptional\" />\r\n                                            ");
                EndContext();
                                                                                    
                        });

                WriteLiteral("                    </div>\r\n\r\n                    <div class=\"form-group\" id=\"paramhelp\">\r\n");
                         await Html.DevextremeRenderAsync(async () =>
                        {

                BeginContext(33575, 279, true);
                WriteLiteral("\r\n                                                <label class=\"control-label\" for=\"chParamHelp\">Parameter help:</label>\r\n                                                <input type=\"checkbox\" class=\"form-control\" id=\"chParamHelp\" />\r\n                                            ");
                EndContext();
                                                                                    
                        });

                WriteLiteral(@"                    </div>

                    <div class=""form-group"">
                        <button type=""button"" class=""btn btn-primary"" onclick=""javascript:SaveChanges()"">Save</button>
                        <button type=""button"" class=""btn default"" onclick=""javascript:CancelChanges()"">Cancel</button>
                    </div>
                </div>
            </div>      
        </div>
    </form>
</div>
<script>
    
");
            }
            #pragma warning restore 1998
    }
}
#pragma warning restore 1591
