/*
 * Renders one workflow parameter as a list item with a multi-select table of rows, plus the
 * browser script that fills that table and tracks which rows are chosen. ExecuteAsync reads the
 * separator from the model's config and writes hidden inputs and a table whose ids all end in
 * Model.Id, so several grids can share one page. In the script, FillDataTable posts to
 * /Tasks/GetPSGridData and builds the rows. It pre-selects rows whose key matches an entry in
 * Model.DefaultValue. Row clicks then add keys to or remove them from the gridElements_ array, and
 * every change copies that array into the gridData_ input that the form submits. The click handler
 * and typeCell read cells and the gridNo_ count that FillDataTable writes, so they act only on a
 * table it has already built.
 */
#pragma checksum "/Views/Tasks/Addons/HelperViews/Grid.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "41a64ac8cd308f1b71b579d14bfc9634c36e1ee0d885e4c21f421ec7f2617d7e"
namespace AspNetCore
{
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewComponents;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
#nullable restore
#line 6 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
using System.Linq;
#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
using System;
#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Pairs the Grid view and _ViewImports with SHA-256 checksums, which the Razor hosting layer
    /// uses to tie this page class to those source files.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"41a64ac8cd308f1b71b579d14bfc9634c36e1ee0d885e4c21f421ec7f2617d7e", @"/Views/Tasks/Addons/HelperViews/Grid.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Addons_HelperViews_Grid : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Streams the whole fragment to the response in one pass with no awaits, which is why the
        /// async-without-await warning is switched off around it. Model must be non-null, with a
        /// non-null Config and DefaultValue; otherwise this method throws before or during output.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 8 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"

        
        // Looks up the config entry named exactly "MatrixSeparator", matched case-sensitively, and
        // falls back to a comma. For example, Config holding {Name "MatrixSeparator", Value ";"}
        // gives ";", and a Config with no such entry gives ",". This value is written into the
        // script below as the cell and row separator. The lookup scans Config twice, and an empty
        // Config simply yields the comma.
        var matrixSeparator = Model.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null ? Model.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value : ",";

#line default
#line hidden
#nullable disable
            // Static label markup: a red asterisk, the caption and two hints. None of it depends
            // on the model.
            WriteLiteral(@"
<li class=""list-group-item"">
    <div class=""form-group parameter-main-wrapper"">
        <div class=""col-lg-3"">
            <label class=""control-label"">
                <i style=""color:red"">*</i> Rollen                  &nbsp;
                <i><small>Multiselect</small></i>
                <br>
                <i><small>ReadOnly</small></i>
            </label>
        </div>
        <div class=""col-lg-8 parameter-wrapper"">
            <input type=""hidden""");
            // Attribute writers emit the prefix, then each value part, then the suffix. The final
            // argument is how many parts follow before EndWriteAttribute.
            BeginWriteAttribute("name", " name=\"", 904, "\"", 929, 2);
            WriteAttributeValue("", 911, "gridNo_", 911, 7, true);
#nullable restore
#line 24 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
// Passing false marks Model.Id as a non-literal part, so it is HTML-encoded. An Id of 17 yields
// name="gridNo_17".
WriteAttributeValue("", 918, Model.Id, 918, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 930, "\"", 953, 2);
            WriteAttributeValue("", 935, "gridNo_", 935, 7, true);
#nullable restore
#line 24 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 942, Model.Id, 942, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The initial value of 2 holds only until FillDataTable succeeds. FillDataTable then
            // overwrites it with the column count, which the click handler uses to find the hidden
            // key cell.
            WriteLiteral(" value=\"2\">\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("name", " name=\"", 999, "\"", 1029, 2);
            // gridColumns_ is written with no value attribute and nothing in this fragment assigns
            // it.
            WriteAttributeValue("", 1006, "gridColumns_", 1006, 12, true);
#nullable restore
#line 25 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1018, Model.Id, 1018, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 1030, "\"", 1058, 2);
            WriteAttributeValue("", 1035, "gridColumns_", 1035, 12, true);
#nullable restore
#line 25 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1047, Model.Id, 1047, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(">\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("name", " name=\"", 1094, "\"", 1126, 2);
            // gridSeparator_ is always rendered with a literal comma, whatever matrixSeparator
            // resolved to.
            WriteAttributeValue("", 1101, "gridSeparator_", 1101, 14, true);
#nullable restore
#line 26 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1115, Model.Id, 1115, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 1127, "\"", 1157, 2);
            WriteAttributeValue("", 1132, "gridSeparator_", 1132, 14, true);
#nullable restore
#line 26 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1146, Model.Id, 1146, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // This text input is the field the form posts. It is hidden with CSS and carries the
            // classes "thevalue" and "regex_RoleID".
            WriteLiteral(" value=\",\">\r\n            <input type=\"text\" class=\"thevalue regex_RoleID\" style=\"display:none\"");
            BeginWriteAttribute("name", " name=\"", 1252, "\"", 1281, 3);
            // The name gets a "[]" suffix while the id below does not, so script selectors like
            // '#gridData_17' still match by id.
            WriteAttributeValue("", 1259, "gridData_", 1259, 9, true);
#nullable restore
#line 27 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1268, Model.Id, 1268, 11, false);

#line default
#line hidden
#nullable disable
            WriteAttributeValue("", 1279, "[]", 1279, 2, true);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 1282, "\"", 1307, 2);
            WriteAttributeValue("", 1287, "gridData_", 1287, 9, true);
#nullable restore
#line 27 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1296, Model.Id, 1296, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" ");
#nullable restore
#line 27 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
// Adds the bare "required" attribute unless the parameter is optional, making the gridData_ field
// mandatory for validation.
Write(Model.IsOptional ? "" : "required");

#line default
#line hidden
#nullable disable
            WriteLiteral(">\r\n            <input type=\"hidden\" name=\"RoleID\" id=\"RoleID\"");
            BeginWriteAttribute("value", " value=\"", 1407, "\"", 1426, 1);
#nullable restore
#line 28 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
// The RoleID hidden input carries the parameter's own Id as its value.
WriteAttributeValue("", 1415, Model.Id, 1415, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The active styling marks selected rows. Pre-selected and clicked rows get the
            // "active" class from the script, and this CSS highlights them.
            WriteLiteral(@">
            <div style=""overflow:auto;width:540px;max-height:180px"">
                <style type=""text/css"">

                    tr:active {
                        font-weight: bold;
                        background-color: #9CCD65;
                    }

                    tbody > tr.active > td {
                        font-weight: bold;
                        background-color: #9CCD65;
                    }
                </style>

                <table");
            BeginWriteAttribute("id", " id=\"", 1912, "\"", 1933, 2);
            // The table starts empty. FillDataTable clears it and refills its header and body on
            // each successful response.
            WriteAttributeValue("", 1917, "grid_", 1917, 5, true);
#nullable restore
#line 45 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
WriteAttributeValue("", 1922, Model.Id, 1922, 11, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Script state and helpers follow. Names suffixed with Model.Id stay distinct per
            // grid. The unsuffixed helpers are redefined with the same bodies each time the
            // fragment appears on a page.
            WriteLiteral(@" class=""table table-bordered"" cellspacing=""0""></table>
                <script type=""text/javascript"">
                                                   var gridElements_");
#nullable restore
#line 47 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                              // gridElements_ holds the selected row keys in
                                              // selection order. It is the single source for the
                                              // gridData_ input's value.
                                              Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@" = [];
        function remove_");
#nullable restore
#line 48 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            // remove_ deletes only the first matching element and returns its former index, or -1.
            // Callers use that result to tell whether a value was present. The replaceAll helper
            // compiles its find argument as a regular expression, so separator characters with
            // regex meaning act as patterns.
            WriteLiteral(@"(array, element) {
            const index = array.indexOf(element);

            if (index !== -1) {
                array.splice(index, 1);
            }

            return index;
        }
        function isBlank(str) {
            return (!str || /^\s*$/.test(str));
        }

        function escapeHtml(value) {
            return String(value).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/""/g, '&quot;').replace(/'/g, '&#39;');
        }

        function replaceAll(str, find, replace) {
            return str.replace(new RegExp(find, 'g'), replace);
        }

        function typeCell");
#nullable restore
#line 66 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                        // typeCell reads the row and column from the cell input's id. For example,
                        // "txt-2-1" gives row 2 and column 1. It then rewrites that column inside
                        // the row's hidden value string.
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(object)\r\n        {\r\n            var separator = \'");
#nullable restore
#line 68 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                        // The separator goes in through Write, so it is HTML-encoded before it
                        // lands inside the JavaScript string.
                        Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"';
            var idObj = object.id;
            var valueObj = object.value;
            var rowExpected = idObj.split(""-"")[1];
            var colExpected = idObj.split(""-"")[2];
            var hiddenValue = $(""#hidden");
#nullable restore
#line 72 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                      // The hidden row element is found by an id built from "hidden", Model.Id,
                      // "_" and the row number.
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("_\" + rowExpected);\r\n            var rowValue = hiddenValue.html();\r\n            var rowValues = rowValue.split(\"");
#nullable restore
#line 74 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                      Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\");\r\n            valueObj = replaceAll(valueObj,\"");
#nullable restore
#line 75 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                      Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            // Separators are stripped from the typed text so it cannot add columns, and a blank
            // value becomes a single space. Trace with separator ",": the hidden "a,b,c" and typed
            // "x,y" in column 1 give "xy" and the new row "a,xy,c".
            WriteLiteral(@""", """");
            rowValues[colExpected] = isBlank(valueObj) ? "" "" : valueObj;
            var newRowValue = rowValues.join(""");
#nullable restore
#line 77 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                      Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@""");
            hiddenValue.html(newRowValue);

