#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    #line 5 "D:\_RALVIDOR\_Git\GitHub\LowCodeApp\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure;

    #line default
    #line hidden
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2e79331ee63f83680d123383dbbe4bf82cac1abce01f0275f5cde20d2099683b", @"/Views/Tasks/Dependencies/TextBox/TextBoxBase.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxBase : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(142, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 3 "D:\_RALVIDOR\_Git\GitHub\LowCodeApp\Views\Tasks\Dependencies\TextBox\TextBoxBase.cshtml"
      
        string value = Model.DisplaySentValues.Select(x => x.Value).FirstOrDefault() ?? "";
        if (Model.OutputVariable != -1)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {

#line default
#line hidden
                BeginContext(339, 46, true);
                WriteLiteral("            <script>\r\n                    $(\'#");
                EndContext();
                BeginContext(386, 20, false);
#line 9 "D:\_RALVIDOR\_Git\GitHub\LowCodeApp\Views\Tasks\Dependencies\TextBox\TextBoxBase.cshtml"
                          Write(Model.JsVariable.Key);

#line default
#line hidden
                EndContext();
                BeginContext(406, 8, true);
                WriteLiteral("').val('");
                EndContext();
                BeginContext(415, 22, false);
#line 9 "D:\_RALVIDOR\_Git\GitHub\LowCodeApp\Views\Tasks\Dependencies\TextBox\TextBoxBase.cshtml"
                                                             Write(Model.JsVariable.Value);

#line default
#line hidden
                EndContext();
                BeginContext(437, 46, true);
                WriteLiteral("\').trigger(\'change\');\r\n            </script>\r\n");
                EndContext();
#line 11 "D:\_RALVIDOR\_Git\GitHub\LowCodeApp\Views\Tasks\Dependencies\TextBox\TextBoxBase.cshtml"
            }
        }

        switch (Model.DataSourceType)
        {
            case DataSourceTypeEnum.SQL:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromSQLDependency", Model);
                break;
            case DataSourceTypeEnum.AD:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromADDependency", Model);
                break;
            case DataSourceTypeEnum.PS:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromPSDependency", Model);
                break;
            case DataSourceTypeEnum.WMI:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromWMIDependency", Model);
                break;
            case DataSourceTypeEnum.SSH:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromSSHDependency", Model);
                break;
            case DataSourceTypeEnum.JavaScript:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromJavaScriptDependency", Model);
                break;
            case DataSourceTypeEnum.Python:
                await Html.RenderPartialAsync("Dependencies/TextBox/TextBoxFromPythonDependency", Model);
                break;
            default:
                await Html.RenderPartialAsync("Dependencies/IncorrectAssociation", Model);
                break;
        }

#line default
#line hidden
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
