#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    public partial class Views_Tasks_Addons_ZALLEVIA_Zallevia_Cloud_Smart_Start_Recurrent : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
    }
}
#pragma warning restore 1591
