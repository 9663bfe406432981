/*
 * Renders a shared design-utilities fragment: a script tag that loads a CSS parser, a style block
 * for draggable design modals, and client-side JavaScript that validates, previews, saves and
 * reverts portal style edits. ExecuteAsync first writes the script tag through the URL-resolution
 * tag helper, then writes the rest as literal chunks, with server tick values written between them
 * to version the stylesheet URLs. On the client, inputs carrying target-selector attributes drive
 * everything. Saving reads the current portal stylesheet, rewrites matching rules, POSTs the
 * result and reloads the stylesheet link. Reverting restores default values and unbinds the
 * validation handlers.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Extensions;
    #line 1 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using Microsoft.Extensions.Localization;
    
    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using Web.Services;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Razor.TagHelpers;
    /// <summary>
    /// Records SHA-256 checksums of this view's source and of the imports file, so the class can be
    /// matched to the source files it was built from.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"0c5b92cb5249d47cfe5642d938bfe130feb7dcfd6f6e59b0f24c50423fdf2153", @"/Views/Shared/CustomDesign/Utils/CommonOperations.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_Utils_CommonOperations : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        #pragma warning restore 1998
        /// <summary>
        /// The Razor-inject properties are set from dependency injection before ExecuteAsync runs;
        /// their setters are private, so page code cannot replace them.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// A runner is created for each page instance and runs every tag helper attached to an
        /// execution context.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use because it needs the page's StartTagHelperWritingScope and
        /// EndTagHelperWritingScope methods. After that, the same manager is returned for the
        /// page's lifetime.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Resolves app-relative "~/" URLs in attributes such as src against the application's path
        /// base.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        private string __tagHelperStringValueBuffer;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            // Marks the span of the view source (offset 0, length 58) that the following output
            // comes from; false means this span is not plain literal text.
            BeginContext(0, 58, false);
            // Opens a scope for a script element with both start and end tags. The string is a
            // unique id for this tag-helper instance, and the empty callback is the element's
            // child content.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "0c5b92cb5249d47cfe5642d938bfe130feb7dcfd6f6e59b0f24c50423fdf21533755", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            // Adds the src attribute from the static field at the end of the class, which the
            // URL-resolution helper then rewrites.
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper replaced the content, the element's own (empty) child content is
            // rendered into the output.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the scope after writing, restoring whatever execution context enclosed this
            // element.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(58, 5537, true);
            // getCSSRuleValue only inspects stylesheets whose href contains
            // "getcurrentportalstyle", compared case-insensitively. It returns the named property
            // of the first rule whose selectorText matches exactly, and returns undefined when
            // nothing matches.
            WriteLiteral(@"

<style type=""text/css"">
    .modal-backdrop {
        background-color: transparent;
    }
    .custom-design-modal {
        /*Places modal center of the page*/
        position: absolute;
        top: 35%;
        left: 50%;
        transform: translate(-50%, -50%);
        width: fit-content;
        height: fit-content;
        width: -moz-fit-content;
        height: -moz-fit-content;
        padding: 0 !important;
        overflow-y: hidden;
        scrollbar-color: #7f7f7f white;
        scrollbar-width: thin;
    }
	
