using System;
using System.Threading.Tasks;
using System.Security.Claims;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
using Microsoft.AspNetCore.Http.Extensions;
#line 1 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
using Microsoft.AspNetCore.Razor;
using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
using RALVIDOR.Flowster.Web;
#line 1 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"

#line default
#line hidden
#line 2 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
using Newtonsoft.Json;

#line default
#line hidden
#line 4 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
using Resources = RALVIDOR.Flowster.Web.Resources.Settings;

#line default
#line hidden

namespace AspNetCore
{
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"c4ee313fdb46bbb3fd15151048a065fd7c113184f2177c8656c7b2d699220af7", @"/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Shared_CustomDesign_DesignModals_ModalContainer : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(35, 4097, true);
            WriteLiteral(@"
<script type=""text/javascript"">
   
    function fillStyleDefaultValues() {
        //get default colors
        var backgroundColor = $("".startTaskPopup .modal-content"").css(""background-color"");
        var bodyColor = $("".startTaskPopup .modal-body"").css(""background-color"");
        var fontColor = $("".modal-dialog.startTaskPopup"").css(""color"");
        var headerColor = $("".table.table-inbox thead tr th"").css(""color"");
        var pageColor = $("".startTaskPopup .parameter-wrapper"").css(""background-color"");
        var labelColor = $("".startTaskPopup .control-label"").css(""background-color"");
        //firefox issue
        var btnSuccessColor = getCSSRuleValue("".startTaskPopup .btn-success"", ""background-color""); 
        var btnSuccessColorActive = $("".startTaskPopup .btn-success.active"").css(""background-color"");
        var btnDanger = $("".startTaskPopup .btn-danger"").css(""background-color"");

        $(""#viewBackgroundColor"").css(""color"", backgroundColor);
        $(""#viewFontColor"").css");
            WriteLiteral(@"(""color"", fontColor);
        $(""#viewHeaderColor"").css(""color"", headerColor);
        $(""#viewBodyColor"").css(""color"", bodyColor);
        $(""#viewPageColor"").css(""color"", pageColor);
        $(""#viewLabelColor"").css(""color"", labelColor);
        $(""#viewBtnSuccessColor"").css(""color"", btnSuccessColor);
        $(""#viewBtnDangerColor"").css(""color"", btnDanger);
        $(""#viewBtnSuccessActiveColor"").css(""color"", btnSuccessColorActive);

        $(""#txtviewBackgroundColor"").val(backgroundColor);
        $(""#txtviewBackgroundColor"").attr(""target-default-value"", backgroundColor);

        $(""#txtviewFontColor"").val(fontColor);
        $(""#txtviewFontColor"").attr(""target-default-value"", fontColor);

        $(""#txtviewHeaderColor"").val(headerColor);
        $(""#txtviewHeaderColor"").attr(""target-default-value"", headerColor);

        $(""#txtviewBodyColor"").val(bodyColor);
        $(""#txtviewBodyColor"").attr(""target-default-value"", bodyColor);

        $(""#txtviewPageColor"").val(pageColor);
  ");
            WriteLiteral(@"      $(""#txtviewPageColor"").attr(""target-default-value"", pageColor);

        $(""#txtviewLabelColor"").attr(""target-default-value"", labelColor);
        $(""#txtviewLabelColor"").val(labelColor);

        $(""#txtviewBtnSuccessColor"").attr(""target-default-value"", btnSuccessColor);
        $(""#txtviewBtnSuccessColor"").val(btnSuccessColor);

        $(""#txtviewBtnDangerColor"").attr(""target-default-value"", btnDanger);
        $(""#txtviewBtnDangerColor"").val(btnDanger);

        $(""#txtviewBtnSuccessActiveColor"").attr(""target-default-value"", btnSuccessColorActive);
        $(""#txtviewBtnSuccessActiveColor"").val(btnSuccessColorActive);

        //get default sizes
        var borderRadius = $("".startTaskPopup .modal-content"").css(""border-radius"");
        $(""#txtviewBorderRadius"").val(borderRadius.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewBorderRadius"").attr(""target-default-value"", borderRadius);

        var popupWidth = $("".startTaskPopup"").css(""width"");
        $(""#txtviewWidth"").");
            WriteLiteral(@"val(popupWidth.replace(""px"", """").replace(""%"", """"));
        $(""#txtviewWidth"").attr(""target-default-value"", popupWidth);

        //get the value for the hover pseudo-class
        var hoverBackgroundColor = getCSSRuleValue("".startTaskPopup .btn-success:hover"", ""background-color""); 
        $(""#txtviewBtnSuccessHoverColor"").attr(""target-default-value"", hoverBackgroundColor);
        $(""#txtviewBtnSuccessHoverColor"").val(hoverBackgroundColor);
        $(""#viewBtnSuccessHoverColor"").css(""color"", hoverBackgroundColor);

         //check if the browser is firefox, in this browser you cannot get the border-radius property only to set
        if (navigator.userAgent.indexOf(""Firefox"") != -1) {
             var borderRadiusFF = $("".startTaskPopup .modal-content"").css(""borderTopLeftRadius"");
             $(""#txtviewBorderRadius"").val(borderRadiusFF.replace(""px"", """").replace(""%"", """"));
             $(""#txtviewBorderRadius"").attr(""target-default-value"",borderRadiusFF);
         }

    }
   
</script>" + "\r");
            WriteLiteral("\n");
            EndContext();
#line 47 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
await Html.RenderPartialAsync("../Utils/CommonOperations.cshtml");

#line default
#line hidden
#line 48 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
await Html.RenderPartialAsync("../Utils/ColorPicker.cshtml");

#line default
#line hidden
            BeginContext(4278, 7257, true);
            WriteLiteral(@"<div class=""modal fade custom-design-modal"" tabindex=""-1"" role=""dialog"" aria-hidden=""true"" id=""ModalContainerPopup"">
    <div class=""modal-dialog modal-sm"" style=""width:400px"">
        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title""><i class=""glyphicon glyphicon-pencil""></i>&nbsp;Modal Custom Style</h4>
            </div>
            <div class=""modal-body"">
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBackgroundColor""></i>&nbsp;  Background Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBackgroundColor"" view-label=""viewBackgroundColor"" target-selector="".startTaskP");
            WriteLiteral(@"opup .modal-content"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewFontColor""></i>&nbsp; Text Color:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewFontColor"" view-label=""viewFontColor"" target-selector="".modal-dialog.startTaskPopup"" target-selector-property=""color"" readonly />
                        </div>
                    </div>
                </div>
                <hr />
                <div class=""form-horizontal"">
                    <div class=""form-grou");
            WriteLiteral(@"p input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBtnSuccessColor""></i>&nbsp; Default Buttons:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBtnSuccessColor"" view-label=""viewBtnSuccessColor"" target-selector="".startTaskPopup .btn-success"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBtnSuccessActiveColor""></i>&nbsp; Active Buttons:</label>
                        </div>
");
            WriteLiteral(@"                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBtnSuccessActiveColor"" view-label=""viewBtnSuccessActiveColor"" target-selector="".startTaskPopup .btn-success.active"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBtnSuccessHoverColor""></i>&nbsp; Hover Buttons:&nbsp;<i title=""The preview for the hover is not available, because it is a pseudo-class and it is available when the element is actually on that state, the change will appear after saving"" class=""glyphicon glyphicon-info-sign""></i></label>
                  ");
            WriteLiteral(@"      </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBtnSuccessHoverColor"" not-computed-for="".btn-success"" view-label=""viewBtnSuccessHoverColor"" target-selector="".startTaskPopup .btn-success:hover"" target-selector-property=""background-color"" additional-info=""!important"" readonly />
                        </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label""><i class=""glyphicon glyphicon-stop"" id=""viewBtnDangerColor""></i>&nbsp; Buttons:</label>
                        </div>
                        <div class=""col-md-6 col-sm-6"">
                            <input type=""text"" class=""form-control input-sm custom-color-picker"" id=""txtviewBtnDangerColor"" view-l");
            WriteLiteral(@"abel=""viewBtnDangerColor"" target-selector="".startTaskPopup .btn-danger"" target-selector-property=""background-color"" readonly />
                        </div>
                    </div>
                </div>
                <hr />
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Round Corner:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewBorderRadius"" target-selector="".startTaskPopup .modal-content"" target-selector-property=""border-radius"" additional-info=""!important"" unit-of-measure=""px"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                    ");
            WriteLiteral(@"    </div>
                    </div>
                </div>
                <div class=""form-horizontal"">
                    <div class=""form-group input-group-sm"">
                        <div class=""col-md-6 col-sm-6"">
                            <label class=""control-label"">&nbsp; Width:</label>
                        </div>
                        <div class=""col-md-3 col-sm-3"">
                            <input type=""number"" class=""form-control input-sm custom-size-changer"" id=""txtviewWidth"" target-selector="".startTaskPopup"" target-selector-property=""width"" unit-of-measure=""px"" additional-info=""!important"" />
                        </div>
                        <div class=""col-md-1 col-sm-1"">
                            <label class=""control-label"">px</label>
                        </div>
                    </div>
                </div>
            </div>

            <div class=""modal-footer"">
                <button type=""button"" class=""btn btn-default btn-sm btn-save-design""");
            WriteLiteral(@" onclick=""saveStyleValues('ModalContainerPopup')""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(11536, 13, false);
#line 103 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
                                                                                                      Write(Resources.Save);

#line default
#line hidden
            EndContext();
            BeginContext(11549, 186, true);
            WriteLiteral("</button>\r\n                <button type=\"button\" class=\"btn btn-default btn-sm btn-close-design\" onclick=\"revertValues(\'ModalContainerPopup\')\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(11736, 14, false);
#line 104 "/Views/Shared/CustomDesign/DesignModals/ModalContainer.cshtml"
                                                                                                                                                   Write(Resources.Close);

#line default
#line hidden
            EndContext();
            BeginContext(11750, 65, true);
            WriteLiteral("</button>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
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
