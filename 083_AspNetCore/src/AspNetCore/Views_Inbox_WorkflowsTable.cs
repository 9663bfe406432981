/*
 * Renders the inbox workflow page: a style block, two script tags whose `~/` paths are resolved at
 * run time, a large inline script of jQuery and bootbox handlers that call Inbox endpoints, an
 * empty table, and several modal hosts. ExecuteAsync writes every chunk in document order. The
 * only server-side choice is the current UI culture name, which decides whether each dialog gets
 * German or English text. Table rows are not written here. The inline script's loadMoreInboxInfo
 * posts the filter values to /Inbox/InboxInfoPaginated and appends the returned HTML to the table
 * body. Both script tags share the runner, scope manager and execution context fields, and use
 * them in Begin, Run, Write, End order.
 */
namespace AspNetCore
{
    #line 1 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    using Microsoft.AspNetCore.Html;
    #line 17 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;
    #line 22 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    #line 24 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.Extensions.Localization;
    #line 1 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Razor;

    #line default
    #line hidden
    #line 3 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http;

    #line default
    #line hidden
    #line 5 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc;

    #line default
    #line hidden
    #line 9 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    #line default
    #line hidden
    #line 11 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using System;

    #line default
    #line hidden
    #line 12 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 13 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 14 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 15 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 16 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using System.Threading.Tasks;

    #line default
    #line hidden
    #line 4 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 3 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 6 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    #line 25 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using System.Security.Claims;

    #line default
    #line hidden
    #line 27 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    #line 1 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    using System.Threading;

    #line default
    #line hidden
    #line 2 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    using System.Web;

