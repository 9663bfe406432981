// The start form of Tasks/StartTask in its plainest working form (the generated body of
// Views/Tasks/StartTask.cshtml is missing here): one field per start parameter, named as the
// parameter, posted with workflowID, startTaskScheduledId and comments to Tasks/Start.
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;

#pragma warning disable 1591
namespace AspNetCore
{
    public partial class Views_Tasks_StartTask
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            var timestamp = Model.WorkflowTimestamp;
            WriteLiteral("<h2>");
            Write(timestamp?.Filename);
            WriteLiteral("</h2>\r\n<p>");
            Write(timestamp?.Description);
            WriteLiteral("</p>\r\n<form class=\"startTaskForm\" id=\"startTaskForm\" method=\"post\" action=\"/Tasks/Start\" enctype=\"multipart/form-data\">\r\n");
            Write(Html.AntiForgeryToken());
            WriteLiteral("\r\n<input type=\"hidden\" name=\"workflowID\" value=\"");
            Write(ViewData["timestampID"]);
            WriteLiteral("\" />\r\n<input type=\"hidden\" id=\"startTaskScheduledId\" name=\"startTaskScheduledId\" value=\"");
            Write(ViewData["StartTaskScheduledId"]);
            WriteLiteral("\" />\r\n");
            foreach (var p in (Model.OrderedParametersAfterDependencies ?? new System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>())
                .Where(p => !p.IsHidden).OrderBy(p => p.OrderIndex))
            {
                WriteLiteral("<label>");
                Write(string.IsNullOrEmpty(p.DisplayName) ? p.Name : p.DisplayName);
                WriteLiteral(" <input type=\"");
                Write(p.IsPassword ? "password" : "text");
                WriteLiteral("\" name=\"");
                Write(p.Name);
                WriteLiteral("\" value=\"");
                Write(p.IsPassword ? null : p.DefaultValue?.ToString());
                WriteLiteral("\"");
                if (!p.IsOptional)
                {
                    WriteLiteral(" required");
                }
                WriteLiteral(" /></label>\r\n");
                if (!string.IsNullOrEmpty(p.Description))
                {
                    WriteLiteral("<small>");
                    Write(p.Description);
                    WriteLiteral("</small>\r\n");
                }
            }
            WriteLiteral("<label>Comments <input type=\"text\" name=\"comments\" /></label>\r\n<button type=\"submit\" id=\"startButton\">Start Workflow</button>\r\n</form>\r\n");
        }
        #pragma warning restore 1998

        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<WorkflowInformationVM> Html { get; private set; }
    }
}
#pragma warning restore 1591
