#pragma warning disable 1591

namespace AspNetCore
{

    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e", @"/Views/Settings/GlobalVariables.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Settings_GlobalVariables : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable restore
    {
        #line hidden
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(80133, 248, true);
            WriteLiteral("\r\n            <div class=\"modal-dialog modal-dialog-centered\" role=\"document\">\r\n                <div class=\"modal-content\">\r\n                    <div class=\"modal-header\">\r\n                        <h4 class=\"modal-title\"><i class=\"fa fa-plus\"></i> ");
            EndContext();
            BeginContext(80382, 27, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.AddNewGlobalVariable);
            EndContext();
            BeginContext(80409, 228, true);
            WriteLiteral("</h4>\r\n\r\n                    </div>\r\n                    <div class=\"modal-body\">\r\n                        <div class=\"alert alert-danger\" id=\"alertNoName\" role=\"alert\" style=\"display:none\">\r\n                            <strong>");
            EndContext();
            BeginContext(80638, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Error);
            EndContext();
            BeginContext(80650, 10, true);
            WriteLiteral("</strong> ");
            EndContext();
            BeginContext(80661, 33, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.GlobalVariableNameRequired);
            EndContext();
            BeginContext(80694, 140, true);
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"form-group\">\r\n                            <label for=\"txtModalGVName\">");
            EndContext();
            BeginContext(80835, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Name);
            EndContext();
            BeginContext(80846, 244, true);
            WriteLiteral(": </label><input type=\"text\" class=\"form-control\" required id=\"txtModalGVName\" name=\"txtModalGVName\" />\r\n                        </div>\r\n                        <div class=\"form-group\">\r\n                            <label class=\"control-label\">");
            EndContext();
            BeginContext(81091, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Type);
            EndContext();
            BeginContext(81102, 201, true);
            WriteLiteral(":</label>\r\n                            &nbsp;\r\n\r\n                            <select id=\"gvNewType\" class=\"form-control input-sm\" onchange=\"ChangeAddGVVariableType()\">\r\n                                ");
            EndContext();
            BeginContext(81303, 69, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e159238", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral((int)GlobalVariableType.Text);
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
            EndContext();
            BeginContext(81372, 34, true);
            WriteLiteral("\r\n                                ");
            EndContext();
            BeginContext(81406, 77, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e161480", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral((int)GlobalVariableType.Password);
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
            EndContext();
            BeginContext(81483, 34, true);
            WriteLiteral("\r\n                                ");
            EndContext();
            BeginContext(81517, 73, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e163734", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral((int)GlobalVariableType.Binary);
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
            EndContext();
            BeginContext(81590, 34, true);
            WriteLiteral("\r\n                                ");
            EndContext();
            BeginContext(81624, 75, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e165982", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral((int)GlobalVariableType.Integer);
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
            EndContext();
            BeginContext(81699, 34, true);
            WriteLiteral("\r\n                                ");
            EndContext();
            BeginContext(81733, 73, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e168233", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            WriteLiteral((int)GlobalVariableType.Double);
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
            EndContext();
            BeginContext(81806, 405, true);
            WriteLiteral("\r\n                            </select>\r\n\r\n                            <script type=\"text/javascript\">\r\n                                function ChangeAddGVVariableType() {\r\n                                var selectedType = $('#gvNewType').val();\r\n\r\n                                hideAllAreaTypes();\r\n\r\n                                switch (selectedType) {\r\n                                    case '");
            EndContext();
            BeginContext(82213, 28, false);
            Write((int)GlobalVariableType.Text);
            EndContext();
            BeginContext(82242, 253, true);
            WriteLiteral("':\r\n                                        $(\"#txtModalGVValueText\").prop('required', true);\r\n                                        $(\"#gvTextType\").show();\r\n                                        break;\r\n\r\n                                    case '");
            EndContext();
            BeginContext(82497, 32, false);
            Write((int)GlobalVariableType.Password);
            EndContext();
            BeginContext(82530, 261, true);
            WriteLiteral("':\r\n                                        $(\"#txtModalGVValuePassword\").prop('required', true);\r\n                                        $(\"#gvPasswordType\").show();\r\n                                        break;\r\n\r\n                                    case '");
            EndContext();
            BeginContext(82793, 30, false);
            Write((int)GlobalVariableType.Binary);
            EndContext();
            BeginContext(82824, 164, true);
            WriteLiteral("':\r\n                                        $(\"#gvBinaryType\").show();\r\n                                        break;\r\n\r\n                                    case '");
            EndContext();
            BeginContext(82990, 31, false);
            Write((int)GlobalVariableType.Integer);
            EndContext();
            BeginContext(83022, 259, true);
            WriteLiteral("':\r\n                                        $(\"#txtModalGVValueInteger\").prop('required', true);\r\n                                        $(\"#gvIntegerType\").show();\r\n                                        break;\r\n\r\n                                    case '");
            EndContext();
            BeginContext(83283, 30, false);
            Write((int)GlobalVariableType.Double);
            EndContext();
            BeginContext(83314, 1878, true);
            WriteLiteral("':\r\n                                        $(\"#txtModalGVValueDouble\").prop('required', true);\r\n                                        $(\"#gvDoubleType\").show();\r\n                                        break;\r\n                                }\r\n                            }\r\n\r\n                            function hideAllAreaTypes() {\r\n                                var gvAreas = $(\".gvAreaType\");\r\n                                for (var i = 0; i < gvAreas.length; i++) {\r\n                                    $(gvAreas[i]).hide();\r\n                                }\r\n\r\n                                $(\"#txtModalGVValueText\").prop('required', false);\r\n                                $(\"#txtModalGVValuePassword\").prop('required', false);\r\n                                $(\"#txtModalGVValueInteger\").prop('required', false);\r\n                                $(\"#txtModalGVValueDouble\").prop('required', false);\r\n                            }\r\n\r\n                            function clearAddGVView() {\r\n\r\n          ");
            WriteLiteral("                      $(\"#txtModalGVName\").val(\"\");\r\n                                $(\"#txtModalGVDescription\").val(\"\");\r\n\r\n                                $(\"#txtModalGVValueText\").val(\"\");\r\n                                $(\"#txtModalGVValuePassword\").val(\"\");\r\n                                $(\"#txtModalGVValueInteger\").val(\"\");\r\n                                $(\"#txtModalGVValueDouble\").val(\"\");\r\n\r\n                                $(\"#fileUploadBinary\").val(\"\");\r\n                                $(\"#fileUploadBinary\").change();\r\n\r\n                                $(\"#gvNewType\").val(\"0\");\r\n\r\n                                ChangeAddGVVariableType();\r\n                            }\r\n\r\n                            function getAddGVValueFromType(type) {\r\n                                switch (type) {\r\n                                    case '");
            EndContext();
            BeginContext(85194, 28, false);
            Write((int)GlobalVariableType.Text);
            EndContext();
            BeginContext(85223, 129, true);
            WriteLiteral("':\r\n                                        return $(\"#txtModalGVValueText\").val();\r\n\r\n                                    case '");
            EndContext();
            BeginContext(85354, 32, false);
            Write((int)GlobalVariableType.Password);
            EndContext();
            BeginContext(85387, 133, true);
            WriteLiteral("':\r\n                                        return $(\"#txtModalGVValuePassword\").val();\r\n\r\n                                    case '");
            EndContext();
            BeginContext(85522, 30, false);
            Write((int)GlobalVariableType.Binary);
            EndContext();
            BeginContext(85553, 216, true);
            WriteLiteral("':\r\n                                        \r\n                                        return \"\";\r\n                                        //return $(\"#gvFileName\").val();\r\n\r\n                                    case '");
            EndContext();
            BeginContext(85771, 31, false);
            Write((int)GlobalVariableType.Integer);
            EndContext();
            BeginContext(85803, 132, true);
            WriteLiteral("':\r\n                                        return $(\"#txtModalGVValueInteger\").val();\r\n\r\n                                    case '");
            EndContext();
            BeginContext(85937, 30, false);
            Write((int)GlobalVariableType.Double);
            EndContext();
            BeginContext(85968, 533, true);
            WriteLiteral("':\r\n                                        return $(\"#txtModalGVValueDouble\").val();\r\n                                }\r\n                            }\r\n\r\n\r\n                            function saveGVValues() {\r\n                                if (!$('#addNewGVForm').valid()) {\r\n                                    return false;\r\n                                }\r\n\r\n                                if(!isValidVarName($(\"#txtModalGVName\").val()))\r\n                                {\r\n                                    customAlert(\"");
            EndContext();
            BeginContext(86502, 46, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.PleaseSetACorrectNameForTheVariableName);
            EndContext();
            BeginContext(86548, 255, true);
            WriteLiteral("\");\r\n                                    return;\r\n                                }\r\n\r\n                                if (CheckGVNameExists($(\"#txtModalGVName\").val()))\r\n                                {\r\n                                    customAlert(\'");
            EndContext();
            BeginContext(86804, 31, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.GlobalVariableNameExists);
            EndContext();
            BeginContext(86835, 626, true);
            WriteLiteral("');\r\n                                    return;\r\n                                }\r\n\r\n                                var folderNameValue = $('#gvTree').jstree(\"get_node\", $(\"#gvTree\").jstree(\"get_selected\")[0]).original.name;\r\n                                var folderIdValue = $('#gvTree').jstree(\"get_node\", $(\"#gvTree\").jstree(\"get_selected\")[0]).original.id;\r\n\r\n                                var type = $('#gvNewType').val();\r\n                                var valueGV = getAddGVValueFromType(type);\r\n\r\n                                $(\"#modal-loader\").modal(\"show\");\r\n                                if (type != '");
            EndContext();
            BeginContext(87463, 30, false);
            Write((int)GlobalVariableType.Binary);
            EndContext();
            BeginContext(87494, 2736, true);
            WriteLiteral("') {\r\n                                    var gvVM = { folderName: folderNameValue, value: valueGV , type: type, folderId: folderIdValue, name: $(\"#txtModalGVName\").val(), description: $(\"#txtModalGVDescription\").val() };\r\n                                    $.ajax({url:\"/Settings/AddGlobalVariable\", data:gvVM, type:\"POST\", cache:false}).done(function (data) {\r\n                                        $(\"#modal-loader\").modal(\"hide\");\r\n                                        $(\"#addNewGV\").modal(\"hide\");\r\n                                        $('#gvTree').jstree('refresh');\r\n\r\n                                        clearAddGVView();\r\n                                    });\r\n                                } else {\r\n                                    var formData = new FormData();\r\n                                    formData.append('file', document.getElementById('fileUploadBinary').files[0]);\r\n                                    formData.append('name', $(\"#txtModalGVName\").val());\r\n                       ");
            WriteLiteral("             formData.append('folderId', folderIdValue);\r\n                                    formData.append('folderName', folderNameValue);\r\n                                    formData.append('type', type);\r\n                                    formData.append('description', $(\"#txtModalGVDescription\").val());\r\n\r\n                                    $.ajax({\r\n                                        type: \"post\",\r\n                                        url: \"/Settings/AddGlobalVariableBinary\",\r\n                                        contentType: false,\r\n                                        processData: false,\r\n                                        data: formData,\r\n                                        enctype: 'multipart/form-data',\r\n                                        success: function (result) {\r\n                                            $(\"#modal-loader\").modal(\"hide\");\r\n                                            $(\"#addNewGV\").modal(\"hide\");\r\n                                            $('");
            WriteLiteral("#gvTree').jstree('refresh');\r\n\r\n                                            clearAddGVView();\r\n                                        },\r\n                                        error: function () {\r\n                                            $(\"#modal-loader\").modal(\"hide\");\r\n                                        }\r\n                                    });\r\n                                }\r\n                            }\r\n\r\n                            </script>\r\n                        </div>\r\n                        <div class=\"form-group\">\r\n                            <div id=\"gvTextType\" class=\"gvAreaType\">\r\n                                <label for=\"txtModalGVValueText\">");
            EndContext();
            BeginContext(90231, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(90243, 321, true);
            WriteLiteral(": </label>\r\n                                <input type=\"text\" class=\"form-control\" id=\"txtModalGVValueText\" name=\"txtModalGVValueText\" />\r\n                            </div>\r\n\r\n                            <div id=\"gvPasswordType\" class=\"gvAreaType\">\r\n                                <label for=\"txtModalGVValuePassword\">");
            EndContext();
            BeginContext(90565, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(90577, 329, true);
            WriteLiteral(": </label>\r\n                                <input type=\"password\" class=\"form-control\" id=\"txtModalGVValuePassword\" name=\"txtModalGVValuePassword\" />\r\n                            </div>\r\n\r\n                            <div id=\"gvBinaryType\" class=\"gvAreaType\">\r\n                                <label for=\"txtModalGVValueBinary\">");
            EndContext();
            BeginContext(90907, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(90919, 219, true);
            WriteLiteral(": </label>\r\n                                <span class=\"btn btn-default btn-xs btn-file\">\r\n                                    <i class=\"glyphicon glyphicon-folder-open\"></i>\r\n                                    &nbsp;");
            EndContext();
            BeginContext(91139, 13, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Browse);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(91152, 291, true);
            WriteLiteral(" <input type=\"file\" id=\"fileUploadBinary\" onchange=\"$('#fileUploadBinarySelected')[0].innerHTML='<small>'+$('#fileUploadBinary').val().replace(/^.*[\\\\\\/]/, '')+'</small>'\">\r\n                                </span>\r\n                                <label id=\"fileUploadBinarySelected\"><small>");
            EndContext();
            BeginContext(91444, 21, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Assets.NoFileSelected);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(91465, 197, true);
            WriteLiteral("</small></label>\r\n                            </div>\r\n\r\n                            <div id=\"gvIntegerType\" class=\"gvAreaType\">\r\n                                <label for=\"txtModalGVValueInteger\">");
            EndContext();
            BeginContext(91663, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(91675, 325, true);
            WriteLiteral(": </label>\r\n                                <input type=\"number\" class=\"form-control\" id=\"txtModalGVValueInteger\" name=\"txtModalGVValueInteger\" />\r\n                            </div>\r\n\r\n                            <div id=\"gvDoubleType\" class=\"gvAreaType\">\r\n                                <label for=\"txtModalGVValueDouble\">");
            EndContext();
            BeginContext(92001, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(92013, 342, true);
            WriteLiteral(": </label>\r\n                                <input type=\"number\" step=\"0.001\" class=\"form-control\" id=\"txtModalGVValueDouble\" name=\"txtModalGVValueDouble\" />\r\n                            </div>\r\n\r\n                        </div>\r\n                        <div class=\"form-group\">\r\n                            <label for=\"txtModalGVDescription\">");
            EndContext();
            BeginContext(92356, 18, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Description);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(92374, 385, true);
            WriteLiteral(": </label><textarea class=\"form-control\" cols=\"5\" rows=\"4\" id=\"txtModalGVDescription\" name=\"txtModalGVDescription\"></textarea>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"modal-footer\">\r\n                        <button type=\"button\" id=\"btnSaveGV\" onclick=\"saveGVValues()\" class=\"btn btn-default\"><i class=\"glyphicon glyphicon-ok\"></i> ");
            EndContext();
            BeginContext(92760, 18, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.SaveChanges);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(92778, 160, true);
            WriteLiteral(" </button>\r\n                        <button type=\"button\" class=\"btn btn-secondary btn-default\" data-dismiss=\"modal\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(92939, 12, false);
#nullable restore
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);

#line default
#line hidden
#nullable disable
            EndContext();
            BeginContext(92951, 92, true);
            WriteLiteral(" </button>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        ");
            EndContext();
        }
    }
}
#pragma warning restore 1591
