#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Infrastructure.Models;
    using RALVIDOR.Flowster.Web.Models;
    #line default
    using RALVIDOR.Flowster.Web.Resources;

    #line default
    public partial class Views_Tasks_Parameters_DatePicker : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 219
        #pragma warning restore 219
    }
}
#pragma warning restore 1591