            if (remove_");
#nullable restore
#line 80 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                   // The old row plus two separators is the form FillDataTable stores for a
                   // selected row. Finding it means the row was selected, so the new value
                   // replaces it and the posted field is refreshed.
                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridElements_");
#nullable restore
#line 80 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(", rowValue + \'");
#nullable restore
#line 80 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                               Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 80 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                                                   Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\') !== -1) {\r\n\r\n                gridElements_");
#nullable restore
#line 82 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push(newRowValue + \'");
#nullable restore
#line 82 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                  Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 82 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                         Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#gridData_");
#nullable restore
#line 83 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 83 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");

            }

              if (remove_");
#nullable restore
#line 87 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                  // A second check looks for the old row with one trailing separator. If found, it
                  // also swaps in the new row with two trailing separators and refreshes the
                  // field.
                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridElements_");
#nullable restore
#line 87 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(", rowValue + \'");
#nullable restore
#line 87 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                              Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"') !== -1) {

          //      hiddenValue.html(newRowValue);
                gridElements_");
#nullable restore
#line 90 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push(newRowValue + \'");
#nullable restore
#line 90 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                  Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 90 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                         Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                $(\'#gridData_");
#nullable restore
#line 91 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 91 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            // FillDataTable sends three values read from the page's OrgUnit, TenantID and
            // SelectKundenverwalterRole elements as name/value pairs. isAutoSelect starts empty
            // and is compared against "true" when deciding pre-selection below.
            WriteLiteral(@");

            }



        }

