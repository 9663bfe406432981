/*
 * Renders a Bootstrap-style workflow modal as HTML by writing markup and values to the page output
 * in a single forward pass. ExecuteAsync first reads the workflow item's display name and several
 * translated strings from ViewBag, then writes literal markup interleaved with those values. Each
 * write is bracketed by a BeginContext/EndContext pair. The display name appears only when it is
 * not blank, and a local counter numbers its entry in the verification step.
 */
namespace AspNetCore
{
    #line hidden
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"699c000aa1ce354b93fd64bc18b8592614748425d6fbed82de6ef8a5e0d1c499", @"/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]

    public partial class Views_Tasks_Addons_IDM_IDM_ChangeUser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Builds the entire page in document order. No step awaits anything, so the method
        /// finishes synchronously once it is called.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 4 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
  
    // Step counter for the verification list. It is pre-incremented where it is written, so the
    // first number shown is 1, not 0.
    int dispOrdStep = 0;

    // ViewBag is dynamic, so these member accesses are resolved at runtime. If WorkflowItem is
    // missing (null), reading DisplayName throws a RuntimeBinderException before any markup is
    // written.
    var wfDispName = (string)ViewBag.WorkflowItem.DisplayName;
    var wfDescription = (string)ViewBag.WorkflowItem.Description;
    // Each translation is looked up by resource group, key and ViewBag.Language. The dynamic
    // result is cast to string, so a lookup that returns a non-string value throws
    // InvalidCastException.
    var langSelectOption = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "SelectOption", (string)ViewBag.Language);
    // The match uses exact, case-sensitive string equality on Name. It yields null when no
    // parameter is named exactly "isImmediateDeletion", and throws if Model itself is null.
    var immediateDeletion = Model.FirstOrDefault(p => p.Name == "isImmediateDeletion");
    var langClose = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "CloseDialog", (string)ViewBag.Language);
    var langPrevious = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "Previous", (string)ViewBag.Language);
    var langNext = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "Next", (string)ViewBag.Language);
    var langStartWorkflow = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "StartWorkflow", (string)ViewBag.Language);
    var langLoading = (string)ViewBag.trnsHelper.GetTranslation("Addon.CommonTranslations", "Loading", (string)ViewBag.Language);

