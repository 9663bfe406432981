using Resources = RALVIDOR.Flowster.Web.Resources;
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Razor;
    #line 1 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web;

    #line default
    #line hidden
    #line 2 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Models;

    #line default
    #line hidden
    #line 4 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 5 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 7 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.DAL;

    #line default
    #line hidden
    #line 8 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 9 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;

    #line default
    #line hidden
    #line 10 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 11 "/Views/_ViewImports.cshtml"
    using Microsoft.Extensions.Identity.Core;

    #line default
    #line hidden
    #line 12 "/Views/_ViewImports.cshtml"
    using System.Security.Claims;

    #line default
    #line hidden
    #line 13 "/Views/_ViewImports.cshtml"
    using Newtonsoft.Json;

    #line default
    #line hidden
    #line 14 "/Views/_ViewImports.cshtml"

    #line default
    #line hidden
    #line 15 "/Views/_ViewImports.cshtml"
    using Web.Services;

    #line default
    #line hidden
#nullable restore
#line 1 "/Views/AdminHome/StageToInstanceModal.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Views/AdminHome/StageToInstanceModal.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Views/AdminHome/StageToInstanceModal.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Views/AdminHome/StageToInstanceModal.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Views/AdminHome/StageToInstanceModal.cshtml"
using System.Web;

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"aebb2e8ac2aace52a621ff367848c52c1f3fb2e8f8055d814eeb88fb12e163a5", @"/Views/AdminHome/StageToInstanceModal.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_StageToInstanceModal : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(117, 590, true);
            WriteLiteral(@"
<style>
    .activeInstance, .activeTenant, .activeTab {
        background-color: rgba(212, 212, 212, 1);
    }

        .activeInstance :hover, .activeTenant:hover, .activeTab :hover {
            background-color: rgba(212, 212, 212, 1);
        }

    #tenants, #instancesTableBody {
        cursor: pointer;
    }

    .loader {
        border: 16px solid #f3f3f3; /* Light grey */
        border-top: 16px solid #3498db; /* Blue */
        border-radius: 50%;
        width: 120px;
        height: 120px;
        animation: spin 2s linear infinite;
    }

    ");
            EndContext();
            BeginContext(708, 21272, true);
            WriteLiteral(@"@keyframes spin {
        0% {
            transform: rotate(0deg);
        }

        100% {
            transform: rotate(360deg);
        }
    }

    .fixed_header {
        overflow-y: auto;
        height: 400px;
    }

        .fixed_header table {
            border-collapse: collapse;
            width: 100%;
        }

        .fixed_header th,
        .fixed_header td {
            padding: 8px 16px;
        }

        .fixed_header th {
            position: sticky;
            top: -1px;
            background: #eee;
        }
</style>

