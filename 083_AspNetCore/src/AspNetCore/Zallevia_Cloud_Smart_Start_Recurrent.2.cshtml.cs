#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Http;
    using Web.Services;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using System.Web;
    using Microsoft.AspNetCore.Identity;
    #line 1 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
    using Newtonsoft.Json;

    #line default
    #line hidden
    #line 2 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
    using Newtonsoft.Json.Serialization;

    #line default
    #line hidden
    #line 3 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"

    #line default
    #line hidden
    #line 4 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"

    #line default
    #line hidden
    #line 5 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"

    #line default
    #line hidden
    #line 6 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"

    #line default
    #line hidden
    #line 7 "C:\Project\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Tasks\Addons\ZALLEVIA\Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"d4c5f70083b044ae97dbedee4fe5d897cf75249895238dd96ac1c8f855c3e4fa", @"/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Addons_ZALLEVIA_Zallevia_Cloud_Smart_Start_Recurrent : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
    }
}
#pragma warning restore 1591