    #line default
    #line hidden
    #line 3 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// Pairs each view path this page draws on with a SHA-256 checksum of that view's content. One
    /// attribute covers the page's own view and one covers the shared imports view. The hash
    /// strings are opaque and are only meaningful against the sources they name.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"91aae58205b1149dd12a3e9da15a4298af94235d0f092887f0712047e603502a", @"/Views/Inbox/WorkflowsTable.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Inbox_WorkflowsTable : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Static and immutable, so every request shares this one attribute instance. The leading
        /// `~/` is left for the URL resolution tag helper to rewrite against the application's base
        /// path when the first script tag runs.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/js/parameters.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// The `src` attribute of the second script tag, which loads the jQuery DataTables script
        /// through the same `~/` resolution as the first.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/lib/datatables/js/jquery.dataTables.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Only the second script tag carries an explicit `type` attribute. The first script tag is
        /// emitted without one.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", new global::Microsoft.AspNetCore.Html.HtmlString("text/javascript"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the context of the tag currently being processed. It is reassigned from the scope
        /// manager's Begin and End, so it always points at the innermost open tag helper scope.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// One runner per page instance. It runs every tag helper that was added to an execution
        /// context and is reused for both script tags.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing field for the lazily created scope manager below. It stays null until the first
        /// tag helper on the page is processed.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The scope manager is built on first use rather than in a field initializer. It
                // needs the page's instance methods StartTagHelperWritingScope and
                // EndTagHelperWritingScope as delegates, and C# field initializers cannot refer to
                // instance members.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reassigned with a fresh helper for each script tag, so no state from the first tag's
        /// processing carries over to the second.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair marks the view-source span that the enclosed
            // output came from, as offset, length and whether it is literal text. For example,
            // (36, 2, true) covers the two-character literal `\r\n` at offset 36.
            BeginContext(36, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(155, 110, true);
            // The word-break rule targets `.table-responsive`, the class given to the table body
            // further down, so long unbroken values in the rows wrap instead of widening the
            // table.
            WriteLiteral("\r\n<style>\r\n    .table-responsive {\r\n        word-break: break-word;\r\n        width: 100%;\r\n    }\r\n</style>\r\n\r\n");
            EndContext();
            // The last argument is false because this span is produced by tag helper processing
            // rather than copied as literal text.
            BeginContext(265, 42, false);
            // Opens a scope for a script element written with both start and end tags. The long
            // string uniquely identifies this tag instance. The empty async lambda is the
            // element's child content, because the script has no inline body.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "91aae58205b1149dd12a3e9da15a4298af94235d0f092887f0712047e603502a4991", async() => {
            }
            );
            // The helper is added to the context before the attribute, so when RunAsync runs it
            // finds the `src` value and rewrites the `~/` prefix.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no tag helper replaced the content, the child content (empty here) is rendered
            // into the output. This makes Write emit a complete element with its closing tag.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End closes this tag's scope and returns the enclosing context, so the field is ready
            // for the next tag. Skipping it would leave the scope stack unbalanced for the second
            // script tag.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(307, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(309, 87, false);
            // Second script tag, with its own unique identifier. Otherwise it goes through the
            // same Begin, Run, Write, End cycle as the first.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "91aae58205b1149dd12a3e9da15a4298af94235d0f092887f0712047e603502a6192", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // Attributes are added in this order, so the output lists `src` before `type`.
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_1);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_2);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(396, 1220, true);
            // One 1220-character literal span written in two calls. It opens the inline script and
            // defines loadWorkflowState, which shows the wait modal, clears the modal container,
            // fetches the state partial by GET and then shows the container without waiting for
            // the response. It also defines removeWorkflowState, which posts to ClearPersistFlag
            // after a native confirm and reloads. The span ends partway through addComment, at the
            // opening quote of the prompt text.
            WriteLiteral("\r\n\r\n<script type=\"text/javascript\">\r\n\r\n\tfunction loadWorkflowState(wfGuid, isApproval, idWfTimestamp) {\r\n        $(\'#pleaseWait\').modal(\'show\');\r\n        $(\'#modal_container\').children().remove();\r\n\r\n        $.ajax({\r\n            url: \"/Inbox/LoadWorkflowState?wfGuid=\" + wfGuid + \"&isApproval=\" + isApproval + \"&idWfTimestamp=\" + idWfTimestamp,\r\n            success: function (data) {\r\n\r\n                $(\'#pleaseWait\').modal(\'hide\');\r\n                $(\'#modal_container\').html(\'\').append($(data));\r\n            },\r\n            cache: false,\r\n            type:\"GET\"\r\n        });\r\n\r\n        //  $(\'#modal_container\').load();\r\n        $(\'#modal_container\').modal(\"show\");\r\n    }\r\n\r\n\tfunction removeWorkflowState(guid) {\r\n        if (confirm(\"Are you sure you want to clear the persisted workflow?\")) {\r\n            $.ajax({\r\n                url:\"/Inbox/ClearPersistFlag\",\r\n                type:\"post\",\r\n                data:{wfguid:guid},\r\n                cache:false,\r\n                success: function (data) {\r\n         ");
            WriteLiteral("                   window.location.reload();\r\n                        }\r\n                });\r\n        }\r\n    }\r\n\r\n    function addComment(ad_id) {\r\n        var x;\r\n\r\n        var comment = prompt(\"");
            EndContext();
            BeginContext(1617, 12, false);
            // Write HTML-encodes the resource text, and the result sits inside a JavaScript string
            // literal. A character such as & therefore shows in the prompt in its encoded form,
            // for example &amp;.
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Reason);
            EndContext();
            BeginContext(1629, 300, true);
            // Closes addComment and opens confirmDialogApprove. Both branches of addComment vote
            // no. A non-null prompt result, which includes OK with empty text, adds the comment;
            // for example, id 7 and text "late" navigate to
            // /Inbox/Approval?id=7&vote=no&comment=late. Cancel returns null and navigates without
            // a comment.
            WriteLiteral("\", \"\");\r\n\r\n        if (comment != null) {\r\n            location.href = \"/Inbox/Approval?id=\" + ad_id + \"&vote=no&comment=\" + comment;\r\n        }\r\n        else {\r\n            location.href = \"/Inbox/Approval?id=\" + ad_id + \"&vote=no\";\r\n        }\r\n    }\r\n\r\n    function confirmDialogApprove(adID) {\r\n\r\n");
            EndContext();
