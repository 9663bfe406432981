/*
 * Renders one workflow grid parameter as a table row. A partial view for the parameter comes
 * first, then a label cell, then a cell holding a table whose data-ralvidor attributes carry the
 * grid's settings and per-column schema for client-side script. Settings are read by Name from the
 * parameter's WfParameterConfigs, and each GridSchema entry becomes one set of column attributes,
 * ordered by its columnid. The current value is serialized as JSON into the table body, and the
 * posted value is flattened to text under the table when its DataType matches one of four known
 * shapes. Last, the parameter's name is stored in the request's Items, where later code in the
 * same request can read it.
 */
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AspNetCore;
using RALVIDOR.Flowster.Web;
using RALVIDOR.Flowster.Web.Infrastructure;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Localization;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Identity;

namespace AspNetCore
{
    /// <summary>
    /// Each attribute ties this page class to a Razor view file by that file's Sha256 checksum.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"2c3bf80a93673d595236eeea609b8d1141930594ade25a530a1a63eb98dae301", @"/Views/Tasks/Parameters/Grid.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_Grid : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole row in a fixed order: partial view, label cell, attribute-laden table,
        /// flattened posted data, and finally the Items entry. The markup is split across many
        /// WriteLiteral and Write calls, so moving one call changes where its text lands in the
        /// element.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
// The partial gets the same WorkflowParameterDto, and its output is written before the opening tr
// of this row.
Write(await Html.PartialAsync("_ParameterPartial.cshtml", Model));

WriteLiteral("<tr>\r\n    <td>");

#line 2 "/Views/Tasks/Parameters/Grid.cshtml"
   Write(Model.Label);

#line default
#line hidden
WriteLiteral("</td>\r\n    <td>\r\n\r\n");

#line 4 "/Views/Tasks/Parameters/Grid.cshtml"
        // When no config named MatrixSeparator exists, or the list itself is null, the separator
        // falls back to ";:". It is emitted below as the matrixseparator1 attribute.
        string MatrixSeparator = (Model.WfParameterConfigs?.FirstOrDefault(a => a.Name == "MatrixSeparator")?.Value ?? ";:");
        string MatrixSeparator2 = (Model.WfParameterConfigs?.FirstOrDefault(a => a.Name == "MatrixSeparator")?.Value ?? "|");

        string GridIsReadonly = Model.WfParameterConfigs
                                     .Where(a => a.Name == "GridIsReadonly")
                                     .Any(a => a.Name == "GridIsReadonly" && a.Value?.ToLower() == "true")
                                ? "readonly"
                                : "";

        string GridAutoSelect = Model.WfParameterConfigs != null
                                 ? Model.WfParameterConfigs
                                        .Where(a => a.Name == "GridAutoSelect")
                                        .Any(a => a.Name == "GridAutoSelect" && a.Value?.ToLower() == "true")
                                     ? "gridAutoSelectRows=1"
                                     : "gridAutoSelectRows=0"
                                 : "gridAutoSelectRows=0";