#line default
#line hidden
#nullable disable

            // The arguments give a source position, a length and whether the block is literal
            // text. They serve instrumentation and do not change what is written.
            BeginContext(2589, 3350, true);
            // WriteLiteral emits its text without HTML encoding, so the markup here reaches the
            // browser exactly as written.
            WriteLiteral(@"<!-- Modal -->
<div class=""modal fade"" id=""workflowModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""workflowModalLabel"">
    <div class=""modal-dialog modal-lg"" role=""document"">
        <div class=""modal-content content"">

            <div class=""modal-header"">
                <button type=""button"" class=""close"" data-dismiss=""modal"" aria-label=""Close""><span aria-hidden=""true"">&times;</span></button>
                <h3 class=""modal-title text-center"" id=""workflowModalLabel"">
");
            EndContext();
#nullable restore
#line 21 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                      // A null, empty or whitespace-only display name skips the whole title
                      // fragment. The heading then closes with no text.
                      if (!string.IsNullOrWhiteSpace(wfDispName))
                    {

#line default
#line hidden
#nullable disable
                BeginContext(3210, 24, true);
                WriteLiteral("                        ");
                EndContext();
                BeginContext(3235, 11, false);
#nullable restore
#line 23 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                   // Write HTML-encodes its argument. For example, a display name of "A&B" is sent
                   // as "A&amp;B", so user text cannot inject tags.
                   Write(wfDispName);

#line default
#line hidden
#nullable disable
                BeginContext(3246, 1, true);
                WriteLiteral("(");
                EndContext();
                BeginContext(3248, 12, false);
#nullable restore
#line 23 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                          Write(wfDispName);

#line default
#line hidden
#nullable disable
                BeginContext(3260, 1, true);
                WriteLiteral("\'");
                EndContext();
                BeginContext(3262, 12, false);
#nullable restore
#line 23 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                                  // The translated loading text is written between the two literal
                                  // quote characters that surround it.
                                  Write(langLoading);

#line default
#line hidden
#nullable disable
                BeginContext(3274, 40, true);
                WriteLiteral("...\'\n                    </span>);\n");
                EndContext();
#nullable restore
#line 24 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                    }

#line default
#line hidden
#nullable disable
                // Written whether or not the title fragment appeared. The ids select-options_all
                // and verify_all must match the strings passed to goToByScroll, or the step
                // buttons scroll nowhere.
                BeginContext(3334, 1185, true);
                WriteLiteral(@"                </h3>
                <ol id=""workflow-steps"">
                    <li id=""select-options_all"" style=""width: 750px; display: block;"" onclick=""goToByScroll('select-options_all')"">
                        <div class=""flex-container-cc"">
                            <p class=""type-desc"">
                                LangSelectOption
                            </p>
                        </div>
                        <button class=""accept_button"" onclick=""goToByScroll('verify_all')"">
                            LangNext
                        </button>
                    </li>

                    <li id=""verify_all"" style=""width: 750px; display: block;"" onclick=""goToByScroll('verify_all')"">
                        <div class=""flex-container-cc"">
                            <label class=""control-label json-title"">LangYourWorkflowsWillBeStarted</label>
                            <div class=""write-reason-first-box"">
                                <div style=""padding-left: 10px; width:100%;"">
");
                EndContext();
                BeginContext(6271, 49, true);
                WriteLiteral("                                    ");
                EndContext();
#nullable restore
#line 49 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                                     // This check wraps every write down to the end of the method.
                                     // With a blank display name, nothing after the opening of the
                                     // verification box is written: no closing tags and no
                                     // buttons.
                                     if (!string.IsNullOrWhiteSpace(wfDispName))
                                    {

#line default
#line hidden
#nullable disable
                BeginContext(6362, 40, true);
                WriteLiteral("                                        ");
                EndContext();
                BeginContext(6403, 12, false);
#nullable restore
#line 51 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                                   Write(wfDispName);

#line default
#line hidden
#nullable disable
                BeginContext(6415, 2, true);
                WriteLiteral("[");
                EndContext();
                BeginContext(6418, 18, false);
#nullable restore
#line 51 "/Views/Tasks/Addons/IDM/IDM_ChangeUser.cshtml"
                                                    // Pre-increment turns the counter from 0 to 1 before
                                                    // it is written, so this entry reads "[1]". It is
                                                    // the counter's only use, so it never goes past 1 in
                                                    // one render.
                                                    Write(++dispOrdStep);

#line default
#line hidden
#nullable disable
                // The final button dismisses this modal and opens #doneTaskModal through
                // data-toggle/data-target. The hidden status panel stays at display:none until
                // something else shows it.
                BeginContext(6436, 1011, true);
                WriteLiteral(@"]</p>
                                    }
                                </div>
                            </div>
                        </div>
                    </li>

                    <li style=""width: 750px; display: block;"">
                        <button class=""decline_button"" data-dismiss=""modal"">
                            LangClose
                        </button>
                        <button class=""cancel_button"" onclick=""goToByScroll('select-options_all')"">
                            LangPrevious
                        </button>
                        <button class=""accept_button"" data-dismiss=""modal"" data-toggle=""modal"" data-target=""#doneTaskModal"">
                            LangStartWorkflow
                        </button>
                    </li>
                </ol>
                <div id=""bpan5cpnbp9"" class=""panel panel-default statusContainer callout-container"" style=""display:none"">
                    <div class=""panel-heading callout-body"">
                    </div>
                </div>
            </div>
        </div>
    </d");
                // Finishes the closing tags begun in the previous literal; together the two calls
                // write the last closing div and the outer container's div.
                WriteLiteral("iv>\n</div>");
                EndContext();
            }
            #pragma warning restore 1998
        }
    }
}
#pragma warning restore 1591
