/*
 * Writes the value of langSelectOption into the Razor page output at five separate spots in a view
 * whose model is a list of workflow parameter DTOs. Each method wraps one Write call between
 * BeginContext and EndContext on Page, and only the position passed differs, so instrumentation
 * can map the written text back to its place in the view.
 */
namespace AspNetCore
{
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line hidden
    public partial class Views_Tasks_Addons_IDM_IDM_ChangeRole : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
        private sealed partial class LangSelectOptionContent
        {
            #pragma warning disable 1998
            /// <summary>
            /// Declared async but awaits nothing, so it completes synchronously; that is what the
            /// disabled warning 1998 reports.
            /// </summary>
            internal async global::System.Threading.Tasks.Task WriteLangSelectOption1Async()
            {
                // Arguments are position 55604, length 16, and false for an expression rather than
                // literal markup; EndContext must follow to close the span.
                Page.BeginContext(55604, 16, false);
                Page.Write(langSelectOption);
                Page.EndContext();
            }

            internal async global::System.Threading.Tasks.Task WriteLangSelectOption2Async()
            {
                Page.BeginContext(56618, 16, false);
                Page.Write(langSelectOption);
                Page.EndContext();
            }

            internal async global::System.Threading.Tasks.Task WriteLangSelectOption3Async()
            {
                Page.BeginContext(57774, 16, false);
                Page.Write(langSelectOption);
                Page.EndContext();
            }

            internal async global::System.Threading.Tasks.Task WriteLangSelectOption4Async()
            {
                Page.BeginContext(62230, 16, false);
                Page.Write(langSelectOption);
                Page.EndContext();
            }

            internal async global::System.Threading.Tasks.Task WriteLangSelectOption5Async()
            {
                // Last span, at position 63495; all five use the same length of 16.
                Page.BeginContext(63495, 16, false);
                Page.Write(langSelectOption);
                Page.EndContext();
            }
            #pragma warning restore 1998
        }
    }
}
#pragma warning restore 1591