        // A flag is true only when a config with this exact name has the value "true" in any
        // letter case. Its attribute therefore reads "True" or "False", because a bool is
        // interpolated that way.
        bool MultiSelect = Model.WfParameterConfigs.Any(x => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true") ? true : false;
        bool AllGridData = Model.WfParameterConfigs.Any(x => x.Name.Equals("AllGridData") && x.Value.ToLower() == "true") ? true : false;
        bool AllowAddButton = Model.WfParameterConfigs.Any(x => x.Name.Equals("AllowAddButton") && x.Value.ToLower() == "true") ? true : false;
        bool AllowRemoveButton = Model.WfParameterConfigs.Any(x => x.Name.Equals("AllowRemoveButton") && x.Value.ToLower() == "true") ? true : false;
        string MaxNumberOfSelectedRows = Model.WfParameterConfigs.FirstOrDefault(x => x.Name.Equals("GridMaxNumberOfSelectedRows"))?.Value;
        bool Hidden = Model.WfParameterConfigs.Any(x => x.Name.Equals("Hidden") && x.Value == "true");
        var visibilityExpression = Model.WfParameterConfigs.FirstOrDefault(x => x.Name.Equals("VisibilityExpression") && x.Value != "");
        bool hasRegex = Model.WfParameterConfigs.Any(x => x.Name.Equals("Regex"));
        string customRegexMessage = Model.WfParameterConfigs.FirstOrDefault(o => o.Name == "CustomRegexMessage")?.Value;
        bool readRegex = Model.WfParameterConfigs.Any(x => x.Name.Equals("Regex"));


#line default
#line hidden
WriteLiteral("    ");

#line 40 "/Views/Tasks/Parameters/Grid.cshtml"
// Html.Raw writes its string without encoding, so this opens the wrapper div exactly as written.
// The matching close tag is written after the table.
Write(Html.Raw($@"<div data-ralvidor=""Popoverable"" class=""input-flow-component"">"));

#line default
#line hidden
WriteLiteral("\r\n        <table ");

#line 41 "/Views/Tasks/Parameters/Grid.cshtml"
          // The table's role is chosen from the validation code. A parameter whose Validation.Code
          // equals RequiredValidator is marked "MandatoryMatrix", and any other parameter,
          // including one with no Validation, is marked "Matrix".
          Write(Html.Raw($@"id=""{Model.HtmlId}"" data-ralvidor=""{(Model?.Validation?.Code == Validators.RequiredValidator ? "MandatoryMatrix" : "Matrix")}"""));

#line default
#line hidden
WriteLiteral("  type=\"text\" \r\n            readonly ");

#line 42 "/Views/Tasks/Parameters/Grid.cshtml"
             // Html.Encode turns a missing VisibilityExpression into an empty string, so the
             // attribute is always present and may be empty.
             Write(Html.Raw($@"data-ralvidor-visibilityExpression=""{Html.Encode(visibilityExpression?.Value)}"" "));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 43 "/Views/Tasks/Parameters/Grid.cshtml"
       // The regtest attribute reports only whether any config named Regex exists, as "True" or
       // "False". The custom message is HTML-encoded, and it is empty when no CustomRegexMessage
       // config exists.
       Write(Html.Raw($@"data-ralvidor-regtest=""{@readRegex}""  data-ralvidor-false=""{Html.Encode(customRegexMessage)}"" "));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 44 "/Views/Tasks/Parameters/Grid.cshtml"
       // The data type is looked up for this parameter's Name, with every "[]" removed. For
       // example, "System.String[]" becomes "System.String", and a missing DataType yields an
       // empty attribute value.
       Write(Html.Raw("data-ralvidor-datatype=\"" + $"{(ViewData.GetData(Model.Name)?.DataType == null ? "" : (ViewData.GetData(Model.Name)?.DataType).ToString().Replace("[]", ""))}" + "\""));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 45 "/Views/Tasks/Parameters/Grid.cshtml"
       Write(Html.Raw($@"data-ralvidor-multiselect=""{MultiSelect}"""));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 46 "/Views/Tasks/Parameters/Grid.cshtml"
       Write(Html.Raw($@"data-ralvidor-multiselect-mandatory-alldata=""{AllGridData}"""));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 47 "/Views/Tasks/Parameters/Grid.cshtml"
       Write(Html.Raw($@"data-ralvidor-multiselect-mandatory-matrixseparator=""{Html.Encode(MatrixSeparator2)}"""));

#line default
#line hidden
WriteLiteral("\r\n            ");

#line 48 "/Views/Tasks/Parameters/Grid.cshtml"
       Write(Html.Raw($@"data-ralvidor-multiselect-mandatory-matrixseparator1=""{Html.Encode(MatrixSeparator)}"""));

#line default
#line hidden
// Column 0 is fixed as a hidden Id column. This literal also closes the table start tag, so the
// GridSchema columns begin at whatever columnid their configs give.
WriteLiteral("\r\n            data-ralvidor-column0=\"type:hidden;name:Id\">\r\n\r\n");

#line 52 "/Views/Tasks/Parameters/Grid.cshtml"
            

#line default
#line hidden
WriteLiteral("\r\n");

#line 53 "/Views/Tasks/Parameters/Grid.cshtml"
             int matrixid = 0;
                // Only configs named GridSchema become columns. They are sorted by their columnid
                // parsed as an integer, so "10" comes after "2" rather than before it as a string
                // sort would place it.
                foreach (var prm in Model.WfParameterConfigs.Where(a => a.Name == "GridSchema").OrderBy(a => Convert.ToInt32(a.Config["columnid"].Value))){
                    matrixid = matrixid + 1;

#line default
#line hidden
// Each schema entry opens a th start tag. The attribute calls that follow all go inside it, up to
// the ">" written at the end of the loop body.
WriteLiteral("\r\n                    <th ");

#line 56 "/Views/Tasks/Parameters/Grid.cshtml"
                     // The attribute name is built from columnid. For example, columnid "2", type
                     // "Text" and column "Qty" give data-ralvidor-column2="type:Text;name:Qty".
                     // Values are HTML-encoded by hand because Html.Raw writes the string as is.
                     Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}=""type:{Html.Encode(prm.Type)};name:{Html.Encode(prm?.Config["column"]?.Value)}"""));

#line default
#line hidden
WriteLiteral("\r\n                        ");

#line 57 "/Views/Tasks/Parameters/Grid.cshtml"
              // Label, width, formula and the later option strings are HTML-encoded. Width always
              // gets a "%" appended, so a width of "25" gives "25%" and a missing width gives just
              // "%".
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-label=""{Html.Encode(prm?.Config["label"]?.Value)}"""));

