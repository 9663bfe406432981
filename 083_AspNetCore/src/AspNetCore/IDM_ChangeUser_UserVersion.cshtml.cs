#pragma warning disable 1591

namespace AspNetCore
{
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"fd1ec919f8de348146e72f6db22c359ee0611503327c974d5b7de9fe16f465cf", @"/Views/Tasks/Addons/IDM/IDM_ChangeUser_UserVersion.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Addons_IDM_IDM_ChangeUser_UserVersion : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
    }
}
#pragma warning restore 1591
