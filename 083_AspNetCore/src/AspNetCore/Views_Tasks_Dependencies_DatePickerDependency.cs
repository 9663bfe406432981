/*
 * Supplies three attribute-value helpers for a Razor page whose model is a workflow parameter,
 * each writing the word required only when that parameter is not optional. Each helper returns a
 * HelperResult wrapping a delegate that runs when the page writes the result, so Model is read at
 * render time.
 */
using Microsoft.AspNetCore.Mvc.Razor;

namespace AspNetCore
{
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"5d47fa8b36ffbf13054c572578c2b0a4e3a3572e955225a8c15d53e6d2ef26ef", @"/Views/Tasks/Dependencies/DatePickerDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Dependencies_DatePickerDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        private HelperResult RequiredAttributeValue() {
            return new HelperResult(async (__razor_attribute_value_writer) => {
                // Redirects output into the attribute writer passed in, so the literal becomes the
                // attribute's value.
                PushWriter(__razor_attribute_value_writer);
                // When IsOptional is true nothing is written, leaving the value empty.
                if (!Model.IsOptional)
                {
                    // The length argument, 8, matches the literal required.
                    BeginContext(23027, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                // Restores the page's writer; it must follow PushWriter.
                PopWriter();
            });
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private HelperResult RequiredAttributeValue2() {
            return new HelperResult(async (__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                // Same logic as RequiredAttributeValue; only the BeginContext position differs.
                if (!Model.IsOptional)
                {
                    BeginContext(26063, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            });
        }
        #pragma warning restore 1998
        #pragma warning disable 1998
        private HelperResult RequiredAttributeValue3() {
            return new HelperResult(async (__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
                // Same logic again, with another position.
                if (!Model.IsOptional)
                {
                    BeginContext(26712, 8, true);
                    WriteLiteral("required");
                    EndContext();
                }
                PopWriter();
            });
        }
        #pragma warning restore 1998
    }
}
