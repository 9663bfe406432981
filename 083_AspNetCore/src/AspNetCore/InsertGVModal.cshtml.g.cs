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

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"98b1beefcee5bdd22f3258184e87bcd0470d2da36fc2b09d87ee5f89a410cb73", @"/Views/AdminHome/InsertGVModal.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_InsertGVModal : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(35, 435, true);
            WriteLiteral("\r\n<div class=\"modal\" id=\"insertGVModal\" data-backdrop=\"static\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"insertGVModal\" aria-hidden=\"true\" style=\"z-index:1000000000\">\r\n    <div class=\"modal-dialog modal-dialog-centered modal-sm\" role=\"document\">\r\n        <div class=\"modal-content\">\r\n            <div class=\"box box-success\">\r\n                <div class=\"box-header with-border\"><span class=\"glyphicon glyphicon-plus-sign\"></span>  ");
            EndContext();
            BeginContext(471, 30, false);
#line 7 "../../Views/AdminHome/InsertGVModal.cshtml"
                                                                                                                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.InsertGlobalVariable);

#line default
#line hidden
            EndContext();
            BeginContext(501, 3515, true);
            WriteLiteral(@"</div>
                <div class=""box-body"">
                    <div style=""overflow-y:auto;overflow-x:auto;"">
                        <div id=""gvTreeEdit"">

                        </div>
                    </div>
                    <script type=""text/javascript"">
                        $(""#"" + currentFocusedElement).addClass(""focused-element"");
                        $('#gvTreeEdit').on(""select_node.jstree"", function (e, data) {
                            var selectedNode = $('#gvTreeEdit').jstree('get_selected');
                            if (selectedNode[0].indexOf(""f_"") > -1) {
                                $(""#insertGVBtn"").prop(""disabled"", ""disabled"");
                            } else if (selectedNode[0].indexOf(""g_"") > -1) {
                                $(""#insertGVBtn"").removeAttr(""disabled"");
                            } else if (selectedNode[0].indexOf(""a_"") > -1) {
                                $(""#insertGVBtn"").removeAttr(""disabled"");
                          ");
            WriteLiteral(@"  }
                        });

                        $('#insertGVModal').on('hidden.bs.modal', function () {
                            $(""#"" + currentFocusedElement).removeClass(""focused-element"");
                        });

                        $('#gvTreeEdit').jstree({
                            'core': {

                                ""themes"": {
                                    //'name': 'proton',
                                    'responsive': true,
                                    'stripes': true
                                },
                                'data':
                                {
                                    'url': function (node) {
                                        if (node.id == ""#"") {
                                            return ""/AdminHome/GetEditGVFolders"";
                                        } else {
                                            var type = node.id.split(""_"")[0];
                               ");
            WriteLiteral(@"             var id = node.id.split(""_"")[1];
                                            if (type == ""f"") {
                                                return ""/AdminHome/GetGVByFolderId?id="" + id + ""&parentName="" + node.text;
                                            } else if (type == ""g"") {
                                                return ""/AdminHome/GetGVAttributesById?id="" + id;
                                            }
                                        }
                                    },
                                    'data': function (node) {
                                        return { 'id': node.id };
                                    },
                                    'cache': false
                                }
                            },
                        });

                        $(""#insertGVModal"").on(""hidden.bs.modal"", function () {
                            $(""#"" + currentFocusedElement).focus();
                    ");
            WriteLiteral(@"        if (currentFocusedElement === ""ace-editor"") {
                                $("".ace_text-input"").focus();
                            }
                        });
                    </script>
                </div>
                <div class=""panel-footer"">
                    <button type=""button"" class=""btn btn-default btn-xs"" disabled id=""insertGVBtn"" onclick=""insertGVEditor()""><i class=""glyphicon glyphicon-ok""></i>  ");
            EndContext();
            BeginContext(4017, 10, false);
#line 64 "../../Views/AdminHome/InsertGVModal.cshtml"
                                                                                                                                                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Shared.Add);

#line default
#line hidden
            EndContext();
            BeginContext(4027, 185, true);
            WriteLiteral("</button>\r\n                    <button type=\"button\" class=\"btn btn-secondary btn-default btn-xs\" onclick=\"$(\'#insertGVModal\').modal(\'hide\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(4213, 12, false);
#line 65 "../../Views/AdminHome/InsertGVModal.cshtml"
                                                                                                                                                                                                                                                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(4225, 239, true);
            WriteLiteral(@"</button>
                </div>
            </div>
            <script type=""text/javascript"">
                function insertGVEditor() {
                    if (currentFocusedElement === """") {
                        customAlert(""");
            EndContext();
            BeginContext(4465, 33, false);
#line 70 "../../Views/AdminHome/InsertGVModal.cshtml"
                              Write(RALVIDOR.Flowster.Web.Resources.AdminHome.PleaseSelectAValidField);

#line default
#line hidden
            EndContext();
            BeginContext(4498, 2649, true);
            WriteLiteral(@""");
                        return;
                    }
                    var globalValueModal = """";

                    var selectedNode = $('#gvTreeEdit').jstree('get_selected');
                    if (selectedNode[0].indexOf(""a_"") > -1) {
                        var node = $('#gvTreeEdit').jstree(""get_node"", selectedNode[0]);
                        var parentNode = $('#gvTreeEdit').jstree(""get_parent"", selectedNode[0]);
                        var nodeGV = $('#gvTreeEdit').jstree(""get_node"", parentNode);
                        var gvValueEditor = ""%#"" + nodeGV.text + ""."" + node.text + ""#%"";
                        globalValueModal = gvValueEditor;
                    }
                    if (selectedNode[0].indexOf(""g_"") > -1) {
                        var node = $('#gvTreeEdit').jstree(""get_node"", selectedNode[0]);
                        var gvValue = ""%#"" + node.text + ""#%"";
                        globalValueModal = gvValue;
                    }
                    if (curre");
            WriteLiteral(@"ntFocusedElement == ""ace-editor"") {
                        if (ace != undefined) {
                            var editor = ace.edit(""ace-editor"");
                            editor.session.insert(editor.getCursorPosition(), globalValueModal);
                        }
                    }else if(currentFocusedElement == ""ace-editor-datepicker"")
                    {
                        //editors for date picker, in case user have to insert gvs
                     if (ace != undefined) {
                            var editor = ace.edit(""ace-editor-datepicker"");
                            editor.session.insert(editor.getCursorPosition(), globalValueModal);
                        }
                    } else if (currentFocusedElement == ""ace-editor-timepicker"") {
                        if (ace != undefined) {
                            var editor = ace.edit(""ace-editor-timepicker"");
                            editor.session.insert(editor.getCursorPosition(), globalValueModal);
    ");
            WriteLiteral(@"                    }
                    } else if (currentFocusedElement == ""ace-editor-dropdown"") { //add a new drop down editor for grid
                        if (ace != undefined) {
                            var editor = ace.edit(""ace-editor-dropdown"");
                            editor.session.insert(editor.getCursorPosition(), globalValueModal);
                        }
                    }
                    else {
                        insertAtCursor($(""#"" + currentFocusedElement)[0],globalValueModal);
                    }
                }
            </script>
");
            EndContext();
            BeginContext(7171, 42, true);
            WriteLiteral("\r\n        </div>\r\n\r\n    </div>\r\n</div>\r\n\r\n");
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
