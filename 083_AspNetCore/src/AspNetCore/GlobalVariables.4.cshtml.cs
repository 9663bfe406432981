/*
 * Renders the edit panel for one global variable as HTML plus inline script, with ExecuteAsync
 * writing markup pieces and HTML-encoded resource strings in strict page order. The panel holds
 * name and description inputs, one value input per variable type, a type select whose five options
 * carry the values 0 to 4, attribute and admin-group boxes, a new-profile checkbox and a save
 * button. The same integers are written both as option values and as case labels in the script, so
 * the select, ChangeEditVariableType, getEditGVValueFromType and the binary check in
 * saveEditGVChanges all depend on them agreeing. Saving validates the inputs and gathers them. For
 * type 2 it posts multipart data with the chosen file; for every other type it posts plain form
 * data. It then refreshes the #gvTree jstree.
 */
namespace AspNetCore
{
[global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e", "/Views/Settings/GlobalVariables.cshtml")]
[global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute("Sha256", "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", "/Views/_ViewImports.cshtml")]
public partial class Views_Settings_GlobalVariables : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
{
#pragma warning disable 1998
    /// <summary>
    /// Runs once per render and appends every chunk to the page output in call order, so moving a
    /// Write or WriteLiteral call moves that markup or script in the result. The only awaits are
    /// inside the five option blocks.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
            // Each BeginContext/EndContext pair brackets one output chunk, giving its position and
            // length in the source view and a flag that is true for literal markup and false for a
            // written expression. For example, the chunk at 123156 with length 31 ends at 123187,
            // where the next chunk begins.
            BeginContext(123002, 153, true);
            // Verbatim literal written unchanged; each doubled quote inside it comes out as a
            // single quote, so the browser receives class="box box-success" and so on.
            WriteLiteral(@"
            <div class=""box box-success"">
                <div class=""box-header with-border"">
                    <i class=""fa fa-info-circle""></i> ");
            EndContext();
            BeginContext(123156, 31, false);
            // Write HTML-encodes the localized resource string before appending it, whereas
            // WriteLiteral appends its text as given; this text follows the info icon in the box
            // header.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.DetailsForGlobalVariable);
            EndContext();
            BeginContext(123187, 298, true);
            // Opens the well that holds the form rows; the name input that follows has id gvName,
            // which saveEditGVChanges reads and checks with isValidVarName and CheckGVNameExists
            // before anything is posted.
            WriteLiteral(@"
                </div>
                <div class=""box-body"">
                    <div class=""well"">
                        <div class=""form-horizontal"">
                            <div class=""form-group"">
                                <label class=""col-sm-2 control-label"" for=""gvName"">");
            EndContext();
            BeginContext(123486, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Name);
            EndContext();
            BeginContext(123497, 465, true);
            // The description input gvDescription is read by saveEditGVChanges and sent with no
            // check of its own.
            WriteLiteral(@"</label>
                                <div class=""col-sm-8"">
                                    <input type=""text"" class=""form-control"" id=""gvName"" />
                                </div>
                            </div>
                        </div>
                        <div class=""form-horizontal"">
                            <div class=""form-group"">
                                <label class=""col-sm-2 control-label"" for=""gvDescription"">");
            EndContext();
            BeginContext(123963, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Description);
            EndContext();
            BeginContext(123981, 550, true);
            // Opens the group holding five value panels, each a div with class gvEditType; the
            // type script shows one at a time, and this first one, gvTypeEditText with input
            // gvValue, serves type 0.
            WriteLiteral(@"</label>
                                <div class=""col-sm-8"">
                                    <input type=""text"" class=""form-control"" id=""gvDescription"" />
                                </div>
                            </div>
                        </div>
                        <div class=""form-horizontal"">
                            <div class=""form-group"">

                                <div id=""gvTypeEditText"" class=""gvEditType"">
                                    <label class=""col-sm-2 control-label"" for=""gvValue"">");
            EndContext();
            BeginContext(124532, 12, false);
            // The same Value resource labels all five value panels; only each label's for
            // attribute differs, pointing at that panel's own input.
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);
            EndContext();
            BeginContext(124544, 431, true);
            // Password panel for type 1; gvValuePassword uses type password so the browser masks
            // what is typed, while the script still reads it with val() like the other inputs.
            WriteLiteral(@"</label>
                                    <div class=""col-sm-8"">
                                        <input type=""text"" class=""form-control"" id=""gvValue"" />
                                    </div>
                                </div>

                                <div id=""gvTypeEditPassword"" class=""gvEditType"">
                                    <label class=""col-sm-2 control-label"" for=""gvValuePassword"">");
            EndContext();
            BeginContext(124976, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);
            EndContext();
            BeginContext(124988, 478, true);
            // Binary panel for type 2; its label points at the file input fileUploadBinaryEdit
            // rather than a text input, because this type's content is a file.
            WriteLiteral(@"</label>
                                    <div class=""col-sm-8"">
                                        <input type=""password"" class=""form-control"" id=""gvValuePassword"" />
                                    </div>
                                </div>
                                
                                <div id=""gvTypeEditBinary"" class=""gvEditType"">
                                    <label class=""col-sm-2 control-label"" for=""fileUploadBinaryEdit"">");
            EndContext();
            BeginContext(125467, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);
            EndContext();
            BeginContext(125479, 301, true);
            WriteLiteral(@"</label>
                                    <div class=""col-sm-8"">
                                        <span class=""btn btn-default btn-xs btn-file"">
                                            <i class=""glyphicon glyphicon-folder-open""></i>
                                            &nbsp;");
            EndContext();
            BeginContext(125781, 13, false);
            // Caption of the file picker; the file input itself is written inside the same span
            // right after this text.
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Browse);
            EndContext();
            BeginContext(125794, 316, true);
            // On change, the input writes the chosen file's bare name into
            // fileUploadBinarySelectedEdit, wrapped in small tags: the regex strips everything up
            // to the last slash or backslash, so a value of C:\fakepath\data.bin shows as
            // data.bin.
            WriteLiteral(@" <input type=""file"" id=""fileUploadBinaryEdit"" onchange=""$('#fileUploadBinarySelectedEdit')[0].innerHTML='<small>'+$('#fileUploadBinaryEdit').val().replace(/^.*[\\\/]/, '')+'</small>'"">
                                        </span>
                                        <label id=""fileUploadBinarySelectedEdit"">");
            EndContext();
            BeginContext(126111, 21, false);
            // Initial text of the selected-file label; it stays until the change handler above
            // replaces the label's inner HTML.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.NoFileSelected);
            EndContext();
            BeginContext(126132, 272, true);
            WriteLiteral(@"</label>
                                    </div>
                                </div>

                                <div id=""gvTypeEditInteger"" class=""gvEditType"">
                                    <label class=""col-sm-2 control-label"" for=""gvValueInteger"">");
            EndContext();
            BeginContext(126405, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);
            EndContext();
            BeginContext(126417, 436, true);
            // Integer panel for type 3 uses a number input; per HTML value sanitization, its value
            // reads as empty unless the typed text parses as a number.
            WriteLiteral(@"</label>
                                    <div class=""col-sm-8"">
                                        <input type=""number"" class=""form-control"" id=""gvValueInteger"" />
                                    </div>
                                </div>

                                <div id=""gvTypeEditDouble"" class=""gvEditType"">
                                    <label class=""col-sm-2 control-label"" for=""gvValueDouble"">");
            EndContext();
            BeginContext(126854, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Value);
            EndContext();
            BeginContext(126866, 1665, true);
            // Double panel for type 4: step 0.001 makes browser validation accept only multiples
            // of 0.001 from zero, so 2.125 passes while 2.1255 is flagged as a step mismatch. The
            // script after it starts hideAllGVEditTypes, which hides every gvEditType panel and
            // clears required on the four typed inputs so a hidden input does not keep its
            // required flag.
            WriteLiteral(@"</label>
                                    <div class=""col-sm-8"">
                                        <input type=""number"" step=""0.001"" class=""form-control"" id=""gvValueDouble"" />
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div class=""form-horizontal"">
                            <div class=""form-group"">
                                <label class=""col-sm-2 control-label"">Type</label>
                                <script type=""text/javascript"">

                                    function hideAllGVEditTypes() {
                                        var gvEditTypes = $("".gvEditType"");
                                        for (var i = 0; i < gvEditTypes.length; i++) {
                                            $(gvEditTypes[i]).hide();
                                        }

                                        $(""#gvValue"").prop('required', fa");
            // Continues the previous literal mid-word, so the two calls together emit false.
            // ChangeEditVariableType then reads the select #rdGV, resets every panel, and shows
            // one panel and marks its input required according to the case labels written next.
            WriteLiteral("lse);\r\n                                        $(\"#gvValuePassword\").prop(\'required\', false);\r\n                                        $(\"#gvValueInteger\").prop(\'required\', false);\r\n                                        $(\"#gvValueDouble\").prop(\'required\', false);\r\n                                    }\r\n\r\n                                    function ChangeEditVariableType() {\r\n                                        var selectedType = $(\'#rdGV\').val();\r\n\r\n                                        hideAllGVEditTypes();\r\n\r\n                                        switch (selectedType) {\r\n                                            case \'");
            EndContext();
            BeginContext(128533, 28, false);
            // Writes the integer 0 as the first case label; the switch compares the select's
            // string value, such as '0', with these labels, so each must equal an option value
            // written below.
            Write(0);
            EndContext();
            BeginContext(128562, 277, true);
            WriteLiteral(@"':
                                                $(""#gvValue"").prop('required', true);
                                                $(""#gvTypeEditText"").show();
                                                break;

                                            case '");
            EndContext();
            BeginContext(128841, 32, false);
            // Case '1' shows the password panel and makes gvValuePassword required.
            Write(1);
            EndContext();
            BeginContext(128874, 289, true);
            WriteLiteral(@"':
                                                $(""#gvValuePassword"").prop('required', true);
                                                $(""#gvTypeEditPassword"").show();
                                                break;

                                            case '");
            EndContext();
            BeginContext(129165, 30, false);
            // Case '2' shows the binary panel and marks nothing required; the file input is not
            // among the inputs whose required flag the script sets or clears.
            Write(2);
            EndContext();
            BeginContext(129196, 192, true);
            WriteLiteral(@"':
                                                $(""#gvTypeEditBinary"").show();
                                                break;

                                            case '");
            EndContext();
            BeginContext(129390, 31, false);
            // Case '3' shows the integer panel. A select value outside 0 to 4 matches no case, so
            // every panel stays hidden after the reset.
            Write(3);
            EndContext();
            BeginContext(129422, 284, true);
            WriteLiteral(@"':
                                             $(""#gvValueInteger"").prop('required', true);
                                                $(""#gvTypeEditInteger"").show();
                                                break;

                                            case '");
            EndContext();
            BeginContext(129708, 30, false);
            // Case '4' shows the double panel and makes gvValueDouble required.
            Write(4);
            EndContext();
            BeginContext(129739, 516, true);
            // getEditGVValueFromType both writes and reads. When specificValue is given and
            // non-empty, it first puts it into the input for that type, then returns that input's
            // current value. A call with only the type therefore only reads.
            WriteLiteral(@"':
                                                $(""#gvValueDouble"").prop('required', true);
                                                $(""#gvTypeEditDouble"").show();
                                                break;
                                        }
                                    }

                                    function getEditGVValueFromType(type, specificValue) {
                                        switch (type) {
                                            case '");
            EndContext();
            BeginContext(130257, 28, false);
            // Case '0' fills and returns gvValue; an undefined or empty specificValue leaves the
            // existing text in place.
            Write(0);
            EndContext();
            BeginContext(130286, 377, true);
            WriteLiteral(@"':
                                                if (specificValue != undefined && specificValue != """") {
                                                    $(""#gvValue"").val(specificValue);
                                                }
                                                return $(""#gvValue"").val();

                                            case '");
            EndContext();
            BeginContext(130665, 32, false);
            Write(1);
            EndContext();
            BeginContext(130698, 393, true);
            WriteLiteral(@"':
                                                if (specificValue != undefined && specificValue != """") {
                                                    $(""#gvValuePassword"").val(specificValue);
                                                }
                                                return $(""#gvValuePassword"").val();

                                            case '");
            EndContext();
            BeginContext(131093, 30, false);
            Write(2);
            EndContext();
            BeginContext(131124, 531, true);
            // Case '2' returns an empty string, so for a binary variable the value field is empty
            // and its content travels only as the uploaded file in the multipart branch of
            // saveEditGVChanges.
            WriteLiteral(@"':
                                                //if (specificValue != undefined && specificValue != """") {
                                                //    $(""gvFileName"").val(specificValue)
                                                //}
                                                //return $(""#gvFileName"").val();
                                                //return $(""#gvFileName"").val();
                                                return """";

                                            case '");
            EndContext();
            BeginContext(131657, 31, false);
            // Case '3' returns the integer input's value as a string, as val() does for any input;
            // no number conversion happens here.
            Write(3);
            EndContext();
            BeginContext(131689, 391, true);
            WriteLiteral(@"':
                                                if (specificValue != undefined && specificValue != """") {
                                                    $(""#gvValueInteger"").val(specificValue);
                                                }
                                                return $(""#gvValueInteger"").val();

                                            case '");
            EndContext();
            BeginContext(132082, 30, false);
            Write(4);
            EndContext();
            BeginContext(132113, 1308, true);
            // editPopulateTypeAndValue must set #rdGV before calling ChangeEditVariableType,
            // because that function reads the select to pick the panel; the value is written
            // afterwards through getEditGVValueFromType. saveEditGVChanges does all its work
            // inside the callback handed to checkCurrentGVExistence, with true as the second
            // argument.
            WriteLiteral(@"':
                                                if (specificValue != undefined && specificValue != """") {
                                                    $(""#gvValueDouble"").val(specificValue);
                                                }
                                                return $(""#gvValueDouble"").val();
                                        }
                                    }

                                    function editPopulateTypeAndValue(type, value) {
                                        $('#rdGV').val(type);
                                        ChangeEditVariableType();
                                        getEditGVValueFromType(type, value);
                                    }

                                    function saveEditGVChanges() {
                                        checkCurrentGVExistence(function () {

                                            if (!$('#editGVForm').valid()) {
                                      ");
            // Continues the script literal. A form that fails valid() stops the save before any
            // field is read. The name then goes through isValidVarName, and a rejected name raises
            // customAlert with the message written next.
            WriteLiteral("          return false;\r\n                                            }\r\n\r\n                                            var name = $(\"#gvName\").val();\r\n\r\n                                            if (!isValidVarName(name)) {\r\n                                                customAlert(\"");
            EndContext();
            BeginContext(133422, 46, false);
            // This resource string is HTML-encoded by Write and lands inside a double-quoted
            // script string literal passed to customAlert.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.PleaseSetACorrectNameForTheVariableName);
            EndContext();
            BeginContext(133468, 332, true);
            WriteLiteral(@""");
                                                return;
                                            }

                                            var id = $(""#hiddenGVId"").val();

                                            if (CheckGVNameExists(name, id)) {
                                                customAlert('");
            EndContext();
            BeginContext(133801, 31, false);
            // CheckGVNameExists receives the name and the id from hiddenGVId; a true result shows
            // this message and returns before the loader appears or anything is posted.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.GlobalVariableNameExists);
            EndContext();
            BeginContext(133832, 1471, true);
            // Folder id and name come from hidden inputs. The value comes from
            // getEditGVValueFromType called with only the type, so it reads without writing. Each
            // element with class gv-item-rights adds its rights-id attribute to
            // assignedAdminGroups.
            WriteLiteral(@"');
                                                return;
                                            }

                                            var folderId = $(""#hiddenGVFolderIdUnique"").val();
                                            var folderName = $(""#hiddenGVFolderName"").val();
                                            //var fileName = $(""#gvFileName"").val();
                                            

                                            var description = $(""#gvDescription"").val();

                                            var gvType = $('#rdGV').val();
                                            var gvValue = getEditGVValueFromType(gvType);

                                            var assignedAdminGroups = [];
                                            var itemRights = $("".gv-item-rights"");
                                            var assignedAdminGroups = [];
                                            for (var i = 0; i < itemRights.length; i++) {
   ");
            // The loop pushes ids in page order, so an id present twice on the page appears twice
            // in the list; the loader modal is shown only after every check above has passed.
            WriteLiteral(@"                                             var itemId = itemRights[i].attributes[""rights-id""].value;
                                                assignedAdminGroups.push(itemId);
                                            }
                                            hideNoSaveRightsMessages();
                                            $(""#modal-loader"").modal(""show"");

                                            if (gvType != '");
            EndContext();
            BeginContext(135305, 30, false);
            // Writes 2 into the comparison so every type other than binary takes the plain post;
            // it must match the binary option's value below.
            Write(2);
            EndContext();
            BeginContext(135336, 4836, true);
            // The non-binary branch posts gvId and a nested gv object to
            // /Settings/EditGlobalVariable; jQuery encodes the nested object as bracketed form
            // keys such as gv[name] and gv[assignedAdminGroups][].
            WriteLiteral(@"') {
                                                var gv = { folderId: folderId, 
                                                           assignedAdminGroups: assignedAdminGroups, 
                                                           folderName: folderName, 
                                                           name: name,
                                                           //filename: filename,
                                                           description: description, 
                                                           value: gvValue, 
                                                           type: gvType };

                                                $.ajax({ url: ""/Settings/EditGlobalVariable"", 
                                                         data: { gvId: id, gv: gv }, 
                                                         type: ""POST"", 
                                                         cache: false, 
                        ");
            // async false makes the request block the page until the reply arrives. Only a reply
            // equal to true hides the loader and refreshes the tree, after a 100 ms timeout; any
            // other reply leaves the loader as it is.
            WriteLiteral(@"                                 async:false, 
                                                         success:function(data){
                                                                 if (data == true) {
                                                                     setTimeout(function(){
                                                                        $(""#modal-loader"").modal(""hide"");
                                                                        $('#gvTree').jstree('refresh');
                                                                     },100);
                                                                    }
                                                        }
                                                    });
                                            } else {
                                                var folderIdValueParent = $('#gvTree').jstree(""get_node"", $(""#gvTree"").jstree(""get_selected"")[0]).parent;
                             ");
            // The binary branch takes the folder id from the parent of the first selected node in
            // the #gvTree jstree, not from hiddenGVFolderIdUnique. It then builds a FormData with
            // the same fields as the plain post, plus the file.
            WriteLiteral(@"   var formData = new FormData();
                                                formData.append(""gvId"", id);
                                                formData.append(""folderId"", folderIdValueParent);
                                                formData.append(""assignedAdminGroups"", JSON.stringify(assignedAdminGroups));//doesnt work with simple array
                                                formData.append(""folderName"", folderName);
                                                formData.append(""name"", name);
                                                formData.append(""description"", description);
                                                formData.append(""value"", gvValue);
                                                formData.append(""type"", gvType);
                                                formData.append(""file"", document.getElementById(""fileUploadBinaryEdit"").files[0]);
                                                $.ajax({
                 ");
            // The file entry is the first file chosen in fileUploadBinaryEdit; contentType and
            // processData set to false make jQuery pass the FormData through unchanged so the
            // browser writes the multipart body and its boundary.
            WriteLiteral(@"                                   type: ""post"",
                                                    url: ""/Settings/EditGlobalVariableBinary"",
                                                    cache: false,
                                                    async:false,
                                                    contentType: false,
                                                    processData: false,
                                                    data: formData,
                                                    enctype: 'multipart/form-data',
                                                    success: function (data) {
                                                        if (data) {
                                                          setTimeout(function(){
                                                            $(""#modal-loader"").modal(""hide"");
                                                            $('#gvTree').jstree('refresh');
                          ");
            // Here any truthy reply hides the loader and refreshes the tree after 100 ms; the
            // error callback does nothing.
            WriteLiteral(@"                                 },100);
                                                        }
                                                    },
                                                    error: function () {

                                                    }
                                                });
                                            }
                                        },true);
                                    }

                                </script>
                                <div class=""col-sm-8"">
                                    <select id=""rdGV"" class=""form-control input-sm"" onchange=""ChangeEditVariableType()"">
                                        ");
            // Ends the script; the select rdGV that follows calls ChangeEditVariableType on every
            // change, and its options are written next.
            EndContext();
            BeginContext(140172, 69, false);
            // Begin opens a tag helper scope for an option element with start and end tags and an
            // empty body delegate; End must close it before the next option's scope is opened.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e270276", async() => {
            }
            );
            // A fresh OptionTagHelper is created for each option and registered with the execution
            // context before its Value is set.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#pragma warning restore 0169
            // The integer goes into the attribute buffer opened by BeginWriteTagHelperAttribute
            // and comes back as the string "0", which becomes the option value matching case '0'
            // in the script.
            WriteLiteral(0);
#pragma warning disable 0169
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = __tagHelperStringValueBuffer;
            // Adds the value attribute with double quotes, so the element carries value="0".
            __tagHelperExecutionContext.AddTagHelperAttribute("value", __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // RunAsync processes the option; if nothing changed its content, SetOutputContentAsync
            // fills it from the empty body delegate, and Write then emits the whole element.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(140241, 42, true);
            // Newline and indentation between option elements, written raw.
            WriteLiteral("\r\n                                        ");
            EndContext();
            BeginContext(140283, 77, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e272545", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#pragma warning restore 0169
            // Second option, value "1", matching the password case.
            WriteLiteral(1);
#pragma warning disable 0169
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
            BeginContext(140360, 42, true);
            WriteLiteral("\r\n                                        ");
            EndContext();
            BeginContext(140402, 73, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e274826", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#pragma warning restore 0169
            // Third option, value "2", the one saveEditGVChanges compares against to choose the
            // multipart upload.
            WriteLiteral(2);
#pragma warning disable 0169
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
            BeginContext(140475, 42, true);
            WriteLiteral("\r\n                                        ");
            EndContext();
            BeginContext(140517, 75, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e277101", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#pragma warning restore 0169
            // Fourth option, value "3", matching the integer case.
            WriteLiteral(3);
#pragma warning disable 0169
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
            BeginContext(140592, 42, true);
            WriteLiteral("\r\n                                        ");
            EndContext();
            BeginContext(140634, 73, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "bd02d7208d63a570a004816f39b20b4be1ccad4cbb094ca66dfcd6e568bf388e279379", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
#pragma warning restore 0169
            // Fifth option, value "4", matching the double case.
            WriteLiteral(4);
#pragma warning disable 0169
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
            BeginContext(140707, 521, true);
            // Closes the select and the type row; a hidden attributeGVId input and the attributes
            // box follow.
            WriteLiteral(@"
                                    </select>
                                </div>
                            </div>
                        </div>
                        <div class=""row"">
                            <div class=""col-md-8 col-lg-offset-2"">
                                <input type=""hidden"" id=""attributeGVId"" />
                                <div class=""box box-success"">
                                    <div class=""box-header with-border"">
                                        ");
            EndContext();
            BeginContext(141229, 17, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.Attributes);
            EndContext();
            BeginContext(141246, 376, true);
            // The attributes box body scrolls once its content passes 150 pixels of height.
            WriteLiteral(@"
                                    </div>
                                    <div class=""box-body"" style=""max-height:150px;overflow-y:auto"">
                                        <div class=""list-group"">
                                            <div class=""alert alert-success"" role=""alert"" id=""noAttributesAlert"">
                                                ");
            EndContext();
            BeginContext(141623, 19, false);
            // The no-attributes alert sits beside the attributesContent container, which starts
            // empty.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.NoAttributes);
            EndContext();
            BeginContext(141642, 661, true);
            WriteLiteral(@"
                                            </div>
                                            <div id=""attributesContent"">

                                            </div>

                                        </div>
                                    </div>
                                    <div class=""panel-footer"">
                                        <div class=""btn-group dropup"">
                                            <button type=""button"" id=""btnGVAttributesActions"" class=""btn btn-sm btn-default dropdown-toggle"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false""><i class=""glyphicon glyphicon-tasks""></i> ");
            EndContext();
            BeginContext(142304, 14, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Actions);
            EndContext();
            BeginContext(142318, 52, true);
            WriteLiteral(" <span class=\"caret\"></span> <span class=\"sr-only\"> ");
            EndContext();
            BeginContext(142371, 21, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.ToggleDropdown);
            EndContext();
            BeginContext(142392, 242, true);
            // The Add, Edit and Delete entries call showAttributeModal, editAttributeValues and
            // deleteAttribute on click; the dropup class opens the menu above the button.
            WriteLiteral(@"</span></button>
                                            <ul class=""dropdown-menu"">
                                                <li><a id=""itemShowGVAttribute"" onclick=""showAttributeModal()""><i class=""glyphicon glyphicon-plus""></i> ");
            EndContext();
            BeginContext(142635, 10, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Add);
            EndContext();
            BeginContext(142645, 174, true);
            WriteLiteral("</a></li>\r\n                                                <li><a id=\"itemShowEditAttributeValues\" onclick=\"editAttributeValues()\"><i class=\"glyphicon glyphicon-pencil\"></i> ");
            EndContext();
            BeginContext(142820, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Edit);
            EndContext();
            BeginContext(142831, 165, true);
            WriteLiteral("</a></li>\r\n                                                <li><a id=\"itemDeleteGVAttribute\" onclick=\"deleteAttribute()\"><i class=\"glyphicon glyphicon-remove\"></i>  ");
            EndContext();
            BeginContext(142997, 13, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Delete);
            EndContext();
            BeginContext(143010, 499, true);
            // The admin-groups box is wrapped in a column styled display:none, so it is not
            // visible when the page loads.
            WriteLiteral(@"</a></li>

                                            </ul>
                                        </div>
                                    </div>
                                </div>
                            </div>
                            <div class=""col-md-8 col-lg-offset-2"" style=""display:none;"">
                                <div class=""box box-success"">
                                    <div class=""box-header with-border"">
                                        ");
            EndContext();
            BeginContext(143510, 26, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.AssignedAdminGroups);
            EndContext();
            BeginContext(143536, 103, true);
            // The saveRightsGVariableMessage span starts hidden; its text joins the InOrderToSave
            // resource with the Save Changes caption in italics. saveEditGVChanges calls
            // hideNoSaveRightsMessages before posting.
            WriteLiteral("<span class=\"pull-right\" id=\"saveRightsGVariableMessage\" style=\"display:none\"><small style=\"color:red\">");
            EndContext();
            BeginContext(143640, 20, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.InOrderToSave);
            EndContext();
            BeginContext(143660, 4, true);
            WriteLiteral(" <i>");
            EndContext();
            BeginContext(143665, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.SaveChanges);
            EndContext();
            BeginContext(143683, 281, true);
            // The gvRightsGVVariable alert shows the no-groups message, while the gvAssignedRights
            // list below it starts hidden.
            WriteLiteral(@"</i></small></span>
                                    </div>
                                    <div class=""box-body"">
                                        <div class=""alert alert-success"" role=""alert"" id=""gvRightsGVVariable"">
                                            ");
            EndContext();
            BeginContext(143965, 20, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.NoAdminGroups);
            EndContext();
            BeginContext(143985, 677, true);
            WriteLiteral(@"
                                        </div>
                                        <div class=""list-group"" id=""gvAssignedRights"" style=""display:none;max-height:150px;overflow-y:auto"">

                                        </div>
                                    </div>
                                    <div class=""panel-footer"">
                                        <div class=""btn-group dropup"">
                                            <button type=""button"" onclick=""gvVariableRightsShow()"" class=""btn btn-sm btn-default dropdown-toggle"" data-toggle=""dropdown"" aria-haspopup=""true"" aria-expanded=""false""><i class=""glyphicon glyphicon-pencil""></i> ");
            EndContext();
            BeginContext(144663, 17, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.EditRights);
            EndContext();
            BeginContext(144680, 444, true);
            // The Edit Rights button calls gvVariableRightsShow; the row after it holds the
            // new-profile checkbox.
            WriteLiteral(@"</button>

                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div class=""form-horizontal"">
                            <div class=""form-group"">
                                <label class=""col-sm-2 control-label"" style=""padding-top:0px"" for=""chkCreateNewGVProfile"">");
            EndContext();
            BeginContext(145125, 23, false);
            Write(RALVIDOR.Flowster.Web.Resources.Settings.SaveNewProfile);
            EndContext();
            BeginContext(145148, 365, true);
            // Checkbox chkCreateNewGVProfile, followed by a help icon whose title attribute is
            // written next.
            WriteLiteral(@"</label>
                                <div class=""col-md-1"" style=""width:1%"">
                                    <input type=""checkbox"" class=""form-checkbox-input"" id=""chkCreateNewGVProfile"" />
                                </div>
                                <div class=""col-md-1"">
                                    <i class=""fa fa-question-circle""");
            EndContext();
            // BeginWriteAttribute opens the title attribute with its prefix and closing quote as
            // suffix and declares one value part.
            BeginWriteAttribute("title", " title=\"", 145513, "\"", 145565, 1);
#pragma warning restore 0169
            // The value part is flagged as not literal, so the resource text is HTML-encoded
            // inside the quoted title; EndWriteAttribute then closes the attribute.
            WriteAttributeValue("", 145521, RALVIDOR.Flowster.Web.Resources.Settings.ANewProfileWillBeCreatedAfterTheGV, 145521, 44, false);
#pragma warning disable 0169
            EndWriteAttribute();
            BeginContext(145566, 353, true);
            // The footer button calls saveEditGVChanges, the only path to saving in this panel.
            WriteLiteral(@"></i>
                                </div>
                            </div>
                        </div>
                    </div>
                </div>
                <div class=""panel-footer"">
                    <button class=""btn btn-sm btn-default"" type=""button"" onclick=""saveEditGVChanges()""><i class=""glyphicon glyphicon-ok""></i> ");
            EndContext();
            BeginContext(145920, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.SaveChanges);
            EndContext();
            BeginContext(145938, 63, true);
            // Closes the footer and the outer box, ending the panel's markup.
            WriteLiteral("</button>\r\n                </div>\r\n            </div>\r\n        ");
            EndContext();
    }
#pragma warning restore 1998
}
}
