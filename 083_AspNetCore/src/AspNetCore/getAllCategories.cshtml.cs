/*
 * Renders an HTML fragment of category cards: first one card for each entry in the primary
 * category list, then one for each entry in the full category list, with both lists read from
 * ViewData. Each card is a hidden div that carries its parent id and its own id as data
 * attributes. Inside it, a link calls getDetails with the id and a JavaScript-encoded name, and
 * shows the name, an icon and a description. An icon comes from the category's bytes, or from a
 * default PNG under the injected environment's web root, and is inlined as a base64 data URL. A
 * closing script shows the cards whose parent is -1. It then either rebuilds a breadcrumb trail
 * from a cookie or opens the category named by the redirect values in ViewData.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    
    #line 1 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
        [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"671249eca9b24a24f57fdc98d05682b07fe9d366555e199d383501c3c42ba9fd", @"/Views/Tasks/getAllCategories.cshtml")]
        [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_getAllCategories : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body only writes output in page order and contains no await, so it runs
        /// synchronously, which is why warning 1998 is silenced around it. Each
        /// BeginContext/EndContext pair brackets one write with its offset, its length and whether
        /// the text is literal; the output itself comes only from the Write calls between them.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(125, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
  
    // Both values are cast directly from ViewData. A missing key gives null, and the foreach below
    // then throws NullReferenceException. A value of any other type makes the cast throw
    // InvalidCastException before anything after the first newline is written.
    List<WorkflowCategoryDto> categories = (List<WorkflowCategoryDto>)ViewData["Categories"];
    List<WorkflowCategoryDto> primaryCategories = (List<WorkflowCategoryDto>)ViewData["PrimaryCategories"];

#line default
#line hidden
            BeginContext(332, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
#line 9 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
      
        // Primary categories are rendered first, so their cards come before the full list's cards
        // in the markup.
        foreach (WorkflowCategoryDto category in primaryCategories)
        {
    

#line default
#line hidden
            BeginContext(382, 36, true);
            // Write HTML-encodes the string form of ParentId, so the data attribute the script
            // matches on holds the plain id text.
            WriteLiteral("        <div  data-category-parent=\"");
            EndContext();
            BeginContext(419, 12, false);
#line 12 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                Write(category.ParentId);

#line default
#line hidden
            EndContext();
            BeginContext(431, 20, true);
            WriteLiteral("\" data-category-id=\"");
            EndContext();
            BeginContext(452, 14, false);
#line 12 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                                                                                 Write(category.IdCategory);

#line default
#line hidden
            EndContext();
            BeginContext(466, 88, true);
            // Every card starts hidden; only the script at the end makes the cards with parent -1
            // visible, so other cards stay hidden until client code shows them.
            WriteLiteral("\" class=\"col-xs-12 col-sm-4 col-md-3 col-lg-3 card-category\" style=\"display:none\">\r\n\r\n\r\n");
            EndContext();
            BeginContext(710, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(794, 29, true);
            WriteLiteral("\r\n\r\n\r\n            <a href=\"#\"");
            EndContext();
            // Builds onclick from five parts: the literal getDetails(', the id, ',', the name and
            // ',true). The name goes through JavaScriptEncoder, with null turned into an empty
            // string, so a quote or apostrophe in it is escaped rather than closing the quoted
            // argument. For example, id 7 and name Sales yield getDetails('7','Sales',true).
            BeginWriteAttribute("onclick", " onclick=\"", 823, "\"", 879, 5);
            WriteAttributeValue("", 833, "getDetails(\'", 833, 12, true);
            WriteAttributeValue("", 845, category.IdCategory, 845, 15, false);
            WriteAttributeValue("", 860, "\',\'", 860, 3, true);
            WriteAttributeValue("", 863, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(category.Name ?? string.Empty), 863, 9, false);
            WriteAttributeValue("", 872, "\',true)", 872, 7, true);
            EndWriteAttribute();
            BeginContext(880, 68, true);
            WriteLiteral(" class=\"hoverIt\" rel=\"popover\" data-content=\"\" data-original-title=\"");
            EndContext();
            BeginContext(949, 30, false);
#line 20 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                  // The tooltip title is whatever object sits under
                                  // TaskslistLocalizer in ViewData, written in its HTML-encoded
                                  // string form; null writes nothing, leaving the attribute empty.
                                  Write(ViewData["TaskslistLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(979, 231, true);
            WriteLiteral("\" data-html=\"true\" data-trigger=\"hover\" data-placement=\"bottom\">\r\n                <div class=\"card-category-body\">\r\n\r\n                    <div class=\"card-category-title\">\r\n                        <div class=\"card-category-content\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 1210, "\"", 1227, 1);
#line 25 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
// The title attribute repeats the name so that a name cut off by the card's layout can still be
// read on hover.
WriteAttributeValue("", 1218, category.Name, 1218, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1228, 31, true);
            WriteLiteral(">\r\n                            ");
            EndContext();
            BeginContext(1260, 8, false);
#line 26 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                       // Unlike the onclick argument, the visible name is only HTML-encoded, not
                       // JavaScript-encoded.
                       Write(category.Name);

#line default
#line hidden
            EndContext();
            BeginContext(1268, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 27 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                             // Picks the icon bytes: the category's own bytes when present,
                             // otherwise the default image read from disk. The file is read again
                             // for every card without an icon, and if it is missing ReadAllBytes
                             // throws and the page fails to render.
                             byte[] iconsInByte;
                             if (category.Icon != null)
                            {
                                iconsInByte = category.Icon;
                            }
                            else
                            {
                                iconsInByte = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                            }
                            // Base64 turns the bytes into text that fits in an attribute. For
                            // example, bytes 0x47 0x49 0x46 become R0lG, giving
                            // data:image/gif;base64,R0lG. A non-null empty array gives a URL with
                            // nothing after the comma.
                            var        iconB64 = System.Convert.ToBase64String(iconsInByte);
                            string imgUrl = string.Format("data:image/gif;base64,{0}", iconB64);

#line default
#line hidden
            BeginContext(2033, 32, true);
            WriteLiteral("                            <img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 2065, "\"", 2080, 1);
#line 35 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
// The whole data URL becomes the src, so the image needs no separate request.
WriteAttributeValue("", 2071, imgUrl, 2071, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 2081, "\"", 2096, 1);
#line 35 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
// The alt text repeats the category name.
WriteAttributeValue("", 2087, category.Name, 2087, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2097, 215, true);
            // Closes the title block and opens the description block with the same
            // card-category-content class as the title.
            WriteLiteral(" class=\"card-category-icon\" />\r\n                        </div>\r\n                    </div>\r\n\r\n\r\n                    <div class=\"card-category-description\">\r\n                        <div class=\"card-category-content\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 2312, "\"", 2336, 1);
#line 41 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
// As with the name, the title attribute repeats the description for hover reading.
WriteAttributeValue("", 2320, category.Description, 2320, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2337, 31, true);
            WriteLiteral(">\r\n                            ");
            EndContext();
            BeginContext(2369, 15, false);
#line 42 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                       Write(category.Description);

#line default
#line hidden
            EndContext();
            BeginContext(2384, 124, true);
            // Closes the card's inner body, the link and the outer card div, in that order, for
            // this loop pass.
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n\r\n                </div>\r\n            </a>\r\n        </div>\r\n");
            EndContext();
#line 48 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
        }
    

#line default
#line hidden
            BeginContext(2517, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 50 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
      


    
        // The full list gets markup identical to the primary list's except for whitespace. A
        // category present in both lists therefore yields two cards with the same
        // data-category-id.
        foreach (WorkflowCategoryDto category in categories)
        {
    

#line default
#line hidden
            BeginContext(2564, 36, true);
            WriteLiteral("        <div  data-category-parent=\"");
            EndContext();
            BeginContext(2601, 12, false);
#line 55 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                // Same parent id attribute as in the primary loop, so the script's
                                // parent -1 filter treats both lists' cards alike.
                                Write(category.ParentId);

#line default
#line hidden
            EndContext();
            BeginContext(2613, 20, true);
            WriteLiteral("\" data-category-id=\"");
            EndContext();
            BeginContext(2634, 14, false);
#line 55 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                                                                                 Write(category.IdCategory);

#line default
#line hidden
            EndContext();
            BeginContext(2648, 86, true);
            WriteLiteral("\" class=\"col-xs-12 col-sm-4 col-md-3 col-lg-3 card-category\" style=\"display:none\">\r\n\r\n");
            EndContext();
            BeginContext(2890, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(2974, 25, true);
            WriteLiteral("\r\n            <a href=\"#\"");
            EndContext();
            // Same onclick construction as the primary loop, with the name JavaScript-encoded
            // before it is placed inside the quoted argument.
            BeginWriteAttribute("onclick", " onclick=\"", 2999, "\"", 3055, 5);
            WriteAttributeValue("", 3009, "getDetails(\'", 3009, 12, true);
            WriteAttributeValue("", 3021, category.IdCategory, 3021, 15, false);
            WriteAttributeValue("", 3036, "\',\'", 3036, 3, true);
            WriteAttributeValue("", 3039, System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(category.Name ?? string.Empty), 3039, 9, false);
            WriteAttributeValue("", 3048, "\',true)", 3048, 7, true);
            EndWriteAttribute();
            BeginContext(3056, 68, true);
            WriteLiteral(" class=\"hoverIt\" rel=\"popover\" data-content=\"\" data-original-title=\"");
            EndContext();
            BeginContext(3125, 30, false);
#line 62 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                                  Write(ViewData["TaskslistLocalizer"]);

#line default
#line hidden
            EndContext();
            BeginContext(3155, 231, true);
            WriteLiteral("\" data-html=\"true\" data-trigger=\"hover\" data-placement=\"bottom\">\r\n                <div class=\"card-category-body\">\r\n\r\n                    <div class=\"card-category-title\">\r\n                        <div class=\"card-category-content\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 3386, "\"", 3403, 1);
#line 67 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
WriteAttributeValue("", 3394, category.Name, 3394, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(3404, 31, true);
            WriteLiteral(">\r\n                            ");
            EndContext();
            BeginContext(3436, 8, false);
#line 68 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                       Write(category.Name);

#line default
#line hidden
            EndContext();
            BeginContext(3444, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 69 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                             // Same icon fallback as the primary loop, including a fresh read of
                             // the default file for each card without an icon.
                             byte[] iconsInByte;
                             if (category.Icon != null)
                            {
                                iconsInByte = category.Icon;
                            }
                            else
                            {
                                iconsInByte = System.IO.File.ReadAllBytes(_env.WebRootPath + "/images/Administrator/Windows/default.png");
                            }
                            var        iconB64 = System.Convert.ToBase64String(iconsInByte);
                            string imgUrl = string.Format("data:image/gif;base64,{0}", iconB64);

#line default
#line hidden
            BeginContext(4211, 32, true);
            WriteLiteral("                            <img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 4243, "\"", 4258, 1);
#line 77 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
// The data URL becomes the src exactly as in the primary loop.
WriteAttributeValue("", 4249, imgUrl, 4249, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("alt", " alt=\"", 4259, "\"", 4274, 1);
#line 77 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
WriteAttributeValue("", 4265, category.Name, 4265, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(4275, 213, true);
            WriteLiteral(" class=\"card-category-icon\" />\r\n                        </div>\r\n                    </div>\r\n\r\n                    <div class=\"card-category-description\">\r\n                        <div class=\"card-category-content\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 4488, "\"", 4512, 1);
#line 83 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
WriteAttributeValue("", 4496, category.Description, 4496, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(4513, 31, true);
            WriteLiteral(">\r\n                            ");
            EndContext();
            BeginContext(4545, 15, false);
#line 84 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                       Write(category.Description);

#line default
#line hidden
            EndContext();
            BeginContext(4560, 122, true);
            WriteLiteral("\r\n                        </div>\r\n                    </div>\r\n\r\n                </div>\r\n            </a>\r\n        </div>\r\n");
            EndContext();
#line 90 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
        }
    

#line default
#line hidden
            BeginContext(4691, 108, true);
            // Starts the client script. getRedirectedCategory embeds the redirect id and name as
            // quoted JavaScript strings.
            WriteLiteral("\r\n\r\n<script type=\"text/javascript\">\r\n    function getRedirectedCategory()\r\n    {\r\n        var categoryId = \'");
            EndContext();
            BeginContext(4800, 32, false);
#line 95 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                   // This value is only HTML-encoded by Write. A null entry writes nothing, so the
                   // id becomes an empty string and the check below skips the redirect.
                   Write(ViewData["RedirectToCategoryId"]);

#line default
#line hidden
            EndContext();
            BeginContext(4832, 32, true);
            WriteLiteral("\';\r\n        var categoryName = \'");
            EndContext();
            BeginContext(4865, 34, false);
#line 96 "E:\Workspace\Full Copy 1.4\Flowster Backup- melvavex new\Flowster\RALVIDOR.Flowster.Web.Views\Views\Tasks\getAllCategories.cshtml"
                       Write(ViewData["RedirectToCategoryName"]);

#line default
#line hidden
            EndContext();
            BeginContext(4899, 1325, true);
            // A verbatim string, so each doubled quote stands for one double quote in the output.
            // On document ready the script shows the top-level cards, then reads the
            // categoryIdsNamesCookie cookie. If it holds a JSON array, the script appends one
            // breadcrumb item per entry and steps i back from the array length to the last index.
            // It then opens that last entry with false as the third argument, instead of the true
            // used by card clicks. For example, three entries end the loop with i at 3, and i--
            // selects index 2. Without a usable cookie, it falls back to the redirect values.
            WriteLiteral(@"';

        if(categoryId!= """" && categoryName!= """")
        {
            getDetails(categoryId, categoryName, true);
        }
    }
    $(document).ready(function () {
        $('*[data-category-parent=""-1""]').css('display', 'inline');

        var refreshcategoryIdsNames = decodeURI(getCookie(""categoryIdsNamesCookie""));

        if (refreshcategoryIdsNames != 'null' && refreshcategoryIdsNames != """") {
            refreshcategoryIdsNames = $.parseJSON(refreshcategoryIdsNames);

            categoryIdsNamesCookie = refreshcategoryIdsNames;

            var i = 0;

            for (i = 0; i < refreshcategoryIdsNames.length; i++) {
                var id = refreshcategoryIdsNames[i].categoryId;
                var name = refreshcategoryIdsNames[i].categoryName;

                $(""#breadcrumb"").append(createBreadcrumbLiElement(id, getCategoryNameTranslation(id, name)));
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
    });
</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by the view activator before rendering. Only _env is used here, for WebRootPath; the
        /// other injected helpers are not referenced by this page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Hosting.IHostingEnvironment _env { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
