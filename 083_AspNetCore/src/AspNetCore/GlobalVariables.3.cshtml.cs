/*
 * Renders the Global variables settings page as a Razor page, writing output in the order shown: a
 * line break, the settings left-menu partial, and then a script block. The script wires the
 * GlobalVariablesGrid to the Refresh button, the Search button and the search box. It also defines
 * the grid callbacks that open the editor, reload the grid and show alert messages in #InfoFlash.
 * The injected properties at the end are set by the Razor activator before the page executes.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "/Views/_ViewImports.cshtml"
    using Microsoft.Extensions.Localization;

#line default
#line hidden
#line 2 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 3 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 4 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 5 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 6 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 7 "/Views/_ViewImports.cshtml"
    using Web.Services;

#line default
#line hidden
#line 8 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 9 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#line 10 "/Views/_ViewImports.cshtml"

#line default
#line hidden
    /// <summary>
    /// Records a SHA-256 checksum for each source view the page is built from, keyed by that view's
    /// path.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e", @"/Views/Settings/GlobalVariables.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Settings_GlobalVariables : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // BeginContext takes a source offset, a length and a literal flag, so (18, 8, true)
            // marks 8 characters of literal text starting at offset 18.
            BeginContext(18, 8, true);
            WriteLiteral("\r\n");
            EndContext();
#line 1 "/Views/_ViewImports.cshtml"
 // The partial is awaited before the script literal is written, so the left-menu markup always
 // comes before the script in the response.
 await Html.RenderPartialAsync("~/Views/Settings/SettingsLeftMenu.cshtml"); 

#line default
#line hidden
            // Sets the page title and declares lastFocused, params and newParams as page-level
            // globals. On document ready, Refresh resets the grid to page 1 and reloads it, and
            // returns false to cancel the click's default action.
            BeginContext(126, 319, true);
            WriteLiteral(@"


<script type=""text/javascript"">
    ABP.UI.Title = ""Global variables"";
    var lastFocused = undefined;
    var params = {};
    var newParams = {};

    $(document).ready(function () {
        $('#Refresh').click(function () {
            $('#GlobalVariablesGrid').flexOptions({ ""cur_page"": 1 }).flexReload();
            return false;
        });

        $('#Search').addClass(""flex-event-bind"");
        $('#Search').click(function () {
            var search = $(""#search_value"").val();
");
            EndContext();
            BeginContext(446, 78, true);
            // The Search handler only resets the grid to page 1. It returns true so the click is
            // not cancelled.
            WriteLiteral("            $(\'#GlobalVariablesGrid\').flexOptions({ \"cur_page\": 1 });\r\n");
            EndContext();
            BeginContext(550, 623, true);
            // Enter (which == 13) calls loadByVIN when the page defines it and otherwise triggers
            // Search, and returning false stops the default keypress handling. The ready handler
            // then removes the layout modal and its parent, and clears and hides #InfoFlash.
            WriteLiteral(@"            return true;
        });

        $(""#search_value"").keypress(function (e) {
            if (e.which == 13) {
                // check to see if this is a VIN and do an instant load
                if (typeof loadByVIN == 'function') {
                    loadByVIN();
                }
                else {
                    $('#Search').click();
                }
                return false;
            }
        });

        $(""#bpChangeLayoutModal"").parent().remove();
        $(""#bpChangeLayoutModal"").remove();
        $(""#InfoFlash"").hide().html("""").removeClass(""alert alert-success alert-info alert-danger"");
    });

    function refreshGrid() {
        $(""#GlobalVariablesGrid"").flexReload();
    }

");
            EndContext();
            BeginContext(1499, 1136, true);
            // ADD calls edithandler with undefined and EDIT passes the record id. DELETE falls
            // through to SAVE, and both reload the grid. Each div.alert found in result.response
            // gets two non-breaking spaces and an info icon prepended to its label. Because .html
            // replaces the content of #InfoFlash, only the last alert stays visible.
            WriteLiteral(@"    function onGridSuccess(result) {
        //success logic here
        switch (result.ralvidorGridAction) {
            case ""ADD"":
                edithandler(undefined);
                break;
            case ""EDIT"":
                edithandler(result.ralvidorRecordId);
                break;
            case ""DELETE"":
            // TODO: Need to confirm delete action here on the clienbt side
            case ""SAVE"":
                refreshGrid();
                break;
            default:
                break;
        }

        var vars = $(result.response);
        vars.filter(""div.alert"").each(function () {
            var label = $(this).find(""strong:first"");
            var infoMessage = $(this).find(""span:first"");
            if (!$(""#InfoFlash"").hasClass(""alert alert-success alert-info alert-danger"")) {
                $(""#InfoFlash"").addClass($(this).attr(""class""));
            }
            label.html(""&nbsp;&nbsp;"" + label.html());
            label.prepend($(""<span aria-hidden=\""true\"" class=\""glyphicon glyphicon-info-sign\""></span>""));
            $(""#InfoFlash"").html($(this)).show();
 ");
            // onGridBegin clears and hides #InfoFlash before each grid request and returns true so
            // the request goes ahead. onGridClear reloads the grid.
            WriteLiteral("       });\r\n    }\r\n\r\n    function onGridFailure(result) {\r\n        //failure logic here\r\n    }\r\n\r\n    function onGridBegin() {\r\n        //before ajax request logic\r\n        $(\"#InfoFlash\").hide().html(\"\").removeClass(\"alert alert-success alert-info alert-danger\");\r\n        return true;\r\n    }\r\n\r\n    function onGridClear() {\r\n        //failure logic here\r\n        refreshGrid();\r\n    }\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInjectAttribute are filled in when the page is activated, and
        /// their private setters keep other code from replacing them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// T is the string localizer for SharedResource.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.Extensions.Localization.IStringLocalizer<SharedResource> T { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor ContextA { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IService WebSvc { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IRESTfulApiService RestSvc { get; private set; }
    }
}
#pragma warning restore 1591