#line default
#line hidden
WriteLiteral("\r\n                        ");

#line 58 "/Views/Tasks/Parameters/Grid.cshtml"
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-width=""{Html.Encode(prm?.Config["width"]?.Value)}%"""));

#line default
#line hidden
WriteLiteral("\r\n                        ");

#line 59 "/Views/Tasks/Parameters/Grid.cshtml"
              // Only the exact string "true" counts. "True", a missing value, or anything else all
              // write "false"; the mandatory attribute below follows the same rule with the
              // "needed" key.
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-hidden=""{(prm?.Config["hidden"]?.Value == "true" ? "true" : "false")}"""));

#line default
#line hidden
WriteLiteral("\r\n                        ");

#line 60 "/Views/Tasks/Parameters/Grid.cshtml"
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-formula=""{Html.Encode(prm?.Config["FormulaExpression"]?.Value)}"""));

#line default
#line hidden
WriteLiteral("\r\n                        ");

#line 61 "/Views/Tasks/Parameters/Grid.cshtml"
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-mandatory=""{(prm?.Config["needed"]?.Value == "true" ? "true" : "false")}"""));

#line default
#line hidden
WriteLiteral(" \r\n\r\n");

#line 63 "/Views/Tasks/Parameters/Grid.cshtml"
                            

#line default
#line hidden
WriteLiteral("                        ");

#line 64 "/Views/Tasks/Parameters/Grid.cshtml"
              // TryGetValue keeps a missing DropDownListItems key from writing anything but an
              // empty -opt attribute. With columnid "3" and no list, the output is
              // data-ralvidor-column3-opt="".
              Write(Html.Raw("data-ralvidor-column" + prm?.Config["columnid"]?.Value + (prm != null && prm.Config.TryGetValue("DropDownListItems", out var scfg1) ? $"-opt=\"{Html.Encode(scfg1.Value)}\"" : "-opt=\"\"")));

#line default
#line hidden
WriteLiteral("\r\n");

#line 65 "/Views/Tasks/Parameters/Grid.cshtml"
                        

#line default
#line hidden
WriteLiteral("                        ");

#line 66 "/Views/Tasks/Parameters/Grid.cshtml"
              // This uses the same pattern as -opt, taking its value from the EnhanceExpression
              // entry when that entry exists.
              Write(Html.Raw("data-ralvidor-column" + prm?.Config["columnid"]?.Value + (prm != null && prm.Config.TryGetValue("EnhanceExpression", out var scfg) ? $"-enhance=\"{Html.Encode(scfg.Value)}\"" : "-enhance=\"\"")));

#line default
#line hidden
WriteLiteral("\r\n");

#line 67 "/Views/Tasks/Parameters/Grid.cshtml"
                        

#line default
#line hidden
WriteLiteral("                        ");

#line 68 "/Views/Tasks/Parameters/Grid.cshtml"
              // Every column receives the parameter-level data type, the same value as the table's
              // datatype attribute, not a type of its own.
              Write(Html.Raw($@"data-ralvidor-column{prm?.Config["columnid"]?.Value}-datatype=""{(ViewData.GetData(Model.Name)?.DataType == null ? "" : (ViewData.GetData(Model.Name)?.DataType).ToString().Replace("[]", ""))}"""));

#line default
#line hidden
WriteLiteral(" \r\n                    >\r\n");

#line 70 "/Views/Tasks/Parameters/Grid.cshtml"
                }

#line default
#line hidden
WriteLiteral("            </th>\r\n");

#line 72 "/Views/Tasks/Parameters/Grid.cshtml"
        

#line default
#line hidden
WriteLiteral("        <tbody>\r\n            <td>");

