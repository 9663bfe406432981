/*
 * Renders the task overview page as HTML, writing each piece to the response in document order. It
 * builds a header bar with a title from ViewData, a search box and, when the
 * "showRefreshCategories" flag is on, refresh buttons that hold their position based on the
 * session value "lockHeader". It then writes a breadcrumb list, loader images and empty
 * containers. The embedded script fills those containers from /Tasks endpoints over AJAX: category
 * tiles on page load, workflow lists when a category is picked, and search results when Enter is
 * pressed in the search box. The injected helper properties must be set before ExecuteAsync runs,
 * because the page reads the session and builds URLs through them.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using RALVIDOR.Flowster.Web.Resources;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Controllers;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Html;
    using RALVIDOR.Flowster.Web.Services;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.Options;
    #line 1 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"

    #line default
    #line hidden
    #line 2 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using System.Security.Claims;

    #line default
    #line hidden
    #line 3 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"

    #line default
    #line hidden
    #line 4 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using System.Text;

    #line default
    #line hidden
    #line 5 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"

    #line default
    #line hidden
    #line 6 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using System.Text.Encodings.Web;

    #line default
    #line hidden
    #line 7 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using System.Web;

    #line default
    #line hidden
    #line 9 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using Microsoft.AspNetCore.Http.Extensions;

    #line default
    #line hidden
    #line 12 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\_ViewImports.cs"
    using Microsoft.AspNetCore.Mvc.ModelBinding;

    #line default
    #line hidden
    using Microsoft.AspNetCore.Mvc.Razor;
#line 2 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
using System.Security.Claims;
using System.Threading.Tasks;

    #line default
    #line hidden
#line 3 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"

    #line default
    #line hidden
#line 4 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
using Microsoft.AspNetCore.Http;

    #line default
    #line hidden
#line 5 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
using RALVIDOR.Flowster.Web.Resources;

    #line default
    #line hidden
    /// <summary>
    /// Stores a SHA-256 checksum of each source template, so the runtime can tell whether these
    /// .cshtml files still match this class.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"97b8fb4d43496395bc7ae2b94b6d2da30c5ead73e3eecb6027b3b53ea3a3d918", @"/Views/Tasks/Index.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole page in one pass with no awaits, so it runs synchronously and returns
        /// an already completed task.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#line 7 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
  
    // ViewBag and ViewData share one dictionary, so the layout can read this as ViewData["Title"];
    // a missing "TasksLocalizer" entry still gives " - Portal".
    ViewBag.Title = ViewData["TasksLocalizer"] + " - Portal";

#line default
#line hidden
            // Each BeginContext/EndContext pair marks which span of the template the next write
            // comes from: a character offset, a length, and whether the text is literal (here 609
            // literal characters starting at offset 315).
            BeginContext(315, 609, true);
            // The fixed header is hidden on xs and sm screens, and margin-left:auto pushes the
            // search box to the right edge of the flex row.
            WriteLiteral(@"<style type=""text/css"">
    .flex-container {
        display: flex;
    }
    .headerbarsearch {
        height: 34px !important;
        padding: 6px 12px !important;
        margin-left: auto;
    }
    .flex-panel {
        display: flex;
        gap: 1rem;
        align-items: center;
        padding-top: 0;
        height: inherit;
        padding: 0 !important;
    }
</style>
<div class=""panel panel-default panel-header navbar-fixed-top-custom hidden-xs hidden-sm flex-container"" style=""z-index:1000"">
    <div class=""panel-body flex-panel"">
        <span class=""section-title"">");
            EndContext();
            BeginContext(925, 31, false);
#line 29 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
        // Write HTML-encodes the value, and a null entry writes nothing.
        Write(ViewData["CategoriesLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(956, 175, true);
            WriteLiteral(@"</span>
        <div style=""margin-left: auto"" >
            <input type=""search"" id=""inputsearchTerm"" name=""inputsearchTerm"" class=""fa form-control rounded headerbarsearch""");
            EndContext();
            // With a single attribute value, Razor writes the attribute only when that value is
            // not null or false, so a null Tasks.Search drops the placeholder attribute entirely.
            BeginWriteAttribute("placeholder", " placeholder=\"", 1131, "\"", 1158, 1);
#line 31 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
WriteAttributeValue("", 1145, Tasks.Search, 1145, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1159, 101, true);
            // Each keypress calls handle(event) from the script below, which starts a search only
            // on Enter.
            WriteLiteral(" onkeypress=\"handle(event);\" aria-label=\"Search\" aria-describedby=\"search-addon\" />\r\n        </div>\r\n");
            EndContext();
#line 33 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
         // The flag must be stored as a bool: if the key is missing, unboxing null throws, and if
         // it holds any other type, the cast throws InvalidCastException.
         if ((bool)ViewData["showRefreshCategories"])
        {

#line default
#line hidden
            BeginContext(1334, 122, true);
            WriteLiteral("            <div class=\"pull-right \">\r\n                <a class=\"activate btn btn-success btn-sm btn-update-workflow-list\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 1456, "\"", 1489, 1);
#line 36 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
WriteAttributeValue("", 1464, Tasks.UpdateWorkflowlist, 1464, 25, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1490, 82, true);
            // The two-second setTimeout delays the sync request, and the "activate" class lets the
            // ready handler play the #box animation first.
            WriteLiteral(" style=\"cursor:pointer;height:auto\" onclick=\"setTimeout(refreshCategories, 2000)\">");
            EndContext();
            BeginContext(1573, 24, false);
            // The same resource string is used for both the tooltip and the link text.
            Write(Tasks.UpdateWorkflowlist);
            EndContext();
            BeginContext(1597, 26, true);
            WriteLiteral("</a>\r\n            </div>\r\n");
            EndContext();
#line 41 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
        }

#line default
#line hidden
            BeginContext(1634, 117, true);
            // The HTML comment goes to the browser as part of the page text.
            WriteLiteral("    </div>\r\n</div>\r\n<!---Check if the refresh categories button is enabled and the locked header(fixed position)-->\r\n");
            EndContext();
        // The second block for the same flag is the small-screen variant, shown only on xs and sm
        // screens through hidden-lg hidden-md.
        if ((bool)ViewData["showRefreshCategories"])
        {
            // A missing session value gives null through the ?. operator, and ToLower makes the
            // check case-insensitive, so "True" also matches.
            var lockHeader = HttpContextAccessor.HttpContext.Session.GetString("lockHeader")?.ToLower();
            // For example, "TRUE" becomes "true" and gives "position:fixed"; null or any other
            // value gives an empty string.
            var lockedHeaderStyle = lockHeader == "true" ? "position:fixed" : "";
            BeginContext(2024, 71, true);
            WriteLiteral("    <button type=\"button\" onclick=\"setTimeout(refreshCategories, 2000)\"");
            EndContext();
            // Two values mean the style attribute is always written, either as
            // "position:fixed;z-index:1030" or as ";z-index:1030".
            BeginWriteAttribute("style", " style=\"", 2095, "\"", 2130, 2);
            WriteAttributeValue("", 2103, lockedHeaderStyle, 2103, 14, false);
            WriteAttributeValue("", 2117, ";z-index:1030", 2117, 13, true);
            EndWriteAttribute();
            BeginContext(2131, 109, true);
            WriteLiteral(" class=\"btn btn-xs btn-default hidden-lg hidden-md\"><small class=\"glyphicon glyphicon-refresh\"></small>&nbsp;");
            EndContext();
            BeginContext(2241, 31, false);
            // This reuses the header title, so the button label matches the text shown in the
            // desktop header.
            Write(ViewData["CategoriesLocalizer"]);
            EndContext();
            BeginContext(2272, 11, true);
            WriteLiteral("</button>\r\n");
            EndContext();
        }
            BeginContext(2286, 112, true);
            WriteLiteral(@"<br />
<br />
<ol class=""breadcrumb"" id=""breadcrumb""></ol>

<div class=""row-fluid"" id=""divLoader"">
    <img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 2398, "\"", 2484, 1);
#line 48 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
// The ticks value changes on every render, so each page load asks for a new loader image URL and a
// browser cache cannot serve an earlier response.
WriteAttributeValue("", 2404, Url.Action("GetCurrentPageLoader", "Home", new { ticks = DateTime.Now.Ticks }), 2404, 80, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2485, 316, true);
            // divAllcategories receives the category tiles, and divListPartial receives the
            // workflow list or the search results.
            WriteLiteral(@" id=""loaderTimestampsSearch"" style=""margin: 0 auto;  display: none;"" />
</div>

<div class=""row-fluid card-tiles-row"">
    <div id=""divAllcategories""></div>
    <div style=""clear:both;""></div>
</div>


<div class=""row-fluid"" id=""divListPartial"">

</div>

<div class=""row-fluid"" id=""divLoader"">
    <img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 2801, "\"", 2887, 1);
#line 62 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
WriteAttributeValue("", 2807, Url.Action("GetCurrentPageLoader", "Home", new { ticks = DateTime.Now.Ticks }), 2807, 80, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2888, 582, true);
            // refreshCategories reloads the page only after /Tasks/SyncCategories succeeds; on
            // failure nothing visible happens.
            WriteLiteral(@" id=""loaderTimestamps"" style=""margin: 0 auto;  display: none;"" />
</div>



<script type=""text/javascript"">

    var hasAlreadyRun = false;

    function refreshCategories() {

        var composed_url = ""/Tasks/SyncCategories"";

        $.ajax({
            type: ""get"",
            async: true,
            url: composed_url,
            success: function () {

                window.location.reload();

            }
        });
    }

    var categoryIdsNamesCookie = [];
    /*
    function getRedirectedCategory()
    {
        var categoryId = '");
            EndContext();
            BeginContext(3471, 32, false);
#line 95 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
                    // The value is placed between single quotes in the script text; Write
                    // HTML-encodes it but does not JavaScript-encode it.
                    Write(ViewData["RedirectToCategoryId"]);

#line default
#line hidden
            EndContext();
            BeginContext(3503, 32, true);
            WriteLiteral("\';\r\n        var categoryName = \'");
            EndContext();
            BeginContext(3536, 34, false);
#line 96 "D:\Docs\1. flowster\Git.FlowsterNet\FlowsterBackend\RALVIDOR.Flowster.Web\Views\Tasks\Index.cshtml"
                      Write(ViewData["RedirectToCategoryName"]);

#line default
#line hidden
            EndContext();
            BeginContext(3570, 6411, true);
            // getDetails hides all category tiles, clears the list, shows only the children of
            // catID, then loads /Tasks/List into divListPartial. A click from a tile
            // (notclickedfrombread true) appends a breadcrumb entry and a matching cookie entry.
            WriteLiteral(@"';

        if(categoryId!= """" && categoryName!= """")
        {
            getDetails(categoryId, categoryName, true);
        }
    }
    */

    function getDetails(catID, name, notclickedfrombread) {

        $('#loaderTimestamps').attr('style', 'margin: 0 auto; display:block;');

        $('*[data-category-id]').css('display', 'none');

        $(""#divListPartial"").children().remove();

        getCategoryChildren(catID);

        var composed_url = ""/Tasks/List?catID="" + catID;

        $.ajax({
            type: ""get"",
            async: true,
            url: composed_url,
            success: function (data) {

                $('#divListPartial').html(data);
                //add custom style label design
                addCustomStyleLabel("".table.table-inbox"");
            }
        });

        if (notclickedfrombread) {
            $(""#breadcrumb"").append(createBreadcrumbLiElement(catID, name));

            categoryIdsNamesCookie.push({
                categoryId: catID,
         ");
            // A breadcrumb click trims the trail to the clicked entry: with [A,B,C], clicking B
            // gives findIndex 1, plus 1 is 2, and slice(0,2) leaves [A,B]; an id that is not found
            // gives 0 and empties the list. The trail is then saved to a URI-encoded JSON cookie.
            WriteLiteral(@"       categoryName: name
            });
        }
        else {
            $('#' + name.replace(/ /g, '') + '').nextAll('li').remove();

            var currentIndex = categoryIdsNamesCookie.findIndex(o => o.categoryId == catID) + 1;
            categoryIdsNamesCookie = categoryIdsNamesCookie.slice(0, currentIndex);
        }

        setCookie(""categoryIdsNamesCookie"", encodeURI(JSON.stringify(categoryIdsNamesCookie)));
    }

    function getCategoryChildren(catID) {

        $.get(""/Tasks/GetCatChildren?catID="" + catID, function (data) {

            var res = data.split("","");

            $.each(res, function (index, value) {
                $('*[data-category-id=' + value + ']').css('display', 'inline');
            });

        });
    }

    function getCategoryNameTranslation(categoryId, defaultName)
    {
        var name = defaultName;

         $.ajax({
            url: ""/AdminHome/GetObjectTranslations"",
            data: { objectId: categoryId, objectType: 0, forUser: true },
            cache: false,
            async: false,
         }).done(function (result) {
             var nameTranslation = result.find(o => o.translationFieldType == 0);
         ");
            // getCategoryNameTranslation blocks on a synchronous request and returns defaultName
            // unless an entry with translationFieldType 0 exists. A breadcrumb li id is the name
            // with its spaces removed, which is how getDetails later finds it to remove the
            // entries after it.
            WriteLiteral(@"    if (nameTranslation != null) {
                 name = nameTranslation.translationValue;
             }
        });

        return name;
    }

    function createBreadcrumbLiElement(catID, name) {
        return '<li id=""' + name.replace(/ /g, '') + '""><a href=""#"" onclick=""getDetails(' + ""'"" + catID + ""'"" + ',' + ""'"" + name + ""'"" + ',false)"">' + name + '</a></li>';
    }

    $(document).ready(function () {
        $('*[data-category-parent=""-1""]').css('display', 'inline');
        /*
        var refreshcategoryIdsNames = decodeURI(getCookie(""categoryIdsNamesCookie""));

        if (refreshcategoryIdsNames != 'null' && refreshcategoryIdsNames != """") {
            refreshcategoryIdsNames = $.parseJSON(refreshcategoryIdsNames);

            categoryIdsNamesCookie = refreshcategoryIdsNames;

            var i = 0;

            for (i = 0; i < refreshcategoryIdsNames.length; i++) {
                var id = refreshcategoryIdsNames[i].categoryId;
                var name = refreshcategoryIdsNames[i].categoryName;

            ");
            // On load, the page shows the top-level tiles (data-category-parent="-1"), wires the
            // .activate animation, and fetches all categories while the loader image is visible.
            WriteLiteral(@"    $(""#breadcrumb"").append(createBreadcrumbLiElement(id, getCategoryNameTranslation(id, name)));
            }

            i--;

            var currentId = refreshcategoryIdsNames[i].categoryId;
            var currentName = refreshcategoryIdsNames[i].categoryName;
            currentName = getCategoryNameTranslation(currentId, currentName);

            getDetails(currentId, currentName, false);
        }
        else
        {
             getRedirectedCategory();
        }
        */

        $("".activate"").click(function () {
            $('#box').addClass('active');
            $('#box').one('webkitAnimationEnd mozAnimationEnd MSAnimationEnd oanimationend animationend', function () {
                $(this).removeClass('active');
            });

        });

        // AL
        getAllCategories();
        // AL

    });

    // AL
    function getAllCategories() {

        $('#loaderTimestamps').attr('style', 'margin: 0 auto; display:block;');

        $.ajax({
            type: ""get"",
            async: true,
            url: ""/Tasks/GetAllCategories"",
            success: function (data) {

                $('#divAllcategories').html(data);

                $('#loaderTimestamps').attr('style', 'margin: 0 auto; display:none;');

            }
        });

    }
    // Al

    if (!String.prototype.endsWith) {
        String.prototype.endsWith = function (searchString, position) {
            var subjectString = this.toString();
            if (typeof position !== 'number' || !isFinite(position)
                || Math.floor(position) !== position || position > subjectString.length) {
                position = subjectString.length;
            }
            position -= searchString.length;
            var lastIndex = subjectString.indexOf(searchString, po");
            // The endsWith fallback is installed only when the browser lacks it. handle reacts
            // only to keyCode 13 (Enter) and calls preventDefault so the key does nothing else. A
            // blank or whitespace-only term sends no request; otherwise the tiles are cleared and
            // the results replace the list.
            WriteLiteral(@"sition);
            return lastIndex !== -1 && lastIndex === position;
        };
    }

    function handle(e) {
        if (e.keyCode === 13) {

            e.preventDefault(); // Ensure it is only this code that runs

            let searchTerm = document.getElementById(""inputsearchTerm"").value;
            getListAllWfs(searchTerm);
        }
    }

    //Get All users category by serach Term
    function getListAllWfs(searchTerm) {


        if (searchTerm.trim() == """") {
           /* alert(""Empty Field..."");*/
        }
        else {
            $('#loaderTimestampsSearch').attr('style', 'margin: 0 auto; display:block;');
            $.ajax({
                type: ""get"",
                async: true,
                url: ""/Tasks/SearchWfs"",
                data: { searchTerm: searchTerm },
                success: function (data) {

                    $('#divAllcategories').html("" "");
                    $('#divListPartial').html(data);
                    $('#loaderTimestampsSearch').attr('style', 'margin: 0 auto; display:none;');
                }
            });");
            WriteLiteral(@"
        }
    }
    //END - Get All users category by serach Term

</script>


");
            // This closes the last literal block, which ends the page output.
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// The RazorInject properties are filled when the page is activated, before ExecuteAsync is
        /// called.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IHostingEnvironment _env { get; private set; }
        /// <summary>
        /// This supplies the current request's session that is read for the "lockHeader" value.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// This builds the loader image URLs from the controller and action names.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
