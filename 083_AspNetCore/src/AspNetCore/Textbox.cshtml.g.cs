#pragma warning disable 1591

namespace AspNetCore
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4ba9908b7de331e765da0161aac7d6336995bc145c21d8b77d497e35aae26aeb", @"/Views/Tasks/Parameters/Textbox.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Parameters_Textbox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue1(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(49264, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue2(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(50251, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue3(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(52310, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue4(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(53474, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue5(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(54521, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue6(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(57501, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }

        private async global::System.Threading.Tasks.Task WriteRequiredAttributeValue7(global::System.IO.TextWriter __razor_attribute_value_writer)
        {
            PushWriter(__razor_attribute_value_writer);
            if (!Model.IsOptional)
            {
                BeginContext(58520, 8, true);
                WriteLiteral("required");
                EndContext();
            }
            PopWriter();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