</style>
<script type=""text/javascript"">
    //get the css rule from the current css style, mainly used for pseudo-classes which are not computed by the browser (e.g. hover)
    function getCSSRuleValue(selectorText, property) {
        var styleSheets = document.styleSheets;
        for (var sheetIndex in styleSheets) {
            var styleSheet = styleSheets[sheetIndex];
            if (styleSheet !== undefined && styleSheet.href !== undefined && styleShe");
            WriteLiteral(@"et.href!==null) {
                if (styleSheet.href.toLowerCase().indexOf(""getcurrentportalstyle"") > -1) {
                    var cssRules = styleSheet.cssRules;
                    for (var ruleIndex in cssRules) {
                        var cssRule = cssRules[ruleIndex];
                        if (cssRule.selectorText === selectorText) {
                            return cssRule.style[property];
                        }
                    }
                }
            }
        }
        return undefined;
    }

    //add design validations for colours and also for numeric values
    function designValidations() {
        $("".custom-color-picker"").on(""change keyup"", function () {
            var currentColor = $(this).val();
            //validate the color for the current input
            if (!isValidColor(currentColor)) {
                $(this).css(""color"", ""red"");
                $("".btn-save-design"").prop(""disabled"", ""disabled"");
                $(this).addClass(""inval");
            // A valid colour removes the error class, but save is re-enabled only when no element
            // on the page still carries invalid-design-error. Save therefore stays disabled while
            // any colour or size field is invalid. Colour validity itself comes from isValidColor.
            WriteLiteral(@"id-design-error"");
            } else {
                $(this).css(""color"", ""black"");
                $(this).removeClass(""invalid-design-error"");
                if ($("".invalid-design-error"").length === 0) {
                    $("".btn-save-design"").prop(""disabled"", """");
                }
            }
        });

        //validations numeric values for height, width, radius, etc...
        $("".custom-size-changer"").on(""change keyup"", function () {
            var currentNumericValue = $(this).val();
            if (currentNumericValue.trim() === """" || isNaN(currentNumericValue)) {
                $(this).css(""color"", ""red"");
                $("".btn-save-design"").prop(""disabled"", ""disabled"");
                $(this).addClass(""invalid-design-error"");
            } else {
                $(this).css(""color"", ""black"");
                $(this).removeClass(""invalid-design-error"");
                if ($("".invalid-design-error"").length === 0) {
                    $("".btn-save-design"").prop");
            // Sizes are invalid when blank or when isNaN rejects them: "12" and "1.5" pass, while
            // "12px" and "   " fail. On document ready, colour pickers become editable, the
            // validations are bound, modals drag by their header, and content changers copy typed
            // text into their preview element while hiding the current one.
            WriteLiteral(@"(""disabled"", """");
                }
            }
        });

    }

    $(document).ready(function () {
        //enable color manual set
        $("".custom-color-picker"").prop(""readonly"", """");
        //add design validations for colours and also for numeric values
        designValidations();
        $('.custom-design-modal').draggable({
            handle: "".modal-header""
        });
        $("".custom-content-changer"").keyup(function () {
            var currentValue = $(this).val();
            var targetPreview = $(this).attr(""target-preview-selector"");
            var targetSelector = $(this).attr(""target-current-selector"");
            $(targetPreview).show();
            $(targetPreview).text(currentValue);
            $(targetSelector).hide();
        });
        $("".custom-design-modal"").attr(""data-backdrop"",""static"");
        //update the style by changing the values in the field
        $("".custom-size-changer"").keyup(function (event) {
            var targetSelector");
            // Each keystroke appends a declaration to every matching element's inline style
            // instead of replacing it, and the later declaration wins. For example, style
            // "width:10px" with value 20, unit "px" and no extra info becomes "width:10px;
            // width:20px ;". fillStyleDefaultValues is called only when the hosting modal defines
            // it; otherwise the error is swallowed.
            WriteLiteral(" = $(event.currentTarget).attr(\"target-selector\");\r\n            var targetProperty = $(event.currentTarget).attr(\"target-selector-property\");\r\n            var unitOfMeasure = $(event.currentTarget).attr(\"unit-of-measure\");\r\n            var additionalInfo = $(event.currentTarget).attr(\"additional-info\");\r\n            var targetValue = $(event.currentTarget).val();\r\n\r\n            if (unitOfMeasure == null || unitOfMeasure == undefined) {\r\n                unitOfMeasure = \"\";\r\n            }\r\n\r\n            if (additionalInfo == null || additionalInfo == undefined) {\r\n                additionalInfo = \"\";\r\n            }\r\n            $(targetSelector).each(function () {\r\n                var currentElementStyle = $(this).attr(\"style\");\r\n                $(this).attr(\"style\", currentElementStyle + \"; \" + targetProperty + \":\" + targetValue + \"\" + unitOfMeasure + \" \" + additionalInfo + \";\");\r\n            });\r\n        });\r\n\r\n        try {\r\n            fillStyleDefaultValues();\r\n        } catch (exception) {\r\n            //th");
            // contains scans the array from the end using strict equality. saveStyleValues starts
            // by fetching the current portal stylesheet.
            WriteLiteral(@"e function does not exist in the modal
        }

    });

    function contains(a, obj) {
        var i = a.length;
        while (i--) {
            if (a[i] === obj) {
                return true;
            }
        }
        return false;
    }
    //save the current changed style
    function saveStyleValues(modalName) {
        $.ajax({
            url: ""/Settings/GetCurrentPortalStyle?v=");
            EndContext();
            BeginContext(5596, 18, false);
#line 187 "/Views/Shared/CustomDesign/Utils/CommonOperations.cshtml"
                                                 // The tick value is fixed when the page is rendered
                                                 // on the server, not when saving runs. Because the
                                                 // request also uses cache:false, jQuery adds its own
                                                 // timestamp parameter as well.
                                                 Write(DateTime.Now.Ticks);

#line default
#line hidden
            EndContext();
            BeginContext(5614, 1598, true);
            // Every element with a target-selector contributes one change of selector, property,
            // value, unit and extra info. The changes are grouped by selector, because
            // updateCSSScript expects an object keyed by selector holding arrays of changes. The
            // rewritten parsed CSS is then serialized and sent on.
            WriteLiteral(@""",
            method: ""get"",
            cache: false,
            success: function (result) {
                var currentCSSStyle = new cssjs();
                var cssObject = currentCSSStyle.parseCSS(result);
                var modifiedClasses = $(""[target-selector]"");
                var styleChanges = [];
                modifiedClasses.each(function (index, element) {
                    styleChanges.push({
                        class:    $(element).attr(""target-selector""),
                        property: $(element).attr(""target-selector-property""),
                        value: $(element).val(),
                        unitOfMeasure: $(element).attr(""unit-of-measure""),
                        additionalInfo: $(element).attr(""additional-info"")
                    });
                });
                var elementsGroups = groupBy(styleChanges, ""class"");
                updateCSSScript(cssObject, elementsGroups);
                updateThemeStyle(currentCSSStyle.getCSSForEditor");
            // Posts the full stylesheet text. Only after the server answers does it reload the
            // stylesheet link and hide the modal, so the modal stays open while the request is
            // pending.
            WriteLiteral(@"(cssObject), modalName);
            }
        });
    }
    //update the theme style for the current tenant
    function updateThemeStyle(cssStyleContent, modalName) {
        $.ajax({ url: ""/Home/UpdatePortalCSSStyle"", data: { content: cssStyleContent}, type: ""POST"", cache: false }).done(function (result) {
            //refreshes automatically the current css style without refreshing page
            var currentPortalStyle = $(""#currentPortalCSSStyle"").attr(""href"");
            $(""#currentPortalCSSStyle"").attr(""href"", currentPortalStyle.replace(""?v="", ""?v=");
            EndContext();
            BeginContext(7213, 18, false);
#line 221 "/Views/Shared/CustomDesign/Utils/CommonOperations.cshtml"
                                                                                                // The replace inserts the new ticks right after the
                                                                                                // first "?v=", ahead of any existing value. For
                                                                                                // example, "?v=5" with ticks 638 becomes "?v=6385",
                                                                                                // so the browser sees a new URL and fetches the
                                                                                                // stylesheet again.
                                                                                                Write(DateTime.Now.Ticks);

#line default
#line hidden
            EndContext();
            BeginContext(7231, 4501, true);
            // revertValues falls back to the field's current value when no target-default-value is
            // set. Fields with target-variable only swap the preview back to the current text. The
            // others get the default appended to their inline style as is, with no unit-of-measure
            // added, unlike the keyup handler.
            WriteLiteral(@"""));
            $(""#"" + modalName).modal(""hide"");
        });
    }
    //revert the current values with the default values
    function revertValues(modalName) {
        var elements = $(""[target-selector]"");
        for (var i = 0; i < elements.length; i++) {
            var targetSelector = $(elements[i]).attr(""target-selector"");
            var targetProperty = $(elements[i]).attr(""target-selector-property"");
            var additionalInfo = $(elements[i]).attr(""additional-info"");
            var targetDefaultValue = $(elements[i]).attr(""target-default-value"");
            var targetVariable = $(elements[i]).attr(""target-variable"");

            var targetValue = $(elements[i]).val();
            if (additionalInfo == null || additionalInfo == undefined) {
                additionalInfo = """";
            }

            if (targetDefaultValue == null || targetDefaultValue == undefined) {
                targetDefaultValue = targetValue;
            }

            if (targetVariable ");
            // Unbinding "change keyup" removes all handlers for those events on these classes,
            // including the keyup style preview on size fields. They are bound only on document
            // ready, so they stay off until the page loads again.
            WriteLiteral(@"!= undefined) {
                var targetPreview = $(elements[i]).attr(""target-preview-selector"");
                var targetSelector = $(elements[i]).attr(""target-current-selector"");
                $(targetPreview).hide();
                $(targetSelector).show();
            } else {
                $(targetSelector).each(function () {
                    var currentElementStyle = $(this).attr(""style"");
                    $(this).attr(""style"", currentElementStyle + ""; "" + targetProperty + "":"" + targetDefaultValue + "" "" + additionalInfo + "";"");
                });
            }
        }
        //remove the listener from keyup and change when the modal is closed for the validations
        $("".custom-color-picker"").off(""change keyup"");
        $("".custom-size-changer"").off(""change keyup"");

        $(""#"" + modalName).modal(""hide"");
    }

    function updateCSSScript(currentCSSObject, styleChanges) {
        //get the current css classes(selectors) changed
        var styleKeys = Obj");
            // For each changed selector, only parsed CSS items with exactly that selector are
            // touched. Within them, only existing rules whose directive equals the changed
            // property get a new value; properties not already present are not added.
            WriteLiteral(@"ect.keys(styleChanges);
        //iterate via each selector
        for (var i = 0; i < styleKeys.length; i++) {
           //filter in the current css object to check the existent item
           var itemsFiltered = currentCSSObject.filter(function (cssItem) { return cssItem.selector === styleKeys[i]; });
            for (var j = 0; j < itemsFiltered.length; j++) {
                for (var k = 0; k < styleChanges[styleKeys[i]].length; k++) {
                    //get the properties and values changed
                    var currentStyleProperty = styleChanges[styleKeys[i]][k].property;
                    var currentStyleValue = styleChanges[styleKeys[i]][k].value;
                    var unitOfMeasure = styleChanges[styleKeys[i]][k].unitOfMeasure;
                    var additionalInfo = styleChanges[styleKeys[i]][k].additionalInfo;

                    //make the checks for u.m, additional info and value
                    if (unitOfMeasure == undefined || unitOfMeasure == null) {
         ");
            // A missing value becomes "0", or an empty string under :root, and a blank value
            // outside :root also becomes "0". :root values are wrapped in double quotes. For
            // example, width with a blank value and unit "px" yields "0px ", and a :root variable
            // "#fff" yields "\"#fff\" " with its trailing space.
            WriteLiteral(@"               unitOfMeasure = """";
                    }

                    if (additionalInfo == undefined || additionalInfo == null) {
                        additionalInfo = """";
                    }

                    if (currentStyleValue == undefined || currentStyleValue == null) {
                        currentStyleValue = ""0"";
                        if (styleKeys[i] == "":root"") { //in case of variable value 
                            currentStyleValue = """";
                        }
                    } else if (currentStyleValue.trim() === """" && styleKeys[i] !== "":root"") {
                        currentStyleValue = ""0"";
                    }

                    //in case of variables values
                    if (styleKeys[i] == "":root"") {
                        currentStyleValue = ""\"""" + currentStyleValue + ""\"""";
                    }

                    //get the current css rules
                    var cssRules = itemsFiltered[j].rules;
                    fo");
            // Every rule with a matching directive is overwritten, so duplicate declarations of
            // one property in a selector all receive the same value.
            WriteLiteral(@"r (var l = 0; l < cssRules.length; l++) {
                        //update the css rules  / values
                        if (cssRules[l].directive === currentStyleProperty) {
                            cssRules[l].value = currentStyleValue + """" + unitOfMeasure + "" "" + additionalInfo;
                        }
                    }
                }
            }
        }
    }

</script>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Shared by all renders of this page: the src value keeps its "~/" prefix here and is
        /// written in double quotes after URL resolution.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("src", new global::Microsoft.AspNetCore.Html.HtmlString("~/admin/plugins/cssparser/cssjs.js"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
    }
}
#pragma warning restore 1591
