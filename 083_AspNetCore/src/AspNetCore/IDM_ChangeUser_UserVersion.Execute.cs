// The body of Tasks/Addons/IDM/IDM_ChangeUser_UserVersion (its generated body is missing): the
// user's version of the change-user form, rendered by the IDM_ChangeUser add-on with the same
// parameters.
using Microsoft.AspNetCore.Mvc.Rendering;

#pragma warning disable 1591
namespace AspNetCore
{
    public partial class Views_Tasks_Addons_IDM_IDM_ChangeUser_UserVersion
    {
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            Write(await Html.PartialAsync("~/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml", Model));
        }

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>> Html { get; private set; }
    }
}
#pragma warning restore 1591
