using RALVIDOR.Flowster.Web.Services.Extensions;
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Localization;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Controllers;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Options;
    using Newtonsoft.Json;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
#nullable restore
#line 1 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    using RALVIDOR.Flowster.Web;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web.Infrastructure;
    using RALVIDOR.Flowster.Web.Resources;
    using System;
    using System.Threading.Tasks;
    using System.Linq;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using RALVIDOR.Flowster.Web;
    using Newtonsoft.Json;
    using RALVIDOR.Flowster.Web.Models;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Http.Extensions;
    using System.Security.Claims;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Authentication;
    using Microsoft.AspNetCore.Mvc.RazorPages;
    using Microsoft.Extensions.Localization;
    using Microsoft.Extensions.Logging;
    using System.Net.Mail;
    using Web.Controllers.Administrator;
#nullable restore
#line 2 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
using RALVIDOR.Flowster.Web.Controllers.Administrator;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Permissions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc", @"/Views/AdminHome/OverviewTabs/WorkflowDetails.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_OverviewTabs_WorkflowDetails : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "0", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "1", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_2 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "2", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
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
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
#nullable restore
#line 6 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
  
    var httpContext = HttpContextAccessor.HttpContext;


PermissionDto permission = httpContext.Session.GetObjectFromJson<PermissionDto>("Permission") ?? new PermissionDto();

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
<script type=""text/javascript"">
    function strip(html) {
        html = html.replace(""<b>"", """").replace(""</b>"", """");
        return html;
    }
    function ToggleIsExclusiveMode(myToggle) {
        if (!isToggleExclusiveModeFlag) {
            isToggleExclusiveModeFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleExclusiveMode?timestampId="" + selectedTid + ""&isExclusive="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.isExclusiveMode = isChecked;

                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 30 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                    Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ToggleExclusiveModeNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");

                }
            }
        })
    }

    function ToggleIsPersistable(myToggle) {
        //avoid calling persistable when firstly click on timestamp
        if (!isTogglePersistableFlag) {
            isTogglePersistableFlag = true;
            return;
        }

        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];

        var nodeInfo = $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid);
        if (nodeInfo.original[""containsApprovalActivity""] && isChecked == false) {
            isTogglePersistableFlag = false;
            $('#wfPersistable').bootstrapToggle('on');
            $(""#modal-loader"").modal(""hide"");
            customAlert(""");
#nullable restore
#line 57 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                    Write(RALVIDOR.Flowster.Web.Resources.AdminHome.PersistableStateCannotBeChanged);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
            return;
        }
        $.ajax({
            url: ""/AdminHome/ToggleIsPersistable?timestampId="" + selectedTid + ""&isPersistable="" + isChecked, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.persistableValue = isChecked;
                    $(""#modal-loader"").modal(""hide"");
                    if (isTogglePersistableFlag) {
                        showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 64 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TogglePersistableNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                    }
                    isTogglePersistableFlag = true;
                }
            }
        })
    }


    function ToggleIsScheduleDisabled(myToggle) {
        document.getElementById(""scheduleType"").disabled=$(myToggle).prop('checked');

        if (!isToggleScheduleDisabledFlag) {
            isToggleScheduleDisabledFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');
        var selectedTid = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        var scheduleMode = $(""#scheduleType"").val();
        $.ajax({
            url: ""/AdminHome/ToggleIsScheduledDisabled?timestampId="" + selectedTid + ""&isScheduled="" + isChecked + ""&type="" + scheduleMode, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.isScheduleDisabled = isChecked;
                    $(""#w");
            WriteLiteral(@"orkflowsTree"").jstree(""get_node"", ""t_"" + selectedTid).original.scheduleMode = scheduleMode;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 88 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ToggleScheduleNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");

                }
            }
        })
    }

    function ChangeTrackingData(){
        var id = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        var trackingDataOption = $(""#trackingDataType"").val();
        $.ajax({
            url: ""/AdminHome/ChangeTrackingData?timestampId="" + id + ""&trackingDataOption="" + trackingDataOption, cache: false, success: function (result) {
                if (result) {
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + id).original.trackingData = trackingDataOption;
                    $(""#modal-loader"").modal(""hide"");
                    showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 106 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ChangeTrackingDataNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");

                }
            }
        })
    }

    function ToggleAutostart(myToggle) {
        if (!isToggleAutoStartFlag) {
            isToggleAutoStartFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var isChecked = $(myToggle).prop('checked');

        var displayId = $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_selected"")[0]).parent).parent.split(""_"")[1];
        var timestampId = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        $.ajax({
            url: ""/AdminHome/ToggleAutoStart?displayId="" + displayId + ""&timestampId="" + timestampId + ""&isAutoStart="" + isChecked,
            cache: false,
            success: function () {

                if (isChecked) {
                    var childrenTree = $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_selected"")[0]).parent).children;
      ");
            WriteLiteral(@"              for (var i = 0; i < childrenTree.length; i++) {
                        var timestampHeader = $(""#workflowsTree"").jstree(""get_text"", childrenTree[i]);
                        timestampHeader = timestampHeader.replace(""<i class='fa fa-refresh'></i> "", '');
                        $(""#workflowsTree"").jstree(""get_node"", childrenTree[i]).original.isAutostart = false;
                        $(""#workflowsTree"").jstree(""set_text"", childrenTree[i], timestampHeader);
                    }
                    var autostartHeader = $(""#workflowsTree"").jstree(""get_text"", ""t_"" + timestampId);
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + timestampId).original.isAutostart = true;
                    if (autostartHeader.indexOf(""<i class='fa fa-refresh'></i> "") == -1) {
                        $(""#workflowsTree"").jstree(""set_text"", ""t_"" + timestampId, ""<i class='fa fa-refresh'></i> "" + autostartHeader);
                    }
                    var parentNodeId = $(""#workflowsTr");
            WriteLiteral(@"ee"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_selected"")[0]).parent;
                    //   $(""#workflowsTree"").jstree(""refresh_node"", parentNodeId);
                } else {
                    var autostartHeader = $(""#workflowsTree"").jstree(""get_text"", ""t_"" + timestampId);
                    autostartHeader = autostartHeader.replace(""<i class='fa fa-refresh'></i> "", '');
                    $(""#workflowsTree"").jstree(""set_text"", ""t_"" + timestampId, autostartHeader);
                    $(""#workflowsTree"").jstree(""get_node"", ""t_"" + timestampId).original.isAutostart = false;
                }
                showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 158 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ToggleAutostartNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                $(""#modal-loader"").modal(""hide"");
            }
        });
    }
      function refreshDisplayName() {
            var itemNodeId = $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree(""get_node"", $(""#workflowsTree"").jstree().get_selected()[0]).parent).id;
            var displayNameId = $(""#workflowsTree"").jstree(""get_node"",itemNodeId).parent;
            $(""#workflowsTree"").jstree(true).refresh_node(displayNameId);
    }

    //get the current display name id (from the selected timestamp)
    function getCurrentDisplayNameId() {
        var currentDisplayNameValue = getDisplayNameNodeForSelectedTimestamp();
        if (currentDisplayNameValue !== null && currentDisplayNameValue!==undefined) {
            var displayNameId = currentDisplayNameValue.id.split(""_"")[1];
            return parseInt(displayNameId);
        }

        return -1;
    }

   var activated;
   var timestampAllParameters = [];
   async function autoAssignSchedulesToActivatedTimes");
            WriteLiteral(@"tamp(displayNameId, id, isChecked){
       var confirmMessage = """);
#nullable restore
#line 206 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                        Write(Html.Raw(RALVIDOR.Flowster.Web.Resources.AdminHome.TheParametersDoesNotMatchForOneOrMoreScheduleParameters));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""";
       if (activated){
         $.get(""/Settings/AutoAssignScheduling"", function (response) {
               if (response && isChecked) {
                  GetTimestampParameters(id);
                  var data = {
                      timestampParameters: timestampAllParameters,
                      displayNameId: displayNameId,
                      timestampId: id
                  };
                  $.ajax({
                      url: ""/AdminHome/CompareAllSchedulesParameters"",
                      cache: false,
                      data: data,
                      method:'post',
                      success: function (result){
                          if(result){
                              AutoAssignTimestampToSchedules(id, displayNameId);
                          }
                          else{
                               customConfirm(confirmMessage, function () {
                                   AutoAssignTimestampToSchedules(id, displayNameId);
           ");
            WriteLiteral(@"                    });
                          }
                      }
                  });
               } 
         });
       }
   }
   
   function GetTimestampParameters(id){
       $.ajax({url: ""/AdminHome/GetTimestampParameters?timestampId="" + id,
             cache: false,
             async:false,
             success: function (parameters) {
               timestampAllParameters = parameters;
             }
       });
   }

   function AutoAssignTimestampToSchedules(id, displayNameId){
       $.get(""/AdminHome/AutoAssignTimestampToSchedules?displayNameId="" + displayNameId + ""&timestampId=""+id, function(data){
          if(data){
            showNotification(""<i class='fa fa-info-circle'></i>&nbsp Schedules assigned successfully"");
          }
       });
   }
    
    async function activateDeactivateTimestamp(displayNameId, id, isChecked) {
       var result =  $.ajax({
                          url: ""/AdminHome/MakeDefaultTimestamp"",
                          da");
            WriteLiteral(@"ta: { displayNameId: displayNameId, timestampId: id, isActive: isChecked },
                          cache: false,
                         }).done(function (data) {
                             activated = data;
                               if (data) {
                                 showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 237 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ActiveToggleNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                               }
                               else {
                                showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
#nullable restore
#line 239 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.VoteRegistered);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                               }
                         });
       return result;
    }

    async function contextMenuToggleActivateDeactivate(id, isChecked) {
        $(""#modal-loader"").modal(""show"");
        var currentDisplayNameId = getCurrentDisplayNameId();
        await activateDeactivateTimestamp(currentDisplayNameId, id, isChecked);
        await refreshActiveWfInformation(id);
        refreshDisplayName();
        await autoAssignSchedulesToActivatedTimestamp(currentDisplayNameId, id, isChecked);
        $(""#modal-loader"").modal(""hide"");

    }

    async function ToggleWfActive(myToggle) {
        $(""#modal-loader"").modal(""show"");
        var tId = $(""#timestampId"").val().split('_')[1];
        var isChecked = $(myToggle).prop('checked');
        var currentDisplayNameId = getCurrentDisplayNameId();
        await activateDeactivateTimestamp(currentDisplayNameId, tId, isChecked);
        await refreshActiveWfInformation(tId);
        await autoAssignSchedulesToActivate");
            WriteLiteral(@"dTimestamp(currentDisplayNameId, tId, isChecked);
        refreshDisplayName();
        $(""#modal-loader"").modal(""hide"");
    }

    async function refreshActiveWfInformation(id) {
        //it will be undefined if has no permission to is active toggling...
        if ($('#wfIsActive').length > 0) {
            var result = $.ajax({
                url: ""/AdminHome/GetActivateDeactivateWfInfo/?timestampId="" + id,
                cache: false,
            }).done(function (data) {
                if (data.requiresMultipleVotes) {
                    if (data.isWfActive) {
                        $(""#wfIsActive"").data(""bs.toggle"").on(true);
                    } else {
                        $(""#votesInfo"").html(data.votersString);

                        $(""#wfIsActive"").data(""bs.toggle"").off(true);

                        if (data.userHasVoted) {
                            $('#wfIsActive').bootstrapToggle('disable');
                        }
                    }
                }");
            WriteLiteral(@"
                else {
                    if (data.isWfActive) {
                        $(""#wfIsActive"").data(""bs.toggle"").on(true);
                    } else {
                        $(""#wfIsActive"").data(""bs.toggle"").off(true);
                    }
                }
            });
            return result;
        }
        return undefined;
    }

    function ToggleTestMode(myToggle) {
        if (!isTestModeFlag) {
            isTestModeFlag = true;
            return;
        }
        $(""#modal-loader"").modal(""show"");
        var timestampId = $(""#workflowsTree"").jstree(""get_selected"")[0].split(""_"")[1];
        var isChecked = $(myToggle).prop('checked');
        $.ajax({
            url: '/AdminHome/ToggleTestMode?timestampId=' + timestampId + '&testMode=' + isChecked,
            cache: false,
            success: function (result) {
                var afterCallChecked = $(myToggle).prop('checked');
                $(""#workflowsTree"").jstree(true).get_node(""t_"" + t");
            WriteLiteral("imestampId).original.isTestModeEnabled = afterCallChecked;\r\n                showNotification(\"<i class=\'fa fa-info-circle\'></i>&nbsp ");
#nullable restore
#line 322 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                        Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ToggleTestModeNotification);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
                $(""#modal-loader"").modal(""hide"");
            }
        })
    }
    $(document).ready(function () {
        //is active toggle will not exist if user has no permission for this...
        if ($('#wfIsActive').length>0) {
            $('#wfIsActive').bootstrapToggle();
        }

        populateDetails();
        var isSnippet = isTimestampSnippet();
        if (isSnippet) {
            $(""#users-tab-item"").hide();
            $(""#approval-tab-item"").hide();
        }

        var selectedNode = $(""#workflowsTree"").jstree(""get_selected"")[0];
        var nodeInfo = $('#workflowsTree').jstree(""get_node"", selectedNode);
        var isApproval = nodeInfo.original[""timestampType""] == ""approval"";

        if(isSnippet || isApproval || isTimestampReadOnly)
        {
            $(""#wfFormConfig-tab-item"").hide();
        }
        else
        {
            $(""#wfFormConfig-tab-item"").show();
        }

        $(""");
            WriteLiteral(@"#divWfExecGroups"").toggle(!isSnippet);
        $(""#divWfAutoStart"").toggle(!isSnippet);
        $(""#divWfExclusiveMode"").toggle(!isSnippet);
        $(""#divWfTestMode"").toggle(!isSnippet);
        $(""#divWfScheduleDisabled"").toggle(!isSnippet);
        $(""#divWfTrackingData"").toggle(!isSnippet);


     //if the timestamp is readonly we hide some of the functionalities
        if(isTimestampReadOnly)
        {
          $(""#actionDetailsWell"").hide();
          $(""#users-tab-item"").hide();
          $(""#approval-tab-item"").hide();
          $(""#scripts-tab-item"").hide();
        }
    });

  async function populateDetails() {

        var selectedNode = $(""#workflowsTree"").jstree(""get_selected"")[0];
        var nodeInfo = $('#workflowsTree').jstree(""get_node"", selectedNode);

        $(""#wfDetailsName"").val(nodeInfo.original[""fileName""]);
        $(""#wfDetailsType"").val(nodeInfo.original[""timestampType""]);

         var versionNode = $('#workflowsTree').jstree(""get_node"", nodeInfo.parent);
         var displayNameNode = $('#workflows");
            WriteLiteral(@"Tree').jstree(""get_node"", versionNode.parent);
        $(""#wfDetailsDisplayName"").val(displayNameNode.original[""name""]);


        $(""#wfDetailsWorkflowID"").val(nodeInfo.original[""workflowID""]);
        $(""#wfDetailsWorkflowTimestampID"").val(nodeInfo.id.split(""_"")[1]);

        await getWorkflowUrl('wfDetailsWorkflowURL', nodeInfo.original[""workflowID""]);
        $(""#wfDetailsDescription"").val(nodeInfo.original[""description""]);
        CreateHyperLinksFromText('.hyperlink');
        $(""#wfDetailsCheckinComment"").val(nodeInfo.original[""comment""]);
        var parentOfNode = $('#workflowsTree').jstree(""get_node"", nodeInfo.parent);
        $(""#wfDetailsVersion"").val(parentOfNode.text);
        $(""#wfDetailsTimestamp"").val(nodeInfo.original[""timestamp""]);
        if (nodeInfo.original[""idRuntimeGroup""] == ""-1"") {
            $(""#wfDetailsExecutionGroup"").val(htmlEncode('");
#nullable restore
#line 411 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                     Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EditWFAny);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"'));
        } else if (nodeInfo.original[""idRuntimeGroup""] == ""-2"") {
            $(""#wfDetailsExecutionGroup"").val(htmlEncode('");
#nullable restore
#line 413 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                     Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EditWFChosenFromPortal);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"'));
        } else {

               $.ajax({
            url: '/AdminHome/GetRuntimeGroupName?runtimeGroupId=' + nodeInfo.original[""idRuntimeGroup""],
            cache: false,
            success: function (result) {
                $(""#wfDetailsExecutionGroup"").val(result);
            }
        });

        }
        $(""#scheduleType"").val(nodeInfo.original.scheduleMode);

        $(""#trackingDataType"").val(nodeInfo.original.trackingData);

       await refreshActiveWfInformation(nodeInfo.id.split(""_"")[1]);

        if (nodeInfo.original.isAutostart) {
            $('#wfAutoStart').bootstrapToggle('on');
        } else {
            $('#wfAutoStart').bootstrapToggle('off');
        }
        if (nodeInfo.original.isExclusiveMode) {
            $('#wfExclusive').bootstrapToggle('on');
        } else {
            $('#wfExclusive').bootstrapToggle('off');
        }
        if (nodeInfo.original.isTestModeEnabled) {
            $('#wfTestMode').bootstrapToggle('on');
        } e");
            WriteLiteral(@"lse {
            $('#wfTestMode').bootstrapToggle('off');
        }
        if (nodeInfo.original.isScheduleDisabled) {
            $('#wfScheduleDisable').bootstrapToggle('on');

        } else {
            $('#wfScheduleDisable').bootstrapToggle('off');
        }
        if (nodeInfo.original.persistableValue) {
            $('#wfPersistable').bootstrapToggle('on');
        } else {
            $('#wfPersistable').bootstrapToggle('off');
        }

        $('#approval-tab-item').hide();

        if (nodeInfo.original[""timestampType""] == ""approval"") {
            $('#roles-tab-item').show();
            $('#users-tab-item').hide();
            $(""#actionDetailsWell"").hide();
            $(""#editParametersActions"").hide();
        } else if (nodeInfo.original[""timestampType""] == ""action"") {
            $('#roles-tab-item').hide();
            $('#users-tab-item').show();
            $(""#actionDetailsWell"").show();
        }

    }
    function clipboardCopy(id) {
        var c");
            WriteLiteral(@"opyText = document.getElementById(id);
        copyText.select();
        document.execCommand(""copy"");
    }

    async function getWorkflowUrl(inputId, displayNameId) {
        var inputElement = $('#' + inputId);

     var result = $.ajax({
            url: ""/Settings/GetPortalUrl"",
            success: function (response) {

                if (!response.endsWith('/')) {
                    response = response + '/';
                }

                inputElement.val(response + ""StartWorkflow?showMenu=true&id="" + displayNameId);

            },
            type: ""POST"",
            cache: false
        });

        return result;
    }
</script>

<div class=""well"">
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 561 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Name);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsName"" />
            </div>
        </div>
    </div>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 572 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.Shared.Type);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsType"" />
            </div>
        </div>
    </div>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 583 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.AdminHome.DisplayName);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsDisplayName"" />
            </div>
        </div>
    </div>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 594 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.AdminHome.WorkflowID);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsWorkflowID"" />
            </div>
            <div class=""col-md-2"">
                <button class=""btn btn-sm btn-default"" onclick=""clipboardCopy('wfDetailsWorkflowID')""><i class=""fa fa-copy""></i> ");
#nullable restore
#line 599 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                       Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Copy);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</button>
            </div>
        </div>
    </div>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 605 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.AdminHome.WorkflowTimestampID);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsWorkflowTimestampID"" />
            </div>
            <div class=""col-md-2"">
                <button class=""btn btn-sm btn-default"" onclick=""clipboardCopy('wfDetailsWorkflowTimestampID')""><i class=""fa fa-copy""></i> ");
#nullable restore
#line 610 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                      Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Copy);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</button>
            </div>
        </div>
    </div>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 616 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.AdminHome.WorkflowURL);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5"">
                <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsWorkflowURL"" />
            </div>
            <div class=""col-md-2"">
                <button class=""btn btn-sm btn-default"" onclick=""clipboardCopy('wfDetailsWorkflowURL')""><i class=""fa fa-copy""></i> ");
#nullable restore
#line 621 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                        Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Copy);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</button>
            </div>
        </div>
    </div>
    <style type=""text/css"">
        .form-control-custom {
            height: auto;
            min-height: 30px;
            max-height: 200px;
            overflow: auto;
        }
    </style>
    <div class=""form-horizontal"">
        <div class=""form-group input-group-sm"">
            <label class=""col-md-2 control-label"">");
#nullable restore
#line 635 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                             Write(RALVIDOR.Flowster.Web.Resources.Shared.Description);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
            <div class=""col-md-5 "">
                <p type=""text"" class=""form-control form-control-custom hyperlink"" readonly id=""wfDetailsDescription"">
                </p>

            </div>
        </div>
        <div class=""form-horizontal"">
            <div class=""form-group input-group-sm"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 644 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.CheckInComment);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
                <div class=""col-md-5"">
                    <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsCheckinComment"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"">
            <div class=""form-group input-group-sm"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 653 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Version);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
                <div class=""col-md-5"">
                    <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsVersion"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"">
            <div class=""form-group input-group-sm"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 662 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Timestamp);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
                <div class=""col-md-5"">
                    <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsTimestamp"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"" id=""divWfExecGroups"">
            <div class=""form-group input-group-sm"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 671 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EditWFWindowsExecutionGroup);

#line default
#line hidden
#nullable disable
            WriteLiteral(@":</label>
                <div class=""col-md-5"">
                    <input type=""text"" class=""form-control input-sm"" readonly id=""wfDetailsExecutionGroup"" />
                </div>
            </div>
        </div>
    </div>
    <div class=""well"" id=""actionDetailsWell"">
");
#nullable restore
#line 681 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
         if (permission.TimestampApprovalActive)
        {

#line default
#line hidden
#nullable disable
            WriteLiteral(@"            <div class=""form-horizontal"">
                <div class=""form-group"">
                    <label class=""col-md-2 control-label"">");
#nullable restore
#line 685 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                     Write(RALVIDOR.Flowster.Web.Resources.AdminHome.IsActive);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                    <div class=\"col-md-5\">\r\n                        <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfIsActive\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 687 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                        Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 687 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                                  Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleWfActive(this)"" />
                        <label id=""votesInfo""></label>
                    </div>
                </div>
            </div>
");
#nullable restore
#line 691 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
        }

#line default
#line hidden
#nullable disable
            WriteLiteral(@"
        <div class=""form-horizontal"" id=""divWfAutoStart"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 694 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.AutoStart);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                <div class=\"col-md-5\">\r\n                    <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfAutoStart\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 696 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                       Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 696 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                               Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleAutostart(this)"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"" id=""divWfExclusiveMode"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 700 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ExclusiveMode);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                <div class=\"col-md-5\">\r\n                    <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfExclusive\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 702 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                         Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 702 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleIsExclusiveMode(this)"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"" id=""divWfTestMode"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 706 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TestMode);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                <div class=\"col-md-1\">\r\n                    <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfTestMode\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 708 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 708 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                             Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleTestMode(this)"" />
                </div>
                <div class=""col-md-1"">
                    <button type=""button"" class=""btn btn-sm btn-default"" onclick=""showConfigureTestModal()""><i class=""glyphicon glyphicon-edit""></i> ");
#nullable restore
#line 711 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                                                                                                  Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ConfigureTestMode);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</button>
                </div>
            </div>
        </div>
        <div class=""form-horizontal"" id=""divWfScheduleDisabled"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 716 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.IsScheduleDisabled);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                <div class=\"col-md-1\">\r\n                    <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfScheduleDisable\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 718 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                         Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 718 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                                    Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleIsScheduleDisabled(this)"" />

                </div>
                <div class=""col-md-3"">
                    <select id=""scheduleType"" class=""form-control input-sm"" onchange=""ToggleIsScheduleDisabled($('#wfScheduleDisable'))"">
                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc53418", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.RecurrentAndOneTime);
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc55056", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.OnlyOneTime);
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc56686", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Recurrent);
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_2.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_2);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral(@"
                    </select>
                </div>
            </div>
        </div>
        <div class=""form-horizontal"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 742 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.IsPersistable);

#line default
#line hidden
#nullable disable
            WriteLiteral("</label>\r\n                <div class=\"col-md-5\">\r\n                    <input type=\"checkbox\" data-toggle=\"toggle\" data-size=\"mini\" id=\"wfPersistable\" data-onstyle=\"success\" data-on=\"");
#nullable restore
#line 744 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                        Write(RALVIDOR.Flowster.Web.Resources.Shared.On);

#line default
#line hidden
#nullable disable
            WriteLiteral("\" data-off=\"");
#nullable restore
#line 744 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                                                                                                                                  Write(RALVIDOR.Flowster.Web.Resources.Shared.Off);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""" onchange=""ToggleIsPersistable(this)"" />
                </div>
            </div>
        </div>
        <div class=""form-horizontal"" id=""divWfTrackingData"">
            <div class=""form-group"">
                <label class=""col-md-2 control-label"">");
#nullable restore
#line 749 "C:\sources_jenkins\Flowster.Versions\Flowster.6.5.6826\Source\Web\Views\AdminHome\OverviewTabs\WorkflowDetails.cshtml"
                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TrackingData);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"</label>
                <div class=""col-md-4"">
                    <select id=""trackingDataType"" class=""form-control input-sm"" onchange=""ChangeTrackingData()"">
                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc61047", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TrackingDataOptionDefault);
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
            WriteLiteral("\r\n                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc63208", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TrackingDataOptionActivated);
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
            WriteLiteral("\r\n                        ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "6248a7abfff39ce5f3a7a96a0f76ccd0e5ae436654197719d7b167d0ac3c91fc65376", async() => {
                Write(RALVIDOR.Flowster.Web.Resources.AdminHome.TrackingDataOptionDeactivated);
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
            WriteLiteral("\r\n                    </select>\r\n                </div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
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
