/*
 * Writes one HTML fragment in which a user links scripts to a timestamp: a jstree of script
 * folders on the left, Add and Delete buttons in the middle, and a table of the scripts already
 * linked on the right. ExecuteAsync emits the page as fixed text chunks, each bracketed by
 * BeginContext and EndContext, and writes localized resource strings between them. The emitted
 * JavaScript reads the current timestamp from a #timestampId element that this page does not
 * render, and takes the second underscore-separated part of its value as the id. Each AJAX call
 * shows #modal-loader first and hides it in its done handler. timestampMappedScripts holds the
 * names listed in the table so that Add can refuse duplicates.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#line 2 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#line 3 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"

#line default
#line hidden
#line 4 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"
using System.Threading.Tasks;

#line default
#line hidden
#line 5 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#line 6 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 7 "D:\\dev\\projs\\PeldeLor\\Trunk\\Flowster\\Web\\Web.Views\\Views\\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    /// <summary>
    /// Tie this class to the Scripts view and to its imports file, each identified by path and
    /// SHA-256 checksum.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"de937087026a811cc1d7f3f4da802bf0479d427eacb891a30ae0189e8ae3c8cc", @"/Views/AdminHome/OverviewTabs/Scripts.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_OverviewTabs_Scripts : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one pass and awaits nothing, which is why the
        /// async-without-await warning is switched off around it. The chunks are concatenated in
        /// order, so a JavaScript string split across a Write call, as in the bootbox alerts, is
        /// only valid when both neighbouring literals are present.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext takes an offset and a length in the view source, plus a flag that
            // is true for literal text and false for an expression. This chunk covers 2850
            // characters from offset 35.
            BeginContext(35, 2850, true);
            // On load, getScriptsByTimestamp fetches the mappings for the current timestamp; for
            // example, a #timestampId value of "ts_7" sends timestampId=7. The table body is
            // cleared and refilled only when at least one mapping comes back. Each row stores the
            // script id in a script-id attribute, which deleteScript later posts back, and each
            // name is pushed to timestampMappedScripts.
            WriteLiteral("\r\n<style>\r\n\t.active-script {\r\n\t\tbackground-color: #dff0e8;\r\n\t\tcursor: pointer;\r\n\t}\r\n</style>\r\n\r\n<script type=\"text/javascript\">\r\n\r\n\t$(document).ready(function () {\r\n\t\tgetScriptsByTimestamp();\r\n\t});\r\n\r\n\tvar timestampMappedScripts = [];\r\n\tfunction getScriptsByTimestamp() {\r\n\t\tvar selectedTimestampId = $(\"#timestampId\").val().split(\"_\")[1];\r\n\t\t$(\"#modal-loader\").modal('show');\r\n\t\t$.ajax({url:\"/AdminHome/GetScriptTimestampMappings?timestampId=\" + selectedTimestampId,cache:false}).done(function (scripts) {\r\n\r\n\t\t\tif (scripts.length > 0) {\r\n\t\t\t\t$(\"#scriptsTableBody\")[0].innerHTML = \"\";\r\n\t\t\t\tfor (var i = 0; i < scripts.length; i++) {\r\n\t\t\t\t\t$(\"#scriptsTableBody\").append($(\'<tr>\').attr(\'script-id\', scripts[i].script.id).append($(\'<td>\').text(scripts[i].script.name), $(\'<td>\').text(scripts[i].script.description)));\r\n\t\t\t\t\ttimestampMappedScripts.push(scripts[i].script.name);\r\n\t\t\t\t}\r\n\t\t\t}\r\n\r\n\t\t\t$(\"#modal-loader\").modal('hide');\r\n\t\t})\r\n\t}\r\n\r\n\t$(\'#scriptTree\').jstree({\r\n\t\t\'core\': {\r\n\t\t\t\"check_callback\": true,\r\n\t\t\t\"themes\":");
            // The tree's url callback picks the endpoint from the node id, which has the form
            // type_id. The root "#" is tested first and loads the top-level folders. A node such
            // as "folder_12" loads ?id=12&showOnlyActive=true. A script node loads
            // GetActiveScriptsTree with its parent folder's id and its own id. With 'multiple'
            // false, addScript reads only the first selected node and acts only when that id
            // contains "version".
            WriteLiteral(@" { ""stripes"": true },
			'multiple': false,
			'data': {
				'url': function (node) {
					var type = node.id.split(""_"")[0];
					var nodeId = node.id.split(""_"")[1];
					if (node.id == ""#"") {

						return ""/Settings/GetScriptsFoldersTree"";

					} else if (type.indexOf(""folder"") > -1) {

						return ""/Settings/GetScriptsFoldersTree?id="" + nodeId + ""&showOnlyActive=true"";

					} else if (type.indexOf(""script"") > -1) {

						var parentNodeId = node.parent.split(""_"")[1];
						return ""/Settings/GetActiveScriptsTree?folderId="" + parentNodeId + ""&scriptId="" + nodeId;

					}
				},
				'data': function (node) {
					return { 'id': node.id };
				},
                'cache':false
			}
		}
	});

	function addScript() {
		var selectedNode = $(""#scriptTree"").jstree(""get_selected"")[0];
		if (selectedNode && selectedNode.indexOf(""version"") > -1) {
			var nodeInfo = $('#scriptTree').jstree(""get_node"", selectedNode);

			if (timestampMappedScripts.indexOf(nodeInfo.original.name) == -1");
            // The duplicate check compares by script name, so a node whose name is already listed
            // is ignored without a request. On a truthy result the row is appended with the id
            // taken from the node's original id, and the description falls back to an empty string
            // when absent. Otherwise a bootbox alert opens, so this chunk ends inside an open
            // single-quoted JavaScript string.
            WriteLiteral(") {\r\n\t\t\t\tvar selectedTimestampId = $(\"#timestampId\").val().split(\"_\")[1];\r\n\t\t\t\tvar scriptId = nodeInfo.original.id.split(\'_\')[1];\r\n\r\n\t\t\t\t$(\"#modal-loader\").modal(\'show\');\r\n\t\t\t\t$.ajax({url :\"/AdminHome/AddScriptTimestampMapping\",data: { timestampId: selectedTimestampId, scriptId: scriptId }, type:\"POST\", cache:false}).done(function (result) {\r\n\t\t\t\t\tif (result) {\r\n\t\t\t\t\t\tvar description = \'\';\r\n\t\t\t\t\t\tif (nodeInfo.original.description) {\r\n\t\t\t\t\t\t\tdescription = nodeInfo.original.description;\r\n\t\t\t\t\t\t}\r\n\r\n\t\t\t\t\t\t$(\"#scriptsTableBody\").append($(\'<tr>\').attr(\'script-id\', scriptId).append($(\'<td>\').text(nodeInfo.original.name), $(\'<td>\').text(description)));\r\n\t\t\t\t\t\ttimestampMappedScripts.push(nodeInfo.original.name);\r\n\r\n\t\t\t\t\t\t$(\"#modal-loader\").modal(\'hide\');\r\n\t\t\t\t\t}\r\n\t\t\t\t\telse {\r\n\t\t\t\t\t\tbootbox.alert(\'");
            EndContext();
            // An expression chunk of 21 source characters, flagged false because it is not literal
            // text.
            BeginContext(2886, 21, false);
#line 78 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                        // Puts the localized AddingIssue text between the
                                                        // quotes opened above. Write HTML-encodes the
                                                        // string, and the next literal closes the quote and
                                                        // the alert call.
                                                        Write(RALVIDOR.Flowster.Web.Resources.AdminHome.AddingIssue);

#line default
#line hidden
            EndContext();
            BeginContext(2907, 699, true);
            // deleteScript uses the row marked active-script by the click handler and posts that
            // row's script-id attribute. On success it removes the row and drops the first cell's
            // text from timestampMappedScripts, so the same script can be added again. When no row
            // is selected, nothing is sent.
            WriteLiteral("\');\r\n\t\t\t\t\t\t$(\"#modal-loader\").modal(\'hide\');\r\n\t\t\t\t\t}\r\n\t\t\t\t});\r\n\t\t\t}\r\n\t\t}\r\n\t}\r\n\r\n\tfunction deleteScript() {\r\n\t\tvar selectedScript = $(\".active-script\")[0];\r\n\t\tvar selectedTimestampId = $(\"#timestampId\").val().split(\"_\")[1];\r\n\r\n\t\tif (selectedScript) {\r\n\t\t\t$(\"#modal-loader\").modal(\'show\');\r\n\t\t\t$.ajax({url:\"/AdminHome/DeleteScriptTimestampMapping\",data: { timestampId: selectedTimestampId, scriptId: selectedScript.attributes[\"script-id\"].value }, type:\"POST\", cache:false}).done(function (result) {\r\n\t\t\t\tif (result) {\r\n\t\t\t\t\tselectedScript.remove();\r\n\t\t\t\t\tvar scriptIndex = timestampMappedScripts.indexOf(selectedScript.cells[0].textContent);\r\n\t\t\t\t\tif (scriptIndex > -1) {\r\n\t\t\t\t\t\ttimestampMappedScripts.splice(scriptIndex, 1);\r\n\t\t\t\t\t}\r\n\r\n\t\t\t\t\t$(\"#modal-loader\").modal(\'hide\');\r\n\t\t\t\t}\r\n\t\t\t\telse {\r\n\t\t\t\t\tbootbox.alert(\'");
            EndContext();
            BeginContext(3607, 23, false);
#line 121 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                        // Same splice as for AddingIssue, this time
                                                        // supplying the DeletingIssue message inside the
                                                        // alert's string.
                                                        Write(RALVIDOR.Flowster.Web.Resources.AdminHome.DeletingIssue);

#line default
#line hidden
            EndContext();
            BeginContext(3630, 588, true);
            // The row click handler keeps at most one row selected: every other row loses
            // active-script and the clicked row toggles it. A second click on the same row
            // therefore clears the selection and leaves deleteScript with nothing to do. The chunk
            // then opens the Actions dropdown.
            WriteLiteral("\');\r\n\t\t\t\t\t$(\"#modal-loader\").modal(\'hide\');\r\n\t\t\t\t}\r\n\t\t\t})\r\n\t\t}\r\n\t}\r\n\r\n\t$(\'#scriptsTableBody\').on(\'click\', \'tr\', function () {\r\n\t\tvar rows = $(\'#scriptsTableBody > tr\');\r\n\t\tfor (var i = 0; i < rows.length; i++) {\r\n\t\t\tif (rows[i] != this) {\r\n\t\t\t\trows[i].classList.remove(\'active-script\');\r\n\t\t\t} else {\r\n\t\t\t\t$(this).toggleClass(\'active-script\');\r\n\t\t\t}\r\n\t\t};\r\n\t});\r\n\r\n</script>\r\n\r\n<div class=\"row\">\r\n\t<div class=\"col-md-2\">\r\n\t\t<div class=\"dropdown\">\r\n\t\t\t<button class=\"btn btn-sm btn-default dropdown-toggle\" type=\"button\" data-toggle=\"dropdown\">\r\n\t\t\t\t<i class=\"glyphicon glyphicon-cog\"></i> ");
            EndContext();
            BeginContext(4219, 14, false);
#line 146 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Actions);

#line default
#line hidden
            EndContext();
            BeginContext(4233, 210, true);
            // Collapse calls jstree close_all on #scriptTree; its label comes from the next Write.
            WriteLiteral("\r\n\t\t\t\t<span class=\"caret\"></span>\r\n\t\t\t</button>\r\n\t\t\t<ul class=\"dropdown-menu\">\r\n\t\t\t\t<li>\r\n\t\t\t\t\t<a href=\"#\" onclick=\"$(\'#scriptTree\').jstree(\'close_all\');\">\r\n\t\t\t\t\t\t<i class=\"glyphicon glyphicon-collapse-up\"></i>");
            EndContext();
            BeginContext(4444, 15, false);
#line 150 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.Collapse);

#line default
#line hidden
            EndContext();
            BeginContext(4459, 155, true);
            // Expand is the matching open_all call on the same tree.
            WriteLiteral("\r\n\t\t\t\t\t</a>\r\n\t\t\t\t</li>\r\n\t\t\t\t<li>\r\n\t\t\t\t\t<a href=\"#\" onclick=\"$(\'#scriptTree\').jstree(\'open_all\');\">\r\n\t\t\t\t\t\t<i class=\"glyphicon glyphicon-collapse-down\"></i>");
            EndContext();
            BeginContext(4615, 13, false);
#line 154 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                                                                                Write(RALVIDOR.Flowster.Web.Resources.Shared.Expand);

#line default
#line hidden
            EndContext();
            BeginContext(4628, 391, true);
            // Renders the #scriptTree container that the jstree setup targets, in a scrolling box
            // capped at 400px high, and opens the Add button that calls addScript.
            WriteLiteral(@"
					</a>
				</li>
			</ul>
		</div>
	</div>
</div>

<div class=""row"">

	<div class=""col-md-5"">
		<div id=""scriptTree"" style=""background-color:#dff0e8;overflow-x:auto;max-height:400px;border-color:lightgray; border:solid;border-width:1px""></div>
	</div>

	<div class=""col-md-2"">
		<button class=""btn btn-default"" style=""width:95%;text-align:left"" onclick=""addScript()"">
			");
            EndContext();
            BeginContext(5020, 10, false);
#line 173 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                 // Localized label for the Add button, followed by a right arrow pointing toward
                 // the mapped table.
                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Add);

#line default
#line hidden
            EndContext();
            BeginContext(5030, 172, true);
            // Closes the Add button and opens the Delete button, which is wired to deleteScript.
            WriteLiteral(" <i class=\"glyphicon glyphicon-arrow-right pull-right\"></i>\r\n\t\t</button>\r\n\t\t<button class=\"btn btn-default\" style=\"width:95%;text-align:left\" onclick=\"deleteScript()\">\r\n\t\t\t");
            EndContext();
            BeginContext(5203, 13, false);
#line 176 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                 Write(RALVIDOR.Flowster.Web.Resources.Shared.Delete);

#line default
#line hidden
            EndContext();
            BeginContext(5216, 296, true);
            // Starts the mapped scripts table. Its two header cells match the two cells, name then
            // description, that each script row receives.
            WriteLiteral(@" <i class=""glyphicon glyphicon-arrow-left pull-right""></i>
		</button>
		<br />
	</div>

	<div class=""col-md-5"">
		<table class=""table table-bordered table-stripped table-hover table-responsive"" style=""text-align:left;"">
			<thead>
				<tr>
					<th scope=""col"" style=""text-align:left;"">");
            EndContext();
            BeginContext(5513, 20, false);
#line 184 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                         // Header for the first column, whose cell text
                                                         // deleteScript uses to find the name in
                                                         // timestampMappedScripts.
                                                         Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ScriptName);

#line default
#line hidden
            EndContext();
            BeginContext(5533, 53, true);
            WriteLiteral("</th>\r\n\t\t\t\t\t<th scope=\"col\" style=\"text-align:left;\">");
            EndContext();
            BeginContext(5587, 27, false);
#line 185 "D:\dev\projs\PeldeLor\Trunk\Flowster\Web\Web.Views\Views\AdminHome\OverviewTabs\Scripts.cshtml"
                                                         Write(RALVIDOR.Flowster.Web.Resources.AdminHome.ScriptDescription);

#line default
#line hidden
            EndContext();
            BeginContext(5614, 102, true);
            // The body starts empty and is filled only by getScriptsByTimestamp and addScript.
            WriteLiteral("</th>\r\n\t\t\t\t</tr>\r\n\t\t\t</thead>\r\n\t\t\t<tbody id=\"scriptsTableBody\"></tbody>\r\n\t\t</table>\r\n\t</div>\r\n\r\n</div>");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// This property and the four below are set by RazorInject property injection before the
        /// page executes; ExecuteAsync reads none of them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Typed over dynamic to match the page's RazorPage&lt;dynamic&gt; base.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
