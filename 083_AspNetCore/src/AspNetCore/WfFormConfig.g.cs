using RALVIDOR.Flowster.Web.Services.Extensions;
#pragma warning disable 1591
namespace AspNetCore
{
#line 1 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using System;

#line default
#line hidden
#line 2 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 3 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 4 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 5 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 9 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 11 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 12 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#line 13 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 14 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 16 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Controllers;

#line default
#line hidden
#line 18 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using System.Security.Claims;

#line default
#line hidden
#line 1 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Controllers.Administrator;

#line default
#line hidden
#line 2 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 3 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 4 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 5 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 6 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Services;

#line default
#line hidden
#line 8 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 9 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using RALVIDOR.Flowster.DAL.DtoLibrary;

#line default
#line hidden
#line 10 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

#line default
#line hidden
#line 12 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;

#line default
#line hidden
#line 13 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 3 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 4 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 5 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 6 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#line 7 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 8 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 9 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 10 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 1 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 11 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 12 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#line 13 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 14 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 15 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Controllers;

#line default
#line hidden
#line 16 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Controllers.Administrator;

#line default
#line hidden
#line 17 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using Web.Services;

#line default
#line hidden
#line 18 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
using System.Security.Claims;

#line default
#line hidden
#line 19 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 20 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 21 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 22 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 23 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"

#line default
#line hidden
#line 2 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models;

#line default
#line hidden
#line 3 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 30 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Web;

#line default
#line hidden
#line 26 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 28 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 32 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 33 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 34 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Infrastructure;

#line default
#line hidden
#line 36 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 37 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#line 38 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 39 "K:\Flowster\web\Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"c65bf6df023d338c4c17324c1d491c107c5d0739c29143bcab1f368f216b2fd2", @"/Views/AdminHome/OverviewTabs/WfFormConfig.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_OverviewTabs_WfFormConfig : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        private string __tagHelperStringValueBuffer = null;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager => __backed__tagHelperScopeManager ?? (__backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope));
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(161, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 25 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
  
    var context = HttpContextAccessor.HttpContext;
    var userPermissions = context.Session.GetObjectFromJson<PermissionDto>("Permission") ?? new PermissionDto();

#line default
#line hidden
            BeginContext(499, 2571, true);
            WriteLiteral(@"
<style>
    .verticalAlignmentGroup {
        display: flex;
    }

    .verticalAlignment {
        align-self: center;
    }

    .verticalAlignmentLabel {
        align-self: center;
        text-align: left !important;
    }
</style>

<script>
    $(document).ready(function () {
         var selectedNode = $(""#workflowsTree"").jstree(""get_selected"")[0];
        var nodeInfo = $('#workflowsTree').jstree(""get_node"", selectedNode);
        if (nodeInfo.original.isViewAllUsersVisible) {
            $('#wfViewAllUsers').bootstrapToggle('on');
        } else {
            $('#wfViewAllUsers').bootstrapToggle('off');
        }
        if (nodeInfo.original.isCommentVisible) {
            $('#wfComment').bootstrapToggle('on');
        } else {
            $('#wfComment').bootstrapToggle('off');
        }
        if (nodeInfo.original.viewAllUsersDefaultConfig) {
            $('#wfDefaultViewAllUsers').bootstrapToggle('on');
        } else {
            $('#wfDefaultViewAllUsers').");
            WriteLiteral(@"bootstrapToggle('off');
        }
        if (nodeInfo.original.isFallback) {
            $('#wfFallback').bootstrapToggle('on');
        } else {
            $('#wfFallback').bootstrapToggle('off');
        }
        if (nodeInfo.original.fallbackDefaultConfig) {
            $('#wfFallbackDefault').bootstrapToggle('on');
        } else {
            $('#wfFallbackDefault').bootstrapToggle('off');
        }
        if (nodeInfo.original.displayStartSummary) {
            $('#displayStartSummary').bootstrapToggle('on');
        } else {
            $('#displayStartSummary').bootstrapToggle('off');
        }

        $(""#parameterVisibilityType"").val(nodeInfo.original.parameterVisibility);

    });



     function ToggleIsViewAllUsers(myToggle) {
        if (!isToggleViewAllUsersFlag) {
            isToggleViewAllUsersFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = ");
            WriteLiteral("$(\"#workflowsTree\").jstree(\"get_selected\")[0].split(\"_\")[1];\r\n        $.ajax({\r\n            url: \"/AdminHome/ToggleIsViewAllUsers?timestampId=\" + selectedTid + \"&isViewAllUsers=\" + isChecked, cache: false, success: function (result) {\r\n                if (result) {\r\n                    $(\"#workflowsTree\").jstree(\"get_node\", \"t_\" + selectedTid).original.isViewAllUsersVisible = isChecked;\r\n                    $(\"#modal-loader\").modal(\"hide\");\r\n                    showNotification(\"<i class=\'fa fa-info-circle\'></i>&nbsp ");
            EndContext();
            BeginContext(3071, 24, false);
#line 56 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                   Write(AdminHome.IsViewAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(3095, 903, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }
     function ToggleDefaultViewAllUsers(myToggle) {
        if (!toggleDefaultViewAllUsersFlag) {
            toggleDefaultViewAllUsersFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleDefaultViewAllUsers?timestampId="" + selectedTid + ""&defaultViewAllUsers="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.viewAllUsersDefaultConfig = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(3999, 29, false);
#line 71 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                       Write(AdminHome.DefaultViewAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(4028, 845, true);
            WriteLiteral(@""")");

            WriteLiteral(@";

                }
            }
        })
    }

    function ToggleIsComment(myToggle) {
        if (!isToggleCommentFlag) {
            isToggleCommentFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleIsComment?timestampId="" + selectedTid + ""&isComment="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.isCommentVisible = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(4874, 19, false);
#line 91 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                       Write(AdminHome.IsComment);

#line default
#line hidden
            EndContext();
            BeginContext(4893, 850, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }


    function ToggleIsFallback(myToggle) {
        if (!isToggleFallbackFlag) {
            isToggleFallbackFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleIsFalbackAsync?timestampId="" + selectedTid + ""&isFallback="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.isFallback = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(5744, 27, false);
#line 111 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                          Write(AdminHome.IsFallbackVisible);

#line default
#line hidden
            EndContext();
            BeginContext(5771, 882, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }
     function ToggleDefaultFalback(myToggle) {
        if (!toggleDefaultFallbackFlag) {
            toggleDefaultFallbackFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleDefaultFalbackAsync?timestampId="" + selectedTid + ""&defaultFallback="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.fallbackDefaultConfig = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(6654, 31, false);
#line 132 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                             Write(AdminHome.FallbackDefaultConfig);

#line default
#line hidden
            EndContext();
            BeginContext(6685, 849, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }

     function ToggleViewSummary(myToggle) {
        if (!displayStartSummary) {
            displayStartSummary = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleViewSummary?timestampId="" + selectedTid + ""&value="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.displayStartSummary = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(7535, 30, false);
#line 152 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                            Write(AdminHome.ViewParameterSummary);

#line default
#line hidden
            EndContext();
            BeginContext(7565, 751, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }

    function ChangeParameterVisibility(){
        var id = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        var parameterVisibilityOption = $(""#parameterVisibilityType"").val();
        $.ajax({
            url: ""/AdminHome/ChangeParameterVisibility?timestampId="" + id + ""&parameterVisibilityOption="" + parameterVisibilityOption, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + id).original.parameterVisibility = parameterVisibilityOption;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(8317, 47, false);
#line 172 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                    Write(AdminHome.ChangeParameterVisibilityNotification);

#line default
#line hidden
            EndContext();
            BeginContext(8364, 258, true);
            WriteLiteral(@""")");

                    WriteLiteral(@";

                }
            }
        })
    }

</script>
<div class=""well"">
    <div class=""form-horizontal"">
        <div class=""form-group verticalAlignmentGroup"">
            <label class=""col-md-4 control-label verticalAlignmentLabel"">");
            EndContext();
            BeginContext(8623, 24, false);
#line 180 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.IsViewAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(8647, 193, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfViewAllUsers\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(8841, 9, false);
#line 182 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                         Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(8850, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(8863, 10, false);
#line 182 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                         Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(8873, 179, true);
            WriteLiteral("\" onchange=\"ToggleIsViewAllUsers(this)\" />\r\n            </div>\r\n            <div class=\"col-md-1\"></div>\r\n            <label class=\"col-md-3 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(9053, 29, false);
#line 185 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.DefaultViewAllUsers);

#line default
#line hidden
            EndContext();
            BeginContext(9082, 200, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfDefaultViewAllUsers\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(9283, 9, false);
#line 187 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                         Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(9292, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(9305, 10, false);
#line 187 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                                        Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(9315, 264, true);
            WriteLiteral("\" onchange=\"ToggleDefaultViewAllUsers(this)\" />\r\n            </div>\r\n        </div>\r\n    </div>\r\n    <div class=\"form-horizontal\">\r\n        <div class=\"form-group verticalAlignmentGroup\">\r\n\r\n            <label class=\"col-md-4 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(9580, 27, false);
#line 193 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.IsFallbackVisible);

#line default
#line hidden
            EndContext();
            BeginContext(9607, 189, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfFallback\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(9797, 9, false);
#line 195 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                 Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(9806, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(9819, 10, false);
#line 195 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                                Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(9829, 175, true);
            WriteLiteral("\" onchange=\"ToggleIsFallback(this)\" />\r\n            </div>\r\n            <div class=\"col-md-1\"></div>\r\n            <label class=\"col-md-3 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(10005, 31, false);
#line 198 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.FallbackDefaultConfig);

#line default
#line hidden
            EndContext();
            BeginContext(10036, 196, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfFallbackDefault\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(10233, 9, false);
#line 200 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                         Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(10242, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(10255, 10, false);
#line 200 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                                        Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(10265, 289, true);
            WriteLiteral("\" onchange=\"ToggleDefaultFalback(this)\" />\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div class=\"well\">\r\n    <div class=\"form-horizontal\">\r\n        <div class=\"form-group verticalAlignmentGroup\">\r\n\r\n            <label class=\"col-md-4 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(10555, 19, false);
#line 206 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.IsComment);

#line default
#line hidden
            EndContext();
            BeginContext(10574, 188, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfComment\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(10763, 9, false);
#line 208 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                        Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(10772, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(10785, 10, false);
#line 208 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(10795, 284, true);
            WriteLiteral("\" onchange=\"ToggleIsComment(this)\" />\r\n            </div>\r\n        </div>\r\n    </div>\r\n\r\n</div>\r\n\r\n<div class=\"well\">\r\n    <div class=\"form-horizontal\">\r\n        <div class=\"form-group verticalAlignmentGroup\">\r\n            <label class=\"col-md-4 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(11080, 30, false);
#line 217 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.ViewParameterSummary);

#line default
#line hidden
            EndContext();
            BeginContext(11110, 198, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-1 verticalAlignment\">\r\n                <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"displayStartSummary\" data-onstyle=\"success\" data-on=\"");
            EndContext();
            BeginContext(11309, 9, false);
#line 219 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                    Write(Shared.On);

#line default
#line hidden
            EndContext();
            BeginContext(11318, 12, true);
            WriteLiteral("\" data-off=\"");
            EndContext();
            BeginContext(11331, 10, false);
#line 219 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                                                                                                                                            Write(Shared.Off);

#line default
#line hidden
            EndContext();
            BeginContext(11341, 284, true);
            WriteLiteral("\" onchange=\"ToggleViewSummary(this)\" />\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n\r\n<div class=\"well\">\r\n    <div class=\"form-horizontal\">\r\n        <div class=\"form-group verticalAlignmentGroup\">\r\n            <label class=\"col-md-4 control-label verticalAlignmentLabel\">");
            EndContext();
            BeginContext(11626, 29, false);
#line 225 "K:\Flowster\web\Web\Views\AdminHome\OverviewTabs\WfFormConfig.cshtml"
                                                                    Write(AdminHome.ParameterVisibility);

#line default
#line hidden
            EndContext();
            BeginContext(11655, 208, true);
            WriteLiteral("</label>\r\n            <div class=\"col-md-3 verticalAlignment\">\r\n                <select id=\"parameterVisibilityType\" class=\"form-control input-sm\" onchange=\"ChangeParameterVisibility()\">\r\n                    ");
            EndContext();
            BeginContext(11863, 132, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "c65bf6df023d338c4c17324c1d491c107c5d0739c29143bcab1f368f216b2fd227849", async() => {
                BeginContext(11933, 53, false);
                Write(AdminHome.ParameterVisibilityTypeDisplayAndSentValues);
                EndContext();
                }
                );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral(0);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
            await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(11995, 22, true);
            WriteLiteral("\r\n                    ");
            EndContext();
            BeginContext(12017, 118, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "c65bf6df023d338c4c17324c1d491c107c5d0739c29143bcab1f368f216b2fd230051", async() => {
                BeginContext(12080, 46, false);
                Write(AdminHome.ParameterVisibilityTypeDisplayValues);
                EndContext();
                }
                );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral(1);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
            await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(12135, 22, true);
            WriteLiteral("\r\n                    ");
            EndContext();
            BeginContext(12157, 112, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "c65bf6df023d338c4c17324c1d491c107c5d0739c29143bcab1f368f216b2fd232232", async() => {
                BeginContext(12217, 43, false);
                Write(AdminHome.ParameterVisibilityTypeSentValues);
                EndContext();
                }
                );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral(2);
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
            await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(12269, 83, true);
            WriteLiteral("\r\n                </select>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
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
    }
}
#pragma warning restore 1591
