#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
using System.Security.Claims;

#line default
#line hidden
#line 2 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
using RALVIDOR.Flowster.Web.Services;

#line default
#line hidden
#line 3 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 4 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
using RALVIDOR.Flowster.Web.Resources;

#line default
#line hidden
#line 5 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
using Microsoft.Extensions.Configuration;

#line default
#line hidden
#line 6 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"

#line default
#line hidden
#line 7 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"59dd12030aa7d2a7ba8eb8be567d16b4a71ddb9ba89bd2d903f57ea52fe91565", @"/Views/AdminHome/ProfileParameterPicker.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_AdminHome_ProfileParameterPicker : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(35, 3798, true);
            WriteLiteral(@"
<style type=""text/css"">
    .tableFixHeadCustomProfile {
        overflow-y: auto;
        height: 450px;
        border-color: black;
        border-width: 1px;
        border-style: solid;
    }

   .tableFixHeadCustomProfile th {
            position: sticky;
            top: 0px
        }
</style>
<script type=""text/javascript"">

    var parametersList = [];

    //encode a value for use as HTML text or attribute content
    function escapeHtml(value) {
        return String(value)
            .replace(/&/g, ""&amp;"")
            .replace(/</g, ""&lt;"")
            .replace(/>/g, ""&gt;"")
            .replace(/""/g, ""&quot;"")
            .replace(/'/g, ""&#39;"");
    }

    //create dropdown with parameters
    function getProfileParametersDropDown(selectedTimestampId) {
        var profileId = $("".param-profile-item-active"").attr('data-id');
        var dropDown = ""<select>"";
        dropDown += ""<option class='form-control'>- none -</option>"";
        $.ajax({
            url: '/AdminHome/GetParametersById?id=' + profileId + ""&timestampId="" + selectedTimestampId,
            cache: false,
            async: false
        }).done(function (items) {
            for (var i = 0; i < items.length; i++) {
                if (items[i].Name != undefined && items[i].Name.trim() != """") {
                    dropDown += ""<option class='form-control' value='"" + escapeHtml(items[i].Name) + ""'>"" + escapeHtml(items[i].Name) + ""</option>"";
                }
            }
            dropDown += ""</select>"";
        });
        return dropDown;

    }

    //apply the parameters configuration
    function applyParametersConfiguration() {
        for (var paramIndex in parametersList) {
            var value = $(document.getElementById(""dropDown_"" + parametersList[paramIndex].name)).find(""select"")[0].value;
            newConfiguration.push({
                id: parametersList[paramIndex].id,
                workflowParameter: parametersList[paramIndex].name,
                profileParameter: value
            });
        }
        loadSelectedProfile();
        $(""#profileParameterPicker"").modal(""hide"");
    }
   

    $(document).ready(function () {
        var timestampId = getSelectedTreeNode();
        var profileDropDown = getProfileParametersDropDown(timestampId);
        //retrieve the current workflow parameters
        $.ajax({
            url: ""/AdminHome/GetParameters/?id="" + timestampId,
            cache: false
        }).done(function (items) {
            var paramsBody = '';
            for (var i = 0; i < items.length; i++) {
                parametersList.push({ id: items[i].id, name: items[i].parameterName });
                paramsBody += ""<tr><td>"" + escapeHtml(items[i].parameterName) + ""</td><td id='dropDown_"" + escapeHtml(items[i].parameterName) + ""'>"" + profileDropDown + ""</td></tr>""
            }
            $(""#parametersBody"").html(paramsBody);
        });
    });

</script>
<div class=""modal fade"" id=""profileParameterPicker"" tabindex=""-1"" role=""dialog"" aria-labelledby=""profileParameterPicker"" aria-hidden=""true"">
    <div class=""modal-dialog modal-dialog-centered modal-md"" role=""document"">

        <div class=""modal-content"">

            <div class=""modal-header""><h4><i class=""glyphicon glyphicon-tasks"" />&nbsp;Parameters configuration</h4></div>
            <div class=""modal-body"">
                <div ");
            WriteLiteral(@"class=""tableFixHeadCustomProfile"">
                    <table class=""table table-hover"">
                        <thead>
                            <tr>
                                <th scope=""col"" class=""thCustom"">Workflow Parameter</th>
                                <th scope=""col"" class=""thCustom"">Profile Parameter</th>
                            </tr>
                        </thead>
                        <tbody id=""parametersBody""></tbody>
                    </table>
                </div>
            </div>
            <div class=""modal-footer"">
                <button class=""btn btn-sm btn-default pull-left"" onclick=""applyParametersConfiguration()""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(3834, 12, false);
#line 67 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
                                                                                                                                              Write(Shared.Apply);

#line default
#line hidden
            EndContext();
            BeginContext(3846, 194, true);
            WriteLiteral("</button>\r\n                <button class=\"btn btn-sm btn-default pull-right\" onclick=\"$(\'#profileParameterPicker\').modal(\'hide\'); newConfiguration=[]\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(4041, 13, false);
#line 68 "C:\ProgettiRALVIDOR\SVN_RALVIDOR_FLOWSTER\Flowster.Web\Views\AdminHome\ProfileParameterPicker.cshtml"
                                                                                                                                            Write(Shared.Cancel);

#line default
#line hidden
            EndContext();
            BeginContext(4054, 67, true);
            WriteLiteral("</button>\r\n\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>");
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
