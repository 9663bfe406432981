#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"3b8d1309cbe2c4248b48fef511988370899ad0c41b20163352ffdd501c907727", @"/Views/AdminHome/OverviewTabs/UserAssignments.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_OverviewTabs_UserAssignments : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(35, 60, true);
            WriteLiteral(" \r\n<script type=\"text/javascript\">\r\n    var isInfoElement = ");
            EndContext();
            BeginContext(97, 56, false);
#line 8 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                 Write(ViewData["IsInfoElement"]?.ToString().ToLower() ?? "false");

#line default
#line hidden
            EndContext();
            BeginContext(154, 29, true);
            WriteLiteral(";\r\n    var isNewInfoElement =");
            EndContext();
            BeginContext(185, 59, false);
#line 9 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                      Write(ViewData["IsNewInfoElement"]?.ToString().ToLower() ?? "false");

#line default
#line hidden
            EndContext();
            BeginContext(245, 450, true);
            WriteLiteral(";\r\n\r\n\t$(document).ready(function () {\r\n\r\n        if (isInfoElement) {\r\n            getUsersRightsForInfoElement();\r\n        } else {\r\n            getUsersRightsByTimestamp();\r\n        }\r\n\r\n\t\t$(\"#userRightsActions\").fadeIn(\"slow\");\r\n\r\n\t});\r\n\r\n    function encodeText(value) {\r\n        return $(\'<div/>\').text(value == null ? \'\' : value).html();\r\n    }\r\n\r\n    function getUsersRightsForInfoElement() {\r\n        if (isNewInfoElement) { //no users to show yet...\r\n\t\t\t$(\"#workflowUserRights\")[0].innerHTML = \"<div class=\'alert alert-success alert-dismissible\'><small>");
            EndContext();
            BeginContext(696, 32, false);
