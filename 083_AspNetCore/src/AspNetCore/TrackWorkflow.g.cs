using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma warning disable 1591

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Tasks_TrackWorkflow), @"mvc.1.0.view", @"/Views/Tasks/TrackWorkflow.cshtml")]
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"b7a73a39d365e5d272297fda330f2ab2559eb72fbb4df3ca2a8144a1fe6f79cf", @"/Views/Tasks/TrackWorkflow.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_TrackWorkflow : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<(RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting.ReportingDataDto, string, bool, int, RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.TrackWorkflowRefreshDataVM)>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(227, 495, true);
            WriteLiteral("\r\n<style>\r\n    .centeredAndHalfsized {\r\n        margin: auto;\r\n        width: 30%;\r\n    }\r\n    .collapsible {\r\n        color: blue;\r\n        cursor: pointer;\r\n        border: none;\r\n        text-align: left;\r\n        outline: none;\r\n    }\r\n\r\n        .collapsible:hover {\r\n            background-color: #555;\r\n        }\r\n\r\n    .collapsible-content {\r\n        display: none;\r\n        background-color: white;\r\n    }\r\n\r\n    .blink_me {\r\n        animation: blinker 5s linear infinite;\r\n    }\r\n\r\n    ");
            EndContext();
            BeginContext(723, 96, true);
            WriteLiteral("@keyframes blinker {\r\n        50% {\r\n            opacity: 0.3;\r\n        }\r\n    }\r\n</style>\r\n\r\n\r\n");
            EndContext();
#nullable restore
#line 47 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
 
    var model = Model.Item1;
    var guid = Model.Item2;
    var approval = Model.Item3;
    var wfTimestampId = Model.Item4;
    var GuidWithoutDashes = guid.Replace("-", "_");

#line default
#line hidden
#nullable disable
            BeginContext(1009, 136, true);
            WriteLiteral("\r\n<ul class=\"nav nav-tabs\">\r\n    <li class=\"active\"><a id=\"visual-info\" data-toggle=\"tab\" aria-controls=\"visualInfo\" href=\"#visualInfo\">");
            EndContext();
            BeginContext(1146, 18, false);
