#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    using RALVIDOR.Flowster.DAL.DtoLibrary;
    using Web.Services;
    using Microsoft.AspNetCore.Http;
    #line 1 "/Views/_ViewImports.cshtml"
    
    #line default
    #line hidden
    #line 1 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Mvc.Localization;
    
    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"d4c5f70083b044ae97dbedee4fe5d897cf75249895238dd96ac1c8f855c3e4fa", @"/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Addons_ZALLEVIA_Zallevia_Cloud_Smart_Start_Recurrent : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>>
    {
        #line hidden
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line (3, 6)-(5, 1) "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"

Boolean Strict = Model.Where(Entry => (Entry.ShowForStep == true) || !String.IsNullOrEmpty(Entry.ValueType) && (Entry.ValueType.Equals("Int32[]") || Entry.ValueType.Equals("Single[]") || Entry.ValueType.Equals("Double[]") || Entry.ValueType.Equals("Byte[]"))).Any();
var wfName = @Model[0].WorkflowName;
var wfID = @Model[0].WorkflowID;
var wfDispName = @Model[0].WorkflowDispName;
String wfDescription = String.IsNullOrEmpty(@Model[0].WorkflowDescription) == true ? "" : String.Format(@Model[0].WorkflowDescription);

var langSelectOption = Loc["SS_SelectOption"].Value;
var langClose = Loc["SS_Close"].Value;
var langPrevious = Loc["SS_Previous"].Value;
var langNext = Loc["SS_Next"].Value;
var langLoading = Loc["SS_Loading"].Value;
var langStartWorkflow = Loc["SS_StartWorkflow"].Value;
var langPayload1 = Loc["SSCSStart_Payload1"];
var langPayload2 = Loc["SSCSStart_Payload2"];
var langPayload3 = Loc["SSCSStart_Payload3"];
var langPayload4 = Loc["SSCSStart_Payload4"];
var langPayload5 = Loc["SSCSStart_Payload5"];
var langPayload6 = Loc["SSCSStart_Payload6"];
var langPayload7 = Loc["SSCSStart_Payload7"];
var langPayload8 = Loc["SSCSStart_Payload8"];
var langPayload9 = Loc["SSCSStart_Payload9"];
var langPayload10 = Loc["SSCSStart_Payload10"];
var langPayload11 = Loc["SSCSStart_Payload11"];
var langPayload12 = Loc["SSCSStart_Payload12"];
var langPayload13 = Loc["SSCSStart_Payload13"];
var langPayload14 = Loc["SSCSStart_Payload14"];
var langPayload15 = Loc["SSCSStart_Payload15"];
var langPayload16 = Loc["SSCSStart_Payload16"];
var langPayload17 = Loc["SSCSStart_Payload17"];
var langPayload18 = Loc["SSCSStart_Payload18"];
var langPayload19 = Loc["SSCSStart_Payload19"];
var langPayload20 = Loc["SSCSStart_Payload20"];
var langPayload21 = Loc["SSCSStart_Payload21"];
var langPayload22 = Loc["SSCSStart_Payload22"];
var langPayload23 = Loc["SSCSStart_Payload23"];
var langPayload24 = Loc["SSCSStart_Payload24"];
var langPayload25 = Loc["SSCSStart_Payload25"];
var langPayload26 = Loc["SSCSStart_Payload26"];
var langPayload27 = Loc["SSCSStart_Payload27"];
var langPayload28 = Loc["SSCSStart_Payload28"];
var langPayload29 = Loc["SSCSStart_Payload29"];
var langPayload30 = Loc["SSCSStart_Payload30"];
var langPayload31 = Loc["SSCSStart_Payload31"];
var langPayload32 = Loc["SSCSStart_Payload32"];
var langPayload33 = Loc["SSCSStart_Payload33"];
var langPayload34 = Loc["SSCSStart_Payload34"];
var langPayload35 = Loc["SSCSStart_Payload35"];
var langPayload36 = Loc["SSCSStart_Payload36"];
var langPayload37 = Loc["SSCSStart_Payload37"];
var langPayload38 = Loc["SSCSStart_Payload38"];
var langPayload39 = Loc["SSCSStart_Payload39"];
var langPayload40 = Loc["SSCSStart_Payload40"];
var langPayload41 = Loc["SSCSStart_Payload41"];
var langPayload42 = Loc["SSCSStart_Payload42"];
var langPayload43 = Loc["SSCSStart_Payload43"];
var langPayload44 = Loc["SSCSStart_Payload44"];
var langPayload45 = Loc["SSCSStart_Payload45"];
var langPayload46 = Loc["SSCSStart_Payload46"];
var langPayload47 = Loc["SSCSStart_Payload47"];
var langPayload48 = Loc["SSCSStart_Payload48"];

String existingWorkflowName = null, existingWorkflowFriendlyName = null, existingWorkflowDescription = null, existingWorkflowTimestamp = null;
var factoryObjects = new List<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.StepWorkflow.WorkflowDto>();
List<WorkflowEditorSummerNoteDisplayGroup> simpleWorkflowParamGroups = null;

try
{
    /* We check if there's an existing wf instance / definition with the same ID. */
    var existingWorkflow = ApiService.Current.GetStepWorkflow(Guid.Parse($"{@wfID}"), WorkflowStepOption.Active);
    existingWorkflowName = System.Net.WebUtility.HtmlEncode(existingWorkflow.Name);
    existingWorkflowFriendlyName = System.Net.WebUtility.HtmlEncode(existingWorkflow.FriendlyName);
    existingWorkflowDescription = System.Net.WebUtility.HtmlEncode(existingWorkflow.Description);
    existingWorkflowTimestamp = System.Net.WebUtility.HtmlEncode(existingWorkflow.TimeStamp);
    
} catch(RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions.RalvidorBadRequestException bre)
{
    Context.WebSession().Messenger.Add(RALVIDOR.Web.Messages.LogSeverity.Error, $"{bre.Message}");
}
catch (RALVIDOR.Flowster.RestApi.Infrastructure.Exceptions.RalvidorInternalserverException ise)
{
    Context.WebSession().Messenger.Add(RALVIDOR.Web.Messages.LogSeverity.Error, $"{ise.Message}");
}

String userAgent = Context.Request.Headers["User-Agent"].ToString();
if (userAgent.Contains("Chrome") || userAgent.Contains("Safari"))
{
    simpleWorkflowParamGroups = Model.GroupBy(m => m.TypeGroup).Select(
            g => new WorkflowEditorSummerNoteDisplayGroup
            {
                Category = g.Key,
                Parameters = g.Select(select => new WorkflowEditorSummerNoteDisplay
                {
                    WfName = select.WorkflowName,
                    WfParamName = select.Name,
                    WfDescription = select.Description,
                    WmWxScreenOptions = select.WmWxScreenOptions,
                    WfFriendlyName = select.FriendlyName,
                    WfValueType = select.ValueType,
                    WfShowForStep = select.ShowForStep
                }).ToList()
            }
    ).ToList();
}
else
{
    simpleWorkflowParamGroups = Model.GroupBy(m => m.TypeGroup).Select(
            g => new WorkflowEditorSummerNoteDisplayGroup
            {
                Category = g.Key,
                Parameters = g.Select(select => new WorkflowEditorSummerNoteDisplay
                {
                    WfName = select.WorkflowName,
                    WfParamName = select.Name,
                    WfDescription = select.Description,
                    WmWxScreenOptions = select.WmWxScreenOptions,
                    WfFriendlyName = select.FriendlyName,
                    WfValueType = select.ValueType,
                    WfShowForStep = select.ShowForStep,
                    Page = 1
                }).ToList()
            }
    ).ToList();
}

#line default
#line hidden
#nullable disable
            WriteLiteral(@"﻿<script type=""text/javascript"">


</script>

<div id=""layout-content"">

    <div class=""section-body form-horizontal"">
        <div class=""row"">
            <div class=""col-md-12"">
                <div class=""control-group"">


                    ");
#nullable restore
#line 15 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
Write(Html.Partial("~/Views/Partial/WorkflowCard.cshtml", new RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.StepWorkflow.StartWorkflowInstanceHtmlModel()
                        {
                            InstructionHtml = String.Format(Loc["SS_CloudInstructionText"].Value),
                            TokenizedUri = Context.GetRequestTokenizedUri(),
                            HideCard = true,
                        })
    );

#line default
#line hidden
#nullable disable
            WriteLiteral(@"

                </div>
            </div>
            <!--end .col -->
        </div>
        <!--end .row -->

    </div>
</div><!-- #layout-content -->
<!-- Modal Popups -->
<div class=""modal fade"" tabindex=""-1"" role=""dialog"" id=""CancelWorkflowInstanceModal"" aria-hidden=""true"" aria-labelledby=""cancelWorkflowInstanceModalLabel"">
    <div class=""modal-dialog"">
        <div class=""modal-content"">
            <!-- Modal Header -->
            <div class=""modal-header"">
                <button type=""button"" class=""close"" data-dismiss=""modal"">
                    <span aria-hidden=""true"">&times;</span>
                    <span class=""sr-only"">");
#nullable restore
#line 35 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
                                                   Write(Loc["SS_Close"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</span>\r\n                </button>\r\n                    <h4 class=\"modal-title size-20 text-primary\">\r\n                    ");
#nullable restore
#line 38 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
               Write(Loc["SS_DialogCancelWorkflowInstance"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(" \r\n                    </h4>\r\n            </div>\r\n            <!-- Modal Body -->\r\n            <div class=\"modal-body\">\r\n                <div class=\"row\">\r\n                    <div class=\"col-md-12\">\r\n");
            WriteLiteral("                    </div>\r\n");
            WriteLiteral(@"                </div>
            </div>
            <!-- Modal Footer -->
            <div class=""modal-footer"">
                <form id=""CancelWorkflowInstanceForm"" name=""EngineScript-CancelWorkflowInstance"" class=""form form-validate rules-popup"" method=""post"" autocomplete=""off"" action=""/Workflow/CancelWorkflowInstance"" data-redirect=""false"" novalidate=""novalidate"">
");
            WriteLiteral("                        <a class=\"btn ink-reaction btn-raised btn-flat\" data-dismiss=\"modal\">");
#nullable restore
#line 68 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
                                                                                          Write(Loc["SS_Close"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                        <button id=\"SubmitCancelWorkflowInstance\" name=\"SubmitFormNow\" class=\"btn ink-reaction btn-raised btn-flat btn-primary\" type=\"button\" data-form=\"CancelWorkflowInstanceForm\" data-valid=\"false\" data-dismiss=\"modal\" data-target=\"#CancelWorkflowInstanceModal\">");
#nullable restore
#line 69 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
                                                                                                                                                                                Write(Loc["SS_Yes"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</button>\r\n                        <input id=\"CancelWorkflowInstancePayload\" name=\"Payload\" type=\"hidden\" value=\"\" />\r\n                </form>\r\n            </div>\r\n            <div class=\"modal-footer\">\r\n");
            WriteLiteral(@"                        <span class=""hint pull-left"" style=""width: 20%;"">
                            <span class=""hint-label bg-warning opacity-75"" style=""width: 64px;"">&nbsp;</span>
                            <label style=""font-weight: normal;"">");
#nullable restore
#line 75 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
                                                  Write(Loc["CancelWorkflowInstanceHintDateCreatedLabel"]);

#line default
#line hidden
#nullable disable
            WriteLiteral(": <span id=\"CancelWorkflowInstanceHintDateCreated-T\" class=\"hint-entry\"></span></label>\r\n                        </span>\r\n");
            WriteLiteral(@"                        <a class=""btn ink-reaction btn-raised btn-flat"" data-dismiss=""modal"">");
#nullable restore
#line 86 "/Views/Tasks/Addons/ZALLEVIA/Zallevia_Cloud_Smart_Start_Recurrent.cshtml"
                                                                                          Write(Loc["SS_Close"]);

#line default
#line hidden
#nullable disable
            WriteLiteral("</a>\r\n                    </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
            WriteLiteral(@"<!-- END RETURN PARAMETERS-->
<!-- BEGIN UPDATE WORKFLOW INSTANCE-->
<!-- END UPDATE WORKFLOW INSTANCE-->
<!-- BEGIN ADD WORKFLOW ALERT-BADGE FORM -->
<!-- END ADD WORKFLOW ALERT-BADGE FORM -->
");
            WriteLiteral(@"
<script type=""text/javascript"">
    product.add(function () {
        $(""#CancelWorkflowInstanceModal"").on('show.bs.modal', function () {
            $(""#CancelWorkflowInstanceForm"").renderOverlay();
        });
        $(""#CancelWorkflowInstanceModal"").on('shown.bs.modal', function () {
            $(""#CancelWorkflowInstanceForm"").removeOverlay();
        });



        ");
            WriteLiteral("\r\n        $(\"#SubmitCancelWorkflowInstance\").click(function () {\r\n            var $invoker = $(this);\r\n            var formId = $invoker.data(\'form\');\r\n            var $form;\r\n            if (formId != undefined) {\r\n                $form = $(\'#\' + formId);\r\n            }\r\n            var $target = $($invoker.data(\'target\'));\r\n\r\n            $(this).prop(\'disabled\', true);\r\n\r\n            var $data = $form;\r\n            $.post(\'/Workflow/CancelWorkflowInstance\', $data.serialize(), function (data, textStatus, jqXHR) {\r\n                $target.renderOverlay();\r\n");
            WriteLiteral(@"
                window.location.reload(true);

                $(this).prop('disabled', false);
            }).fail(function (jqXHR, textStatus, errorThrown) {
                console.log('fail');
                $target.removeOverlay();
            });
        });

        $(""#btnClosePanelCtrl"").click(function () {
            $(""#layoutPanelRight"").fadeOut(25, function () { $(this).fadeOut(400); });
        });

    });
</");
            WriteLiteral("script>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewLocalizer Localizer { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlLocalizer<SharedResource> Loc { get; private set; }
    }
}
#pragma warning restore 1591