#line 73 "/Views/Tasks/Parameters/Grid.cshtml"
           // The model's current Value goes into the single body cell as JSON text, where client
           // script can read it.
           Write(Json.Serialize(Model.Value));

#line default
#line hidden
WriteLiteral("</td>\r\n        </tbody>\r\n        </table>\r\n    </div>\r\n    ");

#line 76 "/Views/Tasks/Parameters/Grid.cshtml"
Write(Html.Raw($@"<B>printing data from grid</B>"));

#line default
#line hidden
WriteLiteral("<br />\r\n");

#line 77 "/Views/Tasks/Parameters/Grid.cshtml"

        // The posted value is flattened to one string, with the branch chosen by comparing
        // DataType to the runtime type name. A DataType matching none of the four names leaves the
        // string empty.
        string printedData = "";

        if (Model.DataType == "System.Object[][]")
        {

            // Cells within a row are joined with " ;;; ", and rows are appended with no separator
            // between them. For example, rows {"a","b"} and {"c"} give "a ;;; bc".
            object[][] dataArray = ((object[][])Model.PostedValue);

            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Length; i++)
                {
                    for (int j = 0; j < dataArray[i].Length; j++)
                    {
                        printedData += dataArray[i][j];
                        if (j != dataArray[i].Length - 1)
                        {
                            printedData += " ;;; ";
                        }
                    }
                }
            }
        }
        else if (Model.DataType == "System.String[,]")
        {
            // A null cell adds no text, but its separator is still written. A row {"x", null, "z"}
            // gives "x ;;;  ;;; z".
            String[,] dataArray = ((String[,])Model.PostedValue);

            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.GetLength(0); i++)
                {
                    for (int j = 0; j < dataArray.GetLength(1); j++)
                    {
                        if ((dataArray[i, j]) != null)
                        {
                            printedData += (dataArray[i, j]);
                        }
                        if (j != dataArray.GetLength(1) - 1)
                        {
                            printedData += " ;;; ";
                        }
                    }
                }
            }
        }
        else if (Model.DataType == "System.Collections.Generic.List`1[RALVIDOR.RestApi.FreeContent.FreeContent[]]")
        {
            // This list holds one FreeContent array per row, and each element's Value is what gets
            // printed.
            var dataArray = (List<RALVIDOR.RestApi.FreeContent.FreeContent[]>)Model.PostedValue;

            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Count; i++)
                {
                    for (int j = 0; j < dataArray[i].Length; j++)
                    {
                        printedData += dataArray[i][j].Value;
                        if (j != dataArray[i].Length - 1)
                        {
                            printedData += " ;;; ";
                        }
                    }
                }
            }
        }
        else if (Model.DataType == "System.Collections.Generic.List`1[System.Collections.Generic.Dictionary`2[System.String,System.String]]")
        {
            // The "as" cast yields null if PostedValue is of another type, and the null check then
            // skips the loop.
            var dataArray = Model.PostedValue as List<Dictionary<string, string>>;

            if (dataArray != null)
            {
                for (int i = 0; i < dataArray.Count; i++)
                {
                    foreach (KeyValuePair<string, string> entry in dataArray[i])
                    {
                        // Each dictionary value is followed by a tab, and each row ends with "<br
                        // />". Keys are not printed, and values appear in the dictionary's
                        // enumeration order.
                        printedData += entry.Value + "\t";
                    }
                    printedData += "<br />";
                }
            }
        }

#line default
#line hidden
WriteLiteral("    ");

#line 162 "/Views/Tasks/Parameters/Grid.cshtml"
Write(printedData);

#line default
#line hidden
WriteLiteral("\r\n</td>\r\n</tr>\r\n");

#line 165 "/Views/Tasks/Parameters/Grid.cshtml"
     

#line default
#line hidden

#line 166 "/Views/Tasks/Parameters/Grid.cshtml"
      
        // Items.Add throws if the key "AttendGridMatrixTable" is already set in this request.
        // Because of that, a second grid rendered in the same request would fail at this line.
        ViewContext.HttpContext.Items.Add("AttendGridMatrixTable", Model.Name);
    

#line default
#line hidden

        }
        #pragma warning restore 1998
        /// <summary>
        /// The Razor page activator fills these properties before ExecuteAsync runs. Json and Html
        /// are the ones this page uses, for serializing the value, encoding attributes and
        /// rendering the partial.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }

#line 167 "/Views/Tasks/Parameters/Grid.cshtml"
           
    }
}