#nullable restore
#line 57 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                Write(Resources.History.VisualInfo);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1164, 801, true);
            WriteLiteral(@"</a></li>
    <li id=""visualTab"" class=""hidden""><a data-toggle=""tab""  aria-controls=""visual"" href=""#visual"">Workflow</a></li>
</ul>

<div class=""tab-content"">
    <div id=""visualInfo"" role=""tabpanel"" aria-labelledby=""visual-info"" class=""tab-pane fade in active"">
        <div class=""row"">
            <div style=""margin-top:3%"" class=""col-md-offset-10 col-md-2"">
                <span id=""autoRefreshToggleState"">Auto Refresh</span>
                <label class=""custom-switch"">
                    <input type=""checkbox"" checked id=""autoRefreshToggle"" onchange=""toggleAutoRefresh(this)"">
                    <span class=""slider round"">
                        <span id=""autoRefreshStatusOn"" style=""font-size: small; margin-left: 10%; display: inline; margin-top: 5%; position: absolute;"">");
            EndContext();
            BeginContext(1966, 9, false);
#nullable restore
#line 66 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                                                             Write(Resources.Shared.On);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(1975, 176, true);
            WriteLiteral("</span>\r\n                        <span id=\"autoRefreshStatusOff\" style=\"font-size: small; margin-left: 44%; display: inline; margin-top: 5%; position: absolute; display: none\">");
            EndContext();
            BeginContext(2152, 10, false);
#nullable restore
#line 67 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                          Write(Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2162, 114, true);
            WriteLiteral("</span>\r\n                    </span>\r\n                </label>\r\n            </div>\r\n        </div>\r\n\r\n        <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 2276, "\"", 2305, 2);
            WriteAttributeValue("", 2281, "content_result_wf_", 2281, 18, true);
#nullable restore
#line 73 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
WriteAttributeValue("", 2299, GuidWithoutDashes, 2299, 6, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(2306, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
#nullable restore
#line 74 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
             await Html.RenderPartialAsync("~/Views/Tasks/TrackWorkflowRefreshData.cshtml",Model);

#line default
#line hidden
#nullable disable
            BeginContext(2413, 478, true);
            WriteLiteral(@"        </div>
    </div>
    <div id=""visual"" class=""tab-pane fade"">
        <br />

        <div class=""list-group"" id=""visualWorkflow"" style=""margin: auto;text-align: center;overflow-y:auto;max-height:300px""></div>
        <div class=""row collapsible-content"" style=""display:none;text-align:left"" id=""reusable_ErrorMessage"">
            <span class=""col-md-12"" style=""border-style:solid; border-width:thin; border-color:red;max-height:200px;overflow-y:auto;color:red"">");
            EndContext();
            BeginContext(2892, 22, false);
#nullable restore
#line 79 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                         Write(model.ErrorMessage);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(2914, 783, true);
            WriteLiteral(@"</span>
        </div>
    </div>
</div>

<script type=""text/javascript"">
    var getVisualDataCallDone = true;
    var getRefreshDataCallDone = true;

    //Generic
    $(document).ready(function () {
        getVisualDataCallDone = true;
        getRefreshDataCallDone = true;
       
        getVisualData();
        //triggers automatically the auto refresh
        $(""#autoRefreshToggle"").change();

        $(""#modal_container"").on('hidden.bs.modal', function () {
            stopTimer();
        });

    });

    //Visual Tab
    function getVisualData()
    {
        if (getVisualDataCallDone) {
            getVisualDataCallDone = false;

             $.ajax({
                type: ""POST"",
                url: '/Tasks/GetVisualData?guid=");
            EndContext();
            BeginContext(3699, 6, false);
#nullable restore
#line 111 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(guid);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3706, 10, true);
            WriteLiteral("&approval=");
            EndContext();
            BeginContext(3718, 8, false);
#nullable restore
#line 111 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(approval);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3727, 15, true);
            WriteLiteral("&wfTimestampId=");
            EndContext();
            BeginContext(3744, 13, false);
#nullable restore
#line 111 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(wfTimestampId);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(3758, 903, true);
            WriteLiteral(@"',
                cache:false,
                success: function (items) {
                    if (items.length > 0) {
                        $(""#visualTab"").removeClass(""hidden"");
                    }
                    var allItemsContent = """";
                    for (var i = 0; i < items.length; i++) {

                        if (allItemsContent != """") {
                            var svg = "" <i class='glyphicon glyphicon-arrow-down' style='margin: 10px;'></i>"";

                            allItemsContent += svg;

                        }

                    if (items[i].status)
                    {
                        if (items[i].state == 1)//Completed
                        {
                            var currentItemValue = ""  <li class='list-group-item list-group-item-success centeredAndHalfsized'>"" + parseHtmlEntities(items[i].displayName) + "" (");
            EndContext();
            BeginContext(4662, 23, false);
#nullable restore
#line 139 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                                             Write(Resources.History.VisualCompleted);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(4685, 573, true);
            WriteLiteral(@")</li>"";

                            allItemsContent += currentItemValue;
                        }

                        if (items[i].state == 2)//Faulted
                        {
                            var collapsableErrorButton = """";
                            if (items[i].errorMessage!="""")
                            {
                                $(""#reusable_ErrorMessage>span"").text(items[i].errorMessage);

                                collapsableErrorButton=""<button class='collapsible' type='button' onclick='showMoreFaultedInfo()'>");
            EndContext();
            BeginContext(5259, 16, false);
#nullable restore
#line 146 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                   Write(Resources.History.ShowMore);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5275, 221, true);
            WriteLiteral("</button>\";\r\n                            }\r\n\r\n                            var currentItemValue = \"  <li class=\'list-group-item list-group-item-danger centeredAndHalfsized\'>\" + parseHtmlEntities(items[i].displayName) + \" (");
            EndContext();
            BeginContext(5497, 21, false);
#nullable restore
#line 150 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                        Write(Resources.History.VisualFaulted);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5518, 393, true);
            WriteLiteral(@") ""+collapsableErrorButton+""</li>"";

                            allItemsContent += currentItemValue;
                        }

                        if (items[i].state == 3)//Pending
                        {
                            var currentItemValue = ""  <li class='list-group-item list-group-item-info centeredAndHalfsized'>"" + parseHtmlEntities(items[i].displayName) + "" (");
            EndContext();
            BeginContext(5912, 21, false);
#nullable restore
#line 156 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                                     Write(Resources.History.VisualPending);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(5933, 395, true);
            WriteLiteral(@")</li>"";

                            allItemsContent += currentItemValue;
                        }

                        if (items[i].state == 5)//Running
                        {
                            var currentItemValue = ""  <li class='list-group-item list-group-item-warning centeredAndHalfsized'><span class='blink_me'><b>"" + parseHtmlEntities(items[i].displayName) + "" (");
            EndContext();
            BeginContext(6329, 18, false);
#nullable restore
#line 162 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                                                                                                                                                           Write(Resources.History.InProgress);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(6347, 1606, true);
            WriteLiteral(@")</b></span></li>"";

                            allItemsContent += currentItemValue;
                        }

                    }
                    else {
                        var currentItemValue = ""  <li class='list-group-item disabled centeredAndHalfsized'>"" + parseHtmlEntities(items[i].displayName) + "" (Disabled)</li>"";

                            allItemsContent += currentItemValue;
                        }
                    }

                    $(""#visualWorkflow"").html(allItemsContent);

                    if ($(""#visualWorkflow>li>button.collapsible"").length>0) {
                        var element = $(""#reusable_ErrorMessage"").clone();
                        element.attr('id', ""faulted_ErrorMessage""); // change attribute
                        $(""#visualWorkflow>li>button.collapsible"").parent().append(element);
                        stopTimer();//no need to refresh anymore because it is faulted
                    }

                    getVisualDataCallDone");
            WriteLiteral(@" = true;
                }});
        }       
    }

    function parseHtmlEntities(str) {
        var txt = document.createElement(""textarea"");
        txt.innerHTML = str;
        var holder = document.createElement(""div"");
        holder.textContent = txt.value;
        return holder.innerHTML;
    }

    function showMoreFaultedInfo() {
        $('#faulted_ErrorMessage').slideToggle(""slow"",""swing"",function () {
            $('#visualWorkflow .collapsible').closest(""li"").toggleClass(""centeredAndHalfsized"");

            if (document.getElementById('faulted_ErrorMessage').style.display == 'none') {
                $('#visualWorkflow .collapsible').html('");
            EndContext();
            BeginContext(7954, 16, false);
#nullable restore
#line 245 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                   Write(Resources.History.ShowMore);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(7970, 96, true);
            WriteLiteral("\');\r\n            }\r\n            else {\r\n                $(\'#visualWorkflow .collapsible\').html(\'");
            EndContext();
            BeginContext(8067, 16, false);
#nullable restore
#line 248 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                                   Write(Resources.History.ShowLess);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(8083, 996, true);
            WriteLiteral(@"');
            }
        });
    }

    //Info Tab
    var timer;

    function toggleAutoRefresh(toggle){
        var autoRefreshIsActive = $(toggle).prop('checked');
        timerAction();

        if (autoRefreshIsActive) {
            $(""#autoRefreshStatusOn"").show();
            $(""#autoRefreshStatusOff"").hide();
            startTimer();
        } else {
            $(""#autoRefreshStatusOn"").hide();
            $(""#autoRefreshStatusOff"").show();
            stopTimer();
        }
    }

    function startTimer() {
        timer = setInterval(function () {
           timerAction();
        }, 10000);
    }

    function stopTimer() {
        if (timer != undefined) {
            clearTimeout(timer);
        }
    }

    function timerAction() {         
         if (getRefreshDataCallDone) {
             getRefreshDataCallDone = false;

            $.ajax({
                type: ""POST"",
                url: '/Tasks/GetRefreshData?guid=");
            EndContext();
            BeginContext(9081, 6, false);
#nullable restore
#line 292 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(guid);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(9088, 10, true);
            WriteLiteral(@"&approval=");
            EndContext();
            BeginContext(9100, 8, false);
#nullable restore
#line 292 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(approval);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(9109, 15, true);
            WriteLiteral("&wfTimestampId=");
            EndContext();
            BeginContext(9126, 13, false);
#nullable restore
#line 292 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(wfTimestampId);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(9140, 11, true);
            WriteLiteral("&isRefresh=");
            EndContext();
            BeginContext(9152, 4, false);
#nullable restore
#line 292 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
Write(true);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(9156, 120, true);
            WriteLiteral("\',\r\n                cache:false,\r\n                success: function (data) {\r\n                    $(\"#content_result_wf_");
            EndContext();
            BeginContext(9278, 3, false);
#nullable restore
#line 295 "C:\Users\user\Desktop\FlowsterHdn\Web\Views\Tasks\TrackWorkflow.cshtml"
                                      Write(GuidWithoutDashes);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(9282, 303, true);
            WriteLiteral(@""").html('').append($(data));
    
                    CreateHyperLinksFromText('p.hyperlink');
                    scrollTop();

                    getRefreshDataCallDone = true;             
                }
            });          
        }   

        getVisualData();
    }
</script>");
            EndContext();
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<(RALVIDOR.Flowster.RestApi.Infrastructure.Models.Reporting.ReportingDataDto, string, bool, int, RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.TrackWorkflowRefreshDataVM)> Html { get; private set; }
    }
}
#pragma warning restore 1591
