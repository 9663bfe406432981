/*
 * Renders one text input per entry of the model's parameter configuration, filling each from the
 * model's values at the same index and following it with a red label when the entry is required.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Localization;

    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4ba9908b7de331e765da0161aac7d6336995bc145c21d8b77d497e35aae26aeb", @"/Views/Tasks/Parameters/Textbox.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Parameters_Textbox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes markup straight to the page output and never awaits, which is why warning 1998 is
        /// silenced around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            for (var i=0; i < Model.ParameterConfig.Count; i++)
            {
                WriteLiteral("<input type=\"text\" class=\"form-control\" id=\"textbox[");
                // Order is read and then incremented on each of these two writes, so an Order of 3
                // gives id textbox[3], name textbox[4], and leaves 5 in the model.
                Write(Model.ParameterConfig[i].Order++);
                WriteLiteral("]\"\r\n       name=\"textbox[");
                Write(Model.ParameterConfig[i].Order++);
                WriteLiteral("]\"\r\n       placeholder=\"");
                Write(Model.ParameterConfig[i].Name);
                WriteLiteral("\"\r\n       value=\"");
                // Values shares the index i, so it needs an entry for every configuration index.
                Write(Model.Values[i]);
                WriteLiteral("\"\r\n       required=\"");
                // The bool's ToString gives True or False as the attribute text.
                Write(Model.ParameterConfig[i].Required.ToString());
                WriteLiteral("\">\r\n<div>\r\n");
                if (Model.ParameterConfig[i].Required)
                {
                    WriteLiteral("<label style=\"color:red;font-size: 12px;font-style: italic;\">\r\n</label>\r\n");
                }
                else
                {
                    WriteLiteral("<p></p>\r\n");
                }
                WriteLiteral("</div>\r\n</div>\r\n");
            }
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
