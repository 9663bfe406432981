/*
 * Renders a large modal dialog with details of one workflow, which is identified by
 * ViewData["wfGuid"]. ExecuteAsync writes the markup top to bottom: a header with a localized
 * title and the workflow's display name, a "Workflow Info" tab whose pane is filled by a partial
 * view, and optional approval-log tabs chosen from two ViewData lists of (guid, int) pairs. The
 * lists are read once into locals in the tab-strip section and reused later to decide which panes
 * to render, so that section must run before the panes. Tab links and panes get ids built from a
 * fixed prefix plus the guid, so each link can find its pane. Localized strings come from the
 * Inbox and Shared resource classes.
 */
#pragma checksum "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "383cca989ae1ee85af6e6b01595ec146fe16ab0a5b656ae8f6e3ba5859735fd8"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"

#line default
#line hidden
#line 2 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
    using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    /// <summary>
    /// These attributes record SHA-256 checksums of the imports view and of this view's template,
    /// so the loaded page can be matched against those source files.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"383cca989ae1ee85af6e6b01595ec146fe16ab0a5b656ae8f6e3ba5859735fd8", @"/Views/Inbox/ModalWSP.cshtml")]
    public class Views_Inbox_ModalWSP : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole dialog in document order. Each Write or WriteLiteral appends to the
        /// page output, so moving a block moves its markup. The only awaits are the partial
        /// renders.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one output span with its offset and
            // length in the template, for page instrumentation. The last flag is true for literal
            // text and false for expressions. The pairs do not change the markup.
            BeginContext(96, 273, true);
            WriteLiteral(@"

<div class=""modal-dialog modal-lg dialog-result-mobile"">
    <div class=""modal-content"">
        <div class=""modal-header"">
            <button type=""button"" class=""close"" data-dismiss=""modal"" aria-hidden=""true"">&times;</button>
            <h4 class=""modal-title"">");
            EndContext();
            BeginContext(370, 21, false);
#line 14 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                               // Write HTML-encodes the resource string. It is followed by a space
                               // and then the display name from ViewData.
                               Write(Inbox.DetailsWorkflow);

#line default
#line hidden
            EndContext();
            BeginContext(391, 1, true);
            WriteLiteral(" ");
            EndContext();
            BeginContext(393, 25, false);
#line 14 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                                             // ViewData["wfDisplayName"] is written as an object,
                                                             // so whatever type the controller stored is turned
                                                             // into text and HTML-encoded.
                                                             Write(ViewData["wfDisplayName"]);

#line default
#line hidden
            EndContext();
            BeginContext(418, 170, true);
            WriteLiteral("</h4>\r\n        </div>\r\n\r\n        <div class=\"modal-body\">\r\n            <ul class=\"nav nav-tabs\" role=\"tablist\">\r\n                <li role=\"presentation\" class=\"active\"><a");
            EndContext();
            // The href is built from two parts, as the trailing 2 declares: the literal
            // "#taskWfinfo" and the guid. For example, wfGuid "abc" gives href="#taskWfinfoabc",
            // which must match the pane id written further down.
            BeginWriteAttribute("href", " href=\"", 588, "\"", 627, 2);
            WriteAttributeValue("", 595, "#taskWfinfo", 595, 11, true);
#line 17 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 606, ViewData["wfGuid"], 606, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(628, 75, true);
            WriteLiteral(" aria-controls=\"home\" role=\"tab\" data-toggle=\'tab\'>Workflow Info</a></li>\r\n");
            EndContext();
#line 18 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                

                // Both lists start empty, so the later pane checks can call Any without null
                // checks when ViewData has no entry.
                List<KeyValuePair<string, int>> LightApprovalWithValuesWFs = new List<KeyValuePair<string, int>>();
                List<KeyValuePair<string, int>> LightApprovalActivityWFs = new List<KeyValuePair<string, int>>();

                // The as-cast yields null when the entry is missing or holds another type. In that
                // case the empty local list is kept, and neither the tab nor the pane for
                // approvals with values appears.
                if (ViewData["LightApprovalWithValuesWFs"] as List<KeyValuePair<string, int>> != null)
                {
                    LightApprovalWithValuesWFs = ViewData["LightApprovalWithValuesWFs"] as List<KeyValuePair<string, int>>;
                    // The tab link appears only when the list has a pair keyed by this workflow's
                    // guid and ViewData["approvalInfo"] is null. Whenever the list is non-empty,
                    // ViewData["wfGuid"] must be present, because ToString is called on it for
                    // each element compared.
                    if (LightApprovalWithValuesWFs.Any(x => x.Key == ViewData["wfGuid"].ToString()) && ViewData["approvalInfo"] == null)
                    {

#line default
#line hidden
            BeginContext(1344, 60, true);
            WriteLiteral("\r\n                                <li role=\"presentation\"><a");
            EndContext();
            BeginWriteAttribute("href", " href=\"", 1404, "\"", 1444, 2);
            WriteAttributeValue("", 1411, "#taskAppInfo", 1411, 12, true);
#line 26 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 1423, ViewData["wfGuid"], 1423, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1445, 50, true);
            WriteLiteral(" aria-controls=\"home\" role=\"tab\" data-toggle=\'tab\'");
            EndContext();
            // The onclick value joins three parts: the function-name prefix, the int value of the
            // first matching pair, and "()". For example, value 7 gives
            // onclick="ShowApprovalValuesInfo7()", so a function with exactly that name is called
            // on click.
            BeginWriteAttribute("onclick", " onclick=\"", 1495, "\"", 1606, 3);
            WriteAttributeValue("", 1505, "ShowApprovalValuesInfo", 1505, 22, true);
            // First cannot fail here, because the enclosing Any check already found a matching
            // key. With duplicate keys the earliest pair wins.
            WriteAttributeValue("", 1527, LightApprovalWithValuesWFs.First(x => x.Key == ViewData["wfGuid"].ToString()).Value, 1527, 77, false);
            WriteAttributeValue("", 1604, "()", 1604, 2, true);
            EndWriteAttribute();
            BeginContext(1607, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(1609, 24, false);
#line 28 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                                                                                                                                                    // Both approval tab variants show the same localized
                                                                                                                                                                    // label; only their onclick handlers differ.
                                                                                                                                                                    Write(Inbox.ApprovalDetailsLog);

#line default
#line hidden
            EndContext();
            BeginContext(1633, 41, true);
            WriteLiteral("</a></li>\r\n\r\n                            ");
            EndContext();
#line 30 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                       
                    }
                }
                // The second list is read from a different ViewData key,
                // LightApprovalByActivityWF, and follows the same rules as the first. The two
                // tests are independent, so both tab links can be written for one workflow.
                if (ViewData["LightApprovalByActivityWF"] as List<KeyValuePair<string, int>> != null)
                {
                    LightApprovalActivityWFs = ViewData["LightApprovalByActivityWF"] as List<KeyValuePair<string, int>>;
                    if (LightApprovalActivityWFs.Any(x => x.Key == ViewData["wfGuid"].ToString()) && ViewData["approvalInfo"] == null)
                    {

#line default
#line hidden
            BeginContext(2176, 60, true);
            WriteLiteral("\r\n                                <li role=\"presentation\"><a");
            EndContext();
            BeginWriteAttribute("href", " href=\"", 2236, "\"", 2276, 2);
            WriteAttributeValue("", 2243, "#taskAppInfo", 2243, 12, true);
#line 37 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 2255, ViewData["wfGuid"], 2255, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2277, 50, true);
            WriteLiteral(" aria-controls=\"home\" role=\"tab\" data-toggle=\'tab\'");
            EndContext();
            BeginWriteAttribute("onclick", " onclick=\"", 2327, "\"", 2442, 3);
            // Here the handler prefix is ShowApprovalActivityInfo, so value 3 yields
            // onclick="ShowApprovalActivityInfo3()".
            WriteAttributeValue("", 2337, "ShowApprovalActivityInfo", 2337, 24, true);
            WriteAttributeValue("", 2361, LightApprovalActivityWFs.First(x => x.Key == ViewData["wfGuid"].ToString()).Value, 2361, 79, false);
            WriteAttributeValue("", 2440, "()", 2440, 2, true);
            EndWriteAttribute();
            BeginContext(2443, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2445, 24, false);
#line 39 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                                                                                                                                                    Write(Inbox.ApprovalDetailsLog);

#line default
#line hidden
            EndContext();
            BeginContext(2469, 41, true);
            WriteLiteral("</a></li>\r\n\r\n                            ");
            EndContext();
#line 41 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                       
                    }
                }
            
#line default
#line hidden
            BeginContext(2594, 122, true);
            WriteLiteral("\r\n            </ul>\r\n\r\n            <div class=\"tab-content\">\r\n                <div role=\"tabpanel\" class=\"tab-pane active\"");
            EndContext();
            // The pane id is "taskWfinfo" plus the guid, without the leading "#", matching the
            // href of the first tab. Its class marks it as the pane shown when the dialog opens.
            BeginWriteAttribute("id", " id=\"", 2716, "\"", 2752, 2);
            WriteAttributeValue("", 2721, "taskWfinfo", 2721, 10, true);
#line 47 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 2731, ViewData["wfGuid"], 2731, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2753, 31, true);
            WriteLiteral(">\r\n                    <br />\r\n");
            EndContext();
#line 49 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                     // The partial gets no explicit model, so it sees this page's ViewData. Its
                     // markup is written straight into the pane before the closing div that
                     // follows.
                     await Html.RenderPartialAsync("WorkflowStartParameterTemplate");

#line default
#line hidden
            BeginContext(2921, 24, true);
            WriteLiteral("                </div>\r\n");
            EndContext();
#line 51 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                 // The pane test uses the locals filled above and does not look at approvalInfo.
                 // So the pane is written whenever the list holds the guid, even when its tab link
                 // was left out. If the ViewData entry was missing, the list is empty and this
                 // test is false.
                 if (LightApprovalWithValuesWFs.Any(x => x.Key == ViewData["wfGuid"].ToString()))
                {

#line default
#line hidden
            BeginContext(3113, 67, true);
            WriteLiteral("\r\n                            <div role=\"tabpanel\" class=\"tab-pane\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 3180, "\"", 3217, 2);
            WriteAttributeValue("", 3185, "taskAppInfo", 3185, 11, true);
#line 54 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 3196, ViewData["wfGuid"], 3196, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3218, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 55 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                 // The int value of the first matching pair is passed as the
                                 // partial's model, so the partial receives the same number that
                                 // appears in the tab's onclick handler name.
                                 await Html.RenderPartialAsync("ApprovalLogWithValues", LightApprovalWithValuesWFs.First(x => x.Key == ViewData["wfGuid"].ToString()).Value);

#line default
#line hidden
            BeginContext(3390, 62, true);
            WriteLiteral("\r\n                            </div>\r\n                        ");
            EndContext();
#line 57 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                }

#line default
#line hidden
#line 57 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                 // Mirrors the check above for the activity list. Its pane reuses the
                 // "taskAppInfo" id prefix.
                 if (LightApprovalActivityWFs.Any(x => x.Key == ViewData["wfGuid"].ToString()))
                {

#line default
#line hidden
            BeginContext(3634, 67, true);
            WriteLiteral("\r\n                            <div role=\"tabpanel\" class=\"tab-pane\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 3701, "\"", 3738, 2);
            WriteAttributeValue("", 3706, "taskAppInfo", 3706, 11, true);
#line 60 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
WriteAttributeValue("", 3717, ViewData["wfGuid"], 3717, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3739, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#line 61 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                 // Renders ApprovalLogActivity with the matching pair's int value
                                 // as its model. This is the same number the activity tab's
                                 // handler name carries.
                                 await Html.RenderPartialAsync("ApprovalLogActivity", LightApprovalActivityWFs.First(x => x.Key == ViewData["wfGuid"].ToString()).Value);

#line default
#line hidden
            BeginContext(3911, 60, true);
            WriteLiteral("                            </div>\r\n                        ");
            EndContext();
#line 63 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                }

#line default
#line hidden
            BeginContext(4022, 161, true);
            // Closes the tab content and the modal body, then opens the footer. The button's
            // data-dismiss="modal" closes the dialog.
            WriteLiteral("            </div>\r\n        </div>\r\n\r\n\r\n\r\n\r\n\r\n        <div class=\"modal-footer\">\r\n            <button type=\"button\" class=\"btn btn-default\" data-dismiss=\"modal\">");
            EndContext();
            BeginContext(4184, 12, false);
#line 73 "C:\Users\dev.user\Source\Repos\Main\Saas_v1_1\RALVIDOR.Flowster.Web\Views\Inbox\ModalWSP.cshtml"
                                                                            // Shared.Close supplies the localized caption of the
                                                                            // close button and is HTML-encoded like the other
                                                                            // resource writes.
                                                                            Write(Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(4196, 94, true);
            WriteLiteral("</button>\r\n        </div>\r\n    </div><!-- /.modal-content -->\r\n</div><!-- /.modal-dialog -->\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked with RazorInject are filled in by the framework when the page is
        /// activated, before ExecuteAsync runs. Of these, only Html is used by this view, for its
        /// partial renders.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