#line 75 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            // This is an exact comparison against "en-US", so any other culture, for example en-GB
            // or fr-FR, receives the German bootbox defaults. Every dialog function below repeats
            // this same check before its text.
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(2044, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 82 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            // This newline is written whichever way the culture check went.
            BeginContext(2202, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 83 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            // The same condition is tested again, separately from the setDefaults block above, to
            // choose the dialog text. Both tests must stay identical, or German defaults could be
            // paired with English text. Either branch posts to Approval with vote=yes and reloads
            // the page on success.
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(2321, 441, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sicher, dass Sie dieser Workflow genehmigen möchten?\", function (result) {\r\n            if (result == true) {\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/Approval?id=\" + adID + \"&vote=yes\",\r\n                    success: function () { window.location.reload(); },\r\n                    cache:false\r\n                });\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 95 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                // English variant of the approval confirmation. It sends the same POST to Approval
                // with vote=yes, so only the displayed text differs.
                BeginContext(2828, 430, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to approve this workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/Approval?id=\" + adID + \"&vote=yes\",\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 107 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes confirmDialogApprove and opens confirmDialogDeny, whose body again depends on
            // the culture check.
            BeginContext(3280, 53, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogDeny(adID) {\r\n\r\n");
            EndContext();
#line 117 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            // German bootbox defaults for the deny dialog, emitted under the same culture rule as
            // before.
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(3448, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 124 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(3606, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 125 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // The deny dialog embeds a text input with id deny_reason. The main button reads
                // that input only when it is clicked, then posts to Approval with vote=no and the
                // value appended as the comment. An empty input still sends `comment=` with
                // nothing after it. The cancel callback is empty, so the dialog just closes.
                BeginContext(3725, 1030, true);
                WriteLiteral(@"

        bootbox.dialog({
            message: ""Sind Sie sicher, dass sie die Genehmigungsanfrage ablehnen möchten? <br />Bitte geben Sie noch einen Grund für die Ablehnung an.<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Abbrechen"",
                    className: ""btn-default"",
                    callback: function () {

                    }
                },

                main: {
                    label: ""Ablehnen"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/Approval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); }
                        });
                    }
                }
            }
        });

  ");
                // Continues the same literal span with trailing indentation before the German
                // branch closes.
                WriteLiteral("      ");
                EndContext();
#line 160 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                // English deny dialog. Its request is the same as the German one: POST to Approval
                // with vote=no and the deny_reason value as the comment.
                BeginContext(4821, 972, true);
                WriteLiteral(@"

        bootbox.dialog({
            message: ""If you are sure you want to deny this workflow, please enter your reason:<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Cancel"",
                    className: ""btn-default"",
                    callback: function () {

                    }
                },

                main: {
                    label: ""Deny"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/Approval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); }
                        });

                    }
                }
            }
        });


        ");
                EndContext();
