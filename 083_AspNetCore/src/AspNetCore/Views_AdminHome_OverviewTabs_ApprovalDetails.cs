/*
 * Renders the approval-mapping tab as two boxes. The left box holds a jstree of approval
 * workflows, loaded from /AdminHome/GetApprovalDetailsWorkflows for the action timestamp in the
 * #timestampId field, plus a days input and a Set button. The right box shows the linked workflow,
 * its roles and its days, with a Reset button. When the tree is ready, the script fills the right
 * box from the flagged root node. setApprovalWorkflow and resetApprovalWorkflow ask for
 * confirmation with bootbox, POST the change, and on success rewrite the right box. Literal text
 * and localized resource strings alternate, so script strings are split around each Write.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
#line 1 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/AdminHome/OverviewTabs/ApprovalDetails.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
    using Microsoft.Extensions.Localization;
#line 1 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#line 2 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 3 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 4 "SELDELOR/Scorecard/RALVIDOR.Flowster.Web.Views/_ViewImports.cshtml"

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"59da028c13f27de0827f21cbac40892e5ca931cdb0fab12b861320cf9a965f71", @"/Views/AdminHome/OverviewTabs/ApprovalDetails.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_OverviewTabs_ApprovalDetails : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output order equals call order, so moving any Write or WriteLiteral moves its text to
        /// another place inside the script or the markup.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Each BeginContext gives a span's start offset, its length in the view source, and
            // whether it is literal text (true) or an expression (false); the matching EndContext
            // closes it before the next span opens.
            BeginContext(35, 1759, true);
            // The tree's url function takes the part after the first "_" of #timestampId, so
            // "action_42" requests actionTimestampId=42; each load sends the node id and disables
            // caching. On ready.jstree the flat node list is walked, and a root node (parent '#')
            // whose customInfo.ApprovalIsMapped equals the string "True" fills the right box.
            WriteLiteral(@"
<script type=""text/javascript"">

	$(document).ready(function () {
	});

	$(""#approvalWorkflowsTree"").jstree({
		'core': {
			""check_callback"": true,
			""themes"": { ""stripes"": true },
			'multiple': false,
			'data':
			{
				'url': function (node) {
					var selectedTimestampId = $(""#timestampId"").val().split(""_"")[1];
					return ""/AdminHome/GetApprovalDetailsWorkflows?actionTimestampId="" + selectedTimestampId;
				},
				'data': function (node) {
					return { 'id': node.id };
				},
               'cache':false
			}
		}
	});

	$(""#approvalWorkflowsTree"").bind('ready.jstree', function (event, data) {
		var $tree = $(this);
		$($tree.jstree().get_json($tree, { flat: true }))
			.each(function (index, value) {
				var nodeInfo = $('#approvalWorkflowsTree').jstree(""get_node"", value.id);
				if (nodeInfo.parent == '#' && nodeInfo.original.customInfo && nodeInfo.original.customInfo[""ApprovalIsMapped""] == ""True"") {

					$(""#linkedWorkflow"").val(nodeInfo.text);
					$(""#linkedAppr");
            // Joins the previous literal mid-word; together they form one selector. Role links
            // take role-id from original.Id and their label from original.text. Because innerHTML
            // is cleared for every flagged root, the last such root in the walk decides what the
            // right box shows.
            WriteLiteral(@"ovalTimestampId"").val(nodeInfo.original.id.split('_')[1]);

					$(""#linkedApprovalRoles"")[0].innerHTML = '';
					for (var i = 0; i < nodeInfo.children.length; i++) {

						var childrenInfo = $('#approvalWorkflowsTree').jstree(""get_node"", nodeInfo.children[i]);

						$(""#linkedApprovalRoles"")[0].innerHTML += '<a href=""#"" class=""list-group-item"" role-id=""' + childrenInfo.original.Id
							+ '""><i class=""glyphicon glyphicon-user""></i>&nbsp ' + childrenInfo.original.text + '</a>';
					}

					$(""#selectedNumberOfDays"").val(nodeInfo.original.customInfo[""DaysValid""]);
				}
			});
	});

	function setApprovalWorkflow() {
		var numberOfDays = $(""#numberOfDays"").val();
		if (!numberOfDays) {
			bootbox.alert('");
            // setApprovalWorkflow alerts and returns when #numberOfDays is empty; a number input
            // also yields "" for unparsable text, while "0" is a non-empty string and passes.
            EndContext();
            BeginContext(1795, 32, false);
            // Write HTML-encodes the resource text, which lands inside a single-quoted JavaScript
            // string.
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EnterValidNumberOfDays);
            EndContext();
            BeginContext(1827, 43, true);
            WriteLiteral("\');\r\n\t\t\treturn;\r\n\t\t}\r\n\r\n\t\tbootbox.confirm(\'");
            EndContext();
            BeginContext(1871, 40, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalMappingSetConfirmation);
            EndContext();
            BeginContext(1911, 1535, true);
            // On confirmation the selected node's id must contain "timestamp"; for example
            // "timestamp_17" gives approvalTimestampId 17. The POST also sends the hidden
            // #linkedApprovalTimestampId as oldApprovalTimestampId, which is empty when nothing is
            // linked yet.
            WriteLiteral(@"', function (result) {
			if (result) {
				var selectedNode = $(""#approvalWorkflowsTree"").jstree(""get_selected"")[0];
				if (selectedNode && selectedNode.indexOf(""timestamp"") > -1) {
					var nodeInfo = $('#approvalWorkflowsTree').jstree(""get_node"", selectedNode);

					var selectedTimestampId = $(""#timestampId"").val().split(""_"")[1];
					var approvalTimestampId = nodeInfo.original.id.split('_')[1];
					var body = {
						actionTimestampId: selectedTimestampId,
						oldApprovalTimestampId: $(""#linkedApprovalTimestampId"").val(),
						approvalTimestampId: approvalTimestampId,
						daysValid: numberOfDays
					};

					$.ajax({url: ""/AdminHome/SetApprovalWorkflow"",data: body, cache:false, type:""POST""}).done(function () {
						if (nodeInfo.children.length != 0) {
							$(""#linkedApprovalRoles"")[0].innerHTML = '';
							for (var i = 0; i < nodeInfo.children.length; i++) {

								var childrenInfo = $('#approvalWorkflowsTree').jstree(""get_node"", nodeInfo.children[i]);
								$(""#linke");
            // Only the done callback updates the page, so a failed POST leaves the right box as it
            // was. A node with no children empties the role list.
            WriteLiteral(@"dApprovalRoles"")[0].innerHTML += '<a href=""#"" class=""list-group-item"" role-id=""' + childrenInfo.original.Id
									+ '""><i class=""glyphicon glyphicon-user""></i>&nbsp ' + childrenInfo.original.text + '</a>';
							}
						} else {
							$(""#linkedApprovalRoles"")[0].innerHTML = '';
						}

						$(""#linkedWorkflow"").val(nodeInfo.text);
						$(""#linkedApprovalTimestampId"").val(approvalTimestampId);
						$(""#selectedNumberOfDays"").val(numberOfDays);
					});
				} else {
					bootbox.alert('");
            EndContext();
            BeginContext(3447, 42, false);
            // Shown when nothing is selected or the selection's id lacks "timestamp"; no request
            // is sent in that case.
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalMappingSetTimestampIssue);
            EndContext();
            BeginContext(3489, 87, true);
            WriteLiteral("\');\r\n\t\t\t\t}\r\n\t\t\t}\r\n\t\t});\r\n\t}\r\n\r\n\tfunction resetApprovalWorkflow() {\r\n\t\tbootbox.confirm(\'");
            EndContext();
            BeginContext(3577, 42, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalMappingResetConfirmation);
            EndContext();
            BeginContext(3619, 465, true);
            // The reset sends actionTimestampId in the query string. A truthy response clears the
            // linked name, the hidden id and the days and restores the not-linked notice. A falsy
            // one only shows an alert, and the left #numberOfDays input is never touched.
            WriteLiteral("\', function (result) {\r\n\t\t\tif (result) {\r\n\t\t\t\tvar actionTimestampId = $(\"#timestampId\").val().split(\"_\")[1];\r\n\t\t\t\t$.ajax({url:\"/AdminHome/ResetApprovalWorkflow?actionTimestampId=\" + actionTimestampId, type:\"POST\", cache:false}).done(function (result) {\r\n\t\t\t\t\tif (result) {\r\n\t\t\t\t\t\t$(\"#linkedWorkflow\").val(\'\');\r\n\t\t\t\t\t\t$(\"#linkedApprovalTimestampId\").val(\'\');\r\n\t\t\t\t\t\t$(\"#linkedApprovalRoles\")[0].innerHTML = \'<div class=\"alert alert-success alert-dismissible\"><small>");
            EndContext();
            BeginContext(4085, 35, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalWorkflowNotLinked);
            EndContext();
            BeginContext(4120, 97, true);
            WriteLiteral("</small></div>\';\r\n\t\t\t\t\t\t$(\"#selectedNumberOfDays\").val(\'\');\r\n\t\t\t\t\t} else {\r\n\t\t\t\t\t\tbootbox.alert(\'");
            EndContext();
            BeginContext(4218, 35, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalMappingResetIssue);
            EndContext();
            BeginContext(4253, 176, true);
            // Ends the script and opens the two-column layout.
            WriteLiteral("\');\r\n\t\t\t\t\t}\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t});\r\n\t}\r\n\r\n</script>\r\n\r\n<div class=\"row\">\r\n\t<div class=\"col-md-6\">\r\n\t\t<div class=\"box box-success\">\r\n\t\t\t<div class=\"box-header with-border\">\r\n\t\t\t\t");
            EndContext();
            BeginContext(4430, 36, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.AvailableApprovalWorkflows);
            EndContext();
            BeginContext(4466, 244, true);
            WriteLiteral(@"
			</div>
			<div class=""box-body"">
				<div class=""col-md-2"">
					<div class=""dropdown"">
						<button class=""btn btn-sm btn-default dropdown-toggle"" type=""button"" data-toggle=""dropdown"">
							<i class=""glyphicon glyphicon-cog""></i> ");
            EndContext();
            BeginContext(4711, 14, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Actions);
            EndContext();
            BeginContext(4725, 239, true);
            // The Collapse entry calls jstree close_all on the workflow tree.
            WriteLiteral(@"
							<span class=""caret""></span>
						</button>
						<ul class=""dropdown-menu"">
							<li>
								<a href=""#"" onclick=""$('#approvalWorkflowsTree').jstree('close_all');"">
									<i class=""glyphicon glyphicon-collapse-up""></i>");
            EndContext();
            BeginContext(4965, 15, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Collapse);
            EndContext();
            BeginContext(4980, 181, true);
            // The Expand entry calls jstree open_all, the counterpart of Collapse.
            WriteLiteral(@"
								</a>
							</li>
							<li>
								<a href=""#"" onclick=""$('#approvalWorkflowsTree').jstree('open_all');"">
									<i class=""glyphicon glyphicon-collapse-down""></i>");
            EndContext();
            BeginContext(5162, 13, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Expand);
            EndContext();
            BeginContext(5175, 364, true);
            // The div with id approvalWorkflowsTree is the element every tree selector in the
            // script targets.
            WriteLiteral(@"
								</a>
							</li>
						</ul>
					</div>
				</div>

				<div class=""form-group col-md-12"">
					<div id=""approvalWorkflowsTree"" style=""background-color:#dff0e8;overflow-x:auto;border:solid;border-width:1px;""></div>
				</div>
			</div>

			<div class=""panel-footer"">
				<div class=""row"">
					<span class=""col-md-4 control-label"">
						");
            EndContext();
            BeginContext(5540, 27, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.EnterNumberOfDays);
            EndContext();
            BeginContext(5567, 267, true);
            // The numberOfDays input feeds setApprovalWorkflow, and the Set button calls it.
            WriteLiteral(@"
					</span>
					<div class=""col-md-2"">
						<input type=""number"" class=""form-control"" id=""numberOfDays"" />
					</div>
					<button type=""button"" class=""col-md-2 btn btn-default"" onclick=""setApprovalWorkflow()"">
						<i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(5835, 13, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Set);
            EndContext();
            BeginContext(5848, 165, true);
            WriteLiteral(@"
					</button>
				</div>
			</div>
		</div>
	</div>

	<div class=""col-md-6"">
		<div class=""box box-success"">
			<div class=""box-header with-border"">
				");
            EndContext();
            BeginContext(6014, 33, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.SelectedWorkflowDetails);
            EndContext();
            BeginContext(6047, 111, true);
            WriteLiteral("\r\n\t\t\t</div>\r\n\t\t\t<div class=\"box-body\">\r\n\t\t\t\t<div class=\"form-group\">\r\n\t\t\t\t\t<span class=\"control-label\">\r\n\t\t\t\t\t\t");
            EndContext();
            BeginContext(6159, 24, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.LinkedWorkflow);
            EndContext();
            BeginContext(6183, 229, true);
            // The hidden field holds the currently linked approval timestamp id, which is sent as
            // oldApprovalTimestampId on the next Set.
            WriteLiteral(@"
					</span>
					<input type=""text"" class=""form-control"" id=""linkedWorkflow"" />
					<input type=""hidden"" id=""linkedApprovalTimestampId"" />
				</div>
				<div class=""form-group"">
					<span class=""control-label"">
						");
            EndContext();
            BeginContext(6413, 29, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.LinkedApprovalRoles);
            EndContext();
            BeginContext(6442, 171, true);
            // linkedApprovalRoles starts with the not-linked notice; the ready handler, Set or
            // Reset overwrite it through innerHTML.
            WriteLiteral(@"
					</span>
					<div id=""linkedApprovalRoles"" class=""col-md-12 list-group"" style=""overflow-y:auto;"">
						<div class=""alert alert-success alert-dismissible""><small>");
            EndContext();
            BeginContext(6614, 35, false);
            // The same resource text is written by the reset handler, so a successful reset
            // restores this initial notice.
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ApprovalWorkflowNotLinked);
            EndContext();
            BeginContext(6649, 156, true);
            WriteLiteral("</small></div>\r\n\t\t\t\t\t</div>\r\n\t\t\t\t</div>\r\n\t\t\t</div>\r\n\t\t\t<div class=\"panel-footer\">\r\n\t\t\t\t<div class=\"row\">\r\n\t\t\t\t\t<span class=\"col-md-4 control-label\">\r\n\t\t\t\t\t\t");
            EndContext();
            BeginContext(6806, 30, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.NumberOfApprovalDays);
            EndContext();
            BeginContext(6836, 281, true);
            // selectedNumberOfDays shows the linked workflow's DaysValid, and the Reset button
            // calls resetApprovalWorkflow.
            WriteLiteral(@"
					</span>
					<div class=""col-md-2"">
						<input type=""number"" class=""form-control"" id=""selectedNumberOfDays"" />
					</div>
					<button type=""button"" class=""col-md-2 btn btn-default"" onclick=""resetApprovalWorkflow()"">
						<i class=""glyphicon glyphicon-remove""></i> ");
            EndContext();
            BeginContext(7118, 15, false);
            Write(RALVIDOR.Flowster.Web.Resources.AdminHome.Reset);
            EndContext();
            BeginContext(7133, 68, true);
            WriteLiteral("\r\n\t\t\t\t\t</button>\r\n\t\t\t\t</div>\r\n\t\t\t</div>\r\n\t\t</div>\r\n\t</div>\r\n</div>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These injected helpers have private setters; the view activator assigns them before
        /// ExecuteAsync runs.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<object> Html { get; private set; }
    }
}
#pragma warning restore 1591