#line 24 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                                                                           Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(728, 2785, true);
            WriteLiteral(@"</small></div>"";

			$(""#userRightsActions"").fadeIn(""slow"");
			$(""#approvalRolesMsg"").fadeOut();
            return;
        }

        var selectedInfoId = getSelectedTreeNode();

		$(""#modal-loader"").modal('show');
        $.ajax({ url: ""/AdminHome/GetRightsForInfoElement?infoId="" + selectedInfoId, cache: false }).done(function (items) {
            var users = items.item1;
            var groups = items.item2;
            $(""#workflowUserRights"")[0].innerHTML = """";

            if (users.length > 0) {
                for (var i = 0; i < users.length; i++) {

					var name = '';
                    if (users[i].displayName) {
                        name = encodeText(users[i].displayName) + "" ("" + encodeText(users[i].identifier) + "")"";
					} else {
                        name = encodeText(users[i].identifier);
					}
                    if (users[i].childType == ""2"" || users[i].childType == ""4"" || users[i].childType == ""6"") {
                        var rightsIds = 'gr_' + users[i].id + '_' + users[i].idGroups.join");
            WriteLiteral(@"('_');

                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/multiple_users.png""/>&nbsp ' + name + '</a>';

                    }
                    else {
                    var rightsIds = 'usr' + users[i].id + '_' + users[i].idGroups.join('_');

                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/user.png""/></i>&nbsp ' + name + '</a>';

                    }
				}
            }

            if (groups.length > 0) {
                for (var i = 0; i < groups.length; i++) {
                    var rightsIds = 'gr_' + groups[i].id;
                    if (groups[i].groupType==0) {
                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list");
            WriteLiteral("-group-item workflowUserRights\" rights-id=\"\' + rightsIds +\r\n                            \'\"><img src=\"/js/jstree/themes/default/multiple_users.png\"/>&nbsp \' + encodeText(groups[i].name) + \'</a>\';\r\n                    }\r\n                    else {\r\n                        $(\"#workflowUserRights\")[0].innerHTML += \'<a href=\"#\" class=\"list-group-item workflowUserRights\" rights-id=\"\' + rightsIds +\r\n                            \'\"><img src=\"/js/jstree/themes/default/folder.png\"/>&nbsp \' + encodeText(groups[i].name) + \'</a>\';\r\n                    }\r\n\r\n                }\r\n            }\r\n\r\n            if(users==0 && groups==0) //no items to show\r\n            {\r\n\t\t\t\t$(\"#workflowUserRights\")[0].innerHTML = \"<div class=\'alert alert-success alert-dismissible\'><small>");
            EndContext();
            BeginContext(3514, 32, false);
#line 68 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(3546, 3030, true);
            WriteLiteral(@"</small></div>"";
			}

			$(""#userRightsActions"").fadeIn(""slow"");
			$(""#modal-loader"").modal('hide');
			$(""#approvalRolesMsg"").fadeOut();

		}).fail(function () {
			$(""#modal-error-saved"").modal(""show"");
			setTimeout(function () {
				$(""#modal-error-saved"").modal(""hide"");
			}, 1000);
		});
	}

    function getUsersRightsByTimestamp() {
		var selectedTimestampId = $(""#timestampId"").val().split(""_"")[1];
		$(""#modal-loader"").modal('show');
        $.ajax({ url: ""/AdminHome/GetRightsForTimestamp?timestampId="" + selectedTimestampId, cache: false }).done(function (items) {
            var users = items.item1;
            var groups = items.item2;
            $(""#workflowUserRights"")[0].innerHTML = """";

            if (users.length > 0) {
                for (var i = 0; i < users.length; i++) {

					var name = '';
                    if (users[i].displayName) {
                        name = encodeText(users[i].displayName) + "" ("" + encodeText(users[i].identifier) + "")"";
					} else {
                  ");
            WriteLiteral(@"      name = encodeText(users[i].identifier);
					}
                    if (users[i].childType == ""2"" || users[i].childType == ""4"" || users[i].childType == ""6"") {
                        var rightsIds = 'gr_' + users[i].id + '_' + users[i].idGroups.join('_');

                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/multiple_users.png""/>&nbsp ' + name + '</a>';

                    }
                    else {
                    var rightsIds = 'usr' + users[i].id + '_' + users[i].idGroups.join('_');

                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/user.png""/></i>&nbsp ' + name + '</a>';

                    }
				}
            }

            if (groups.length > 0) {
             ");
            WriteLiteral(@"   for (var i = 0; i < groups.length; i++) {
                    var rightsIds = 'gr_' + groups[i].id;
                    if (groups[i].groupType==0) {
                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/multiple_users.png""/>&nbsp ' + encodeText(groups[i].name) + '</a>';
                    }
                    else {
                        $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + rightsIds +
                            '""><img src=""/js/jstree/themes/default/folder.png""/>&nbsp ' + encodeText(groups[i].name) + '</a>';
                    }

                }
            }

            if(users==0 && groups==0) //no items to show
            {
				$(""#workflowUserRights"")[0].innerHTML = ""<div class='alert alert-success alert-dismissible'><small>");
            EndContext();
            BeginContext(6577, 32, false);
#line 118 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                                                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(6609, 5687, true);
            WriteLiteral(@"</small></div>"";
			}

			$(""#userRightsActions"").fadeIn(""slow"");
			$(""#modal-loader"").modal('hide');
			$(""#approvalRolesMsg"").fadeOut();

		}).fail(function () {
			$(""#modal-error-saved"").modal(""show"");
			setTimeout(function () {
				$(""#modal-error-saved"").modal(""hide"");
			}, 1000);
		});
	}

    $(""#workflowClientRightsTree"").bind(""ready.jstree"", function () {
    $(""#workflowClientRightsTree"").jstree(""open_all"");
    }).jstree({
		'core': {
			""check_callback"": true,
             ""expand_selected_onload"" : true,
			""themes"": { ""stripes"": true },
			'data':
			{
                'url': function (node) {
                    return ""/Settings/GetTenantRightsUserGroupsTree?id="" + (node.id === '#' ? -1 : node.id.split('_')[1]);
				},
				'data': function (node) {
					return { 'id': node.id };
				},
                'cache':false
			}
		},
		""checkbox"": {
			  // ""three_state"": false
            "" real_checkboxes"": true,
		},
		""plugins"": [""checkbox""]
	});
    functi");
            WriteLiteral(@"on selectWFRights()
    {

           var items = $("".workflowUserRights"");
			var itemIds = [];
			for (var i = 0; i < items.length; i++) {
				var itemId = items[i].attributes[""rights-id""].value;
				if (itemId.indexOf('usr')>=0) {
					var userId = itemId.split('_')[0];
					var groups = itemId.substring(itemId.indexOf('_') + 1, itemId.length).split('_');
					for (var j = 0; j < groups.length; j++) {
						itemIds.push(userId + ""_"" + groups[j]);
					}
				}
				else {
					itemIds.push(itemId);
				}
			}
			$('#workflowClientRightsTree').jstree('select_node', itemIds);

			$(""#modal-loader"").modal('hide');
    }
    $(""#workflowEditRightsModal"").on(""shown.bs.modal"",function(){
        setTimeout(function () {

			selectWFRights();
		}, 500);
    });
	function showEditWorkflowUserRightsModal() {
		$(""#workflowEditRightsModal"").modal(""show"");


	}

	$('#workflowEditRightsModal').on('hidden.bs.modal', function () {
		$('#workflowClientRightsTree').jstree(""deselect_all"");" + "\r");
            WriteLiteral("\n" + @"		$(""#workflowClientRightsTree"").jstree(""refresh"");
	})

	function saveWorkflowUserRights() {

		var selectedNodes = $(""#workflowClientRightsTree"").jstree(""get_selected"");
		$(""#workflowUserRights"")[0].innerHTML = """";
        var itemsTree = [];

		if (selectedNodes.length > 0) {

			for (var i = 0; i < selectedNodes.length; i++) {
				var nodeInfo = $('#workflowClientRightsTree').jstree(""get_node"", selectedNodes[i]);

                if (nodeInfo.parent == ""#"" && nodeInfo.state.selected) {
                    //we added it - parent
                    itemsTree.push(nodeInfo.original);
                    $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""'
                        + nodeInfo.id + '""><img src=""/js/jstree/themes/default/multiple_users.png""/>&nbsp ' +  encodeText(nodeInfo.text)  + '</a>';
                } else if (nodeInfo.parent != ""#"") {
                    //child
                    var parentOfNode = $('#workflowClientRigh");
            WriteLiteral(@"tsTree').jstree(""get_node"", nodeInfo.parent);
                    if (!parentOfNode.state.selected && (nodeInfo.original.groupChildId == undefined || itemsTree.filter(function (x) { return x.groupChildId == nodeInfo.original.groupChildId }).length == 0)) {
                        var name = '';
                        if (nodeInfo.original.displayName) {
                            name = encodeText(nodeInfo.original.displayName) + "" ("" + encodeText(nodeInfo.original.identifier) + "")"";
                        } else {
                            name = encodeText(nodeInfo.original.identifier);
                        }
                        if (nodeInfo.original.nodeType === ""UserGroup"") {
                            $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""' + nodeInfo.original.id  +
                                '""><img src=""' + nodeInfo.icon + '""/>&nbsp ' + encodeText(nodeInfo.original.text) + '</a>';
                        }
                        else if (nodeInfo.ori");
            WriteLiteral(@"ginal.nodeType === ""Group"") {
                            $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""'
                                + nodeInfo.original.id + '""><img src=""' + nodeInfo.icon + '""/>&nbsp ' + name + '</a>';
                        } else
                        {
                            $(""#workflowUserRights"")[0].innerHTML += '<a href=""#"" class=""list-group-item workflowUserRights"" rights-id=""'
                                + nodeInfo.original.id + '""><img src=""' + nodeInfo.icon + '""/>&nbsp ' + name + '</a>';
                        }

                        itemsTree.push(nodeInfo.original);
                    }
                }
			}

            $(""#modal-loader"").modal('show');

            if (isInfoElement) {

                setSelectedInfoElementRights(itemsTree);

                $(""#modal-loader"").modal('hide');

            } else {
                var selectedTimestampId = $(""#timestampId");
            WriteLiteral(@""").val().split(""_"")[1];
                $.ajax({ url: ""/AdminHome/SaveWorkflowUserRights"", data: { timestampId: selectedTimestampId, itemsTree: itemsTree }, type: ""POST"", cache: false }).done(function (data) {
                    $(""#modal-loader"").modal('hide');
                });
            }
        } else {
            if (isInfoElement) {
                setSelectedInfoElementRights([]);

                //$(""#modal-loader"").modal('hide');
			    $(""#workflowUserRights"")[0].innerHTML = ""<div class='alert alert-success alert-dismissible'><small>");
            EndContext();
            BeginContext(12297, 32, false);
#line 258 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                                                      Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(12329, 453, true);
            WriteLiteral(@"</small></div>"";

            } else {
                var selectedTimestampId = $(""#timestampId"").val().split(""_"")[1];
                $.ajax({url:""/AdminHome/SaveWorkflowUserRights"", data:{ timestampId: selectedTimestampId, itemsTree: [] }, type:""POST"", cache:false}).done(function (data) {
				    //$(""#modal-loader"").modal('hide');
			        $(""#workflowUserRights"")[0].innerHTML = ""<div class='alert alert-success alert-dismissible'><small>");
            EndContext();
            BeginContext(12783, 32, false);
#line 266 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                                                          Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(12815, 273, true);
            WriteLiteral(@"</small></div>"";

			    });
            }

		}

		$(""#workflowEditRightsModal"").modal('hide');
	}

    function closeWorkflowEditRightsModal() {
        $(""#workflowEditRightsModal"").modal('hide');
    }
</script>

<div class=""well"">
	<div class=""row"">
		");
            EndContext();
            BeginContext(13089, 32, false);
#line 283 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
       Write(RALVIDOR.Flowster.Web.Resources.AdminHome.UsersGroupsAssignments);

#line default
#line hidden
            EndContext();
            BeginContext(13121, 33, true);
            WriteLiteral("\r\n\t</div>\r\n\t<div class=\"row\">\r\n\t\t");
            EndContext();
            BeginContext(13155, 36, false);
#line 286 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
       Write(RALVIDOR.Flowster.Web.Resources.AdminHome.UsersGroupsAssignmentsInfo);

#line default
#line hidden
            EndContext();
            BeginContext(13191, 200, true);
            WriteLiteral("\r\n\t</div>\r\n\t<div class=\"row\">\r\n\t\t<div class=\"col-md-5 list-group\" id=\"workflowUserRights\" style=\"overflow-y:auto;max-height:250px\">\r\n\t\t\t<div class=\"alert alert-success alert-dismissible\">\r\n\t\t\t\t<small>");
            EndContext();
            BeginContext(13392, 32, false);
#line 290 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                 Write(RALVIDOR.Flowster.Web.Resources.AdminHome.GroupsAssignmentsEmpty);

#line default
#line hidden
            EndContext();
            BeginContext(13424, 439, true);
            WriteLiteral(@"</small>
			</div>
		</div>
	</div>
</div>

<!-- Edit User Assignments Modal -->
<div class=""modal fade"" id=""workflowEditRightsModal"" tabindex=""-1"" role=""dialog"" aria-labelledby=""workflowEditRightsModal"" aria-hidden=""true"">
	<div class=""modal-dialog modal-dialog-centered modal-md"" role=""document"">
		<div class=""modal-content"">
			<div class=""modal-header"">
				<h5 class=""modal-title""><i class=""glyphicon glyphicon-edit""></i> ");
            EndContext();
            BeginContext(13864, 20, false);
#line 301 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                           Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EditRights);

#line default
#line hidden
            EndContext();
            BeginContext(13884, 92, true);
            WriteLiteral("</h5>\r\n\t\t\t</div>\r\n\t\t\t<div class=\"modal-body\">\r\n\t\t\t\t<div class=\"row\" style=\"margin-left:5px\">");
            EndContext();
            BeginContext(13977, 34, false);
#line 303 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                    Write(RALVIDOR.Flowster.Web.Resources.AdminHome.UserAssignmentsModalInfo);

#line default
#line hidden
            EndContext();
            BeginContext(14011, 398, true);
            WriteLiteral(@"</div>
				<div id=""workflowClientRightsTree"" style=""background-color:#dff0e8;overflow-x:auto;max-height:400px;border:solid;border-width:1px""></div>
			</div>
            <div class=""modal-footer"">
                <button type=""button"" id=""btnSaveWorkflowUserRights"" class=""btn btn-default btn-sm"" onclick=""saveWorkflowUserRights()"">
                    <i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(14410, 11, false);
#line 306 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                     Write(RALVIDOR.Flowster.Web.Resources.Shared.Save);

#line default
#line hidden
            EndContext();
            BeginContext(14421, 218, true);
            WriteLiteral("\r\n                </button>\r\n                <button type=\"button\" class=\"btn btn-secondary btn-default btn-sm\" onclick=\"closeWorkflowEditRightsModal()\">\r\n                    <i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(14640, 12, false);
#line 309 "/Views/AdminHome/OverviewTabs/UserAssignments.cshtml"
                                                                                            Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
            EndContext();
            BeginContext(14652, 78, true);
            WriteLiteral("\r\n                </button>\r\n\r\n            </div>\r\n\t\t</div>\r\n\r\n\t</div>\r\n</div>");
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
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
