/*
 * Renders a settings panel where the session visibility of a client app is chosen and saved.
 * ExecuteAsync writes the markup in order. It builds a select element bound to the model's
 * SelectedOption and lets RenderHideSessionOptions fill it with one option per
 * OptionHideSessionValue member. The option labels and other texts come from resource classes. The
 * page also renders a hidden jsTree of users and groups and a script that posts the chosen value
 * and tree nodes to /Settings/SetSessionConfiguration, or loads them back through
 * GetSessionConfiguration. Both render methods share one execution-context field and one scope
 * manager, so each Begin must be matched by an End before the next tag starts.
 */
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.RestApi.Infrastructure;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using RALVIDOR.Flowster.DAL.DtoLibrary.Database;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    /// <summary>
    /// Records a SHA-256 checksum for each of the two view files this class renders from, keyed by
    /// their paths.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e9a7f46d4a777de7c26b497b3ade00b2e19d3f07e972df62cd49db64aa7274dc", @"/Views/Settings/ClientAppsSessionConfiguration.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Settings_ClientAppsSessionConfiguration : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.HideSessionOptionVM>
    {
        /// <summary>
        /// Holds the context of the tag currently being rendered; Begin and End reassign it, so
        /// inside the option loop it points at the option and afterwards it returns to the select.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Receives the rendered value attribute of the current option before it is handed to the
        /// option tag helper.
        /// </summary>
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.SelectTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper;
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        /// <summary>
        /// Runs the tag helpers attached to a context; one instance serves both the select and
        /// every option.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily because it needs this page's writing-scope methods; the first Begin call
        /// creates it and later calls reuse the same instance.
        /// </summary>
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
        /// <summary>
        /// Static, shared attribute written as-is on the select, so every change calls the
        /// ChangeHideSessionOption script function defined in the page.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("onchange", new global::Microsoft.AspNetCore.Html.HtmlString("ChangeHideSessionOption()"), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Produces the select's child content; it runs only when the select's content is requested
        /// in ExecuteAsync, which is also when the select's own tag helper has already processed
        /// the bound value.
        /// </summary>
        private async Task RenderHideSessionOptions()
        {
            BeginContext(718, 2, true);
            WriteLiteral("\r\n");
            EndContext();
             // GetEnumSelectList yields one item per enum member, with Text as the display name
             // and Value as the numeric value in string form; a member with value 2 becomes
             // value="2", the value the script uses to show the tree.
             foreach (var item in ((IHtmlHelper)Html).GetEnumSelectList<OptionHideSessionValue>())
            {

            BeginContext(852, 32, true);
            WriteLiteral("                                ");
            EndContext();
            BeginContext(884, 84, false);
            // Opens a nested scope for this option; the lambda is its body and runs only if the
            // content is requested below.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "e9a7f46d4a777de7c26b497b3ade00b2e19d3f07e972df62cd49db64aa7274dc6715", async() => {
                BeginContext(913, 46, false);
                // The item's Text is used as a resource key, so an enum name with no matching
                // resource entry yields no label text.
                Write(ClientApp.ResourceManager.GetString(item.Text));

                EndContext();
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // Redirects writes into a buffer so item.Value becomes a string rather than page
            // output.
            BeginWriteTagHelperAttribute();
            WriteLiteral(item.Value);

            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            // The option tag helper compares this value with the select's bound value to decide
            // whether to mark the option selected.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            // Registering the value as an attribute makes it appear on the rendered option tag.
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // The body, and so the localized label, is rendered only when no tag helper already
            // replaced the content.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the option scope and restores the select's context; skipping this would leave
            // scopes unbalanced for the next item and for the select itself.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(968, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            }

            BeginContext(1001, 24, true);
            WriteLiteral("                        ");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These injected properties are set before ExecuteAsync runs; Html and
        /// ModelExpressionProvider are used during rendering.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewLocalizer Localizer { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.HideSessionOptionVM> Html { get; private set; }
        #pragma warning disable 1998
        /// <summary>
        /// Each BeginContext/EndContext pair brackets one chunk with its offset and length in the
        /// view file; chunks are written strictly in source order.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            BeginContext(161, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(238, 108, true);
            WriteLiteral("\r\n\r\n<div class=\"col-md-10\">\r\n    <div class=\"box box-success\">\r\n        <div class=\"box-header with-border\">");
            EndContext();
            BeginContext(347, 24, false);
                                      // Box heading text taken from the ClientApp resources.
                                      Write(ClientApp.EditSessionLog);

            EndContext();
            BeginContext(371, 171, true);
            WriteLiteral("</div>\r\n        <div class=\"box-body\">\r\n\r\n            <div class=\"form-horizontal\">\r\n                <div class=\"form-group\">\r\n                    <label class=\"col-md-6\">");
            EndContext();
            BeginContext(543, 27, false);
                                       Write(ClientApp.SessionVisibility);

            EndContext();
            BeginContext(570, 78, true);
            WriteLiteral("</label>\r\n                    <div class=\"col-md-5\">\r\n                        ");
            EndContext();
            BeginContext(648, 386, false);
            // RenderHideSessionOptions is passed as the select's body, so the options are built
            // inside this scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("select", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "e9a7f46d4a777de7c26b497b3ade00b2e19d3f07e972df62cd49db64aa7274dc5900", RenderHideSessionOptions);
            __Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.SelectTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper);
            // Binding to SelectedOption gives the element the name and id SelectedOption, which
            // the script queries as #SelectedOption.
            __Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper.For = ModelExpressionProvider.CreateModelExpression<RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels.HideSessionOptionVM, RALVIDOR.Flowster.DAL.DtoLibrary.Database.OptionHideSessionValue>(ViewData, __model => __model.SelectedOption);
            __tagHelperExecutionContext.AddTagHelperAttribute("asp-for", __Microsoft_AspNetCore_Mvc_TagHelpers_SelectTagHelper.For, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            __tagHelperExecutionContext.AddHtmlAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // The select tag helper leaves its content untouched, so this call runs
            // RenderHideSessionOptions to produce the options.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(1034, 629, true);
            // The users-and-groups tree starts hidden; only ChangeHideSessionOption reveals it.
            WriteLiteral(@"
                    </div>
                </div>
            </div>

            <div class=""form-horizontal"">
                <div class=""form-group"">
                    <div class=""col-md-12"">
                        <div id=""userGroupsTree"" style=""background-color:#dff0e8;overflow-x:auto;max-height:400px;border:solid;border-width:1px"" hidden />
                    </div>
                </div>
            </div>

        </div>

        <div class=""panel-footer"">
            <button type=""button"" class=""btn btn-default btn-sm"" onclick=""SetSessionConfiguration()""><i class=""glyphicon glyphicon-ok""></i>");
            EndContext();
            BeginContext(1664, 20, false);
                                                                                                                                                               Write(Settings.SaveChanges);

            EndContext();
            // The tree loads nodes on demand. The root node '#' requests id -1, and any other node
            // sends the text after the first underscore of its id, so "gr_15" sends 15. With
            // three_state off, checking a parent does not check its children.
            BeginContext(1684, 2856, true);
            WriteLiteral(@"</button>
        </div>

    </div>
</div>

<script>
    $(""#userGroupsTree"").bind(""ready.jstree"", function () {
        $(""#userGroupsTree"").jstree(""open_all"");
    }).jstree({
        'core': {
            ""check_callback"": true,
            ""themes"": { ""stripes"": true },
            'data':
            {
                'url': function (node) {
                    if ($(""#userGroupsFlag"").val() != ""-1"") {
                        return ""/Settings/GetSessionConfigurationUserGroupsTree?id="" + (node.id === '#' ? -1 : node.id.split('_')[1]);
                    } else {
                        return ""/"";
                    }
                },
                'data': function (node) {
                    return { 'id': node.id };
                },
                'cache': false
            }
        },
        ""checkbox"": {
            ""three_state"": false
        },
        ""plugins"": [""checkbox""]
    });

    function ChangeHideSessionOption() {
       ");
            // With any value other than "2", the tree stays hidden and SetSessionConfiguration
            // clears all tree selections, so an empty list is posted.
            WriteLiteral(@" var selectedValue = $(""#SelectedOption option:selected"").val();

        if (selectedValue == ""2"") {
            $(""#userGroupsTree"").attr(""hidden"", false);
        }
        else {
            $(""#userGroupsTree"").attr(""hidden"", true);
        }
    }

    function SetSessionConfiguration() {
        var selectedValue = $(""#SelectedOption option:selected"").val();

        var itemsTree = [];

        if (selectedValue == ""2"") {
            //get selected users and groups
            var getSelectedItems = $(""#userGroupsTree"").jstree(""get_selected"");

            for (var i = 0; i < getSelectedItems.length; i++) {
                var nodeInfo = $('#userGroupsTree').jstree(""get_node"", getSelectedItems[i]);

                if (nodeInfo.parent == ""#"" && nodeInfo.state.selected) {
                    //we added it - parent
                    itemsTree.push(nodeInfo.original);
                } else if (nodeInfo.parent != ""#"") {
                    //child
              ");
            // A child is sent only when its parent is not selected, so selecting both a group and
            // its member posts just the group. The client id comes from the first element with
            // class activeClientAppItem.
            WriteLiteral(@"      var parentOfNode = $('#userGroupsTree').jstree(""get_node"", nodeInfo.parent);
                    if (!parentOfNode.state.selected) {
                        itemsTree.push(nodeInfo.original);
                    }
                }
            }
        }
        else {
            $(""#userGroupsTree"").jstree().deselect_all(true);
        }

        var selectedItems = $("".activeClientAppItem"");
        var selectedItem = selectedItems[0];

        var clientId = selectedItem.attributes[""client-id""].value;

        $.ajax({ url: ""/Settings/SetSessionConfiguration"", data: { clientId: clientId, modelTree: itemsTree, hideSessionValue: selectedValue }, type: ""POST"", cache: false }).done(function (data) {
            if (data === true) {
               showNotification(""<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(4541, 28, false);
                                                                        // Write HTML-encodes the resource text, so a double
                                                                        // quote in it becomes &quot; and does not end the
                                                                        // JavaScript string.
                                                                        Write(ClientApp.Operationsucceeded);

            EndContext();
            BeginContext(4569, 108, true);
            // Any response other than the literal true, including false or an object, shows the
            // failure notification.
            WriteLiteral("\");\r\n            }\r\n            else {\r\n               showNotification(\"<i class=\'fa fa-warning\'></i>&nbsp ");
            EndContext();
            BeginContext(4678, 25, false);
                                                                  Write(ClientApp.Operationfailed);

            EndContext();
            BeginContext(4703, 1386, true);
            // GetSessionConfiguration sets the select and triggers change so the tree's visibility
            // follows the loaded value. Each user id is tried as a "usr_" node; when get_node
            // returns false, the same id is used with the "usrGr_" prefix.
            WriteLiteral(@""");
            }
        });               
    }

    function GetSessionConfiguration() {
        var selectedItems = $("".activeClientAppItem"");
        var selectedItem = selectedItems[0];

        var clientId = selectedItem.attributes[""client-id""].value;

        $.ajax({ url: ""/Settings/GetSessionConfiguration?clientId="" + clientId, cache: false, type: ""get""}).done(function (data) {

            $(""#SelectedOption"").val(data.selectedOption).change();

            var itemIds = [];

            if (data.selectedUserIds != null) {
                for (var i = 0; i < data.selectedUserIds.length; i++) {
                    var nodeIsUser = $('#userGroupsTree').jstree(""get_node"", (""usr_"" + data.selectedUserIds[i]));

                    if (nodeIsUser == false) {
                        itemIds.push(""usrGr_"" + data.selectedUserIds[i]);
                    }
                    else {
                        itemIds.push(""usr_"" + data.selectedUserIds[i]);
                    }
   ");
            // Group ids are prefixed with "gr_", and all collected ids are selected in the tree in
            // one select_node call.
            WriteLiteral("             }\r\n            }\r\n\r\n            if (data.selectedGroupIds != null) {\r\n                for (var i = 0; i < data.selectedGroupIds.length; i++) {\r\n                    itemIds.push(\"gr_\" + data.selectedGroupIds[i]);\r\n                }\r\n            }\r\n\r\n            $(\'#userGroupsTree\').jstree(\'select_node\', itemIds);\r\n\r\n        });\r\n    }\r\n\r\n</script>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