#line 200 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes confirmDialogDeny and opens confirmDialogActivityDeny.
            BeginContext(5815, 61, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogActivityDeny(adID) {\r\n\r\n");
            EndContext();
#line 210 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(5989, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 217 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(6146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 218 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // Same dialog layout as the workflow deny, but the main button posts to
                // ActivityApproval instead of Approval and sets cache to false.
                BeginContext(6261, 1081, true);
                WriteLiteral(@"

        bootbox.dialog({
            message: ""Sind Sie sicher, dass sie die Genehmigungsanfrage ablehnen möchten? <br />Bitte geben Sie noch einen Grund für die Ablehnung an.<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Abbrechen"",
                    className: ""btn-default"",
                    callback: function () {

                    }
                },

                main: {
                    label: ""Ablehnen"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/ActivityApproval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); },
                            cache: false
                        });
                    }
");
                WriteLiteral("                }\r\n            }\r\n        });\r\n\r\n        ");
                EndContext();
#line 255 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                // English activity deny dialog. It posts to ActivityApproval with vote=no and the
                // typed reason.
                BeginContext(7401, 1023, true);
                WriteLiteral(@"

        bootbox.dialog({
            message: ""If you are sure you want to deny this workflow, please enter your reason:<br /><br /><input class='form-control' type='text' id='deny_reason'></input>"",
            buttons: {

                cancel: {
                    label: ""Cancel"",
                    className: ""btn-default"",
                    callback: function () {

                    }
                },

                main: {
                    label: ""Deny"",
                    className: ""btn-danger"",
                    callback: function () {

                        $.ajax({
                            type: ""POST"",
                            url: ""/Inbox/ActivityApproval?id="" + adID + ""&vote=no&comment="" + $('#deny_reason').val(),
                            success: function () { window.location.reload(); },
                            cache: false
                        });

                    }
                }
            }
        });


        ");
                EndContext();
#line 295 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes the activity deny function and opens confirmDialogActivityApprove.
            BeginContext(8443, 64, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogActivityApprove(adID) {\r\n\r\n");
            EndContext();
#line 305 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(8622, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 312 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(8780, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 313 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // Activity approval confirmation: on OK it posts to ActivityApproval with vote=yes
                // and reloads on success. The German text is the same as for workflow approval.
                BeginContext(8897, 450, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sicher, dass Sie dieser Workflow genehmigen möchten?\", function (result) {\r\n            if (result == true) {\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/ActivityApproval?id=\" + adID + \"&vote=yes\",\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 325 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                BeginContext(9410, 438, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to approve this workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/ActivityApproval?id=\" + adID + \"&vote=yes\",\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 337 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes the activity approve function and opens confirmDialogStop.
            BeginContext(9868, 53, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogStop(adID) {\r\n\r\n");
            EndContext();
#line 347 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(10036, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 354 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(10194, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 355 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // The stop request posts to StopApproval with only the id, and carries no vote
                // parameter.
                BeginContext(10313, 433, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sicher, dass Sie dieser Workflow beenden möchten?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopApproval?id=\" + adID,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 368 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                BeginContext(10812, 419, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to stop this workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopApproval?id=\" + adID,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 383 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes confirmDialogStop and opens confirmDialogStopActivityApproval, which takes
            // both an id and a guid.
            BeginContext(11253, 75, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogStopActivityApproval(adID, guid) {\r\n\r\n");
            EndContext();
#line 393 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(11441, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 400 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(11598, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 401 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // Sends both values as query parameters to StopActivityApproval. The confirmation
                // text is the same as for stopping a whole workflow.
                BeginContext(11713, 459, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sicher, dass Sie dieser Workflow beenden möchten?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopActivityApproval?id=\" + adID + \"&guid=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 414 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                BeginContext(12231, 445, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to stop this workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopActivityApproval?id=\" + adID + \"&guid=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 429 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes the previous function and opens confirmDialogScheduled, which takes only a
            // guid.
            BeginContext(12695, 58, true);
            WriteLiteral("\r\n    }\r\n\r\n    function confirmDialogScheduled(guid) {\r\n\r\n");
            EndContext();
#line 439 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(12868, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 446 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(13026, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 447 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                // The guid is sent as the `id` query parameter of StopScheduled.
                BeginContext(13145, 447, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sicher, dass dieser geplante Workflow abgebrochen werden soll?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopScheduled?id=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 460 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                BeginContext(13658, 432, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to cancel this scheduled workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopScheduled?id=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 474 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            BeginContext(14112, 2072, true);
            // confirmDialogResume turns undefined flags into false with `||`. If the
            // persisted-until flag is set, it issues one GET with isPersistedUntil=true and
            // returns early, so if both flags are true only that request is sent. Only when
            // neither flag is set does it load a partial into resumeIdleWfPartial.
            // confirmDialogApproveWithValues uses a synchronous request, so the partial is already
            // inserted when its modal is shown. The span ends partway through
            // confirmDialogRunning's name.
            WriteLiteral(@"
    }

    function confirmDialogResume(guid, isPersistedUntil, isWaitingForEvent) {
        isPersistedUntil = isPersistedUntil || false;
        isWaitingForEvent = isWaitingForEvent || false;

        if (isPersistedUntil) {
            $.ajax({
                url: '/Inbox/ResumeIdleWf?guid=' + guid + '&isPersistedUntil=true',
                success: function (data) {
                    window.location.reload(); 
                },
                cache: false,
                type: ""GET""
            });

            return;
        }

        if (isWaitingForEvent) {
            $.ajax({
                url: '/Inbox/ResumeIdleWf?guid=' + guid + '&isPersistedUntil=false&isWaitingForEvent=true',
                success: function (data) {
                    window.location.reload();
                },
                cache: false,
                type: ""GET""
            });

            return;
        }

        $('#pleaseWait').modal('show');

        $(""#resumeIdleW");
            WriteLiteral(@"fPartial"").children().remove();

        $.ajax({
            url: '/Inbox/ResumeIdleWf?guid=' + guid,
            success: function (data) {
                $('#pleaseWait').modal('hide');
                $('#resumeIdleWfPartial').html('').append($(data));
            },
            cache: false,
            type:""GET""
        });

        $('#resumeIdleWfPartial').modal(""show"");

    }

    function confirmDialogApproveWithValues(id, guid) {
        $('#pleaseWait').modal('show');

        $(""#approveWithValuesWfPartial"").children().remove();

        $.ajax({
            url:'/Inbox/ApproveWithValues?id=' + id + '&guid=' + guid,
            type:'GET',
            async:false,
            cache:false,
            success: function (data) {
                $('#pleaseWait').modal('hide');
                $('#approveWithValuesWfPartial').html('').append($(data));
            }
        });

        $('#approveWithValuesWfPartial').modal(""show"");

    }

    function confirmD");
            WriteLiteral("ialogRunning(guid) {\r\n\r\n");
            EndContext();
#line 551 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            // German bootbox defaults for the running-workflow dialog, under the same culture
            // rule.
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(16299, 138, true);
                WriteLiteral("\r\n        bootbox.setDefaults({\r\n            locale: \"de\",\r\n            backdrop: true,\r\n            animate: true,\r\n        });\r\n        ");
                EndContext();
#line 558 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
                      }

#line default
#line hidden
            BeginContext(16457, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 559 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
            // On OK, posts the guid to StopRunning as the `guid` parameter and reloads on success.
            if (Thread.CurrentThread.CurrentUICulture.Name != "en-US")
            {

#line default
#line hidden
                BeginContext(16576, 440, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Sind Sie sich sicher, dass Sie diesen Workflow anhalten möchten?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopRunning?guid=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 572 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }
    else
    {

#line default
#line hidden
                BeginContext(17082, 428, true);
                WriteLiteral("\r\n        bootbox.confirm(\"Are you sure you want to stop this running workflow?\", function (result) {\r\n            if (result == true) {\r\n\r\n                $.ajax({\r\n                    type: \"POST\",\r\n                    url: \"/Inbox/StopRunning?guid=\" + guid,\r\n                    success: function () { window.location.reload(); },\r\n                    cache: false\r\n                });\r\n\r\n            }\r\n        });\r\n        ");
                EndContext();
#line 586 "A:\Xamarin\git\RALVIDOR.Flowster\RALVIDOR.Flowster.Web\Views\Inbox\WorkflowsTable.cshtml"
    }

#line default
#line hidden
            // Closes confirmDialogRunning and the first inline script block.
            BeginContext(17532, 26, true);
            WriteLiteral("\r\n    }\r\n\r\n\r\n</script>\r\n\r\n");
            EndContext();
            BeginContext(31849, 172, true);
            // The table id paramTable is what paramFunction looks up. The header has seven
            // columns: a fixed `#` column and six localized labels.
            WriteLiteral("\r\n\r\n\r\n<table class=\"table table-inbox table-striped table-hover \" id=\"paramTable\">\r\n    <thead>\r\n        <tr>\r\n            <th style=\"width: 30px;\">#</th>\r\n            <th>");
            EndContext();
            BeginContext(32022, 17, false);
            // Each header label goes through Write, so it is HTML-encoded and any markup in a
            // resource value appears as plain text.
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.DisplayName);
            EndContext();
            BeginContext(32039, 23, true);
            WriteLiteral("</th>\r\n            <th>");
            EndContext();
            BeginContext(32063, 16, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Parameters);
            EndContext();
            BeginContext(32079, 23, true);
            WriteLiteral("</th>\r\n            <th>");
            EndContext();
            BeginContext(32103, 15, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Startedby);
            EndContext();
            BeginContext(32118, 23, true);
            WriteLiteral("</th>\r\n            <th>");
            EndContext();
            BeginContext(32142, 19, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Submittedtime);
            EndContext();
            BeginContext(32161, 23, true);
            WriteLiteral("</th>\r\n            <th>");
            EndContext();
            BeginContext(32185, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Status);
            EndContext();
            BeginContext(32197, 41, true);
            WriteLiteral("</th>\r\n            <th style=\"width:10%\">");
            EndContext();
            BeginContext(32239, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Action);
            EndContext();
            BeginContext(32251, 734, true);
            // The table body is left empty for loadMoreInboxInfo to fill. resumeIdleWfPartial and
            // approveWithValuesWfPartial are the modal hosts used by the resume and
            // approve-with-values handlers. The pleaseWait modal has a static backdrop and
            // keyboard disabled, so clicking outside it or pressing Escape does not close it while
            // a request runs.
            WriteLiteral("</th>\r\n            \r\n        </tr>\r\n    </thead>\r\n\r\n    <tbody id=\"workflowTableBody\" class=\"table-responsive\">\r\n      \r\n    </tbody>\r\n\r\n</table>\r\n\r\n\r\n<div id=\"resumeIdleWfPartial\" class=\"modal fade\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"myModalLabel\" style=\"max-height: 100%; overflow-y:auto\">\r\n</div>\r\n\r\n<div id=\"approveWithValuesWfPartial\" class=\"modal fade\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"myModalLabel\" style=\"max-height: 100%; overflow-y:auto\">\r\n</div>\r\n\r\n<div class=\"modal fade\" id=\"pleaseWait\" data-backdrop=\"static\" data-keyboard=\"false\">\r\n    <div class=\"modal-dialog mobile-loader\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"modal-header\">\r\n\r\n                <h4 class=\"modal-title\">");
            EndContext();
            BeginContext(32986, 16, false);
            // The localized "processing" label is followed by a literal "..." in the next span.
            Write(RALVIDOR.Flowster.Web.Resources.Inbox.Processing);
            EndContext();
            BeginContext(33002, 4203, true);
            // The three showModal functions post form data and show modal_container only after the
            // response has been inserted. A `.done` handler also hides the wait modal.
            // loadMoreInboxInfo is called as soon as the script is parsed, and the table body
            // already exists above it. Passing true clears the rows and the two cursor values.
            // Each request sends the filter fields and cursor as JSON, and the returned HTML is
            // appended to the existing rows. The load-more element is shown only when count is
            // exactly 20.
            WriteLiteral(@"...</h4>
            </div>
            <div class=""modal-body"">
                <div class=""progress progress-striped active"">
                    <div class=""progress-bar"" role=""progressbar"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100"" style=""width:100%"">
                        <span class=""sr-only"">100% Complete</span>
                    </div>
                </div>
            </div>

        </div><!-- /.modal-content -->
    </div><!-- /.modal-dialog -->
</div><!-- /.modal -->

<script type=""text/javascript"">
    function showModalWSP(guid, type) {
        $('#pleaseWait').modal('show');
        $('#modal_container').children().remove();

        $.ajax({
                        cache: false,
            async: true,
            url: '/Inbox/GetModalWsp',
            data: { wfGuid: guid, type: type },
            type: 'POST',
            success: function (data) {
                $('#pleaseWait').modal('hide');
                $('#modal_container').html('').a");
            WriteLiteral(@"ppend($(data));

                $('#modal_container').modal(""show"");
                            }
                        }).done(function () { $('#pleaseWait').modal('hide'); });
    }

    function showModalLiveTracking(guid, type) {
        if(guid==null){
            window.location.reload();
        }

        $('#pleaseWait').modal('show');
        $('#modal_container').children().remove();

        $.ajax({
            cache: false,
            async: true,
            url: '/Inbox/GetModalLiveTracking',
            data: { wfGuid: guid, type: type },
            type: 'POST',
            success: function (data) {
                $('#pleaseWait').modal('hide');
                $('#modal_container').html('').append($(data));

                $('#modal_container').modal(""show"");
            }
        }).done(function () { $('#pleaseWait').modal('hide'); });
    }

    function showModalApprovalDetails(id) {
        $('#pleaseWait').modal('show');
        $('#modal_conta");
            WriteLiteral(@"iner').children().remove();

        $.ajax({
            cache: false,
            async: true,
            url: '/Inbox/GetModalApprovalDetails',
            data: { id: id },
            type: 'POST',
            success: function (data) {
                $('#pleaseWait').modal('hide');
    
                $('#modal_container').html('').append($(data));
                $('#modal_container').modal(""show"");
            }
        }).done(function () { $('#pleaseWait').modal('hide'); });
    }

    var lastDateTimeEntry = '';
    var lastGuidEntry = '';
    var count = 0;

    loadMoreInboxInfo();

    function loadMoreInboxInfo(clear) {
       
        $(""#loadMoreLoaderDiv"").show();
        $(""#loadMoreDiv"").hide();

        if (clear == true) {
            $('#workflowTableBody').html('');   
            lastDateTimeEntry = '';
            lastGuidEntry = '';
        }      

        var obj = {
            filterWfName: $('#filterWfName').val(),
            filterUserna");
            WriteLiteral(@"me: $('#filterUsername').val(),
            filterStatus: $('#filterStatus').val(),
            filterStartDateTimeString: $('#filterStartDateTime').val(),
            filterEndDateTimeString: $('#filterEndDateTime').val(),

            lastDateTimeEntry: lastDateTimeEntry,
            lastGuidEntry: lastGuidEntry
        }
      
        $.ajax({
            headers: {
                'Accept': 'application/json',
                'Content-Type': 'application/json'
            },
            type: ""post"",
            cache: false,
           data: JSON.stringify(obj),
            url: ""/Inbox/InboxInfoPaginated""
           
        }).then(function (data) {
           
            //console.log($('.workflowTableBody').html('').append($(data)));
            $('#workflowTableBody').html($('#workflowTableBody').html() + data);

            $(""#loadMoreLoaderDiv"").hide();

            if (count == 20) {
                $(""#loadMoreDiv"").show();
            }
            else {
      ");
            WriteLiteral("          $(\"#loadMoreDiv\").hide();\r\n            }\r\n            \r\n        });\r\n      \r\n    }\r\n\r\n</script>\r\n");
            EndContext();
            BeginContext(37245, 940, true);
            // paramFunction hides each row whose third cell (index 2) does not contain the input
            // text, ignoring case; for example, input "abc" matches "xABCy". Header rows have no
            // td, so they are skipped and stay visible. modal_container gets the same static,
            // keyboard-disabled setup as the wait modal.
            WriteLiteral("\r\n<script>\r\n    function paramFunction() {\r\n        var input, filter, table, tr, td, i, txtValue;\r\n        input = document.getElementById(\"paramInput\");\r\n        filter = input.value.toUpperCase();\r\n        table = document.getElementById(\"paramTable\");\r\n        tr = table.getElementsByTagName(\"tr\");\r\n        for (i = 0; i < tr.length; i++) {\r\n            td = tr[i].getElementsByTagName(\"td\")[2];\r\n            if (td) {\r\n                txtValue = td.textContent || td.innerText;\r\n                if (txtValue.toUpperCase().indexOf(filter) > -1) {\r\n                    tr[i].style.display = \"\";\r\n                } else {\r\n                    tr[i].style.display = \"none\";\r\n                }\r\n            }\r\n        }\r\n    }\r\n</script>\r\n<div id=\"modal_container\" class=\"modal fade\" data-backdrop=\"static\" data-keyboard=\"false\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"myModalLabel\" style=\"max-height: 100%; overflow-y:auto\">\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// These properties are filled in by the view activation infrastructure before the page
        /// executes. Their private setters keep page code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