<script type=""text/javascript"">
    var tenantModels = [];

    (function ($, undefined) {
        ""use strict"";
        $.jstree.plugins.noclose = function () {
            this.close_node = $.noop;
        };
    })(jQuery);

    $(document).ready(function () {
        $(document).off(""click"", ""#instancesTableBody>tr"").on(""click"", ""#instancesTableBody>tr"", function () {
            var val = $(this);
            $(""#i");
            WriteLiteral("nstancesTableBody tr\").removeClass(\"activeInstance\");\r\n            $(val).addClass(\"activeInstance\");\r\n\r\n            $(\"#nextButtonStage\").prop(\"disabled\", false);\r\n        });\r\n\r\n        getFlowsterInstances();\r\n    });\r\n\r\n    function selectTenant(val) {\r\n        $(val).toggleClass(\"activeTenant\");\r\n\r\n        $(\"#selectTenant\").empty();\r\n        $(\"#tenants>a.activeTenant\").each(\r\n            function () {\r\n                $(\"#selectTenant\").append(\'<option value=\"\'+escapeHtml($(this).attr(\"id\"))+\'\">\'+escapeHtml($(this).text())+\'</option>\');\r\n            }\r\n        );\r\n        $(\"#selectTenant option:first\").attr(\"selected\", \"selected\");\r\n    }\r\n\r\n    function changeActiveTab(val) {\r\n        $(\"#list-tab>a\").removeClass(\"activeTab\");\r\n        $(val).addClass(\"activeTab\");\r\n    }\r\n\r\n    function initChecks() {\r\n        for (var i = 0; i < tenantModels.length; i++) {\r\n            if (tenantModels[i].tenantId == $(\"#selectTenant\").val()) {\r\n                $(\"#makeWfActive\").prop(\"checked\", tenantModels[i].makeActive==true);\r\n       ");
            WriteLiteral(@"         return;
            }
        }
    }

    function loadDestinations(index) {
        $(""#destinationTab"").append('<div id=""stagingDestinationTree_' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """")+' data-tenant=""' + tenantModels[index].tenantId + '""></div>');
        $('#stagingDestinationTree_' + tenantModels[index].tenantId).
            bind('refresh.jstree', function (e, data) {
                $(""#modal-loader"").modal(""hide"");
            }).
            bind('loaded.jstree', function (e, data) {
                $(""#modal-loader"").modal(""hide"");
            }).
            bind('select_node.jstree', function (e, data) {
                if ($(""#sameForAll"").is("":checked"")) {
                    for (var i = 0; i < tenantModels.length; i++) {
                        $.ajax({
                            url: ""/Settings/GetStagingCategoryByName"",
                            data: { instanceId: tenantModels[i].instanceId, tenantId: tenantModels[i].");
            WriteLiteral(@"tenantId, categoryName: data.node.original.name, stagingUser: tenantModels[i].stagingUser },
                            cache: false,
                            type: ""post"",
                            async: false,
                            success: function (resp) {
                                tenantModels[i].destinationCategory = resp;
                            }
                        });
                    }
                }else{
                     $.ajax({
                        url: ""/Settings/GetStagingDestinationCategory"",
                         data: { instanceId: tenantModels[index].instanceId, tenantId: tenantModels[index].tenantId, categoryId: data.node.id.split(""c_"")[1], stagingUser: tenantModels[index].stagingUser},
                        cache: false,
                        type: ""post"",
                        success: function (resp) {
                            if (resp) {
                                tenantModels[index].destinationCategory = resp;
");
            WriteLiteral(@"                            }
                        }
                    });
                }


            }).
            jstree({
                ""plugins"": [""types""],
                'core': {
                    ""check_callback"": true,
                    ""themes"": {
                        //'name': 'proton',
                        'responsive': true,
                        'stripes': true
                    },
                    'data':
                    {
                        'cache': false,
                        'url': function (node) {
                            if (node.id == ""#"") {
                                return ""/Settings/GetStagingDestinationCategoriesTree/?instanceId="" + tenantModels[index].instanceId + ""&tenantId="" + tenantModels[index].tenantId + ""&name="" + ""&stagingUser="" + tenantModels[index].stagingUser;
                            } else {
                                var type = node.id.split(""_"")[0];
                                if (");
            WriteLiteral(@"type == ""c"") {
                                    var parentOfNode = $('#stagingDestinationTree_' + tenantModels[index].tenantId).jstree(""get_node"", node.parent);
                                    var parentCategory = "" "";
                                    if (parentOfNode.text != undefined) {
                                        parentCategory = parentOfNode.text;
                                    }
                                    return ""/Settings/GetStagingDestinationCategoriesTree/?instanceId="" + tenantModels[index].instanceId + ""&tenantId="" + tenantModels[index].tenantId + ""&name="" + node.text + ""&parentName="" + parentCategory + ""&stagingUser="" + tenantModels[index].stagingUser;
                                }
                            }
                        },
                        'data': function (node) {
                            return { 'id': node.id };
                        }
                    }
                }
            });
    }

    function lo");
            WriteLiteral(@"adSnippets(index) {
        $.ajax({
            url: ""/Settings/GetStagingSnippets"",
            data: tenantModels[index],
            type: ""post"",
            success: function (data) {
                tenantModels[index].snippets = data.snippets;
                tenantModels[index].snippetGVs = data.snippetGVs;
                tenantModels[index].snippetScripts = data.snippetScripts;

                loadSnippetsTree(index);

                tenantModels[index].snippetsList = getSnippetsListFromTree(tenantModels[index].snippets);

                loadGVs(index);
                loadScripts(index);
            }
        });
    }

    function loadSnippetsTree(index) {
        $('#snippetsLoader_' + tenantModels[index].tenantId).remove();

        $(""#snippetsTab"").append('<div id=""snippetsTree_' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """") + ' data-tenant=""' + tenantModels[index].tenantId + '""></div>');

        $('#snippetsTree_' + tenantMode");
            WriteLiteral(@"ls[index].tenantId).
            bind('refresh.jstree', function (e, data) {
                $(this).jstree(""open_all"");
                $(""#modal-loader"").modal(""hide"");
            }).
            bind('loaded.jstree', function (e, data) {
                $(this).jstree(""open_all"");
                $(""#modal-loader"").modal(""hide"");
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-ok"").parent(""a"").prop('style', 'background-color:lightgreen');
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").prop('style', 'background-color:red');
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").each(function () {
                    if ($('#snippConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"")).length == 0) {
                        $(this).after('<select id=""snippConflict_' + tenantModels[index].tenantId + ""_");
            WriteLiteral(@""" + $(this).parent(""li"").attr(""id"") + '"" onchange=""setConflictActionForSnippet(this);""><option value=""1"" selected>Add</option><option value=""2"">Skip</option></select>');
                    }
                });
            }).
            bind('open_node.jstree', function () {
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-ok"").parent(""a"").prop('style', 'background-color:lightgreen');
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").prop('style', 'background-color:red');
                $(""#snippetsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").each(function () {
                    if ($('#snippConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"")).length==0) {
                        $(this).after('<select id=""snippConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"") + '"" onchange=""setConflictAc");
            WriteLiteral(@"tionForSnippet(this);""><option value=""1"" selected>Add</option><option value=""2"">Skip</option></select>');
                    }
                });
            }).jstree({
                ""plugins"": [""types""],
                'core': {
                    ""themes"": {
                        //'name': 'proton',
                        'responsive': true,
                        'stripes': true
                    },
                    'data': tenantModels[index].snippets
                }
            });
    }

    function loadGVs(index) {
        tenantModels[index].globalVariables = [];
        $.ajax({
            url: ""/Settings/GetStagingGVs"",
            data: tenantModels[index],
            cache:false,
            type: ""post"",
            success: function (data) {
                tenantModels[index].matchingGVs = data.matchingGVs;
                tenantModels[index].matchingGVAttributes = data.matchingGVAttributes;
                tenantModels[index].globalVariables = dat");
            WriteLiteral(@"a.globalVariables;
                tenantModels[index].snippetGVs = data.snippetGVs;

                $('#gvsLoader_' + tenantModels[index].tenantId).remove();
                $(""#globalVariablesTab"").append('<div id=""gvsTree_' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """") + ' data-tenant=""' + tenantModels[index].tenantId + '""></div>');

                $('#gvsTree_' + tenantModels[index].tenantId).
                    bind('refresh.jstree', function (e, data) {
                        $(this).jstree(""open_all"");
                        $(""#modal-loader"").modal(""hide"");
                    }).
                    bind('loaded.jstree', function (e, data) {
                        $(this).jstree(""open_all"");
                        $(""#modal-loader"").modal(""hide"");
                        $(""#gvsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-ok"").parent(""a"").prop('style', 'background-color:lightgreen');
                        $(""#gvsTree_"" + ");
            WriteLiteral(@"tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").prop('style', 'background-color:red');
                        $(""#gvsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").each(function () {
                            if ($('#gvConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"")).length == 0) {
                                $(this).after('<select id=""gvConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"") + '"" onchange=""setConflictActionForGV(this);""><option value=""1"" >Overwrite</option><option value=""2"" selected>Skip</option></select>');
                            }
                        });
                    }).
                    bind('open_node.jstree', function () {
                        $(""#gvsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-ok"").parent(""a"").prop('style', 'background-color:lightgreen');
                        $(""#gvsTree_"" + tenantMo");
            WriteLiteral(@"dels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").prop('style', 'background-color:red');
                        $(""#gvsTree_"" + tenantModels[index].tenantId + "" .jstree-icon.glyphicon-remove"").parent(""a"").each(function () {
                            if ($('#gvConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"")).length==0) {
                                $(this).after('<select id=""gvConflict_' + tenantModels[index].tenantId + ""_"" + $(this).parent(""li"").attr(""id"") + '"" onchange=""setConflictActionForGV(this);""><option value=""1"" >Overwrite</option><option value=""2"" selected>Skip</option></select>');
                            }
                        });
                    }).jstree({
                        ""plugins"": [""types""],
                        'core': {
                            ""themes"": {
                                //'name': 'proton',
                                'responsive': true,
                                'stripes'");
            WriteLiteral(@": true
                            },
                            'data': data.globalVariables
                        }
                    });
            }
        });
    }

    function setConflictActionForScript(sel) {
        var scriptId = sel.id.split(""_"").slice(-1)[0];
        var selectedTenantId = $(""#selectTenant"").val();

        for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == selectedTenantId) {
                for (var j = 0; j < tenantModels[i].scripts.length; j++) {
                    if (tenantModels[i].scripts[j].scriptVersion.id == scriptId) {
                        tenantModels[i].scripts[j].action = sel.value == 1 ? ""Overwrite"" : ""Skip"";
                        return;
                    }
                }
            }
        }
    }

    function setConflictActionForGV(sel) {
        var gvId = sel.id.split(""_"").slice(-1)[0];
        var attId;

        //check if attribute...
        if (sel.id.split(""_"").");
            WriteLiteral(@"length >2) {
            attId = sel.id.split(""_"")[3];
            gvId = sel.id.split(""_"")[2];
        }

        var selectedTenantId = $(""#selectTenant"").val();

        for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == selectedTenantId) {
                for (var j = 0; j < tenantModels[i].globalVariables.length; j++) {
                    if (tenantModels[i].globalVariables[j].variable.id == gvId) {

                        if (attId!=undefined) { //attribute is being selected

                            for (var z = 0; z < tenantModels[i].globalVariables[j].children.length; z++) {
                                if (tenantModels[i].globalVariables[j].children[z].attribute.id == attId) {
                                    tenantModels[i].globalVariables[j].children[z].action = sel.value == 1 ? ""Overwrite"" : ""Skip"";
                                    return;
                                }
                            }
                    ");
            WriteLiteral(@"    } else {
                            tenantModels[i].globalVariables[j].action = sel.value == 1 ? ""Overwrite"" : ""Skip"";
                        }

                        return;
                    }
                }

                return;
            }
        }
    }

    function setConflictActionForSnippet(sel) {
        var snippetId = sel.id.split(""_"").slice(-1)[0];
        var selectedTenantId = $(""#selectTenant"").val();

        for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == selectedTenantId) {
                for (var j = 0; j < tenantModels[i].snippetsList.length; j++) {
                    if (tenantModels[i].snippetsList[j].snippet.id==snippetId) {
                        tenantModels[i].snippetsList[j].action = sel.value == 1 ? ""Add"" : ""Skip"";
                    }
                }
            }
        }
    }

    function getSnippetsListFromTree(snippetsTree) {
        var snippets = [];
        for (var i = 0;");
            WriteLiteral(@" i < snippetsTree.length; i++) {
            snippets.push(snippetsTree[i]);

            var childrenList = getSnippetsListFromTree(snippets[i].children);
            for (var j = 0; j < childrenList.length; j++) {
                snippets.push(childrenList[j]);
            }
        }

        return snippets;
    }

    function loadScripts(index) {
        tenantModels[index].matchingScripts = [];
        tenantModels[index].scripts = [];

        $.ajax({
            url: ""/Settings/GetStagingScripts"",
            data: tenantModels[index],
            type: ""post"",
            success: function (data) {
                tenantModels[index].snippetScripts = data.snippetScripts;
                tenantModels[index].matchingScripts = data.matchingScripts;
                tenantModels[index].scripts = data.scripts;

                $('#scriptsLoader_' + tenantModels[index].tenantId).remove();

                for (var i = 0; i < tenantModels[index].scripts.length; i++) {
          ");
            WriteLiteral(@"          var conflict = tenantModels[index].scripts[i].conflict ?
                        '<select id=""scriptConflict_' + tenantModels[index].tenantId + ""_"" + tenantModels[index].scripts[i].scriptVersion.id + '"" onchange=""setConflictActionForScript(this);""><option value=""1"" selected>Overwrite</option><option value=""2"">Skip</option></select>' :
                        '<i class=""glyphicon glyphicon-ok""/>';
                    $(""#scriptsTableBody"").append('<tr class=""' + (tenantModels[index].scripts[i].conflict ? ""danger"" : ""success"") +'"" data-tenant=""' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """") + '><td>' + escapeHtml(tenantModels[index].scripts[i].scriptVersion.name) + '</td><td>' + escapeHtml(tenantModels[index].scripts[i].source) + '</td><td>' + conflict + '</td></tr>');
                }
            }
        });
    }

    function loadProfiles(index) {
        tenantModels[index].profiles = [];

        $.ajax({
            url: ""/Settings/GetStagingProfiles"",
            da");
            WriteLiteral(@"ta: tenantModels[index],
            type: ""post"",
            success: function (data) {
                tenantModels[index].profiles = data;
                $('#profilesLoader_' + tenantModels[index].tenantId).remove();

                for (var i = 0; i < tenantModels[index].profiles.length; i++) {
                    $(""#profilesTableBody"").append('<tr data-tenant=""' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """") + '><td><input data-id=""' + escapeHtml(tenantModels[index].profiles[i].id)+'"" data-name=""' + escapeHtml(tenantModels[index].profiles[i].name)+'"" type=""checkbox"" onchange=""checkProfile(this);""></td><td>' + escapeHtml(tenantModels[index].profiles[i].name) + '</td><td>' + escapeHtml(tenantModels[index].profiles[i].date) + '</td></tr>');
                }
            }
        });
    }

    function loadScheduledWfs(index) {
        tenantModels[index].scheduledWfs = [];

        $.ajax({
            url: ""/Settings/GetStagingScheduledWfs"",
            data: tenantModels[index],
            ty");
            WriteLiteral(@"pe: ""post"",
            success: function (data) {
                tenantModels[index].scheduledWfs = data;
                $('#scheduledWfsLoader_' + tenantModels[index].tenantId).remove();

                for (var i = 0; i < tenantModels[index].scheduledWfs.length; i++) {
                    $(""#scheduledWfsTableBody"").append('<tr data-tenant=""' + tenantModels[index].tenantId + '"" ' + (index > 0 ? 'style=""display:none""' : """") + '><td><input data-id=""' + escapeHtml(tenantModels[index].scheduledWfs[i].id) + '"" type=""checkbox"" onchange=""checkScheduledWf(this);""></td><td>' + escapeHtml(tenantModels[index].scheduledWfs[i].name) + '</td><td>' + escapeHtml(tenantModels[index].scheduledWfs[i].timestamp) + '</td><td>' + escapeHtml(tenantModels[index].scheduledWfs[i].scheduleTime) + '</td><td>' + escapeHtml(tenantModels[index].scheduledWfs[i].nextRunTime) + '</td><td>' + escapeHtml(tenantModels[index].scheduledWfs[i].scheduledRepetitiveType) + '</td></tr>');
                }
            }
        });
    }

    function loadDetails() {
        $(""#destinationTab"").empty();");
            WriteLiteral(@"
        $(""#snippetsTab"").empty();
        $(""#globalVariablesTab"").empty();
        $(""#scriptsTableBody"").empty();
        $(""#profilesTableBody"").empty();
        $(""#scheduledWfsTableBody"").empty();

        var selInstanceId = $(""#instancesTableBody tr.activeInstance"")[0].id;
        var index = 0;
        tenantModels = [];

        var stagingUser = """";
        if (!$(""#chkUseCurrentUser"").is("":checked"")) {
            stagingUser = $(""#staging_username"").val();
        }

        $(""#tenants>a.activeTenant"").each(
            function () {
                var tenantId = $(this).attr(""id"");
                var tenantName = this.innerText;

                tenantModels.push({ tenantId:tenantId,tenantName:tenantName, instanceId:selInstanceId, timestampId:");
            EndContext();
            BeginContext(21981, 8, false);
#nullable restore
#line 636 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                                                                                                                                                                                                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(21989, 13, true);
            WriteLiteral(" , fileName:\"");
            EndContext();
            BeginContext(22003, 14, false);
#nullable restore
#line 636 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                                                                                                                                                                                                                                   Write(Html.Raw(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Model.Filename ?? string.Empty)));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(22017, 10, true);
            WriteLiteral("\",wfName:\"");
            EndContext();
            BeginContext(22028, 31, false);
#nullable restore
#line 636 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                                                                                                                                                                                                                                                           Write(Html.Raw(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Model.Parent.Parent.DisplayName ?? string.Empty)));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(22059, 15, true);
            WriteLiteral("\", wfVersion: \"");
            EndContext();
            BeginContext(22075, 24, false);
#nullable restore
#line 636 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                                                                                                                                                                                                                                                                                                  Write(Html.Raw(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Model.Parent.VersionName ?? string.Empty)));

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(22099, 3758, true);
            WriteLiteral(@""", stagingUser:stagingUser });

                $(""#globalVariablesTab"").append('<div id=""gvsLoader_' + tenantModels[index].tenantId + '"" data-tenant=""' + tenantModels[index].tenantId + '"" class=""loader"" style=""margin-left:45%;height:10px;width:10px; ' + (index > 0 ? 'display:none;' : """") + '""/>');
                $(""#scriptsTab"").append('<div id=""scriptsLoader_' + tenantModels[index].tenantId + '"" data-tenant=""' + tenantModels[index].tenantId + '"" class=""loader"" style=""margin-left:45%;height:10px;width:10px; ' + (index > 0 ? 'display:none;' : """") + '""/>');
                $(""#profilesTab"").append('<div id=""profilesLoader_' + tenantModels[index].tenantId + '"" data-tenant=""' + tenantModels[index].tenantId + '"" class=""loader"" style=""margin-left:45%;height:10px;width:10px; ' + (index > 0 ? 'display:none;' : """") + '""/>');
                $(""#scheduledWfsTab"").append('<div id=""scheduledWfsLoader_' + tenantModels[index].tenantId + '"" data-tenant=""' + tenantModels[index].tenantId + '"" class=""loader"" style=""marg");
            WriteLiteral(@"in-left:30%;height:10px;width:10px;position:fixed;top:50%' + (index > 0 ? 'display:none;' : """") + '""/>');
                $(""#snippetsTab"").append('<div id=""snippetsLoader_' + tenantModels[index].tenantId + '"" data-tenant=""' + tenantModels[index].tenantId + '"" class=""loader"" style=""margin-left:45%;height:10px;width:10px; ' + (index > 0 ? 'display:none;' : """") + '""/>');

                loadDestinations(index);
                loadSnippets(index);

                loadProfiles(index);
                loadScheduledWfs(index);
                index++;
            }
        );
    }

    function tenantSelectionChanged(sel) {
        $(""[data-tenant]"").hide()
        $(""[data-tenant="" + sel.value + ""]"").show();
        $("".activeTab"").click(); //refresh data for new tenant...
    }

    function getFlowsterInstances() {
        $(""#instancesTableBody"").html("""");

        $.ajax({
            url: ""/Settings/GetFlowsterInstancesList"",
            type: ""get"",
            cache: false,
   ");
            WriteLiteral(@"         success: function (data) {

                for (var i = 0; i < data.length; i++) {
                    $(""#instancesTableBody"").append(""<tr id='""+escapeHtml(data[i].id)+""'><td>""+escapeHtml(data[i].name)+""</td><td>""+escapeHtml(data[i].description)+""</td></tr>"");
                }
            }
        });
    }

    var counter = 0;
    function nextStepStage() {
        if (counter == 0) {
            if (loginFieldsAreValid() == false) {
                //disable next until authentication type and user is specified
                $(""#nextButtonStage"").prop(""disabled"", true);
            }
        }
        //staging user auth
        if (counter == 1) {

            var stagingUser = """";
            if (!$(""#chkUseCurrentUser"").is("":checked"")) {
                 //another user will be used for staging
                if (loginFieldsAreValid()) {
                    var response;
                    var selInstanceId = $(""#instancesTableBody tr.activeInstance"")[0].id;

                    $.ajax({
          ");
            WriteLiteral(@"              url: ""/Settings/LoginStagingUser"",
                        data: { instanceId: selInstanceId, user: $(""#staging_username"").val(), password: $(""#staging_pass"").val()},
                        cache: false,
                        type: ""post"",
                        async:false,
                        success: function (resp) {
                            response = resp;
                        }
                    });
                    //tuple containing item1->bool success, item2->error msg
                    if (response && response.item1 == false) {
                        $(""#alertError"").show();
                        $(""#errorMsg"").text(""");
            EndContext();
            BeginContext(25858, 12, false);
#nullable restore
#line 823 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                         Write(Resources.Tasks.Errors);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(25870, 25202, true);
            WriteLiteral(@": "" + response.item2);
                        return;
                    } else {
                        $(""#alertError"").hide();
                    }
                }

                stagingUser = $(""#staging_username"").val();
            }

            $(""#tenants"").html("""");

            $.ajax({
                url: ""/Settings/GetStagingTenantsForInstance"",
                data: { id: $(""#instancesTableBody tr.activeInstance"").attr(""id""), stagingUser: stagingUser },
                type: ""get"",
                cache: false,
                success: function (tenants) {
                    $(""#loaderStagingTenants"").hide();
                    if (tenants.length == 0) {
                        alert('No tenants could be found for the specified Instance');
                        goToFirst();
                        $(""#nextButtonStage"").prop(""disabled"", true);
                    }
                    else {
                        $(""#nextButtonStage"").prop(""disabled"", false");
            WriteLiteral(@");
                        for (var i = 0; i < tenants.length; i++) {
                            $(""#tenants"").append('<a id=""' + escapeHtml(tenants[i].id) + '"" class=""list-group-item list-group-item-action"" onclick=""selectTenant(this)"">' + escapeHtml(tenants[i].name) + '</a>');
                        }
                    }
                }
            });
        }
        if (counter == 2) {
            if ($(""#tenants a.activeTenant"").length == 0) {
                alert(""Please select at least one tenant in order to continue"");
                return;
            }
            else {
                loadDetails();

                $(""#selectTenant option:first"").click();
            }
        }
        if (counter == 3) {
            var notSelectedCategories = [];
            if ($(""#sameForAll"").is("":checked"")) {
                var tenantId = $(""#selectTenant"").val();
                var tenantName = $(""#selectTenant option[value="" + tenantId + ""]"").first().text();

                if ($('#staging");
            WriteLiteral(@"DestinationTree_' + tenantId).jstree(""get_selected"")[0] == undefined) {
                    notSelectedCategories.push(tenantName);
                }
            } else {
                $(""#destinationTab"").children().each(function () {
                    var tenantId = $(this).attr(""data-tenant"");
                    var tenantName = $(""#selectTenant option[value="" + tenantId + ""]"").text();

                    if ($('#stagingDestinationTree_' + tenantId).jstree(""get_selected"")[0] == undefined) {
                        notSelectedCategories.push(tenantName);
                    }
                });
            }

            if (notSelectedCategories.length != 0) {
                alert(""Destination category was not selected for: "" + notSelectedCategories.join("",""));
                return;
            }

            $(""#nextButtonStage"").prop(""disabled"", ""disabled"");
            $(""#finishButtonStage"").prop(""disabled"",false);

            $.ajax({
                url: ""/Settings/L");
            WriteLiteral(@"oadSummary"",
                type: ""post"",
                cache: false,
                data: { tenantModels: tenantModels},
                success: function (data) {
                    $(""#summaryBody"").html(data);
                }
            });

        }

        $(""#step_"" + counter).hide();
        $(""#progress_"" + counter).fadeOut(""fast"");
        counter++;
        $(""#progress_"" + counter).fadeIn(""fast"");
        $(""#step_"" + counter).fadeIn(""slow"");
        $(""#prevButtonStage"").removeAttr(""disabled"");
    }

    function prevStepStage() {
        $(""#finishProgressBar"").parent().hide();
        $(""#stagingProgressText"").hide();
        $(""#paginationProgress"").show();

        $(""#prevButtonStage"").prop(""disabled"", false);
        $(""#nextButtonStage"").prop(""disabled"", false);
        $(""#finishButtonStage"").prop(""disabled"", true);

        $(""#step_"" + counter).hide();
        $(""#progress_"" + counter).fadeOut(""fast"");

        counter--;
        $(""#step_"" + c");
            WriteLiteral(@"ounter).fadeIn(""slow"");
        $(""#progress_"" + counter).fadeIn(""fast"");

        if (counter == 0) {
            $(""#prevButtonStage"").prop(""disabled"", true);
        }
    }

    function goToFirst() {
        if (counter == 1) {
            return;
        }

        $(""#step_"" + counter).fadeOut(""slow"");
        $(""#progress_"" + counter).fadeOut(""fast"");

        counter=1;
        $(""#step_"" + 1).fadeIn(""slow"");
        $(""#progress_"" + 1).fadeIn(""fast"");

        $(""#prevButtonStage"").prop(""disabled"", ""disabled"");
    }

    function makeWfActive(val) {
          for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == $(""#selectTenant"").val()) {
                tenantModels[i].makeActive = $(val).is("":checked"");
                return;
            }
        }
    }

    function checkProfile(val) {
        for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == $(""#selectTenant"").val()) {
        ");
            WriteLiteral(@"        for (var j = 0; j < tenantModels[i].profiles.length; j++) {
                    if (tenantModels[i].profiles[j].id== $(val).attr(""data-id"")) {
                        tenantModels[i].profiles[j].isSelected = $(val).is("":checked"");
                    }
                }
                return;
            }
        }
    }

    function checkScheduledWf(val) {
        for (var i = 0; i < tenantModels.length; i++) {
            if (tenantModels[i].tenantId == $(""#selectTenant"").val()) {
                for (var j = 0; j < tenantModels[i].scheduledWfs.length; j++) {
                    if (tenantModels[i].scheduledWfs[j].id == $(val).attr(""data-id"")) {
                        tenantModels[i].scheduledWfs[j].isSelected = $(val).is("":checked"");
                    }
                }
                return;
            }
        }
    }

    function sameForAllSelected(val) {
        if ($(val).is("":checked"")) {
            var selectedCategName = null;
            var selectedDe");
            WriteLiteral(@"stinationCategory = $('#stagingDestinationTree_' + $(""#selectTenant"").val()).jstree(""get_selected"")[0];

            if (selectedDestinationCategory!=undefined) {
                selectedCategName= $('#stagingDestinationTree_' + $(""#selectTenant"").val()).jstree(""get_node"", selectedDestinationCategory).original.name;
            }

            for (var i = 0; i < tenantModels.length; i++) {
                if (tenantModels[i].tenantId == $(""#selectTenant"").val()) {
                    tenantModels[i].sameForAll = $(val).is("":checked"");
                }

                //check if a category is already selected for the current tenant and will need to set the same for all the other tenants...
                if (selectedCategName!=null) {
                    $.ajax({
                        url: ""/Settings/GetStagingCategoryByName"",
                        data: { instanceId: tenantModels[i].instanceId, tenantId: tenantModels[i].tenantId, categoryName: selectedCategName, stagingUser: tenantModels");
            WriteLiteral(@"[i].stagingUser },
                        cache: false,
                        type: ""post"",
                        async: false,
                        success: function (resp) {
                            tenantModels[i].destinationCategory = resp;
                        }
                    });
                }
            }
            var selVal=$(""#selectTenant option:selected"").val();
            $(""#selectTenant"").append('<option value=""' + selVal + '"">Same for all</option>');
            $(""#selectTenant option"").removeAttr(""selected"");
            $(""#selectTenant option:last"").attr(""selected"", ""selected"");
            $(""#selectTenant"").prop(""disabled"", true)
        } else {
            $(""#selectTenant"").prop(""disabled"", false)
            var selVal = $(""#selectTenant option:selected"").val();
            $(""#selectTenant"").val(selVal);
            $(""#selectTenant option:last"").remove();
        }
    }

    var progressIncrementer =0;
    var totalItemsNb = 1;

");
            WriteLiteral(@"
    function finishStaging() {
        totalItemsNb = 1;
        progressIncrementer = 0;
        stagingProgressCounter=0;

        $(""#finishButtonStage"").prop(""disabled"", true);
        $(""#prevButtonStage"").prop(""disabled"", true);
        $(""#paginationProgress"").remove();
        $(""#finishProgressBar"").parent().show();
        $(""#stagingProgressText"").show();

        var validTenants = tenantModels.filter(function (x) { return x.destinationCategory != undefined && x.destinationCategory != null });

        if ($(""#sameForAll"").is("":checked"")) {
                var copyCat = validTenants.filter(function (x) { return x.sameForAll == true });
                totalItemsNb = (1 +
               ( copyCat[0].makeActive?1:0 ) +
                copyCat[0].profiles.filter(function (p) { return p.isSelected; }).length +
                copyCat[0].scheduledWfs.filter(function (p) { return p.isSelected; }).length +
                copyCat[0].snippetsList.filter(function (s) { return s.action !");
            WriteLiteral(@"= ""Skip"" }).length +
                copyCat[0].globalVariables.filter(function (s) { return s.conflict==false || s.action != ""Skip"" }).length +
                    copyCat[0].globalVariables.map(function (s) {
                        return s.children.filter(function (a) { return s.conflict == false || a.action != ""Skip"" })
                    }).reduce(function (a, b) { return a.concat(b); },[]).length +
                copyCat[0].scripts.filter(function (s) { return s.action != ""Skip"" }).length) * validTenants.length;
        } else {
            totalItemsNb = 0;
            for (var i = 0; i < validTenants.length; i++) {
                totalItemsNb += 1 +
                    (validTenants[i].makeActive ? 1 : 0 )+
                    validTenants[i].profiles.filter(function (p) { return p.isSelected; }).length +
                    validTenants[i].scheduledWfs.filter(function (p) { return p.isSelected; }).length +
                    validTenants[i].snippetsList.filter(function (s) { return s.action != ""Skip"" }).length +
");
            WriteLiteral(@"                    validTenants[i].globalVariables.filter(function (s) { return s.conflict == false || s.action != ""Skip"" }).length +
                    validTenants[i].globalVariables.map(function (s) {
                        return s.children.filter(function (a) { return s.conflict == false || a.action != ""Skip"" })
                    }).reduce(function (a, b) { return a.concat(b); },[]).length +
                    validTenants[i].scripts.filter(function (s) { return s.action != ""Skip"" }).length;
            }
        }
        progressIncrementer = 100 / totalItemsNb;


        for (var i = 0; i < validTenants.length; i++) {
            stageToFlowsterInstace(validTenants[i], validTenants);
        }

    }

    function addScriptTree(currentTenant, scriptModel, newTimestampId, newScriptFoldersAdded) {
        var newFolderId;
        if (newScriptFoldersAdded.filter(function (x) { return x.original == scriptModel.scriptVersion.folderId }).length != 0) {
            newFolderId = new");
            WriteLiteral(@"ScriptFoldersAdded.filter(function (x) {return x.original == scriptModel.scriptVersion.folderId })[0].newId;
            changeProgressText(""Added script folder for tenant: "" + currentTenant.tenantName);
        } else {
            //we need this synchroneos to avoid duplicating the script folders...
            $.ajax({
                url: ""/Settings/AddStagingScriptFolder"",
                data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, folderId: scriptModel.scriptVersion.folderId, stagingUser: currentTenant.stagingUser },
                async: false,
                cache: false,
                type: ""post"",
                success: function (result) {
                    newFolderId = result;
                    newScriptFoldersAdded.push({ original: scriptModel.scriptVersion.folderId, newId: newFolderId });
                    changeProgressText(""Added script folder for tenant: "" + currentTenant.tenantName);
                }
            });
        }
");
            WriteLiteral(@"
        $.ajax({
            url: ""/Settings/AddStagingScript"",
            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, scriptModel: scriptModel, newFolderId: newFolderId, stagingUser: currentTenant.stagingUser },
            cache: false,
            type: ""post"",
            success: function (newScriptVersionId) {
                changeProgressText(""Added script ("" + scriptModel.scriptVersion.name + "") for tenant: "" + currentTenant.tenantName);

                $.ajax({
                    url: ""/Settings/AddStagingScriptVersion"",
                    data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, scriptModel: scriptModel, newFolderId: newFolderId, newScriptVersionId: newScriptVersionId, stagingUser: currentTenant.stagingUser },
                    cache: false,
                    type: ""post"",
                    success: function (newScriptId) {
                        $.ajax({
                            url: ""/Setting");
            WriteLiteral(@"s/AddStagingScriptTimestampMapping"",
                            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, scriptId: newScriptId, stagingUser: currentTenant.stagingUser},
                            cache: false,
                            type: ""post"",
                            success: function (r) {
                                if (r) {
                                    changeProgressText(""Added script-timestamp mapping for tenant: "" + currentTenant.tenantName);

                                    $.ajax({
                                        url: ""/Settings/ToggleStagingScriptActive"",
                                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, scriptId: newScriptId, stagingUser: currentTenant.stagingUser },
                                        cache: false,
                                        type: ""post"",
                                        suc");
            WriteLiteral(@"cess: function (r) {
                                            changeProgressText(""Made script active for tenant: "" + currentTenant.tenantName);
                                            changeProgress();
                                        }
                                    });
                                }
                            }
                        });
                    }
                });
            }
        });
    }

    function transferScripts(currentTenant, newTimestampId) {
        var newScriptFoldersAdded = [];

        for (var j = 0; j < currentTenant.scripts.length; j++) {
            if (currentTenant.scripts[j].conflict == false) {
                addScriptTree(currentTenant, currentTenant.scripts[j], newTimestampId, newScriptFoldersAdded);
            } else if (currentTenant.scripts[j].action != ""Skip"") {
                var matchingScript = currentTenant.matchingScripts.filter(function (s) { return s.name == currentTenant.scripts[j].scrip");
            WriteLiteral(@"tVersion.name; })[0];

               $.ajax({
                    url: ""/Settings/EditStagingScript"",
                   data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, scriptModel: currentTenant.scripts[j], matchingScript: matchingScript, stagingUser: currentTenant.stagingUser },
                    cache: false,
                    type: ""post"",
                    success: function (r) {
                        if (r) {
                            changeProgressText(""Edited script ("" + matchingScript.name+"") for tenant: "" + currentTenant.tenantName);

                            $.ajax({
                                url: ""/Settings/AddStagingScriptTimestampMapping"",
                                data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, scriptId: matchingScript.id, stagingUser: currentTenant.stagingUser},
                                cache: false,
                                type: ");
            WriteLiteral(@"""post"",
                                success: function (r) {
                                    changeProgressText(""Added script-timestamp mapping ("" + matchingScript.name+"") for tenant: "" + currentTenant.tenantName);

                                    changeProgress();
                                }
                            });
                        }
                    }
                });
            }
        }
    }

    function addGvTree(currentTenant,gvModel) {
       $.ajax({
            url: ""/Settings/AddStagingGlobalVariableFolder"",
           data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, gvModel: gvModel, stagingUser: currentTenant.stagingUser },
            cache: false,
            type: ""post"",
            async:false,
            success: function (r) {
                if (r) {
                    changeProgressText(""Added global variable folder for tenant: "" + currentTenant.tenantName);
                    changeProgre");
            WriteLiteral(@"ss();

                    $.ajax({
                        url: ""/Settings/AddStagingGlobalVariable"",
                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, gvModel: gvModel, stagingUser: currentTenant.stagingUser},
                        cache: false,
                        type: ""post"",
                        success: function (r) {
                            changeProgressText(""Added global variable ("" + gvModel.variable.name+"") for tenant: "" + currentTenant.tenantName);
                            changeProgress();

                            if (gvModel.children.length > 0) {
                                for (var i = 0; i < gvModel.children.length; i++) {
                                    changeProgressText(""Added global variable attribute ("" + gvModel.children[i].attribute.name + "") for tenant: "" + currentTenant.tenantName);
                                    changeProgress();
                                }
                 ");
            WriteLiteral(@"           }

                        }
                    });
                }
            }
        });
    }

    function transferGVs(currentTenant) {
        for (var j = 0; j < currentTenant.globalVariables.length; j++) {
            if (currentTenant.globalVariables[j].conflict == false) {
                addGvTree(currentTenant, currentTenant.globalVariables[j]);
            }
            else {

                if (currentTenant.globalVariables[j].action != ""Skip"") {
                    var matchingGV = currentTenant.matchingGVs.filter(function (s) { return s.name == currentTenant.globalVariables[j].variable.name; })[0];

                    $.ajax({
                        url: ""/Settings/EditStagingGlobalVariable"",
                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, gvModel: currentTenant.globalVariables[j], matchingGVId: matchingGV.id, stagingUser: currentTenant.stagingUser},
                        cache: false,
        ");
            WriteLiteral(@"                type: ""post"",
                        success: function (r) {
                            changeProgressText(""Edited global variable ("" + matchingGV.name + "") for tenant: "" + currentTenant.tenantName);

                            changeProgress();
                        }
                    });
                }

                //check if attributes were chosen
                var matchingGvId = currentTenant.matchingGVs.filter(function (s) { return s.name == currentTenant.globalVariables[j].variable.name; })[0];

                for (var a = 0; a < currentTenant.globalVariables[j].children.length; a++) {
                    if (currentTenant.globalVariables[j].children[a].conflict == false) {
                        $.ajax({
                            url: ""/Settings/AddStagingGVAttribute"",
                            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, gvAttModel: currentTenant.globalVariables[j].children[a], matchingGvId: matc");
            WriteLiteral(@"hingGvId.id, stagingUser: currentTenant.stagingUser},
                            cache: false,
                            type: ""post"",
                            success: function (r) {
                                changeProgressText(""Added global variable attribute("" + currentTenant.globalVariables[j].children[a].attribute.name + "") for tenant: "" + currentTenant.tenantName);

                                changeProgress();
                            }
                        });
                    } else if (currentTenant.globalVariables[j].children[a].action != ""Skip"") {
                        var matchingGVAttribute = currentTenant.matchingGVAttributes.filter(function (s) { return s.name == currentTenant.globalVariables[j].children[a].attribute.name; })[0];
                        $.ajax({
                            url: ""/Settings/EditStagingGVAttribute"",
                            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, gvAttModel: curren");
            WriteLiteral(@"tTenant.globalVariables[j].children[a], matchingGvId: matchingGvId.id, matchingGVAttId: matchingGVAttribute.id, stagingUser: currentTenant.stagingUser},
                            cache: false,
                            type: ""post"",
                            success: function (r) {
                                changeProgressText(""Edited global variable attribute ("" + matchingGVAttribute.name + "") for tenant: "" + currentTenant.tenantName);

                                changeProgress();
                            }
                        });
                    }
                }
            }
        }
    }

    function transferProfiles(currentTenant, newTimestampId) {
        var selectedProfiles = currentTenant.profiles.filter(function (p) { return p.isSelected });
        var promises = [];
        for (var j = 0; j < selectedProfiles.length; j++) {
            var currentProfile= selectedProfiles[j];
            promises.push(  $.ajax({
                url: ""/Settings");
            WriteLiteral(@"/TransferProfile"",
                data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, profileId: currentProfile.id, stagingUser: currentTenant.stagingUser},
                cache: false,
                type: ""post"",
                success: function (r) {
                    if (r) {
                        changeProgressText(""Transfered new profile ("" + currentProfile.name+"") for tenant: "" + currentTenant.tenantName);

                        changeProgress();
                    }
                }
            }));
        }

        $.when.apply(null, promises).done(function () {
            if (selectedProfiles.length > 0) {
                $.ajax({
                    url: ""/Settings/LoadStagingProfileForWorkflow"",
                    data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, stagingUser: currentTenant.stagingUser},
                    cache: false,
           ");
            WriteLiteral(@"         type: ""post"",
                    success: function (r) {
                        if (r) {
                        }
                    }
                });
            }
        });
    }

    function transferScheduledWfs(currentTenant, newTimestampId) {
        var selectedScheduledWfs = currentTenant.scheduledWfs.filter(function (p) { return p.isSelected });
        for (var j = 0; j < selectedScheduledWfs.length; j++) {
            var currentScheduledWf = selectedScheduledWfs[j];
            $.ajax({
                url: ""/Settings/TransferScheduledWf"",
                data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, scheduledWfId: currentScheduledWf.id, stagingUser: currentTenant.stagingUser },
                cache: false,
                type: ""post"",
                success: function (r) {
                    if (r) {
                        changeProgressText(""Transfered new scheduled workflow ("" + currentSc");
            WriteLiteral(@"heduledWf.timestamp + "") for tenant: "" + currentTenant.tenantName);

                        changeProgress();
                    }
                }
            });
        }
    }

    //transfer the current timestamp logging view (reporting parameters visibility for the datables)
    function transferLoggingView(currentTenant, newTimestampId) {
            $.ajax({
                url: ""/Settings/TransferLoggingView"",
                data: { 
                        tenantId: currentTenant.tenantId, 
                        instanceId: currentTenant.instanceId, 
                        timestampId: ");
            EndContext();
            BeginContext(51073, 8, false);
#nullable restore
#line 1385 "/Views/AdminHome/StageToInstanceModal.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(51081, 5369, true);
            WriteLiteral(@", 
                        newTimestampId: newTimestampId,
                        stagingUser: currentTenant.stagingUser 
                       },
                cache: false,
                type: ""post"",
                success: function (result) {
                    if (result > -1) {  //result means the id of the last created db record for the logging view
                        changeProgressText(""Transferred the logging view workflow ("" + currentScheduledWf.timestamp + "") for tenant: "" + currentTenant.tenantName);
                        changeProgress();
                    }
                }
            });
    }


    function transferSnippets(currentTenant) {
        var ids = [];
        var promises = [];
        var subpromisesSnippets = [];

        for (var j = 0; j < currentTenant.snippetsList.length; j++) {
            if (currentTenant.snippetsList[j].conflict == false || currentTenant.snippetsList[j].action == ""Add"") {
                var currentSipp= currentTen");
            WriteLiteral(@"ant.snippetsList[j];
                promises.push($.ajax({
                    url: ""/Settings/TransferSnippet"",
                    data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: currentTenant.snippetsList[j].snippetTimestamp.id, stagingUser: currentTenant.stagingUser},
                    cache: false,
                    type: ""post"",
                    success: function (snippetTimestampId) {
                        if (snippetTimestampId > -1) {
                            changeProgressText(""Transfered new snippet ("" + currentSipp.text + "") for tenant: "" + currentTenant.tenantName);
                            changeProgress();

                            subpromisesSnippets.push($.ajax({
                                url: ""/Settings/MakeStagingTimestampActive"",
                                data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: snippetTimestampId, stagingUser: currentTenant.stagingUs");
            WriteLiteral(@"er},
                                cache: false,
                                type: ""post"",
                                success: function (r) {
                                    if (r) {
                                        changeProgressText(""Made new snippet ("" + currentSipp.text + "") active for tenant: "" + currentTenant.tenantName);

                                        ids.push(snippetTimestampId);
                                    }
                                }
                            }));
                        }
                    }
                }));
            }
        }

        return $.when.apply($, promises).then(function () {
           return $.when.apply($, subpromisesSnippets).then(function () {
                if (ids.length > 0) {
                    $.ajax({
                        url: ""/Settings/RepairStagingBrokenLinksToSnippets"",
                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId");
            WriteLiteral(@", ids: ids, stagingUser: currentTenant.stagingUser},
                        async:false,
                        cache: false,
                        type: ""post""
                    });
                }
            });
        });
    }

    function stageToFlowsterInstace(currentTenant,validTenants) {
        $.ajax({
            url: ""/Settings/CheckStagingWorkflowLimit"",
            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, stagingUser: currentTenant.stagingUser},
            cache: false,
            type: ""post"",
            success: function (res) {
                if (res) {
                    if ($(""#sameForAll"").is("":checked"")) {
                        var copyCat = validTenants.filter(function (x) { return x.sameForAll == true });
                        if (copyCat.length > 0) {
                            currentTenant.profiles = copyCat[0].profiles;
                            copyCat[0].snippetsList.forEach(function (snip) {
    ");
            WriteLiteral(@"                            currentTenant.snippetsList.action = snip.action;
                            });
                            copyCat[0].globalVariables.forEach(function (gv) {
                                currentTenant.globalVariables.action = gv.action;
                            });
                            copyCat[0].scripts.forEach(function (script) {
                                currentTenant.scripts.action = script.action;
                            });
                            copyCat[0].scheduledWfs.forEach(function (scheduled) {
                                var copyScheduled = currentTenant.scheduledWfs.filter(function (x) { return x.id == scheduled.id });
                                if (copyScheduled.length>0) {
                                    copyScheduled[0].isSelected = scheduled.isSelected;
                                }
                            });

                            currentTenant.makeActive = copyCat[0].makeActive;
          ");
            WriteLiteral(@"              }
                    }

                    $.ajax({
                        url: ""/Settings/TransferWorkflow"",
                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: ");
            EndContext();
            BeginContext(56451, 8, false);
#nullable restore
#line 1529 "/Views/AdminHome/StageToInstanceModal.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(56459, 9415, true);
            WriteLiteral(@", category: currentTenant.destinationCategory, stagingUser: currentTenant.stagingUser},
                         cache: false,
                        type: ""post"",
                        success: function (newTimestampId) {
                            if (newTimestampId > -1) {
                                changeProgress();
                                changeProgressText(""Transfered new workflow for tenant: "" + currentTenant.tenantName);

                                transferProfiles(currentTenant, newTimestampId );

                                transferScheduledWfs(currentTenant, newTimestampId )

                                transferScripts(currentTenant,newTimestampId);

                                transferGVs(currentTenant);
                                
                                transferLoggingView(currentTenant, newTimestampId);

                                transferSnippets(currentTenant).then(function () {
                                    if (curr");
            WriteLiteral(@"entTenant.makeActive) {
                                        $.ajax({
                                            url: ""/Settings/MakeStagingTimestampActive"",
                                            data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, timestampId: newTimestampId, stagingUser: currentTenant.stagingUser},
                                            async:false,
                                            cache: false,
                                            type: ""post"",
                                            success: function (r) {
                                                if (r) {
                                                    changeProgress();
                                                    changeProgressText(""Made new workflow active for tenant: "" + currentTenant.tenantName);
                                                }
                                            }
                                        });
      ");
            WriteLiteral(@"                              }

                                    var newIds = [];
                                    newIds.push(newTimestampId);
                                    $.ajax({
                                        url: ""/Settings/RepairStagingBrokenLinksToSnippets"",
                                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, ids: newIds, stagingUser: currentTenant.stagingUser},
                                        cache: false,
                                        type: ""post""
                                    });

                                    $.ajax({
                                        url: ""/Settings/CreateStagingCacheForUsers"",
                                        data: { tenantId: currentTenant.tenantId, instanceId: currentTenant.instanceId, stagingUser: currentTenant.stagingUser },
                                        cache: false,
                                        type: ""post""");
            WriteLiteral(@"
                                    });
                                });
                            }else {
                                alert(""Workflow could not be staged for tenant: ""+currentTenant.tenantName)
                            }
                        }
                    });
                }
                else {
                    alert(""License limit reached for Tenant: "" + currentTenant.tenantName + "". Transfer of the selected workflow was skipped for this particular tenant."");
                }
            }
        });


    }

    function changeProgressText(myText) {
        //do not change text if complete
        if (stagingProgressCounter != totalItemsNb) {
            $(""#stagingProgressText"").text(myText);
        }
    }

    var stagingProgressCounter=0;

    function changeProgress() {
        var curVal=Math.round(document.getElementById(""finishProgressBar"").style.width.replace(""%"",""""));
        if (curVal>=100) {
            return;
 ");
            WriteLiteral(@"       }
        var newVal =curVal + progressIncrementer;
        if (newVal>=100) {
            newVal = 100;
        }

        $(""#finishProgressBar"").width(newVal + ""%"");

        stagingProgressCounter++;

        if (stagingProgressCounter == totalItemsNb) {
            changeProgressText(""Staging complete"");
            alert(""Staging complete!"");
        }

    }

    function loginFieldsAreValid() {
        return !isEmpty($(""#staging_username"").val()) && !isEmpty($(""#staging_pass"").val());
    }

    function isEmpty(str) {
        return !str.trim().length;
    }

    function escapeHtml(value) {
        return String(value).replace(/&/g, ""&amp;"").replace(/</g, ""&lt;"").replace(/>/g, ""&gt;"").replace(/""/g, ""&quot;"").replace(/'/g, ""&#39;"");
    }

    function checkNextBtnValid() {
        if (loginFieldsAreValid()) {
            $(""#nextButtonStage"").prop(""disabled"", false);
        } else {
            $(""#nextButtonStage"").prop(""disabled"", true);
        }
    }

    function switchStagingUser(checkbox) {
        var isChecked = $(checkbox).is("":checked"");

        if (isChecked) {
            $(""#nextButtonStage"").prop(""disabled"", false);
");
            WriteLiteral(@"
            $(""#staging_username"").prop(""disabled"", true);
            $(""#staging_pass"").prop(""disabled"", true);
        } else {
            $(""#staging_username"").prop(""disabled"", false);
            $(""#staging_pass"").prop(""disabled"", false);

            checkNextBtnValid();
        }
    }

</script>
<div class=""modal fade"" id=""stageToInstanceModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""stageToInstanceModal"" aria-hidden=""true"">
    <div class=""modal-dialog modal-dialog-centered modal-lg"" role=""document"">

        <div class=""modal-content"">
            <div class=""modal-header"">
                <h4 class=""modal-title"" id=""stageToInstanceTitle"">Stage to Instance</h4>
                <br />
                <div class=""progress"" style=""display:none"">
                    <div class=""progress-bar progress-bar-striped bg-success"" id=""finishProgressBar"" role=""progressbar"" style=""width:0%;background-color:darkseagreen;"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100"">
    ");
            WriteLiteral(@"                </div>
                </div>

                <div id=""paginationProgress"">
                    <div class=""progress"" id=""progress_0"">
                        <div class=""progress-bar progress-bar-striped bg-success"" id=""progressBar"" role=""progressbar"" style=""width:0%;background-color:darkseagreen"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100""></div>
                    </div>
                    <div class=""progress"" id=""progress_1"" style=""display:none"">
                        <div class=""progress-bar progress-bar-striped bg-success"" id=""progressBar"" role=""progressbar"" style=""width:25%;background-color:darkseagreen"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100""></div>
                    </div>
                    <div class=""progress"" id=""progress_2"" style=""display:none"">
                        <div class=""progress-bar progress-bar-striped bg-success"" id=""progressBar"" role=""progressbar"" style=""width: 50%;background-color:darkseagreen"" aria-valuenow=""100""");
            WriteLiteral(@" aria-valuemin=""0"" aria-valuemax=""100""></div>
                    </div>
                    <div class=""progress"" id=""progress_3"" style=""display:none"">
                        <div class=""progress-bar progress-bar-striped bg-success"" id=""progressBar"" role=""progressbar"" style=""width: 75%;background-color:darkseagreen"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100""></div>
                    </div>
                    <div class=""progress"" id=""progress_4"" style=""display:none"">
                        <div class=""progress-bar progress-bar-striped bg-success"" id=""progressBar"" role=""progressbar"" style=""width: 100%;background-color:darkseagreen"" aria-valuenow=""100"" aria-valuemin=""0"" aria-valuemax=""100""></div>
                    </div>
                </div>
                <br />
                <em id=""stagingProgressText"" style=""display:none""></em>
            </div>
            <div class=""modal-body"">
                <div id=""step_0"" >
                    <div class=""box box-success"">");
            WriteLiteral(@"
                        <div class=""box-header with-border"">Available Instances</div>
                        <div class=""box-body"">
                            <table class=""table table-bordered table-hover"">
                                <thead>
                                    <tr>
                                        <th scope=""col"">Instance Name</th>
                                        <th scope=""col"">Description</th>
                                    </tr>
                                </thead>
                                <tbody id=""instancesTableBody""></tbody>
                            </table>
                        </div>
                    </div>
                </div>
                <div id=""step_1"" style=""display:none"">
                    <div class=""box box-success"">
                        <div class=""box-header with-border"">Authentication</div>
                        <div class=""box-body"">
                            <div class=""login-box-body"" sty");
            WriteLiteral("le=\"width:460px\">\r\n                                <div class=\"form-group has-feedback\">\r\n                                    <input id=\"staging_username\" type=\"text\" class=\"form-signin form-control\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 65874, "\"", 65900, 1);
#nullable restore
#line 1954 "/Views/AdminHome/StageToInstanceModal.cshtml"
WriteAttributeValue("", 65882, Resources.Settings.Username, 65882, 18, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 65901, "\"", 65971, 1);
#nullable restore
#line 1954 "/Views/AdminHome/StageToInstanceModal.cshtml"
WriteAttributeValue("", 65915, Resources.Views_Account_Index.Username, 65915, 56, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(65972, 468, true);
            WriteLiteral(@" onchange=""checkNextBtnValid()"" />
                                    <span class=""glyphicon glyphicon-user form-control-feedback""></span>
                                </div>
                                <div class=""form-group has-feedback"">
                                    <span class=""glyphicon glyphicon-lock form-control-feedback""></span>
                                    <input id=""staging_pass"" type=""password"" class=""form-signin form-control""");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 66440, "\"", 66466, 1);
#nullable restore
#line 1958 "/Views/AdminHome/StageToInstanceModal.cshtml"
WriteAttributeValue("", 66448, Resources.Settings.Password, 66448, 18, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("placeholder", " placeholder=\"", 66467, "\"", 66537, 1);
#nullable restore
#line 1958 "/Views/AdminHome/StageToInstanceModal.cshtml"
WriteAttributeValue("", 66481, Resources.Views_Account_Index.Password, 66481, 56, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(66538, 1227, true);
            WriteLiteral(@" onchange=""checkNextBtnValid()"" />
                                </div>
                                <div id=""alertError"" class=""alert alert-danger"" style=""display:none"">
                                    <button type=""button"" class=""close"" data-dismiss=""alert"">×</button>
                                    <span id=""errorMsg""></span>
                                </div>
                                <div class=""form-group has-feedback"">
                                    <input type=""checkbox"" class=""form-checkbox-input"" id=""chkUseCurrentUser"" name=""chkUseCurrentUser"" onchange=""switchStagingUser(this)"" /><label class=""form-checkbox-label"" for=""chkUseCurrentUser"">&nbsp; Use current logged in user</label>&nbsp;
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
                <div id=""step_2"" style=""display:none"">
                    <div class=""box box-success"">
                 ");
            WriteLiteral("       <div class=\"box-header with-border\">Available Tenants</div>\r\n                        <div class=\"box-body\">\r\n                            <p id=\"loaderStagingTenants\" style=\"text-align:center\"><img");
            EndContext();
            BeginWriteAttribute("src", " src=\"", 67765, "\"", 67811, 1);
#nullable restore
#line 1987 "/Views/AdminHome/StageToInstanceModal.cshtml"
WriteAttributeValue("", 67771, Url.Content("~/images/ajax-loader.gif"), 67771, 40, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginContext(67812, 8880, true);
            WriteLiteral(@" /></p>
                            <div class=""list-group"" id=""tenants"" role=""tablist"" />
                        </div>
                    </div>

                </div>
                <div id=""step_3"" style=""display:none"">
                    <div class=""row"">
                        <div class=""col-md-4"">
                            <select type=""text"" class=""form-control"" readonly id=""selectTenant"" onchange=""tenantSelectionChanged(this)""></select>
                        </div>
                    </div>
                    <div class=""row"">
                        <div class=""col-md-4"">
                            <div class=""box box-success"">
                                <div class=""box-header with-border"">
                                    Stage
                                </div>
                                <div class=""box-body"">
                                    <div class=""list-group"" id=""list-tab"" role=""tablist"">
                                        <a class=");
            WriteLiteral("\"list-group-item list-group-item-action activeTab\" onclick=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#destinationTab\" role=\"tab\" aria-selected=\"true\" aria-controls=\"destinationTab\">Destination</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" onclick=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#globalVariablesTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"globalVariablesTab\">Global Variables</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" onclick=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#snippetsTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"snippetsTab\">Snippets</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" onclick=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#scriptsTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"scriptsTab\">Scripts</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" on");
            WriteLiteral("click=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#profilesTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"profilesTab\">Profiles</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" onclick=\"changeActiveTab(this)\" data-toggle=\"pill\" href=\"#scheduledWfsTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"scheduledWfsTab\">Scheduled Workflows</a>\r\n                                        <a class=\"list-group-item list-group-item-action\" onclick=\"changeActiveTab(this); initChecks();\" data-toggle=\"pill\" href=\"#miscellaneousTab\" role=\"tab\" aria-selected=\"false\" aria-controls=\"miscellaneousTab\">Miscellaneous</a>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-md-8\">\r\n                            <div class=\"box box-success\">\r\n                                <div class=\"box-header with-border\">\r\n                              ");
            WriteLiteral(@"      Details
                                </div>
                                <div class=""box-body tab-content"">
                                    <div id=""destinationTab"" class=""tab-pane fade active in"" role=""tabpanel""></div>
                                    <div id=""globalVariablesTab"" class=""tab-pane fade"" role=""tabpanel"" />
                                    <div id=""snippetsTab"" class=""tab-pane fade"" role=""tabpanel""></div>
                                    <div id=""scriptsTab"" class=""tab-pane fade"" role=""tabpanel"">
                                        <table class=""table table-bordered table-hover"">
                                            <thead>
                                                <tr>
                                                    <th scope=""col"">Name</th>
                                                    <th scope=""col"">Source</th>
                                                    <th scope=""col"">Conflict</th>
                                    ");
            WriteLiteral(@"            </tr>
                                            </thead>
                                            <tbody id=""scriptsTableBody""></tbody>
                                        </table>
                                    </div>
                                    <div id=""profilesTab"" class=""tab-pane fade"" role=""tabpanel"">
                                        <div class=""fixed_header"">
                                            <table class=""table table-bordered table-hover"">
                                                <thead>
                                                    <tr>
                                                        <th scope=""col"">Selected</th>
                                                        <th scope=""col"">Name</th>
                                                        <th scope=""col"">Timestamp</th>
                                                    </tr>
                                                </thead>
                        ");
            WriteLiteral(@"                        <tbody id=""profilesTableBody""></tbody>
                                            </table>
                                        </div>
                                    </div>
                                    <div id=""scheduledWfsTab"" class=""tab-pane fade"" role=""tabpanel"">
                                        <div class=""fixed_header"">
                                            <table class=""table table-bordered table-hover"">
                                                <thead>
                                                    <tr>
                                                        <th scope=""col"">Selected</th>
                                                        <th scope=""col"">Name</th>
                                                        <th scope=""col"">Timestamp</th>
                                                        <th scope=""col"">Submitted Time</th>
                                                        <th scope=""col"">Next Run Tim");
            WriteLiteral(@"e</th>
                                                        <th scope=""col"">Occurrence</th>
                                                    </tr>
                                                </thead>
                                                <tbody id=""scheduledWfsTableBody""></tbody>
                                            </table>
                                        </div>
                                    </div>
                                    <div id=""miscellaneousTab"" class=""tab-pane fade"" role=""tabpanel"">
                                        <label class=""btn btn-default"" style=""margin-right:10px"">
                                            <input type=""checkbox"" id=""makeWfActive"" style=""margin-right:5px"" onclick=""makeWfActive(this)"" />Make workflow active after transfer
                                        </label>
                                        <br />
                                        <label class=""btn btn-default"">
                     ");
            WriteLiteral(@"                       <input type=""checkbox"" id=""sameForAll"" style=""margin-top:5px; margin-right:5px"" onclick=""sameForAllSelected(this)"" />Same settings for all Tenants
                                        </label>
                                    </div>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
                <div id=""step_4"" style=""display:none"">
                    <div class=""row"">
                        <div class=""box box-success"">
                            <div class=""box-header with-border"">Summary</div>
                            <div class=""box-body"" id=""summaryBody"">

                            </div>
                        </div>
                    </div>
                </div>
            </div>
            <div class=""modal-footer"">
                <button type=""button"" id=""prevButtonStage"" disabled onclick=""prevStepStage()"" class=""btn btn-default bt");
            WriteLiteral(@"n-sm pull-left""><i class=""glyphicon glyphicon-arrow-left""></i> Previous</button>
                <button type=""button"" id=""nextButtonStage"" onclick=""nextStepStage()"" class=""btn btn-default btn-sm pull-left"" disabled><i class=""glyphicon glyphicon-arrow-right""></i> Next</button>
                <button type=""button"" id=""finishButtonStage"" onclick=""finishStaging()"" class=""btn btn-default btn-sm pull-left"" disabled><i class=""glyphicon glyphicon-ok""></i> Finish</button>
                <button type=""button"" class=""btn btn-danger btn-sm pull-right"" data-dismiss=""modal""><i class=""glyphicon glyphicon-remove""></i> Close</button>
            </div>
        </div>
    </div>
</div>
");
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
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowTimestampDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
