#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.StaticFiles;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Options;
    using RALVIDOR.Flowster.Web;
    using System.Web;
    using System.Resources;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"27569e6479e226b5808c08f863117252e116d70653e1f0bb731309b3a8811a29", @"/Views/AdminHome/InsertDependencyModal.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_InsertDependencyModal : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(35, 2667, true);
            WriteLiteral(@"
<style type=""text/css"">
    .param-dep-item-active {
        background-color: #dff0e8;
        cursor: pointer;
    }

    .param-dep-item {
        cursor: pointer;
    }
</style>
<script type=""text/javascript"">
    if(currentFocusedElement.trim()!="""")
    {
        $(""#"" + currentFocusedElement).addClass(""focused-element"");
        $('#insertDependencyModal').on('hidden.bs.modal', function () {
            $(""#"" + currentFocusedElement).removeClass(""focused-element"");
        });
    }
    function selectRowDep(attribute) {
        var items = $("".param-dep-item"");
        for (var i = 0; i < items.length; i++) {
            items[i].classList.remove(""param-dep-item-active"");
        }
        $(""#insertDepBtn"").removeAttr(""disabled"");
        attribute.classList.add(""param-dep-item-active"");
    }
    function returnDepValue(argument) {
        for (var i = 0; i < testValues.length; i++) {
            if (testValues[i][0] == argument) {
                return testValues[i][1");
            WriteLiteral(@"];
            }
        }
        return """";
    }
    $(document).ready(function () {
        try{
            var options = $("".paramEditorModalItem.paramEditorModalItemActive"")[0].children[5].children[0];
            $(""#dependencyPanel"")[0].innerHTML = """";
            var dependencyContent = """";
            for (var i = 0; i < options.length; i++) {
                if (options[i].selected) {

                    dependencyContent += ""<tr class='param-dep-item' onclick='selectRowDep(this)'><td>"" + options[i].text + ""</td><td><input type='text' value='"" + returnDepValue(options[i].text) +""' param-name='"" + options[i].text +""' class='form-control testValueParameter'/></td></tr>"";
                }
            }
            $(""#dependencyPanel"")[0].innerHTML = dependencyContent;
            $("".testValueParameter"").on(""keyup"", function () {
                var paramName = this.attributes[""param-name""].value;
                for (var i = 0; i < testValues.length; i++) {
                   ");
            WriteLiteral(@" if (testValues[i][0] == paramName) {
                        testValues[i][1] = this.value;
                    }

                }
                var hasValue = false;
                for (var i = 0; i < testValues.length; i++) {

                    if (testValues[i][0] == paramName) {
                        hasValue = true;
                        break;
                    }

                }
                if (!hasValue) {
                    testValues.push([paramName, this.value]);
                }


            });
        }catch(exception)
        {
            customAlert(""");
            EndContext();
            BeginContext(2703, 33, false);
#line 76 "/Views/AdminHome/InsertDependencyModal.cshtml"
                  Write(RALVIDOR.Flowster.Web.Resources.AdminHome.PleaseSelectAValidField);

#line default
#line hidden
            EndContext();
            BeginContext(2736, 758, true);
            WriteLiteral(@""");
        }
    });

    $(""#insertDependencyModal"").on(""hidden.bs.modal"",function(){
        $(""#"" + currentFocusedElement).focus();
        if (currentFocusedElement === ""ace-editor"") {
            $("".ace_text-input"").focus();
        }
    });
</script>
<div class=""modal fade"" id=""insertDependencyModal"" data-backdrop=""static"" tabindex=""-1"" role=""dialog"" aria-labelledby=""insertDependencyModal"" aria-hidden=""true"" style=""z-index:1000000000"">
    <div class=""modal-dialog modal-dialog-centered modal-sm"" role=""document"">
        <div class=""modal-content"">
            <div class=""box box-success"">
                <div class=""box-header with-border header-move"" id=""draggableHeader""><span class=""glyphicon glyphicon-plus-sign""></span>  ");
            EndContext();
            BeginContext(3495, 26, false);
#line 88 "/Views/AdminHome/InsertDependencyModal.cshtml"
                                                                                                                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.InsertDependency);

#line default
#line hidden
            EndContext();
            BeginContext(3521, 260, true);
            WriteLiteral("</div>\r\n                <div class=\"box-body\" style=\"overflow:auto;max-height:300px\">\r\n                    <table class=\"table table-bordered table-hover\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th>");
            EndContext();
            BeginContext(3782, 14, false);
#line 93 "/Views/AdminHome/InsertDependencyModal.cshtml"
                               Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Name);

#line default
#line hidden
            EndContext();
            BeginContext(3796, 43, true);
            WriteLiteral("</th>\r\n                                <th>");
            EndContext();
            BeginContext(3840, 15, false);
#line 94 "/Views/AdminHome/InsertDependencyModal.cshtml"
                               Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Value);

#line default
#line hidden
            EndContext();
            BeginContext(3855, 413, true);
            WriteLiteral(@"</th>

                            </tr>
                        </thead>
                        <tbody id=""dependencyPanel""></tbody>
                    </table>
                </div>
                <div class=""panel-footer"">
                    <button type=""button"" class=""btn btn-default btn-xs"" disabled id=""insertDepBtn"" onclick=""insertDependencyEditor()""><i class=""glyphicon glyphicon-ok""></i>  ");
            EndContext();
            BeginContext(4269, 10, false);
#line 101 "/Views/AdminHome/InsertDependencyModal.cshtml"
                                                                                                                                                                                                                             Write(RALVIDOR.Flowster.Web.Resources.Shared.Add);

#line default
#line hidden
            EndContext();
            BeginContext(4279, 193, true);
            WriteLiteral("</button>\r\n                    <button type=\"button\" class=\"btn btn-secondary btn-default btn-xs\" onclick=\"$(\'#insertDependencyModal\').modal(\'hide\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(4473, 12, false);
#line 102 "/Views/AdminHome/InsertDependencyModal.cshtml"
                                                                                                                                                                                                                                                                                                                                   Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(4485, 3027, true);
            WriteLiteral(@"</button>
                </div>
            </div>
            <script type=""text/javascript"">
                $(""#insertDependencyModal"").draggable({
                    handle: ""#draggableHeader""
                });
                function insertDependencyEditor() {
                    try{
                        var selectedName = $("".param-dep-item-active"")[0].children[0].innerText;
                        var selectedValue = $("".param-dep-item-active"")[0].children[1].children[0].value;
                        //       editor.session.insert(editor.getCursorPosition(), ""%"" + selectedName + ""%"");
                        var hasValue = false;
                        for (var i = 0; i < testValues.length; i++) {

                            if (testValues[i][0] == selectedName) {
                                hasValue = true;
                                break;
                            }

                        }
                        if (!hasValue) {
                      ");
            WriteLiteral(@"      testValues.push([selectedName, selectedValue]);
                        }

                        if (currentFocusedElement == ""ace-editor"") {
                            if (ace != undefined) {
                                var editor = ace.edit(""ace-editor"");
                                editor.session.insert(editor.getCursorPosition(), ""%""+selectedName+""%"");
                            }
                        }else if (currentFocusedElement == ""ace-editor-datepicker"") { //instantiate ace editor for date time picker and time pickers
                            if (ace != undefined) {
                                var editor = ace.edit(""ace-editor-datepicker"");
                                editor.session.insert(editor.getCursorPosition(), ""%""+selectedName+""%"");
                            }
                        }else if (currentFocusedElement == ""ace-editor-timepicker"") {
                            if (ace != undefined) {
                                var editor = ace.");
            WriteLiteral("edit(\"ace-editor-timepicker\");\r\n                                editor.session.insert(editor.getCursorPosition(), \"%\"+selectedName+\"%\");\r\n                            }\r\n                        }else if (currentFocusedElement == \"ace-editor-dropdown\") { //add for dropdown grid\r\n                            if (ace != undefined) {\r\n                                var editor = ace.edit(\"ace-editor-dropdown\");\r\n                                editor.session.insert(editor.getCursorPosition(), \"%\"+selectedName+\"%\");\r\n                            }\r\n                        }\r\n                        else {\r\n                            insertAtCursor($(\"#\" + currentFocusedElement)[0], \"%\" + selectedName + \"%\");\r\n                        }\r\n                    }catch(exceptionI)\r\n                    {\r\n                        customAlert(\"Please select a valid field!\");\r\n                    }\r\n                }\r\n            </script>\r\n\r\n        </div>\r\n\r\n    </div>\r\n</div>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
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