                                                function FillDataTable() {
                                                    var isAutoSelect = """";
                                                    var data = [
                                                        { name: 'helperOrgUnit', value: $('#OrgUnit').val() },
                                                        { name: 'TenantID',value: $('#TenantID').val() },
                                                        { name: 'SelectKundenverwalterRole', value: $('#SelectKundenverwalterRole').val() }
                                                    ];

            $.ajax({
                type: 'POST',
                url: '/Tasks/GetPSGridData',
                async: true,
                cache: false,
                data: { kvPairs: data, id: '");
#nullable restore
#line 112 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                                                                  // The parameter Id goes along with the pairs, so the
                                                                                                                                  // server can tell which grid is asking.
                                                                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"' },
                success: function (json) {

                    $(""#grid_");
#nullable restore
#line 116 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                           Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Header cells depend on markers in the column name. A name wrapped in "#:" and ":#"
            // gives a hidden header. One wrapped in "%:" and ":%" is shown with only the first
            // occurrence of each marker removed, so "%:Name:%" shows as "Name". Any other name is
            // shown escaped as-is. A trailing hidden "D" header matches the key cell added to each
            // row.
            WriteLiteral(@""").empty();
                    var tableData = ""<thead> <tr>"";
                    for (var i = 0; i < json.Cols.length; i++) {

                        if (json.Cols[i].indexOf(""#:"") >= 0 && json.Cols[i].indexOf("":#"") >= 0) {
                            tableData += ""<th style='display:none'>"" + escapeHtml(json.Cols[i]) + ""</th>"";
                        } else if (json.Cols[i].indexOf(""%:"") >= 0 && json.Cols[i].indexOf("":%"") >= 0)
                        {
                            tableData += ""<th>"" + escapeHtml(json.Cols[i].replace(""%:"", """").replace("":%"", """")) + ""</th>"";
                        } else
                        {
                            tableData += ""<th>"" + escapeHtml(json.Cols[i]) + ""</th>"";
                        }
                    }
                    tableData += ""<th  style='display:none'>D</th>"";
                    tableData += ""</thead></tr>"";

                    $('#grid_");
#nullable restore
#line 139 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                      Write(Model.Id);

#line default
#line hidden
#nullable disable
            // One body row is built per index below json.MaxRows. Each row reads json.DS[i] as its
            // key and json.DataGrid[column][i] as its cell values.
            WriteLiteral(@"').append(tableData);

                    var tableRows = "" <tbody>"";
                    for (var i = 0; i < json.MaxRows; i++) {


                        var matrixSeparator = """);
#nullable restore
#line 143 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                          // This client-side matrixSeparator shadows nothing on
                                          // the server. It repeats the resolved separator for use
                                          // inside the success callback.
                                          Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\";\r\n                        var rowValue = \"");
#nullable restore
#line 144 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                    // DefaultValue is stringified, its server newlines become
                                    // separators, and the result is JavaScript-encoded.
                                    // WriteLiteral then emits it without a second HTML encoding,
                                    // so it stays a valid JS string literal.
                                    WriteLiteral(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(Model.DefaultValue.ToString().Replace(Environment.NewLine, matrixSeparator)));

#line default
#line hidden
#nullable disable
            // Any remaining CR/LF is turned into separators, then the default is split on a
            // doubled separator. With ",", the default "10,,20" splits into ["10","20"], so the
            // row whose DS key is "20" counts as pre-selected. The match uses loose equality
            // against each piece and stops at the first hit.
            WriteLiteral(@""";
                        var rowValues = rowValue.replace(/(?:\r\n|\r|\n)/g, matrixSeparator).split(matrixSeparator + matrixSeparator);
                        var rowDSValues = json.DS[i];
                        var isOk = false;

                        if (!isBlank(rowValue)) {
                            isAutoSelect = """";
                        }

                        for (var h = 0; h < rowValues.length; h++)
                        {
                            if (rowValues[h] == rowDSValues || isAutoSelect==""true"")
                            {
                                isOk = true;

                                gridElements_");
#nullable restore
#line 161 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                               Write(Model.Id);

#line default
#line hidden
#nullable disable
            // A pre-selected key is stored with two trailing separators, and the whole array is
            // copied into gridData_ at once. Assigning an array to a text input joins its elements
            // with commas, so ["20,,"] becomes "20,,".
            WriteLiteral(".push(rowDSValues + \'");
#nullable restore
#line 161 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                       Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\' + \'");
#nullable restore
#line 161 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                              Write(matrixSeparator);

#line default
#line hidden
#nullable disable
            WriteLiteral("\');\r\n                        $(\'#gridData_");
#nullable restore
#line 162 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                    Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 162 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Matched rows get the "active" class so they render highlighted and the click handler
            // treats them as selected. isAutoSelect is reset to empty for each next row.
            WriteLiteral(@");
                                break;
                            }
                        }

                        if (isOk || isAutoSelect==""true"") {
                            tableRows += ""<tr class='clickable-row active'>"";
                        } else
                        {
                            tableRows += ""<tr class='clickable-row'>"";
                        }
                        isAutoSelect = """";
                        for (var j = 0; j < json.Cols.length; j++) {

                            var rowVisibility = """";
                            var colReadOnly = """";
                            if (json.Cols[j].indexOf(""#:"") >= 0 && json.Cols[j].indexOf("":#"") >= 0) {
                                rowVisibility = ""style='display:none'"";
                            }

                            tableRows += ""<td "" + rowVisibility + ""><input  type='text' readonly autocomplete='off' name='txt-"" + i + ""-"" + j + ""'  id='txt-"" + i + ""-"" + j + ""' style='border:no");
            // Each cell is a read-only text input named txt-row-col, with its value and title
            // escaped from DataGrid. After the last column, a hidden cell with id hidden_row holds
            // the escaped DS key. gridNo_ is then set to the column count, which equals the index
            // of that key cell. With 3 columns, cells 0–2 hold data and cell 3 holds the key.
            WriteLiteral("ne;width:100%\' onkeyup=\'typeCell(this)\' title=\'\" + escapeHtml(json.DataGrid[json.Cols[j]][i])+\"\' value=\'\" + escapeHtml(json.DataGrid[json.Cols[j]][i]) + \"\'/></td>\";\r\n                            if (j == json.Cols.length - 1) {\r\n                                tableRows += \"<td style=\'display:none\' id=\'hidden_\"+i+\"\'>\" + escapeHtml(json.DS[i]) + \"</td>\";\r\n                            }\r\n\r\n                        }\r\n\r\n\r\n                        tableRows += \"</tr>\";\r\n\r\n                    }\r\n                    tableRows += \"</tbody>\";\r\n                    $(\'#gridNo_");
#nullable restore
#line 195 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                        Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').val(json.Cols.length);
                    $('#grid_");
#nullable restore
#line 196 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').append(tableRows);
                }
            });

        }


                                                $('#grid_");
#nullable restore
#line 202 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                   // The click handler is bound through the table
                                                   // element with a '.clickable-row' filter. Rows
                                                   // appended later by FillDataTable are handled
                                                   // without rebinding.
                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // jQuery's each passes the cell index as entry, and loose equality compares it with
            // the string from gridNo_. Only the key cell at index equal to the column count is
            // acted on.
            WriteLiteral(@"').on('click', '.clickable-row', function (event) {
                                                    if ($(this).hasClass(""active"")) {

                                                        $(this).removeClass('active');

                                                        $(this).find('td').each(function (entry) {
                                                            //  alert($(this));

                                                            if (entry == $('#gridNo_");
#nullable restore
#line 209 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()) {\r\n                                                                remove_");
#nullable restore
#line 210 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridElements_");
#nullable restore
#line 210 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Deselecting removes the key cell's innerHTML plus a comma from the array, refreshes
            // gridData_, and blurs the field so blur-bound handlers run.
            WriteLiteral(", $(this)[0].innerHTML + \",\");\r\n                                                                $(\'#gridData_");
#nullable restore
#line 211 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 211 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
                                                                $('#gridData_");
#nullable restore
#line 212 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').blur();

                                                            }
                                                        });
                                                    }
                                                    else {
                                                        $(this).addClass('active');

                                                        $(this).find('td').each(function (entry) {
                                                            //  alert($(this));

                                                            if (entry == $('#gridNo_");
#nullable restore
#line 224 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val()) {\r\n                                                                remove_");
#nullable restore
#line 225 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("(gridElements_");
#nullable restore
#line 225 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
#nullable disable
            // Selecting removes the key first and then pushes it, so repeated clicks never leave
            // two copies of the same entry in the array.
            WriteLiteral(@", $(this)[0].innerHTML + "","");
                                                                // console.debug($(this)[0].innerHTML);

                                                                gridElements_");
#nullable restore
#line 227 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(".push($(this)[0].innerHTML + \",\");\r\n                                                                $(\'#gridData_");
#nullable restore
#line 228 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral("\').val(gridElements_");
#nullable restore
#line 228 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                                                            Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
                                                                $('#gridData_");
#nullable restore
#line 229 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@"').blur();
                                                            }
                                                        })
                                                    }
                                                    console.debug(gridElements_");
#nullable restore
#line 233 "/Views/Tasks/Addons/HelperViews/Grid.cshtml"
                                                             // Logs the current selection array to the browser
                                                             // console after every row click.
                                                             Write(Model.Id);

#line default
#line hidden
#nullable disable
            WriteLiteral(@");
                                                });


                </script>

            </div>
        </div>
    </div>
</li>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled by the Razor view activator from the service container
        /// before ExecuteAsync runs. The private setters leave assignment to that activator.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Localization.IViewLocalizer Localizer { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
