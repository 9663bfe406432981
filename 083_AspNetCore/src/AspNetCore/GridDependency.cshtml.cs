namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
    using Newtonsoft.Json;
    using System.Data;
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
    /// <summary>
    /// The two checksum attributes record a SHA-256 checksum for each named view file, the grid
    /// view and the shared imports file, and tie this class to those paths. The checksum given for
    /// the imports file is the same string that the imports page class further down carries.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"8f769667d82369fe88242aebc26e0ce3a7a26bceff0f73e247d2d140f7205ffb", @"/Views/Tasks/Dependencies/GridDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"SHA256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_GridDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment in one pass, top to bottom: hidden inputs, the value field,
        /// the script, then the search area, table shell and buttons. The C# values worked out at
        /// the start are written into the script as fixed text, so the browser code cannot change
        /// them and a different Config needs a new render. The method contains no await, which is
        /// why warning 1998 is turned off around it.
        /// </summary>
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");
#line 2 "/Views/Tasks/Dependencies/GridDependency.cshtml"


            
            // toFirstRow is the cell separator for everything below: it goes between the cells of
            // a row string and, written twice, ends each row. It is the value of the first Config
            // entry named MatrixSeparator, or "," when there is none. Example: with no such entry,
            // a row with cells a and b is stored in gridElements_{Id} as "a,b,,". Each time it is
            // put into the script it goes through Write, so it is HTML-encoded on the way.
            string toFirstRow = Model.Config.FirstOrDefault(a => a.Name == "MatrixSeparator") != null ? Model.Config.FirstOrDefault(a => a.Name == "MatrixSeparator").Value : ",";
            // allowMultipleRows decides between single-line controls and textareas, both for the
            // value field just below and for every cell that parseGridJson{Id} and addNewRow{Id}
            // build, and it also changes how the stored default value is split into rows. It is
            // compared with "true" after lower-casing on both server and client, so "True" or
            // "TRUE" turns it on and any other text leaves single-line inputs.
            string allowMultipleRows = ParameterHelper.GetValueFromConfig(Model, "AllowMultipleRowsInOnCell", false);

#line default
#line hidden
// Three hidden inputs share the parameter id as suffix. gridNo_{Id} later receives from
// parseGridJson{Id} one plus the number of visible columns, and toggleAll_{Id} and the row click
// handler use it as the index of the cell whose text they collect. gridColumns_{Id} is written
// with a name and id only. gridSeparator_{Id} carries toFirstRow as its value.
WriteLiteral("                                                                <input type=\"hidden\"");
// Each attribute is written in parts: BeginWriteAttribute opens it with its prefix and closing
// quote and gives the number of parts that follow as its last argument, each WriteAttributeValue
// adds one part, and EndWriteAttribute closes it. The last flag of WriteAttributeValue is true for
// literal text written as is and false for a value that is HTML-encoded on write. Here the parts
// are "gridNo_" and Model.Id, giving for example name="gridNo_42".
BeginWriteAttribute("name", " name=\"", 627, "\"", 652, 2);
WriteAttributeValue("", 634, "gridNo_", 634, 7, true);
#line 11 "/Views/Tasks/Dependencies/GridDependency.cshtml"
// Model.Id is the suffix that keeps this grid's elements apart from those of other grid parameters
// rendered on the same page. Every id in the markup and every selector in the script that ends in
// the id has to receive the same value, or a handler would look up an element that does not exist.
WriteAttributeValue("", 641, Model.Id, 641, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 653, "\"", 676, 2);
WriteAttributeValue("", 658, "gridNo_", 658, 7, true);
#line 11 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 665, Model.Id, 665, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" />\r\n                                                                <input type=\"hidden\"");
BeginWriteAttribute("name", " name=\"", 766, "\"", 796, 2);
WriteAttributeValue("", 773, "gridColumns_", 773, 12, true);
#line 12 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 785, Model.Id, 785, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 797, "\"", 825, 2);
WriteAttributeValue("", 802, "gridColumns_", 802, 12, true);
#line 12 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 814, Model.Id, 814, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" />\r\n                                                                <input type=\"hidden\"");
BeginWriteAttribute("name", " name=\"", 915, "\"", 947, 2);
WriteAttributeValue("", 922, "gridSeparator_", 922, 14, true);
#line 13 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 936, Model.Id, 936, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 948, "\"", 978, 2);
WriteAttributeValue("", 953, "gridSeparator_", 953, 14, true);
#line 13 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 967, Model.Id, 967, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 979, "\"", 1005, 1);
#line 13 "/Views/Tasks/Dependencies/GridDependency.cshtml"
// The separator is also exposed as this input's value. Because it is written as a non-literal part
// it is HTML-encoded, so a separator such as "&" appears as an entity in the markup and reads back
// as "&" through the DOM.
WriteAttributeValue("", 987, toFirstRow, 987, 18, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" />\r\n                                                                <input type=\"hidden\"");
// The fourth hidden input uses Model.Name as both name and id and holds Model.Id as its value, so
// a form post carries the parameter's name paired with its id.
BeginWriteAttribute("name", " name=\"", 1095, "\"", 1115, 1);
#line 14 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1102, Model.Name, 1102, 13, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 1116, "\"", 1134, 1);
#line 14 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1121, Model.Name, 1121, 13, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 1135, "\"", 1154, 1);
#line 14 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1143, Model.Id, 1143, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" />\r\n");
#line 15 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                      // The visible value field is a single-line input
                                                      // unless allowMultipleRows is "true" in any case;
                                                      // then the same attributes go on a textarea, because
                                                      // a text input drops line breaks from its value and
                                                      // a textarea keeps them. Both forms share the name
                                                      // gridData_{Id}[] and the id gridData_{Id}. The
                                                      // script finds the field by that id and overwrites
                                                      // its value with the joined row strings, so this
                                                      // field, and not the table cells, holds what the
                                                      // form posts for the grid.
                                                      if (allowMultipleRows.ToLower() != "true")
                                                      {


#line default
#line hidden
// Although its type is text, the field is kept out of sight with visibility:hidden; it still takes
// part in the form and in validation. The onblur handler here is what the script reaches when it
// blurs the field after preselecting rows.
WriteLiteral("                                                                    <input type=\"text\"");
// CheckDependencies receives the field and the triggerOnEmpty flag from ViewData. The flag is
// turned into text and lower-cased, so a Boolean True is written as the script literal true. The
// last part, an empty value with a space prefix, leaves the attribute text ending in ") ".
BeginWriteAttribute("onblur", " onblur=\"", 1307, "\"", 1390, 4);
WriteAttributeValue("", 1316, "CheckDependencies(this,", 1316, 23, true);
WriteAttributeValue(" ", 1339, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 1340, 48, false);
WriteAttributeValue("", 1388, ")", 1388, 1, true);
WriteAttributeValue(" ", 1389, "", 1390, 1, true);
EndWriteAttribute();
// The class list puts thevalue, regex_{Name} and grid-control on the field. The thevalue class is
// what the script searches for: CheckDependencies is called on the .thevalue elements inside
// paramList_{Id}, and triggerDepsChecksFromTrigger{Id} looks for .thevalue elements with a given
// data-id inside a parameter group.
BeginWriteAttribute("class", " class=\"", 1391, "\"", 1438, 4);
WriteAttributeValue("", 1399, "thevalue", 1399, 8, true);
WriteAttributeValue(" ", 1407, "regex_", 1408, 7, true);
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1414, Model.Name, 1414, 11, false);

#line default
#line hidden
WriteAttributeValue(" ", 1425, "grid-control", 1426, 13, true);
EndWriteAttribute();
// The name ends in "[]" while the id does not, so the script's #gridData_{Id} selectors need no
// escaping of brackets.
BeginWriteAttribute("name", " name=\"", 1439, "\"", 1468, 3);
WriteAttributeValue("", 1446, "gridData_", 1446, 9, true);
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1455, Model.Id, 1455, 11, false);

#line default
#line hidden
WriteAttributeValue("", 1466, "[]", 1466, 2, true);
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 1469, "\"", 1494, 2);
WriteAttributeValue("", 1474, "gridData_", 1474, 9, true);
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 1483, Model.Id, 1483, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" ");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                     // The required attribute is written only when the
                                                                                                                                                     // parameter is not optional, so form validation can
                                                                                                                                                     // refuse to submit while the script has left the
                                                                                                                                                     // field empty, for example after the header checkbox
                                                                                                                                                     // is cleared or a row-limit check sets the value to
                                                                                                                                                     // null.
                                                                                                                                                     if (!Model.IsOptional)
                                                                                                                                                    {

#line default
#line hidden
WriteLiteral(" required");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                          }

#line default
#line hidden
// data-id holds Model.Id and data-pgid the parameter group id. Write HTML-encodes each value, and
// a group id without a value writes nothing, leaving data-pgid="".
WriteLiteral(" data-id=\"");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral("\" data-pgid=\"");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                     Write(Model.IdWfParameterGroup);

#line default
#line hidden
// data-dependson lists the keys of Model.DependsOn and data-dependencies the keys of
// Model.Dependents, each joined with commas; for example keys 3 and 7 give "3,7", and an empty
// collection gives an empty attribute. The DependsOn keys pass through string.Format("{0}") of
// their ToString, which gives the same text as their ToString alone.
WriteLiteral("\" style=\"visibility:hidden;\" data-dependson=\"");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                                       Write(string.Join(",", Model.DependsOn.Select(x => string.Format("{0}", x.Key.ToString())).ToArray()));

#line default
#line hidden
WriteLiteral("\" data-dependencies=\"");
#line 17 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                  Write(string.Join<int>(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
WriteLiteral("\" />\r\n");
#line 18 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                       }
                                                       else
                                                       {

#line default
#line hidden
// The textarea branch repeats every attribute of the input branch above; only the element and its
// closing tag differ, so a change made to one branch has to be copied to the other to keep both
// modes alike.
WriteLiteral("                                                                    <textarea");
BeginWriteAttribute("onblur", " onblur=\"", 1931, "\"", 2014, 4);
WriteAttributeValue("", 1940, "CheckDependencies(this,", 1940, 23, true);
WriteAttributeValue(" ", 1963, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 1964, 48, false);
WriteAttributeValue("", 2012, ")", 2012, 1, true);
WriteAttributeValue(" ", 2013, "", 2014, 1, true);
EndWriteAttribute();
BeginWriteAttribute("class", " class=\"", 2015, "\"", 2062, 4);
WriteAttributeValue("", 2023, "thevalue", 2023, 8, true);
WriteAttributeValue(" ", 2031, "regex_", 2032, 7, true);
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 2038, Model.Name, 2038, 11, false);

#line default
#line hidden
WriteAttributeValue(" ", 2049, "grid-control", 2050, 13, true);
EndWriteAttribute();
BeginWriteAttribute("name", " name=\"", 2063, "\"", 2092, 3);
WriteAttributeValue("", 2070, "gridData_", 2070, 9, true);
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 2079, Model.Id, 2079, 11, false);

#line default
#line hidden
WriteAttributeValue("", 2090, "[]", 2090, 2, true);
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 2093, "\"", 2118, 2);
WriteAttributeValue("", 2098, "gridData_", 2098, 9, true);
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 2107, Model.Id, 2107, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" ");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                     if (!Model.IsOptional)
                                                                                                                                                    {

#line default
#line hidden
WriteLiteral(" required");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                          }

#line default
#line hidden
WriteLiteral(" data-id=\"");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral("\" data-pgid=\"");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                     Write(Model.IdWfParameterGroup);

#line default
#line hidden
WriteLiteral("\" style=\"visibility:hidden;\" data-dependson=\"");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                                       Write(string.Join(",", Model.DependsOn.Select(x => string.Format("{0}", x.Key.ToString())).ToArray()));

#line default
#line hidden
WriteLiteral("\" data-dependencies=\"");
#line 20 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                  Write(string.Join<int>(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
// The textarea is closed with no content between the tags, so it starts empty until the script
// writes the joined row strings into it.
WriteLiteral("\"></textarea>\r\n");
#line 21 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                       }

                                                       // gridReadonly is "false" when there is no
                                                       // GridIsReadonly entry, "true" when some entry has
                                                       // the value "true" in any case, and null when
                                                       // entries exist but none is "true", because the
                                                       // second lookup then finds nothing. Every later test
                                                       // compares it with "true", so null acts like
                                                       // "false"; written into the script, null gives an
                                                       // empty string.
                                                       string gridReadonly = Model.Config.FirstOrDefault(a => a.Name == "GridIsReadonly") != null ? Model.Config.FirstOrDefault(a => a.Name == "GridIsReadonly" && a.Value?.ToLower() == "true")?.Value?.ToLower() : "false";
                                                       // autoSelect follows the same three-way pattern for
                                                       // GridAutoSelect and gives "false", "true" or null.
                                                       // It becomes the starting isAutoSelect in
                                                       // FillDataTable_{Id}, and parseGridJson{Id} reacts
                                                       // only to the exact text "true".
                                                       string autoSelect = Model.Config.FirstOrDefault(a => a.Name == "GridAutoSelect") != null ? Model.Config.FirstOrDefault(a => a.Name == "GridAutoSelect" && a.Value?.ToLower() == "true")?.Value?.ToLower() : "false";
                                                       // multipleSelect is the first MultiSelect entry
                                                       // whose value is "true", or null. Only null versus
                                                       // not-null matters later: it picks checkboxes or
                                                       // radio buttons for row selection and decides
                                                       // whether the header gets a select-all checkbox. In
                                                       // the script it appears as the Boolean
                                                       // multipleSelect != null.
                                                       var multipleSelect = Model.Config.FirstOrDefault(x => x.Name.Equals("MultiSelect") && x.Value.ToLower() == "true");
                                                       // sendAllGridData switches the grid to posting every
                                                       // row instead of the selection: rows get a remove
                                                       // icon instead of a selection box, and cell edits,
                                                       // adds and removals rewrite gridData_{Id} directly.
                                                       var sendAllGridData = Model.Config.Any(x => x.Name.Equals("AllGridData") && x.Value.ToLower() == "true");

                                                       // Send-all mode turns off the selection features:
                                                       // multipleSelect and autoSelect become null and the
                                                       // default value is emptied, so no row is
                                                       // preselected. Because multipleSelect is null before
                                                       // the limit parsing below, no row limit is read in
                                                       // this mode and none of the range checks are written
                                                       // into the script.
                                                       if (sendAllGridData)
                                                       {
                                                           multipleSelect = null;
                                                           autoSelect = null;
                                                           // With DefaultValue empty, the default rows that
                                                           // parseGridJson{Id} compares against become [""], so
                                                           // every data row goes to the send-all push there
                                                           // rather than being chosen by a stored default.
                                                           Model.DefaultValue = "";
                                                       }
                                                       // minRows, maxRows and hasLimitedNumberOfRows keep
                                                       // these starting values unless multi-select is on
                                                       // and a GridMaxNumberOfSelectedRows entry exists.
                                                       // While the flag stays false, none of the row-count
                                                       // checks are written into the script at all.
                                                       var minRows = 0;
                                                       var maxRows = 0;
                                                       var hasLimitedNumberOfRows = false;
                                                       // Every occurrence of Constants.DefaultSeparator is
                                                       // removed from the default value before it is
                                                       // compared with row data. A null default stays null
                                                       // because each call is reached through ?., and the
                                                       // script then receives an empty string for it.
                                                       Model.DefaultValue = Model.DefaultValue?.ToString().Replace(Constants.DefaultSeparator,string.Empty);
                                                       if (multipleSelect != null)
                                                       {
                                                           // The limit entry is read as "max;min": the part
                                                           // before the first ';' is the maximum and the part
                                                           // after it the minimum. Example: "5;2" gives maxRows
                                                           // 5 and minRows 2.
                                                           var rowsAllowed = Model.Config.FirstOrDefault(x => x.Name.Equals("GridMaxNumberOfSelectedRows"));
                                                           if (rowsAllowed != null)
                                                           {

                                                                // Each half is parsed in its own try, so a bad half
                                                                // leaves the other one usable. A missing minimum, as
                                                                // in "5" where index 1 does not exist, or a
                                                                // non-numeric one leaves minRows at 0.
                                                                // Convert.ToInt32 accepts surrounding spaces and a
                                                                // sign, so "5; 2" still gives 2.
                                                                try
                                                                {
                                                                    minRows = Convert.ToInt32(rowsAllowed.Value.Split(';')[1]);

                                                                }
                                                                catch
                                                                {

                                                                }
                                                                // A null Value also ends up in these catch blocks,
                                                                // because the Split call sits inside the try.
                                                                try
                                                                {
                                                                    maxRows = Convert.ToInt32(rowsAllowed.Value.Split(';')[0]);

                                                                }
                                                                catch
                                                                {
                                                                    // A missing or non-numeric maximum, including an
                                                                    // empty value, falls back to 99. Example: "abc"
                                                                    // fails both parses and gives minRows 0 and maxRows
                                                                    // 99.
                                                                    maxRows = 99;
                                                                }

                                                               // The limit counts as set when either bound is
                                                               // positive. "0;0" leaves it unset, while "abc" sets
                                                               // it with the range 0 to 99, so the checks below
                                                               // then only reject more than 99 selected rows.
                                                               if (minRows > 0 ||  maxRows>0)
                                                               {
                                                                   hasLimitedNumberOfRows = true;
                                                               }


                                                           }
                                                           //in this case we don't need this information anymore
                                                           rowsAllowed = null;
                                                       }

                                                       // addNewRows and removeRows are true when
                                                       // AllowAddButton or AllowRemoveButton has the value
                                                       // "true" in any case. At page ready the script hides
                                                       // the matching button when its flag is off, and
                                                       // removeRows also greys out and blocks the per-row
                                                       // remove icons of send-all mode.
                                                       var addNewRows = Model.Config.Any(x => x.Name.Equals("AllowAddButton") && x.Value.ToLower() == "true");
                                                       var removeRows = Model.Config.Any(x => x.Name.Equals("AllowRemoveButton") && x.Value.ToLower() == "true");


#line default
#line hidden
// The script starts here; every function below is written once per grid and, apart from a few
// helpers, carries the id in its name. The page-level isAsc declared first is shadowed by the
// local variable of the same name in sortTable_{Id}.
WriteLiteral(@"                                                            <script type=""text/javascript"">
                                                                      var isAsc = false;
                                                                       var gridElements_");
#line 71 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                    // gridElements_{Id} is a page-level list of row
                                                                                                    // strings, each ending in two separators. The
                                                                                                    // handlers below rebuild or edit it and then join it
                                                                                                    // with defaultGridRowSeparator into gridData_{Id};
                                                                                                    // the id in its name gives each grid its own list
                                                                                                    // while all grids share one script scope.
                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" = [];
                                                                    function filterData_");
#line 72 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                         // filterData_{Id} shows only body rows where some
                                                                                         // visible cell's first child has a value containing
                                                                                         // the search text, ignoring case and surrounding
                                                                                         // spaces. Cells are scanned left to right: a miss
                                                                                         // hides the row, a hit shows it and stops the scan,
                                                                                         // so any single match keeps it visible. An empty
                                                                                         // search matches every row, since indexOf("") is 0.
                                                                                         // A checkbox's value is "on" by default, so a search
                                                                                         // such as "o" matches every row through its
                                                                                         // selection cell.
                                                                                         Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"() {
                                                                        var value = $(""#search_");
#line 73 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                              // search_{Id} is written after this script, in the
                                                                                              // search area at the end of the fragment;
                                                                                              // filterData_{Id} runs only on keyup of that input,
                                                                                              // by which time the element exists.
                                                                                              Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""").val();
                                                                        var rows = $(""#grid_");
#line 74 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                         Write(Model.Id);

#line default
#line hidden
// The loop starts at 1 because row 0 of the table is the header row built by parseGridJson{Id}.
// Cells whose first child has no value property, such as a remove icon, are skipped and do not
// affect the row.
WriteLiteral(@""")[0].rows;
                                                                        for (var i = 1; i < rows.length; i++) {
                                                                            var cells = rows[i].children;
                                                                            for (var j = 0; j < cells.length; j++) {
                                                                                if (cells[j].style.display != ""none"") {
                                                                                    var valueFromCell = cells[j].children[0].value;
                                                                                    if (valueFromCell != undefined) {
                                                                                        if (valueFromCell.toLowerCase().trim(' ').indexOf(value.toLowerCase().trim(' ')) == -1) {
                                                                                            rows[i].style.display = ""none");
            WriteLiteral(@""";
                                                                                        } else {
                                                                                            rows[i].style.display = """";
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                    }

                                                                    function cellTyped");
#line 97 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                        // cellTyped{Id} runs when a cell control loses focus
                                                                                        // and does nothing unless send-all is on. It then
                                                                                        // collects the text of this grid's hidden row-data
                                                                                        // cells, turns an empty text into a single space,
                                                                                        // keeps each text for which trimChars with the
                                                                                        // separator returns something truthy, adds two
                                                                                        // separators to it, and writes the joined result to
                                                                                        // gridData_{Id}. The posted value then follows the
                                                                                        // rows currently in the table.
                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral("(control) {\r\n                                                                          if (\"");
#line 98 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                          // sendAllGridData is a C# Boolean, and Write renders
                                                                          // it as "True" or "False"; each script test
                                                                          // therefore lower-cases it before comparing with
                                                                          // "true". The same applies to every Boolean written
                                                                          // into the script below.
                                                                          Write(sendAllGridData);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() != ""true"") {
                                                                               return;//do nothing if it is not configured
                                                                          }
                                                                           var elementId = $(control).attr('id');
                                                                           var allValues = $(""[id*=hidden");
#line 103 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      // The attribute selector matches ids containing
                                                                                                      // hidden{Id}_, which are the hidden row-data cells
                                                                                                      // that parseGridJson{Id} and addNewRow{Id} add as
                                                                                                      // the last cell of each row; they are taken in
                                                                                                      // document order.
                                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"_]"");
                                                                           var allElements = [];
                                                                           for (var i = 0; i < allValues.length; i++)
                                                                           {
                                                                               var currentValue = $(allValues[i]).text();
                                                                               if(currentValue === '') {
                                                                                   currentValue = "" "";//add an empty space if we don't have value
                                                                               }
                                                                               if (currentValue.trimChars('");
#line 114 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      Write(toFirstRow);

#line default
#line hidden
WriteLiteral("')) {\r\n                                                                                   allElements.push(currentValue + \'");
#line 115 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                              Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\' + \'");
#line 115 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral("');\r\n                                                                               }\r\n                                                                           }\r\n\r\n                                                                        $('#gridData_");
#line 120 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
// defaultGridRowSeparator, a page-level script value, goes between the row strings when the list
// is joined into the field.
WriteLiteral("').val(allElements.join(defaultGridRowSeparator)); //set all data to grid data hidden field\r\n                                                                     }\r\n\r\n\r\n                                                                     function remove_");
#line 123 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                      // remove_{Id} deletes the first element equal to the
                                                                                      // given one from the array in place and returns its
                                                                                      // former index; when the element is not present it
                                                                                      // returns -1 and leaves the array unchanged.
                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(array, element) {
                                                                        const index = array.indexOf(element);

                                                                        if (index !== -1) {
                                                                            array.splice(index, 1);
                                                                        }

                                                                        return index;
                                                                    }
                                                                    function typeCell");
#line 134 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                        // typeCell{Id} runs on each keyup in a text cell and
                                                                                        // on each change of a drop-down, and writes the
                                                                                        // edited cell back into its row's data. Control ids
                                                                                        // have the form txt{Id}-row-col or dl{Id}-row-col,
                                                                                        // so the parts after the first and second dash give
                                                                                        // the row and the column. It splits the hidden
                                                                                        // cell's text at the separator, replaces the entry
                                                                                        // at that column, and stores the row back in the
                                                                                        // hidden cell and in gridElements_{Id}.
                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(object)
                                                                    {
                                                                        var separator = '");
#line 136 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@"';
                                                                        var idObj = object.id;
                                                                        var valueObj = object.value;
                                                                        var rowExpected = idObj.split(""-"")[1];
                                                                        var colExpected = idObj.split(""-"")[2];
                                                                        var hiddenValue = $(""#hidden");
#line 141 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                 // The hidden cell is found by the id hidden{Id}_row.
                                                                                                 // removeAllGridRow{Id} renumbers these ids together
                                                                                                 // with the control ids after a deletion, so the row
                                                                                                 // number parsed from a control's id keeps pointing
                                                                                                 // at its own row.
                                                                                                 Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"_"" + rowExpected);
                                                                        var rowValue = hiddenValue.text();
                                                                        var rowValues = rowValue.split(""");
#line 143 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@""");
                                                                        valueObj = replaceAll(valueObj,""");
#line 144 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                // Separator characters typed into a cell are removed
                                                                                                // first, because they would otherwise split the cell
                                                                                                // into extra columns when the row is read back.
                                                                                                // replaceAll builds a regular expression from the
                                                                                                // separator, so characters with special meaning in
                                                                                                // patterns are read as such. A blank value is stored
                                                                                                // as a single space. Example: with "," and hidden
                                                                                                // text "a,b", typing "x,y" into column 1 stores
                                                                                                // "a,xy" and sets the row's list entry to "a,xy,,".
                                                                                                Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@""", """");
                                                                        rowValues[colExpected] = isBlank(valueObj) ? "" "" : valueObj;
                                                                        var newRowValue = rowValues.join(""");
#line 146 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                     Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@""");
                                                                        hiddenValue.text(newRowValue);
                                                                        //remove from the specific row index
                                                                        gridElements_");
#line 149 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
// splice replaces exactly one entry at the row index, counted from 0, with the new row text plus
// two separators; an index past the end of the list makes splice append instead.
WriteLiteral(".splice(parseInt(rowExpected), 1, newRowValue + \"");
#line 149 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                            Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\"+\"");
#line 149 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@""");
                                                                        //add to the grid data field only if the send all grid data is enabled
                                                                        if (""");
#line 151 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                         // In send-all mode the whole list is rejoined into
                                                                         // gridData_{Id} after every keystroke. Otherwise the
                                                                         // posted value changes only when the selection is
                                                                         // next rebuilt by a click or the header checkbox.
                                                                         Write(sendAllGridData);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() === ""true"") {
                                                                            $(""#gridData_");
#line 152 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").val(gridElements_");
#line 152 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral(".join(defaultGridRowSeparator));\r\n                                                                        }\r\n                                                                    }\r\n\r\n                                                                    function sortTable_");
#line 156 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                        // sortTable_{Id} sorts the body rows by the value of
                                                                                        // the first child in column colNumber, which is the
                                                                                        // label index plus one because column 0 holds the
                                                                                        // selection control. The direction lives in a DOM
                                                                                        // property type-sort on the clicked header; .prop
                                                                                        // does not read the type-sort attribute in the
                                                                                        // markup, so the first click finds undefined and
                                                                                        // sorts ascending with an up arrow, the next sorts
                                                                                        // descending with a down arrow, and the two then
                                                                                        // alternate.
                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(colNumber,rowSelect) {
                                                                        var table, rows, switching, i, x, y, shouldSwitch;
                                                                        table = document.getElementById(""grid_");
#line 158 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""");
                                                                        switching = true;
                                                                        var isAsc = $(rowSelect).prop(""type-sort"");
                                                                        var sortSymbols = $(""#grid_");
#line 161 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                            // All sort arrows of this table are hidden first,
                                                                                            // then only the clicked column's arrow, found by its
                                                                                            // sort-type-{col}-symbol class, is shown with the
                                                                                            // glyph for the chosen direction.
                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .sort-type-symbol"");
                                                                        for (var i = 0; i < sortSymbols.length; i++) {
                                                                            $(sortSymbols[i]).hide();
                                                                        }
                                                                        var sortSymbolCurrent = $(""#grid_");
#line 164 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
// The loop is a bubble sort done on the DOM: each pass scans from the first body row, moves the
// first out-of-order row up one place with insertBefore and starts over, until a pass makes no
// move; n rows can need on the order of n² passes. Values are compared as lower-cased strings, so
// ascending order puts "10" before "9". The header, row 0, is never moved.
WriteLiteral(@" .sort-type-"" + colNumber+""-symbol"")[0];
                                                                        $(sortSymbolCurrent).show();
                                                                        if (isAsc == ""true"") {
                                                                            $(sortSymbolCurrent)[0].classList.remove(""glyphicon-arrow-up"");
                                                                            $(sortSymbolCurrent)[0].classList.add(""glyphicon-arrow-down"");

                                                                        } else {
                                                                            $(sortSymbolCurrent)[0].classList.remove(""glyphicon-arrow-down"");
                                                                            $(sortSymbolCurrent)[0].classList.add(""glyphicon-arrow-up"");
                                                                        }
                                                                        $(rowSelect).prop(""type-sort"", (isAsc == ""true"" ? ""false"" : ""true""));
                                                                      //  rowSelect.attributes[""type-sort""].value = isAsc==""true""?""false"":""true"";
                                                                        /*Make a loop that will continue until
                                                                        no switching has been done:*/

                                                                        while (switching) {
                                                                            //start by saying: no switching is done:
                                                                            switching = false;
                                                                            rows = table.rows;
                                                                            /*Loop through all table rows (except the
                                                                                            first, which contains table headers):*/
                                                                            for (i = 1; i < (rows.length - 1); i++) {
                                                                                //start by saying there should be no switching:
                                                                                shouldSwitch = false;
                                                                                /*Get the two elements you want to compare,
                                                                                one from current row and one from the next:*/
                                                                                x = rows[i].getElementsByTagName(""TD"")[colNumber];
                                                                                y = rows[i + 1].getElementsByTagName(""TD"")[colNumber];
                                                                                //check if the two rows should switch place:
                                                                                if (isAsc==""true"") {
                                                                                    if (x.children[0].value.toLowerCase() < y.children[0].value.toLowerCase()) {
                                                                                        //if so, mark as a switch and break the loop:
                                                                                        shouldSwitch = true;
                                                                                        break;
                                                                                    }
                                                                                } else {
                                                                                    if (x.children[0].value.toLowerCase() > y.children[0].value.toLowerCase()) {
                                                                                        //if so, mark as a switch and break the loop:
                                                                                        shouldSwitch = true;
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (shouldSwitch) {
                                                                                /*If a switch has been marked, make the switch
                                                                                and mark that a switch has been done:*/
                                                                                rows[i].parentNode.insertBefore(rows[i + 1], rows[i]);
                                                                                switching = true;
                                                                            }
                                                                        }
                                                                    }
                                                                     function uncheckAll");
#line 209 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                      // uncheckAll{Id} clears the selection: it removes
                                                                                      // the active class from every table row and unchecks
                                                                                      // every checkbox in the body, leaving radio buttons
                                                                                      // as they are. Send-all mode skips it. The row click
                                                                                      // handler calls it, when MultiSelect is configured
                                                                                      // as "false", before marking the clicked row again.
                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral("() {\r\n                                                                        if (\"");
#line 210 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                         Write(sendAllGridData);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() == ""true"") {
                                                                              return;//skip the functionality if all data is send
                                                                        }
                                                                        var rows = $(""#grid_");
#line 213 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                         Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""")[0].rows;
                                                                          $(rows).removeClass(""active"");
                                                                            $(""#grid_");
#line 215 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
// Only checkboxes inside body rows are cleared, so the header select-all box chk_{Id} keeps its
// state.
WriteLiteral(">tbody>tr [type=checkbox]\").prop(\"checked\", false);\r\n                                                                        }\r\n                                                                        function uncheckFirst");
#line 217 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                             // uncheckFirst{Id} removes the checked attribute
                                                                                             // from the header checkbox chk_{Id}.
                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" ()
                                                                        {
                                                                            $(""#chk_");
#line 219 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""").removeAttr(""checked"");
                                                                        }
                                                                      function toggleAll_");
#line 221 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                        // toggleAll_{Id} handles the header checkbox. It
                                                                                        // empties gridElements_{Id}, then either clears the
                                                                                        // selection and the posted value, or marks every
                                                                                        // visible row active, checks every body checkbox and
                                                                                        // refills the list from the visible rows. The check
                                                                                        // and uncheck calls match all body checkboxes, while
                                                                                        // the rows to mark and refill are only those without
                                                                                        // the hide class that removeRow{Id} adds.
                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral("() {\r\n                                                                         if (\"");
#line 222 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                          Write(sendAllGridData);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() == ""true"") {
                                                                                 return;//skip the functionality if all data is send
                                                                        }
                                                                        var rows = $(""#grid_");
#line 225 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                         Write(Model.Id);

#line default
#line hidden
WriteLiteral(" .clickable-row:not(.hide)\");\r\n                                                                        var isSelected = $(\"#chk_");
#line 226 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""").is("":checked"");
                                                                        gridElements_");
#line 227 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
// Setting length to 0 empties the array in place, so the page-level variable keeps referring to
// the same array that the other handlers edit.
WriteLiteral(@".length = 0;

                                                                        if (!isSelected) {
                                                                            $(rows).removeClass(""active"");
                                                                            $(""#grid_");
#line 231 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(">tbody>tr [type=checkbox]\").prop(\"checked\", false);\r\n                                                                             $(\'#gridData_");
#line 232 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                       Write(Model.Id);

#line default
#line hidden
// Unchecking the header sets gridData_{Id} to null, which jQuery's val stores as an empty value,
// so an empty selection posts nothing for the grid.
WriteLiteral(@"').val(null);
                                                                        } else {
                                                                            $(rows).removeClass(""active"");
                                                                            $(rows).addClass(""active"");
                                                                            $(""#grid_");
#line 236 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(@">tbody>tr [type=checkbox]"").prop(""checked"", true);

                                                                             for (var i = 0; i < rows.length; i++) {
                                                                                $(rows[i]).find('td').each(function (entry) {
                                                                                            if (entry == $('#gridNo_");
#line 240 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                               // Only the cell whose index in the row equals
                                                                                                               // gridNo_{Id} is collected. parseGridJson{Id} stores
                                                                                                               // one plus the number of visible columns there, so
                                                                                                               // with no "#:...:#" columns that index is the hidden
                                                                                                               // row-data cell after the last column. Example:
                                                                                                               // three visible columns give gridNo 4; cell 0 is the
                                                                                                               // selection box, cells 1 to 3 the columns, cell 4
                                                                                                               // the row data. A text for which trimChars returns
                                                                                                               // something truthy is pushed with two separators.
                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').val() && $(this)[0].innerText.trimChars(\'");
#line 240 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                      Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\')) {\r\n                                                                                                gridElements_");
#line 241 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral(".push($(this)[0].innerText + \'");
#line 241 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                        Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\' + \'");
#line 241 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                             Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@"');
                                                                                        }
                                                                                    });
                                                                            }
                                                                               }

                                                                        var isValid = true;

");
#line 248 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                         // The range check is written only when a row limit
                                                                         // was parsed on the server, with the bounds as fixed
                                                                         // numbers. Example: with "5;2", two to five checked
                                                                         // visible rows hide errorMSG{Id}; one or six clear
                                                                         // gridData_{Id}, mark the selection invalid and show
                                                                         // the message, so the joined list is not written
                                                                         // afterwards.
                                                                         if (hasLimitedNumberOfRows) {

#line default
#line hidden
WriteLiteral("\r\n                                                                          var checkedRows= $(\"#grid_");
#line 250 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"").length;
                                                                          if(checkedRows <= ");
#line 251 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                      Write(maxRows);

#line default
#line hidden
WriteLiteral(" && checkedRows >= ");
#line 251 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                              Write(minRows);

#line default
#line hidden
WriteLiteral(") {\r\n                                                                            $(\"#errorMSG");
#line 252 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                       Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").hide();\r\n                                                                           }else {\r\n                                                                             $(\'#gridData_");
#line 254 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                       Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"').val(null);
                                                                             isValid = false;
                                                                             $(""#errorMSG");
#line 256 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                       Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").show();\r\n                                                                         }\r\n                                                                        ");
#line 258 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                   }

#line default
#line hidden
// The remove button is enabled when at least one visible row's checkbox is checked and disabled
// otherwise, whatever the outcome of the range check.
WriteLiteral("\r\n                                                                       var gridSelectedRows = $(\"#grid_");
#line 260 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"");
                                                                          if (gridSelectedRows.length > 0) {
                                                                              $(""#btnRemoveRow");
#line 262 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                                                          } else {\r\n                                                                              $(\"#btnRemoveRow");
#line 264 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""").prop(""disabled"", ""disabled"");
                                                                          }

                                                                        if (isSelected && isValid) {
                                                                                 $('#gridData_");
#line 268 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').val(gridElements_");
#line 268 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral(".join(defaultGridRowSeparator));\r\n                                                                                 $(\'#grid_");
#line 269 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"').trigger(""change"");
                                                                                 CheckDependencies($('#paramList_");
#line 270 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                 Write(Model.Id);

#line default
#line hidden
WriteLiteral(" .thevalue\'), ");
#line 270 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                          Write(((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
WriteLiteral(")\r\n                                                                        }\r\n                                                                   }\r\n\r\n                                                                    function parseGridJson");
#line 273 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                          // parseGridJson{Id} rebuilds the table from a grid
                                                                                          // object with Cols (column labels), DataGrid (cell
                                                                                          // values keyed by label, then by row), DS (one row
                                                                                          // string per row), MaxRows (number of rows) and
                                                                                          // DropDownSeparators (one per drop-down column). It
                                                                                          // writes the header and one body row for each index
                                                                                          // below MaxRows, decides which rows start selected,
                                                                                          // and sets gridNo_{Id}. FillDataTable_{Id} calls it
                                                                                          // with both local and server data.
                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral("(json, isAutoSelect) {\r\n                                                                         $(\'#grid_");
#line 274 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                Write(Model.Id);

#line default
#line hidden
// Clearing the table's HTML first makes each call a full rebuild, so a reload after a dependency
// change replaces the old rows instead of adding to them.
WriteLiteral("').html('');\r\n                                                                            var tableData = \"<thead> <tr>\";\r\n");
#line 276 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                // The header starts with one selection column: a
                                                                                // select-all checkbox wired to toggleAll_{Id} when
                                                                                // multi-select is on, otherwise an empty cell. The
                                                                                // empty cell keeps the labels above their columns,
                                                                                // because every body row also starts with a
                                                                                // selection box or a remove icon.
                                                                                if (multipleSelect != null)
                                                                                {

#line default
#line hidden
WriteLiteral("\r\n                                                                                if (");
#line 278 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    Write(sendAllGridData.ToString().ToLower());

#line default
#line hidden
WriteLiteral(" != \"true\")\r\n                                                                                { //no checkboxes if this function is enabled\r\n                                                                                    tableData += \"<th style=\'width:1%\'><input type=\'checkbox\'");
BeginWriteAttribute("id", " id=\'", 26614, "\'", 26634, 2);
WriteAttributeValue("", 26619, "chk_", 26619, 4, true);
#line 280 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 26623, Model.Id, 26623, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("onclick", " onclick=\'", 26635, "\'", 26668, 3);
WriteAttributeValue("", 26645, "toggleAll_", 26645, 10, true);
#line 280 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 26655, Model.Id, 26655, 11, false);

#line default
#line hidden
WriteAttributeValue("", 26666, "()", 26666, 2, true);
EndWriteAttribute();
WriteLiteral("/></th>\";\r\n                                                                                 } else {\r\n                                                                                     tableData += \"<th style=\'width:1%;z-index:10000000\'></th>\";\r\n                                                                                }\r\n                                                                               ");
#line 284 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                         }
                                                                         else
                                                                         { //this is added to prevent from messing up the columns

#line default
#line hidden
WriteLiteral("\r\n                                                                               var titleCheckboxDisabled = \"Only for multiselect\";\r\n                                                                               tableData += \"<th style=\'width:1%;z-index:10000000\'></th>\";\r\n                                                                            ");
#line 288 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                         }

#line default
#line hidden
// Column labels carry markers: "#:...:#" makes a hidden column, "%:...:%" a read-only one and
// "dl:...:dl" a drop-down one. Hidden headers keep the raw label; the others drop the %: and dl:
// markers, and all label text goes through encodeGridCell. Each visible header sorts on click by
// colNumber i + 1. A final hidden "D" header stands over the row-data cell. Example: a second
// label "%:Price:%" shows "Price" and sorts column 2.
WriteLiteral("\r\n                                                                            for (var i = 0; i < json.Cols.length; i++) {\r\n\r\n                                                                                if (json.Cols[i].indexOf(\"#:\") >= 0 && json.Cols[i].indexOf(\":#\") >= 0) {\r\n                                                                                    tableData += \"<th style=\'display:none\'>\" + encodeGridCell(json.Cols[i]) + \"</th>\";\r\n                                                                                } else if (json.Cols[i].indexOf(\"%:\") >= 0 && json.Cols[i].indexOf(\":%\") >= 0)\r\n                                                                                {\r\n                                                                                    // tableData += \"<th>\" + json.Cols[i].replace(\"%:\", \"\").replace(\":%\", \"\") + \" - <small>ReadOnly</small></th>\";\r\n                                                                                    tableData += \"<th style=\'cursor:pointer;\' type-sort=true onclick=\'sortTable_");
#line 296 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("(\" + (i + 1) + \",this)\'><i style=\'display:none\' class=\'glyphicon glyphicon-arrow-down sort-type-symbol sort-type-\" + (i + 1) + \"-symbol\'></i> \" + encodeGridCell(json.Cols[i].replace(\"%:\", \"\").replace(\":%\", \"\").replace(\"dl:\", \"\").replace(\":dl\", \"\")) +\" </th > \";\r\n                                                                                    // - <small>ReadOnly</small>\r\n\r\n                                                                                } else\r\n                                                                                {\r\n                                                                                    tableData += \"<th style=\'cursor:pointer;\' type-sort=true onclick=\'sortTable_");
#line 301 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("(\" + (i + 1) + \",this)\'><i style=\'display:none\' class=\'glyphicon glyphicon-arrow-down sort-type-symbol sort-type-\" + (i + 1) + \"-symbol\'></i> \" + encodeGridCell(json.Cols[i].replace(\"dl:\", \"\").replace(\":dl\", \"\")) + \" </th>\";\r\n                                                                                }\r\n                                                                            }\r\n                                                                                    tableData += \"<th  style=\'display:none\'>D</th>\";\r\n                                                                                    tableData += \"</thead></tr>\";\r\n\r\n                                                                                $(\'#grid_");
#line 307 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').append(tableData);\r\n\r\n                                                                                    var tableRows = \" <tbody id=\'grid_body");
#line 309 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                   Write(Model.Id);

#line default
#line hidden
// When the data has fewer rows than the configured minimum, errorMSG{Id} is shown; otherwise it is
// hidden. With minRows 0 this test never shows the message.
WriteLiteral("\'>\";\r\n                                                                                    if (json.MaxRows < ");
#line 310 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                   Write(minRows);

#line default
#line hidden
WriteLiteral(")\r\n                                                                                    {\r\n                                                                                    $(\"#errorMSG");
#line 312 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").show();\r\n                                                                                    } else {\r\n\r\n                                                                                    $(\"#errorMSG");
#line 315 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").hide();\r\n\r\n                                                                                     }\r\n\r\n");
#line 318 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    // With a row limit, the same min/max test as in
                                                                                    // toggleAll_{Id} is written here: a checked count
                                                                                    // outside the bounds clears gridData_{Id} and shows
                                                                                    // errorMSG{Id}, one inside hides the message.
                                                                                    if (hasLimitedNumberOfRows)
                                                                                    {


#line default
#line hidden
WriteLiteral("\r\n                                                                                      //get active rows\r\n                                                                                       var checkedRows = $(\"#grid_");
#line 321 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral(@">tbody>tr [type=checkbox]:checked"").length;
                                                                                       if ( checkedRows <= ");
#line 322 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                       Write(maxRows);

#line default
#line hidden
WriteLiteral(" && checkedRows >= ");
#line 322 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                       Write(minRows);

#line default
#line hidden
WriteLiteral(") {\r\n                                                                                         $(\"#errorMSG");
#line 323 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").hide();\r\n                                                                                       } else {\r\n                                                                                         $(\'#gridData_");
#line 325 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"').val(null);
                                                                                         $(""#errorMSG");
#line 326 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").show();\r\n                                                                                       }\r\n                                                                                       ");
#line 328 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                 }

#line default
#line hidden
// matrixSeparator repeats toFirstRow for the row matching below. rowValue is the server-side
// default value with each Environment.NewLine replaced by the separator; JavaScriptStringEncode
// escapes quotes, backslashes and control characters so the text fits inside the double-quoted
// script string. Write then HTML-encodes it as well, and the script passes the result through
// parseHtmlEntities before use.
WriteLiteral("\r\n                                                                                    var matrixSeparator = \"");
Write(toFirstRow);
WriteLiteral("\";\r\n                                                                                    var rowValue = parseHtmlEntities(\"");
Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString().Replace(Environment.NewLine, toFirstRow)));
WriteLiteral("\") ;\r\n                                                                                    var rowValues = [];\r\n                                                                                    if(\"");
Write(allowMultipleRows);
// In multi-row mode the default is read again without replacing line breaks, so breaks inside a
// cell stay part of its value. In both modes the text is cut into rows at each doubled separator;
// in single-row mode any remaining \r\n, \r or \n is first turned into the separator. Example:
// with ",", the default "a,b,,c,d,," gives the rows "a,b", "c,d" and "".
WriteLiteral("\".toLowerCase() === \"true\")\r\n                                                                                    {\r\n                                                                                      //do not replace line breaks when has multiple rows is enabled\r\n                                                                                      rowValue = parseHtmlEntities(\"");
Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString()));
// Each data row i starts selected when its DS string equals one of the default rows after
// skipLineBreaks is applied to both, or when isAutoSelect is "true". A non-blank default sets
// isAutoSelect to "" first, so a stored default always takes precedence over GridAutoSelect. A
// matching row is pushed once with two separators, the search stops, and gridData_{Id} is
// rewritten.
WriteLiteral("\");\r\n                                                                                      rowValues = rowValue.split(matrixSeparator + matrixSeparator);\r\n                                                                                    }else{\r\n                                                                                      rowValues = rowValue.replace(/(?:\\r\\n|\\r|\\n)/g, matrixSeparator).split(matrixSeparator + matrixSeparator);\r\n                                                                                    }\r\n\r\n                                                                                    for (var i = 0; i < json.MaxRows; i++) {\r\n                                                                                        var rowDSValues = json.DS[i];\r\n                                                                                        var isOk = false;\r\n\r\n                                                                                        if (!isBlank(rowValue)) {\r\n                         ");
WriteLiteral("                                                                isAutoSelect = \"\";\r\n                                                                                       }\r\n\r\n                                                                                       var clickableClass = \"clickable-row\";\r\n                                                                                       var checkRowDisabled = \"\";\r\n\r\n                                                                                       for (var h = 0; h < rowValues.length; h++)\r\n                                                                                       {\r\n                                                                                           if (skipLineBreaks(rowValues[h]) === skipLineBreaks(rowDSValues) || isAutoSelect==\"true\")\r\n                                                                                        {\r\n                                                                                            isOk = true;\r\n\r\n   ");
WriteLiteral("                                                                                         gridElements_");
Write(Model.Id);
WriteLiteral(".push(rowDSValues + '");
Write(toFirstRow);
WriteLiteral("' + '");
Write(toFirstRow);
WriteLiteral("');\r\n                                                                                            $('#gridData_");
Write(Model.Id);
WriteLiteral("').val(gridElements_");
Write(Model.Id);
// In send-all mode the default rows are [""], so the inner loop runs once per data row: a row that
// matches the empty default is pushed by the branch above, any other row is pushed here. Either
// way each row is pushed exactly once and in order, so gridElements_{Id} holds the whole grid.
WriteLiteral(".join(defaultGridRowSeparator));\r\n                                                                                            break;\r\n                                                                                        }\r\n\r\n                                                                                       if (\"");
Write(sendAllGridData);
WriteLiteral("\".toLowerCase() == \"true\") {\r\n                                                                                            gridElements_");
Write(Model.Id);
WriteLiteral(".push(rowDSValues + '");
Write(toFirstRow);
WriteLiteral("' + '");
Write(toFirstRow);
WriteLiteral("');\r\n                                                                                        }\r\n\r\n                                                                                     }\r\n\r\n                                                                                    if (\"");
Write(sendAllGridData);
WriteLiteral("\".toLowerCase() == \"true\") {\r\n                                                                                        $('#gridData_");
Write(Model.Id);
WriteLiteral("').val(gridElements_");
Write(Model.Id);
// After the inner loop, send-all mode writes the full list to gridData_{Id} again, and
// checkRowDisabled becomes "disabled". Rows chosen above open with the active class, the others
// without it; the checked state is set later from that class.
WriteLiteral(".join(defaultGridRowSeparator)); //set all data to grid data hidden field\r\n                                                                                        //clickableClass = \"\";//no more clickable class\r\n                                                                                        checkRowDisabled = \"disabled\";//disabled checkrow\r\n                                                                                    }\r\n\r\n                                                                                    if (isOk || isAutoSelect==\"true\") {\r\n                                                                                        tableRows += \"<tr class='grid-row-");
Write(Model.Id);
WriteLiteral(" clickable-row active' style='width:100%'>\";\r\n                                                                                    } else\r\n                                                                                    {\r\n                                                                                        tableRows += \"<tr class='grid-row-");
Write(Model.Id);
// Resetting isAutoSelect after the first row means GridAutoSelect marks only row 0 active; later
// rows are selected only by matching the stored default value.
WriteLiteral(" clickable-row' style='width:100%'>\";\r\n                                                                                    }\r\n\r\n\r\n                                                                                    isAutoSelect = \"\";\r\n\r\n                                                                                    if (\"");
Write(sendAllGridData);
// Outside send-all mode each row's first cell gets a checkbox when multi-select is on and
// otherwise a radio button named radio{Id}Single. Radio buttons sharing a name form one group, so
// the browser lets only one row of this grid be checked.
WriteLiteral("\".toLowerCase() != \"true\") { //we don't have checkboxes for send all grid data\r\n                                                                                            var inputType = \"checkbox\";\r\n                                                                                            var isMultiSelectEnabled = \"");
Write(multipleSelect != null);
WriteLiteral("\".toLowerCase() == \"true\";\r\n                                                                                            var inputTypeRadioName = \"\";\r\n                                                                                            if (isMultiSelectEnabled != true) {\r\n                                                                                                inputType = \"radio\";\r\n                                                                                                inputTypeRadioName = \"name='radio");
Write(Model.Id);
// The selection input's id follows chkRow{row}_{Id}, which the click handler rebuilds from the row
// number, and its toggler class is what the click handler requires before it changes the
// selection.
WriteLiteral("Single'\";\r\n                                                                                            }\r\n                                                                                            tableRows += \"<td><input \" + inputTypeRadioName+\" type='\" + inputType + \"' \" + checkRowDisabled + \" class='chkTable");
Write(Model.Id);
WriteLiteral(" toggler' id='chkRow\" + i + \"_");
Write(Model.Id);
// In send-all mode the first cell holds a remove icon instead, with the row number in row-index
// for removeAllGridRow{Id} and the resource text Shared.Remove as its title. It is light gray when
// removal is off or the grid is read-only, and removeAllGridRow{Id} then refuses with an alert.
WriteLiteral("' /></td>\";\r\n                                                                                        } else {\r\n                                                                                             var removeButtonColor=\"red\";\r\n                                                                                             if(\"");
Write(removeRows.ToString().ToLower());
WriteLiteral("\" != \"true\" || \"");
Write(gridReadonly?.ToLower());
WriteLiteral("\"==\"true\")\r\n                                                                                             {\r\n                                                                                                removeButtonColor=\"lightgray\";\r\n                                                                                             }\r\n                                                                                        tableRows += \"<td><i style='color:\" + removeButtonColor + \";font-size:large' title='");
Write(Shared.Remove);
WriteLiteral("' class='glyphicon glyphicon-remove-sign remove-grid-row-");
Write(Model.Id);
WriteLiteral("' row-index=\" + i +\" onclick='removeAllGridRow");
Write(Model.Id);
// colsNo starts at 1 for the selection column and grows by one for each column not marked
// "#:...:#", ending as the value stored in gridNo_{Id}. Hidden columns get a display:none style,
// and "%:...:%" columns get readonly.
WriteLiteral("(this)'/></td>\";\r\n                                                                                    }\r\n                                                                                    var colsNo = 1;\r\n                                                                                    for (var j = 0; j < json.Cols.length; j++) {\r\n\r\n                                                                                        var rowVisibility = \"\";\r\n                                                                                        var colReadOnly = \"\";\r\n                                                                                        var hasDropDownList = false;\r\n\r\n                                                                                        if (json.Cols[j].indexOf(\"#:\") >= 0 && json.Cols[j].indexOf(\":#\") >= 0) {\r\n                                                                                            rowVisibility = \"style='display:none'\";\r\n                                              ");
WriteLiteral("                                          } else {\r\n                                                                                            colsNo++;\r\n                                                                                        }\r\n\r\n                                                                                        if (json.Cols[j].indexOf(\"%:\") >= 0 && json.Cols[j].indexOf(\":%\") >= 0) {\r\n                                                                                            colReadOnly = \"readonly\";\r\n                                                                                        }\r\n\r\n                                                                                        if (\"");
// When the whole grid is read-only, the per-column readonly text is dropped because the whole-grid
// readonly is already written into every control, and the add and remove buttons are disabled;
// this runs once per cell and each run leaves the same state.
Write(gridReadonly);
WriteLiteral("\"==\"true\")\r\n                                                                                        {\r\n                                                                                            colReadOnly = \"\";\r\n                                                                                            $(\"#btnAddNewRow");
Write(Model.Id);
WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                                                                                            $(\"#btnRemoveRow");
Write(Model.Id);
// For a drop-down column the separator is looked up in DropDownSeparators by the label without
// markers. The column's part of DS[i] is cut at that separator and its first piece replaces the
// part, so the stored row starts with the first option. Example: with "," and ":", DS[i]
// "x,red:green" at column 1 becomes "x,red", and "red" is the option marked selected.
WriteLiteral("\").prop(\"disabled\",\"disabled\");\r\n                                                                                        }\r\n\r\n\r\n                                                                                        var dropDownSeparator = \":\";\r\n                                                                                        var currentColumnValue = \"\";\r\n                                                                                        if (json.Cols[j].indexOf(\"dl:\") >= 0 && json.Cols[j].indexOf(\":dl\") >= 0) {\r\n                                                                                            hasDropDownList = true;\r\n                                                                                            var columnCurrentName = json.Cols[j].replace(\"dl:\", \"\").replace(\":dl\", \"\");\r\n                                                                                            dropDownSeparator = json.DropDownSeparators[columnCurrentName];\r\n                                                    ");
WriteLiteral("                                        var dropDownInitialValues = json.DS[i].split('");
Write(toFirstRow);
WriteLiteral("')[j].split(dropDownSeparator)[0];//take the first value by default in dropdown\r\n                                                                                            var allColumnValues = json.DS[i].split('");
Write(toFirstRow);
WriteLiteral("'); //separate the default values retrieved\r\n                                                                                            allColumnValues[j] = dropDownInitialValues;//assign the first value\r\n                                                                                            json.DS[i] = allColumnValues.join('");
Write(toFirstRow);
// The cell shows DataGrid[label][i] when that value exists and is not blank, otherwise a single
// space, so an empty cell still holds a value.
WriteLiteral("');//compose the values joined\r\n                                                                                            currentColumnValue = allColumnValues[j];//get the current value from the current column\r\n                                                                                        }\r\n\r\n                                                                                        var currentCellValue = \" \";\r\n                                                                                        //check the existence of grid cell values\r\n                                                                                        if (json.DataGrid[json.Cols[j]][i] !== undefined &&\r\n                                                                                            json.DataGrid[json.Cols[j]][i] !== null &&\r\n                                                                                            json.DataGrid[json.Cols[j]][i].trim() !== \"\"\r\n                                                       ");
// The text control carries its coordinates as txt{Id}-row-col in both name and id, which
// typeCell{Id} parses. Its title and value are the cell text passed through encodeGridCell, so a
// quote in the data cannot end the attribute early. keyup stores the edit through typeCell{Id};
// losing focus runs the blur handlers.
WriteLiteral("                                 ) {\r\n                                                                                            currentCellValue = json.DataGrid[json.Cols[j]][i];\r\n                                                                                        }\r\n\r\n                                                                                        var currentControl = \"<input class='grid-cell-edit-");
Write(Model.Id);
WriteLiteral("' onblur='checkDependencyOnBlur");
Write(Model.Id);
WriteLiteral("()' type='text' ");
// The whole-grid readonly is decided on the server: only the exact text "true" in gridReadonly
// writes readonly here, and the null case writes nothing.
Write(gridReadonly == "true" ? "readonly" : "");
WriteLiteral(" \" + colReadOnly + \" autocomplete='off' name='txt");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"'  id='txt");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"' style='border:none;width:100%' onkeyup='typeCell");
Write(Model.Id);
WriteLiteral("(this)' title='\" + encodeGridCell(currentCellValue) + \"' value='\" + encodeGridCell(currentCellValue) + \"' onblur='cellTyped");
Write(Model.Id);
WriteLiteral("(this)'/>\";\r\n                                                                                        if(\"");
Write(allowMultipleRows);
// In multi-row mode a textarea takes the input's place with the same name, id and handlers, and
// keyup also calls resizeTextAreaHeight. The cell text is also placed between the tags, because a
// textarea takes its initial text from its content, not from a value attribute.
WriteLiteral("\".toLowerCase()===\"true\")\r\n                                                                                        {\r\n                                                                                          //add textarea to support new lines\r\n                                                                                          currentControl = \"<textarea onkeyup='resizeTextAreaHeight(this), typeCell");
Write(Model.Id);
WriteLiteral("(this)' class='grid-cell-edit-");
Write(Model.Id);
WriteLiteral("' onblur='checkDependencyOnBlur");
Write(Model.Id);
WriteLiteral("()' ");
Write(gridReadonly == "true" ? "readonly" : "");
WriteLiteral(" \" + colReadOnly + \" autocomplete='off' name='txt");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"'  id='txt");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"' style='border:none;width:100%' title='\" + encodeGridCell(currentCellValue) + \"' value='\" + encodeGridCell(currentCellValue) + \"' onblur='cellTyped");
Write(Model.Id);
// A drop-down cell lists the pieces of DataGrid[label][i] cut at the column's separator and marks
// as selected the option equal to the first piece chosen above. Its name and id follow
// dl{Id}-row-col, and a change runs typeCell{Id} so the chosen option is stored in the row data.
WriteLiteral("(this)'>\"+encodeGridCell(currentCellValue)+\"</textarea>\";\r\n                                                                                        }\r\n                                                                                        if (hasDropDownList) {\r\n                                                                                            var dropDownItems = json.DataGrid[json.Cols[j]][i].split(dropDownSeparator);\r\n                                                                                            var dropDownList = \"<select name='dl");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"' id='dl");
Write(Model.Id);
WriteLiteral("-\" + i + \"-\" + j + \"' onchange='typeCell");
Write(Model.Id);
WriteLiteral("(this)' onload='typeCell");
Write(Model.Id);
WriteLiteral("(this)' class='grid-cell-dropdown-");
Write(Model.Id);
WriteLiteral("' onblur='cellTyped");
Write(Model.Id);
WriteLiteral("(this)'>\";\r\n                                                                                            for (var dl = 0; dl < dropDownItems.length; dl++) {\r\n                                                                                                //select the item if the dropwdown value matches with the current column value\r\n                                                                                                var isSelected = currentColumnValue === dropDownItems[dl] ? \"selected\" : \"\";\r\n                                                                                                dropDownList += \"<option \" + isSelected +\" value='\" + encodeGridCell(dropDownItems[dl]) +\"'>\"+encodeGridCell(dropDownItems[dl])+\"</option>\";\r\n                                                                                            }\r\n                                                                                            dropDownList += \"</select>\";\r\n                                                                                            cu");
// After the last column each row gets one more hidden cell, id hidden{Id}_row and class
// grid-hidden-row-{Id}, holding the encoded DS string. It is the row's stored value: typeCell{Id}
// edits it, cellTyped{Id} and the selection code read it, and the click handler takes the row
// number from the part of its id after the underscore.
WriteLiteral("rrentControl = dropDownList;\r\n                                                                                        }\r\n\r\n\r\n                                                                                        tableRows += \"<td\" + rowVisibility + \">\" + currentControl + \"</td>\";\r\n                                                                                        if (j == json.Cols.length - 1) {\r\n                                                                                            tableRows += \"<td style='display:none' class='grid-hidden-row-");
Write(Model.Id);
WriteLiteral("' id='hidden");
Write(Model.Id);
WriteLiteral("_\"+i+\"'>\" + encodeGridCell(json.DS[i]) + \"</td>\";\r\n                                                                                        }\r\n\r\n                                                                                    }\r\n\r\n\r\n                                                                                    tableRows += \"</tr>\";\r\n\r\n                                                                                }\r\n                                                                                tableRows += \"</tbody>\";\r\n                                                                            $('#gridNo_");
Write(Model.Id);
// gridNo_{Id} receives colsNo as counted for the last row built; every row has the same columns,
// so the count is the same for all of them.
WriteLiteral("').val(colsNo);\r\n\r\n                                                                        $('#grid_");
Write(Model.Id);
// Once the body is in the DOM, the selection inputs of active rows are checked, matching radio
// buttons when multi-select is off. If any ends up checked, the remove button is enabled and
// gridData_{Id} is blurred, which runs its CheckDependencies handler so dependent parameters see
// the preselection.
WriteLiteral("').append(tableRows);\r\n\r\n                                                                        var selectType = \"checkbox\";\r\n                                                                        if (\"");
Write(multipleSelect != null);
WriteLiteral("\".toLowerCase() != \"true\") {\r\n                                                                              selectType = \"radio\";\r\n                                                                        }\r\n                                                                        $('#grid_");
Write(Model.Id);
WriteLiteral(" tr.active [type=' + selectType + ']').prop(\"checked\", true); //check active rows...\r\n\r\n                                                                         //enable the remove button if we have at least one row selected\r\n                                                                         if ($('#grid_");
Write(Model.Id);
WriteLiteral(" tr.active [type=' + selectType + ']').is(\":checked\")) {\r\n                                                                               $(\"#btnRemoveRow");
Write(Model.Id);
WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                                                               $(\"#gridData_");
Write(Model.Id);
// In multi-row mode every edit cell is resized once so the textareas fit their starting text.
WriteLiteral("\").blur();//trigger the dependencies on blur\r\n                                                                        }\r\n\r\n                                                                         //enable the auto resize textarea height\r\n                                                                         if(\"");
Write(allowMultipleRows);
WriteLiteral("\".toLowerCase()===\"true\")\r\n                                                                         {\r\n                                                                            var gridEditCells = $(\".grid-cell-edit-");
Write(Model.Id);
// removeAllGridRow{Id} deletes a row in send-all mode. It refuses with an alert when removal is
// off or the grid is read-only. Otherwise it reads the row's hidden data, empties the row's cells,
// removes the row from the DOM and splices gridElements_{Id} at the icon's row-index. The posted
// text is then edited in place rather than rebuilt from the list, and the remaining rows are
// renumbered.
WriteLiteral("\");\r\n                                                                            for(var i=0;i < gridEditCells.length; i++)\r\n                                                                            {\r\n                                                                               resizeTextAreaHeight($(gridEditCells[i])[0]);\r\n                                                                            }\r\n                                                                         }\r\n                                                                    }\r\n                                                                      //in case the option send all grid data is sent\r\n                                                                      function removeAllGridRow");
Write(Model.Id);
WriteLiteral("(selectedRow) {\r\n                                                                         if(\"");
Write(removeRows.ToString().ToLower());
WriteLiteral("\" != \"true\")\r\n                                                                          {\r\n                                                                            alert(\"Remove row is disabled\");\r\n                                                                            return;\r\n                                                                         }\r\n\r\n                                                                        if(\"");
Write(gridReadonly?.ToLower());
// The row's hidden text is read before the row is removed, because it is needed afterwards to find
// and cut the row's share of the posted text.
WriteLiteral("\" == \"true\")\r\n                                                                        {\r\n                                                                            alert(\"Remove row is disabled because the grid is readonly\");\r\n                                                                            return;\r\n                                                                          }\r\n\r\n                                                                        var rowValue = $(selectedRow.parentNode.parentNode).find(\"[id*=hidden]\").text();\r\n                                                                        $(selectedRow.parentNode.parentNode).find(\"[id*=hidden]\").text(\"\");\r\n                                                                        $(selectedRow.parentNode.parentNode).find(\"[id*=txt]\").val(\"\");\r\n                                                                        $(selectedRow.parentNode.parentNode).remove();\r\n                                                                        var grid");
WriteLiteral("ElementIndex = $(selectedRow).attr(\"row-index\");\r\n                                                                        gridElements_");
Write(Model.Id);
WriteLiteral(".splice(gridElementIndex,1);\r\n                                                                        var currentValue = $(\"#gridData_");
Write(Model.Id);
// Two separators are appended when the text does not end with one, so the last row ends like every
// other row. Then the first occurrence of the row followed by three separators is cut out, and
// after that the first occurrence followed by two. Example with ",": a text ending in "c,d" gains
// ",,", and the first "c,d,,," if present, otherwise the first "c,d,,", is removed.
WriteLiteral("\").val();\r\n                                                                        //get the last character of the current values\r\n                                                                        var lastCharacter = currentValue.charAt(currentValue.length - 1);\r\n                                                                        if (lastCharacter != \"");
Write(toFirstRow);
WriteLiteral("\") {\r\n                                                                              currentValue += \"");
Write(toFirstRow);
Write(toFirstRow);
WriteLiteral("\";\r\n                                                                        }\r\n\r\n                                                                        currentValue = currentValue.replace(rowValue + \"");
Write(toFirstRow);
Write(toFirstRow);
Write(toFirstRow);
WriteLiteral("\", \"\");\r\n                                                                        currentValue = currentValue.replace(rowValue + \"");
Write(toFirstRow);
Write(toFirstRow);
WriteLiteral("\", \"\");\r\n                                                                          $(\"#gridData_");
Write(Model.Id);
// Renumbering keeps three things in step: each remove icon's row-index, used by the splice above;
// each hidden cell's id, read by typeCell{Id}; and the middle part of every text and drop-down
// control's id and name, parsed by typeCell{Id}. Without it, a row after the deleted one would
// look up its hidden cell under a stale number. Example: deleting row 1 of rows 0, 1 and 2 turns
// txt{Id}-2-c into txt{Id}-1-c.
WriteLiteral("\").val(currentValue);\r\n                                                                             //remake the row indexes after remove\r\n                                                                        var currentGridIndexes = $(\".remove-grid-row-");
Write(Model.Id);
WriteLiteral("\");\r\n                                                                        for (var index = 0; index < currentGridIndexes.length; index++) {\r\n                                                                            $(currentGridIndexes[index]).attr(\"row-index\", index);\r\n                                                                        }\r\n\r\n                                                                        //remake the row indexes after remove\r\n                                                                        var currentGridHiddenRows = $(\".grid-hidden-row-");
Write(Model.Id);
WriteLiteral("\");\r\n                                                                        for (var index = 0; index < currentGridHiddenRows.length; index++) {\r\n                                                                            $(currentGridHiddenRows[index]).attr(\"id\", \"hidden");
Write(Model.Id);
WriteLiteral("_\"+index);\r\n                                                                        }\r\n                                                                        //get the editable rows\r\n                                                                        var gridEditableRows = $(\".grid-row-");
Write(Model.Id);
WriteLiteral("\")\r\n                                                                        for (var index = 0; index < gridEditableRows.length; index++) {\r\n                                                                            //for textbox editing\r\n                                                                            var currentGridEditCells = $(gridEditableRows[index]).find(\".grid-cell-edit-");
Write(Model.Id);
WriteLiteral("\");\r\n                                                                            for (var k = 0; k < currentGridEditCells.length; k++) {\r\n                                                                                var cellId = $(currentGridEditCells[k]).attr(\"id\");\r\n                                                                                var cellName = $(currentGridEditCells[k]).attr(\"name\");\r\n                                                                                //make new ids\r\n                                                                                var cellIdValues = cellId.split(\"-\");\r\n                                                                                cellIdValues[1] = index;\r\n                                                                                cellId = cellIdValues.join(\"-\");\r\n                                                                                //names for the textbox\r\n                                                                            ");
WriteLiteral("    var cellNameValues = cellName.split(\"-\");\r\n                                                                                cellNameValues[1] = index;\r\n                                                                                cellName = cellNameValues.join(\"-\");\r\n                                                                                //apply them\r\n                                                                                $(currentGridEditCells[k]).attr(\"id\", cellId);\r\n                                                                                $(currentGridEditCells[k]).attr(\"name\", cellName);\r\n                                                                            }\r\n                                                                            //for grid cell dropdown values\r\n                                                                            var currentGridDropDownCells = $(gridEditableRows[index]).find(\".grid-cell-dropdown-");
Write(Model.Id);
WriteLiteral("\");\r\n                                                                            for (var k = 0; k < currentGridDropDownCells.length; k++) {\r\n                                                                                var cellId = $(currentGridDropDownCells[k]).attr(\"id\");\r\n                                                                                var cellName = $(currentGridDropDownCells[k]).attr(\"name\");\r\n                                                                                //make new ids\r\n                                                                                var cellIdValues = cellId.split(\"-\");\r\n                                                                                cellIdValues[1] = index;\r\n                                                                                cellId = cellIdValues.join(\"-\");\r\n                                                                                //and names for the drop down cells\r\n                                                    ");
// After renumbering, checkDependencyOnBlur{Id} runs, as it also does at the end of removeRow{Id}.
WriteLiteral("                            var cellNameValues = cellName.split(\"-\");\r\n                                                                                cellNameValues[1] = index;\r\n                                                                                cellName = cellNameValues.join(\"-\");\r\n                                                                                //apply them\r\n                                                                                $(currentGridDropDownCells[k]).attr(\"id\", cellId);\r\n                                                                                $(currentGridDropDownCells[k]).attr(\"name\", cellName);\r\n                                                                            }\r\n                                                                        }\r\n                                                                        checkDependencyOnBlur");
Write(Model.Id);
// FillDataTable_{Id} loads the table either from a grid object passed in, which excuteFillGrid{Id}
// supplies from ViewData, or, when none is passed, from the server. isAutoSelect starts as the
// server-side autoSelect text, empty when that was null. emptyRow defaults to false; addNewRow{Id}
// passes true when the table has no rows. After a load it calls prefillAddNewRows{Id}, shows the
// search area and the add button, and shows the remove button only outside send-all mode.
WriteLiteral("();\r\n                                                                     }\r\n\r\n                                                                    function FillDataTable_");
Write(Model.Id);
WriteLiteral("(gridJson, emptyRow) {\r\n                                                                        var isAutoSelect = \"");
Write(autoSelect);
WriteLiteral("\";\r\n                                                                        if(emptyRow === undefined){\r\n                                                                            emptyRow=false;\r\n                                                                        }\r\n                                                                        if (gridJson != undefined) {\r\n\r\n                                                                            parseGridJson");
Write(Model.Id);
WriteLiteral("(gridJson, isAutoSelect);\r\n                                                                            prefillAddNewRows");
Write(Model.Id);
WriteLiteral("(gridJson);\r\n                                                                            $(\"#searchArea");
Write(Model.Id);
WriteLiteral("\").show();\r\n                                                                            $(\"#btnAddNewRow");
Write(Model.Id);
WriteLiteral("\").show();\r\n                                                                            if (\"");
Write(sendAllGridData);
WriteLiteral("\".toLowerCase() == \"false\") {\r\n                                                                                $(\"#btnRemoveRow");
Write(Model.Id);
// The request is a synchronous POST (async: false), so FillDataTable_{Id} returns only after the
// reply has been handled and the table rebuilt. It sends the parameter id and emptyRow. A null,
// undefined or empty reply leaves the table as it was. The reply's data.cols, dataGrid, maxRows,
// ds and dropDownSeparators are copied to the capitalised names that parseGridJson{Id} reads.
WriteLiteral("\").show();\r\n                                                                            }\r\n                                                                        }\r\n                                                                        else {\r\n                                                                             $.ajax({\r\n                                                                            url: '/Tasks/GetGridData',\r\n                                                                            type: 'post',\r\n                                                                            dataType: 'json',\r\n                                                                            async: false,\r\n                                                                            cache:false,\r\n                                                                            data: { id: '");
Write(Model.Id);
WriteLiteral("', emptyRow: emptyRow},\r\n                                                                                    success: function (json) {\r\n                                                                                      if(json !== null &&\r\n                                                                                         json !== undefined &&\r\n                                                                                         json !== \"\") {\r\n                                                                                         //retrieve the grid configuration\r\n                                                                                         json.Cols = json.data.cols;\r\n                                                                                         json.DataGrid = json.data.dataGrid;\r\n                                                                                         json.MaxRows = json.data.maxRows;\r\n                                                                       ");
WriteLiteral("                  json.DS = json.data.ds;\r\n                                                                                         json.DropDownSeparators = json.data.dropDownSeparators;\r\n                                                                                         parseGridJson");
Write(Model.Id);
WriteLiteral("(json, isAutoSelect);\r\n                                                                                         prefillAddNewRows");
Write(Model.Id);
WriteLiteral("(gridJson);\r\n                                                                                         $(\"#searchArea");
Write(Model.Id);
WriteLiteral("\").show();\r\n                                                                                         $(\"#btnAddNewRow");
Write(Model.Id);
WriteLiteral("\").show();\r\n                                                                                         //check if send all grid data is enabled / if not, make visible the remove button\r\n                                                                                         if (\"");
Write(sendAllGridData);
WriteLiteral("\".toLowerCase() == \"false\") {\r\n                                                                                            $(\"#btnRemoveRow");
Write(Model.Id);
// triggerDepsChecksFromTrigger{Id} reloads the grid when at least one parameter it depends on is
// present in the same group. For each DependsOn key it looks for a .thevalue element with that
// data-id inside the .pgrp element whose data-id is the group id, or -1 when the parameter has no
// group. The first hit stops the search and calls excuteFillGrid{Id}.
WriteLiteral("\").show();\r\n                                                                                         }\r\n                                                                                   }\r\n                                                                            }\r\n                                                                        });\r\n                                                                        }\r\n                                                                        }\r\n\r\n                                                                         function triggerDepsChecksFromTrigger");
Write(Model.Id);
WriteLiteral("() {\r\n                                                                            var hasGridDependencies");
Write(Model.Id);
WriteLiteral(" = false;\r\n                                                                            var dataGridDependencies");
Write(Model.Id);
WriteLiteral(" = \"");
// The dependency list is the DependsOn keys joined with commas, the same keys as the value field's
// data-dependson; with no keys the string is empty, the split loop is skipped and no reload
// happens.
Write(string.Join<int>(",", Model.DependsOn.Select(x => x.Key)));
WriteLiteral("\";\r\n                                                                            if (dataGridDependencies");
Write(Model.Id);
WriteLiteral(" != \"\") {\r\n                                                                                var deps");
Write(Model.Id);
WriteLiteral(" = dataGridDependencies");
Write(Model.Id);
WriteLiteral(".split(',');\r\n                                                                                for (var i = 0; i < deps");
Write(Model.Id);
WriteLiteral(".length; i++) {\r\n                                                                                    if ($('#paramGroups .pgrp[data-id=");
Write(Model.IdWfParameterGroup.GetValueOrDefault(-1));
WriteLiteral("] .thevalue[data-id=' + deps");
Write(Model.Id);
WriteLiteral("[i] + ']').length != 0) {\r\n                                                                                        hasGridDependencies");
Write(Model.Id);
WriteLiteral(" = true;\r\n                                                                                        break;\r\n                                                                                    }\r\n                                                                                }\r\n                                                                            }\r\n                                                                            if ( hasGridDependencies");
Write(Model.Id);
WriteLiteral(")\r\n                                                                            {\r\n                                                                                 excuteFillGrid");
Write(Model.Id);
// & is replaced first, otherwise the entities added by the later replaces would be escaped again.
// For example, "a<b" becomes "a&lt;b", but with & handled last it would become "a&amp;lt;b".
WriteLiteral("();\r\n                                                                            }\r\n                                                                        }\r\n\r\n                                                                        function replaceAll(str, find, replace) {\r\n                                                                            return str.replace(new RegExp(find, 'g'), replace);\r\n                                                                        }\r\n                                                                        function encodeGridCell(value) {\r\n                                                                            return String(value).replace(/&/g, \"&amp;\").replace(/</g, \"&lt;\").replace(/>/g, \"&gt;\").replace(/\"/g, \"&quot;\").replace(/'/g, \"&#39;\");\r\n                                                                        }\r\n                                                                        function excuteFillGrid");
// excuteFillGrid{Id} picks the data source: when ViewData holds non-blank gridJsonData_{Id}, that
// object is written into the script, parsed there and its Data property passed on; otherwise
// gridJson stays undefined and FillDataTable_{Id} asks the server. It runs once at page ready and
// again from triggerDepsChecksFromTrigger{Id}.
Write(Model.Id);
WriteLiteral("() {\r\n                                                                                        var gridJson = undefined;\r\n\r\n");
                                                                                        // The ViewData key is "gridJsonData_" plus the
                                                                                        // parameter id; a missing entry, or one whose text
                                                                                        // is blank, writes no inline data, and the grid is
                                                                                        // loaded from the server instead.
                                                                                        if (!string.IsNullOrWhiteSpace(((ViewDataDictionary)ViewData)["gridJsonData_" + Model.Id.ToString()]?.ToString()))
                                                                                        {
WriteLiteral("\r\n                                                                           var gridJson ='");
// The object is serialized with Newtonsoft.Json and every backslash is doubled, so JSON escapes
// survive inside the single-quoted script string: the two characters \" in the JSON are written as
// \\" and read back as \". Write then HTML-encodes the text, which also keeps quotes in the data
// from ending the string, and parseHtmlEntities undoes that before JSON.parse.
Write(JsonConvert.SerializeObject(((ViewDataDictionary)ViewData)["gridJsonData_" + Model.Id.ToString()], Newtonsoft.Json.Formatting.Indented).Replace("\\", "\\\\"));
WriteLiteral("';\r\n\r\n                                                                                     gridJson =JSON.parse(parseHtmlEntities(gridJson)).Data;\r\n\r\n\r\n                                                                    ");
                                                                                        }
WriteLiteral("                                                                            //  gridElements_");
Write(Model.Id);
WriteLiteral(".length = 0;\r\n                                                                            FillDataTable_");
Write(Model.Id);
// At page ready the grid is filled first and only then are the add and remove buttons hidden when
// their Config flags are off. FillDataTable_{Id} shows both buttons synchronously, so this order
// is what leaves a disabled button hidden.
WriteLiteral("(gridJson);\r\n                                                                        }\r\n                                                                        $(document).ready(function () {\r\n\r\n                                                                             excuteFillGrid");
Write(Model.Id);
WriteLiteral("();\r\n\r\n                                                                            if(\"");
Write(addNewRows);
WriteLiteral("\".toLowerCase()!=\"true\")\r\n                                                                            {\r\n                                                                                 $(\"#btnAddNewRow");
Write(Model.Id);
WriteLiteral("\").hide();\r\n                                                                            }\r\n\r\n                                                                            if(\"");
Write(removeRows);
WriteLiteral("\".toLowerCase()!=\"true\")\r\n                                                                            {\r\n                                                                                 $(\"#btnRemoveRow");
Write(Model.Id);
// The click handler is attached to the table and filtered to .clickable-row, so rows added later
// by addNewRow{Id} or by a reload respond as well. It returns early in send-all mode and for any
// click whose target lacks the toggler class, so only a click on a row's selection input changes
// the selection.
WriteLiteral("\").hide();\r\n                                                                            }\r\n\r\n\r\n                                                                        $('#grid_");
Write(Model.Id);
WriteLiteral("').on('click', '.clickable-row', function (event) {\r\n\r\n                                                                                if (\"");
Write(sendAllGridData);
// The row number comes from the id of the row's last cell, hidden{Id}_row, as the part after the
// first underscore. The row's active class is toggled and its chkRow input set to match, so class
// and input stay in step.
WriteLiteral("\".toLowerCase() == \"true\") {\r\n                                                                                    return;//skip the rest of functionality\r\n                                                                                }\r\n                                                                                //only if it contains the toggler class\r\n                                                                                if (!event.target.classList.contains(\"toggler\")) {\r\n                                                                                    return;\r\n                                                                                }\r\n\r\n                                                                                var idTarget = event.currentTarget.children[event.currentTarget.children.length - 1].attributes[\"id\"].value.split('_')[1];\r\n                                                                                $(this).toggleClass('active');\r\n\r\n                                     ");
WriteLiteral("                                           var isActive=$(this).hasClass(\"active\");\r\n                                                                                $(\"#chkRow\" + idTarget + \"_");
Write(Model.Id);
WriteLiteral("\").prop(\"checked\", isActive);\r\n                                                                                var invalid = false;\r\n                                                                                if (\"");
Write(sendAllGridData);
WriteLiteral("\".toLowerCase() == \"true\") {\r\n                                                                                    $(\"#btnRemoveRow");
Write(Model.Id);
// The remove button is enabled while any visible row's checkbox, with multi-select, or radio
// button, without it, is checked.
WriteLiteral("\").hide();\r\n                                                                                }\r\n                                                                                //checks if we have radio or checkbox\r\n                                                                                var hasMultipleEnabled = \"");
Write(multipleSelect != null);
WriteLiteral("\".toLowerCase() == \"true\";\r\n                                                                                var gridSelectorCheckboxes = \"#grid_");
Write(Model.Id);
WriteLiteral(" .clickable-row:not(.hide) [type=radio]:checked\";\r\n                                                                                if (hasMultipleEnabled) {\r\n                                                                                    gridSelectorCheckboxes = \"#grid_");
Write(Model.Id);
WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\";\r\n                                                                                }\r\n\r\n                                                                                var hasSelectedRows = $(gridSelectorCheckboxes).length > 0;\r\n                                                                                if (hasSelectedRows) {\r\n                                                                                    $(\"#btnRemoveRow");
Write(Model.Id);
WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                                                                } else {\r\n                                                                                    $(\"#btnRemoveRow");
Write(Model.Id);
WriteLiteral("\").prop(\"disabled\",\"disabled\");\r\n                                                                                }\r\n\r\n");
                                                                                // With a row limit, the checked checkboxes of
                                                                                // visible rows are counted against the fixed bounds;
                                                                                // outside them gridData_{Id} is cleared,
                                                                                // errorMSG{Id} shown and invalid set, so the rebuilt
                                                                                // list is not written below.
                                                                                if (hasLimitedNumberOfRows)
                                                                                {
WriteLiteral("\r\n                                                                                    //get the checked rows available\r\n                                                                                    var checkedRows = $(\"#grid_");
Write(Model.Id);
WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\").length;\r\n                                                                                     //and compare them with the min max limits\r\n                                                                                     if ( checkedRows <= ");
Write(maxRows);
WriteLiteral(" && checkedRows >= ");
Write(minRows);
WriteLiteral(") {\r\n                                                                                         $(\"#errorMSG");
Write(Model.Id);
WriteLiteral("\").hide();\r\n                                                                                     } else {\r\n                                                                                         invalid = true;\r\n                                                                                         $('#gridData_");
Write(Model.Id);
WriteLiteral("').val(null);\r\n                                                                                         $(\"#errorMSG");
Write(Model.Id);
WriteLiteral("\").show();\r\n                                                                                     }\r\n                                                                                     ");
                                                                                }
                                                                                else
                                                                                {
                                                                                    // Without a row limit, single selection is enforced
                                                                                    // by clearing all rows and marking the clicked one
                                                                                    // again, but only when a MultiSelect entry for this
                                                                                    // parameter's own IdWfParameter has the value
                                                                                    // "false". Without such an entry nothing is written
                                                                                    // here, and with radio buttons their grouping alone
                                                                                    // keeps one row checked.
                                                                                    if (Model.Config.Any(x => x.IdWfParameter == Model.Id && x.Name.Equals("MultiSelect") && x.Value.ToLower() == "false"))
                                                                                    {

#line default
#line hidden
WriteLiteral("\r\n                                                                                        uncheckAll");
#line 332 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("();\r\n                                                                                        $(\"#chkRow\" + idTarget + \"_");
#line 333 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                              Write(Model.Id);

#line default
#line hidden
// uncheckAll{Id} has just removed the active class from every row, so the clicked row's input and
// class are restored from isActive, leaving at most that row marked.
WriteLiteral(@""").prop(""checked"", isActive);
                                                                                        if (isActive) {
                                                                                            $(this).addClass('active');
                                                                                        }
                                                                                        ");
#line 337 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    }
                                                                                }

#line default
#line hidden
// The list is then rebuilt from scratch: from every body row with a checked selection input it
// takes the cell at index gridNo_{Id}, and pushes its text with two separators when trimChars with
// the separator does not leave "".
WriteLiteral("\r\n                                                                                gridElements_");
#line 339 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral(".length = 0;\r\n\r\n                                                                                var checkedRows = $(\"#grid_");
#line 341 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
// The two selectors together cover both selection modes: rows with a checked checkbox in
// multi-select, the row with the checked radio button otherwise.
WriteLiteral(">tbody>tr:has([type=checkbox]:checked), #grid_");
#line 341 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral(@">tbody>tr:has([type=radio]:checked)"");
                                                                                for (var i = 0; i < checkedRows.length; i++) {
                                                                                    $(checkedRows[i]).find('td').each(function (entry) {
                                                                                        if (entry == $('#gridNo_");
#line 344 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').val() && $(this)[0].innerText.trimChars(\'");
#line 344 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                  Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\') != \"\") {\r\n                                                                                            gridElements_");
#line 345 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral(".push($(this)[0].innerText + \'");
#line 345 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\' + \'");
#line 345 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                         Write(toFirstRow);

#line default
#line hidden
// Only a selection that passed the limit check is written to gridData_{Id}; the change event and
// CheckDependencies call then follow exactly as in toggleAll_{Id}.
WriteLiteral(@"');
                                                                                        }
                                                                                    });
                                                                                }

                                                                                if (invalid==false) {
                                                                                    $('#gridData_");
#line 351 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').val(gridElements_");
#line 351 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral(".join(defaultGridRowSeparator));\r\n                                                                                    $(\'#grid_");
#line 352 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').trigger(\"change\");\r\n                                                                                    CheckDependencies($(\'#paramList_");
#line 353 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                     Write(Model.Id);

#line default
#line hidden
WriteLiteral(" .thevalue\'), ");
#line 353 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                              Write(((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
WriteLiteral(")\r\n                                                                                }\r\n                                                                            });\r\n                                                            });\r\n\r\n                                                                     function addNewRow");
#line 357 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                      // addNewRow{Id} appends one empty row modelled on
                                                                                      // row 0. With no clickable rows it calls
                                                                                      // FillDataTable_{Id}(undefined, true), asking the
                                                                                      // server for a table with an empty row, and returns.
                                                                                      // Otherwise the new row's number is the count of
                                                                                      // clickable rows, which includes rows hidden by
                                                                                      // removeRow{Id}, so its ids do not repeat those of
                                                                                      // any row still in the DOM.
                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"() {

                                                                                //add a new row in grid;
                                                                                var clickableRows = $(""#grid_");
#line 360 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                           Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row"");

                                                                                if (clickableRows.length == 0) {
                                                                                    //no rows available, add an empty one
                                                                                    FillDataTable_");
#line 364 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(undefined,true);
                                                                                    return;
                                                                                }
                                                                                if (clickableRows[0].children.length == 0) {
                                                                                    //no td available, return
                                                                                    return;
                                                                                }

                                                                                //get the number of cells from one row
                                                                                var numberOfCells = clickableRows[0].children.length - 1; //the last one is the hidden row (we don't count it)
                                                                                var lastIndexOfRows = ");
// numberOfCells leaves out the hidden row-data cell, so the loop from 1 to numberOfCells - 1
// visits exactly the column cells, and skipFirstPosition turns each cell index into a column
// index. Example: three columns give 5 cells, numberOfCells 4 and columns 0, 1 and 2.
WriteLiteral(@"clickableRows.length;

                                                                                //build tr and tds
                                                                                var rowBody = """";
                                                                                var rowHeader = ""<tr class='clickable-row grid-row-");
#line 380 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"' style='width:100%'>""; //row begining
                                                                                var rowBottom = ""</tr>"";//row ending

                                                                                 var checkboxDisabled = """";
                                                                                //check if all data must be send
                                                                                if (""");
#line 385 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(sendAllGridData);

#line default
#line hidden
// In send-all mode checkboxDisabled becomes "disabled", and the first cell is built as a remove
// icon, as in parseGridJson{Id}, greyed when removal is off.
WriteLiteral(@""".toLowerCase() == ""true"") {
                                                                                    checkboxDisabled = ""disabled"";
                                                                                }

                                                                                //add the new tds for the row


                                                                                var newTd = """";
                                                                                var startIndex = 1;

                                                                                 var inputType = ""checkbox"";
                                                                                 var isMultiSelectEnabled = """);
#line 396 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                         Write(multipleSelect != null);

#line default
#line hidden
// Multi-select picks a checkbox; otherwise a radio button named radio{Id}Single joins the group of
// the existing rows, so adding a row keeps single selection.
WriteLiteral(@""".toLowerCase() == ""true"";
                                                                                 var inputTypeRadioName = """";
                                                                                 if (isMultiSelectEnabled != true) {
                                                                                      inputType = ""radio"";
                                                                                      inputTypeRadioName = ""name='radio");
#line 399 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"Single'"";
                                                                                  }

                                                                                if (""");
#line 402 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(sendAllGridData.ToString().ToLower());

#line default
#line hidden
WriteLiteral("\" != \"true\") {\r\n                                                                                    newTd = \"<td>\";\r\n                                                                                    newTd += \"<input \" + inputTypeRadioName + \" type=\'\" + inputType + \"\' \" + checkboxDisabled + \" class=\'chkTable");
#line 404 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                      Write(Model.Id);

#line default
#line hidden
// The new input's id follows chkRow{row}_{Id}, and the hidden data cell below gets the same row
// number, so the click handler can pair them.
WriteLiteral(" toggler\' id=\'chkRow\" + (lastIndexOfRows) + \"_");
#line 404 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"'"";//checkbox for multiple selection
                                                                                    newTd += ""</td>"";

                                                                                } else if (""");
#line 407 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                     Write(sendAllGridData.ToString().ToLower());

#line default
#line hidden
WriteLiteral(@""" == ""true"") {
                                                                                    var removeButtonColor=""red"";
                                                                                   if(""");
#line 409 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                     Write(removeRows.ToString().ToLower());

#line default
#line hidden
WriteLiteral(@""" != ""true"")
                                                                                   {
                                                                                      removeButtonColor=""lightgray"";
                                                                                   }
                                                                                    newTd = ""<td>"";
                                                                                    newTd += ""<i style='color:"" + removeButtonColor + "";font-size:large' class='glyphicon glyphicon-remove-sign remove-grid-row-");
#line 413 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("\' row-index=\" + lastIndexOfRows + \" onclick=\'removeAllGridRow");
#line 413 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                         Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(this)'/>"";//checkbox for multiple selection
                                                                                    newTd += ""</td>"";
                                                                                }
                                                                                var currentData = """";

                                                                                for (var i = startIndex; i < numberOfCells; i++) {

                                                                                    var skipFirstPosition = i - 1; //skip first position because of checkbox which is on the first position
");
#line 422 "/Views/Tasks/Dependencies/GridDependency.cshtml"
// Each column is copied from row 0: if row 0 has a drop-down with id dl{Id}-0-col, the new cell
// gets a select with the same options; otherwise a text input, or a textarea in multi-row mode.
// Row 0 has to be in the DOM for this; rows hidden by removeRow{Id} still are.
WriteLiteral("\r\n                                                                                    var possibleSelectOnCurrentRow = $(\"#dl");
#line 424 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral("-\" + 0 + \"-\" + skipFirstPosition).attr(\"id\");\r\n                                                                                    if (possibleSelectOnCurrentRow == undefined) { //we don\'t have dropdown list, the dl prefix means drop down list\r\n\r\n                                                                                        //check if we have readonly\r\n                                                                                        var hasReadonly = $(\"#txt");
#line 427 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                Write(Model.Id);

#line default
#line hidden
// Reading row 0's readonly attribute carries over both the per-column "%:...:%" flag and the
// whole-grid read-only flag, since parseGridJson{Id} writes both as the same attribute.
WriteLiteral(@"-0-"" + skipFirstPosition).attr(""readonly"") == ""readonly"";
                                                                                        var readonlyAttribute = """";
                                                                                        if (hasReadonly) {
                                                                                            readonlyAttribute = ""readonly"";
                                                                                        }
                                                                                      //check if we have the option has multiple rows in cell checked
                                                                                      if(""");
#line 433 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                       Write(allowMultipleRows);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() !== ""true""){
                                                                                            newTd += ""<td>"";
                                                                                            newTd += ""<input onblur='checkDependencyOnBlur");
#line 435 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                 Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"()' type='text' ""+readonlyAttribute+"" autocomplete='off'"";
                                                                                            newTd += ""name = 'txt");
#line 436 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                                                                                            newTd += ""id = 'txt");
#line 437 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                                                                                            newTd += ""style = 'border: none; width: 100%' onkeyup = 'typeCell");
#line 438 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral("(this)\' class=\'valid grid-cell-edit-");
#line 438 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral("\' aria-invalid=\'false\' value=\'\' onblur=\'cellTyped");
#line 438 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(this)'> "";
                                                                                            newTd += ""</td>"";
                                                                                       }else{ //add the multiline (textarea) if the option has multiple rows for cell is checked
                                                                                            newTd += ""<td>"";
                                                                                            newTd += ""<textarea onblur='checkDependencyOnBlur");
#line 442 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"()' type='text' ""+readonlyAttribute+"" autocomplete='off'"";
                                                                                            newTd += ""name = 'txt");
#line 443 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                                                                                            newTd += ""id = 'txt");
#line 444 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                                                                                            newTd += ""style = 'border: none; width: 100%' onkeyup = 'resizeTextAreaHeight(this), typeCell");
#line 445 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral("(this)\' class=\'valid grid-cell-edit-");
#line 445 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\' aria-invalid=\'false\' onblur=\'cellTyped");
#line 445 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                Write(Model.Id);

#line default
#line hidden
WriteLiteral("(this)'></textarea>\";\r\n                                                                                            newTd += \"</td>\";\r\n                                                                                        }\r\n                                                                                        currentData += \" ");
// A text column adds a space and one separator to the new row's data, so each text cell starts as
// " ". Example: three text columns give " , , ," with ",".
Write(toFirstRow);
// A drop-down column adds the value of the first option in row 0's list, read by
// defaultValueOfDropDown, with no separator after it. The new select receives row 0's option
// markup as is, including the selected option, and defaultArrayValue is assigned without a var
// declaration.
WriteLiteral(@""";
                                                                                    } else {
                                                                                        var htmlContentFromDropDOwn = $(""#""+possibleSelectOnCurrentRow).html(); //we have drop down list, we get the results

                                                                                        defaultArrayValue = defaultValueOfDropDown(htmlContentFromDropDOwn);

                                                                                        var selectedText = $(""#"" + possibleSelectOnCurrentRow + "" option:selected"").text();
                                                                                        newTd += ""<td>"";
                                                                                        newTd += ""<select onchange='typeCell");
#line 457 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("(this)\' class=\'grid-cell-dropdown-");
#line 457 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral("\' onblur=\'cellTyped");
#line 457 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                       Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"(this)'"";
                                                                                        newTd += ""name = 'dl");
#line 458 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                       Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"-"" + (lastIndexOfRows) + ""-"" + skipFirstPosition + ""'"";
                                                                                        newTd += ""id = 'dl");
#line 459 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                     Write(Model.Id);

#line default
#line hidden
WriteLiteral("-\" + (lastIndexOfRows) + \"-\" + skipFirstPosition + \"\'>\";\r\n                                                                                        newTd += htmlContentFromDropDOwn;\r\n                                                                                        newTd += \"</select> \";\r\n                                                                                        newTd += \"</td>\";\r\n                                                                                        currentData += defaultArrayValue" +
"  /* + \"");
#line 464 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                        Write(toFirstRow);

#line default
#line hidden
// The new row ends with its hidden data cell, id hidden{Id}_row, holding the encoded data, and the
// finished row is appended to the body grid_body{Id}.
WriteLiteral("\" */;//take the default value for the new row\r\n                                                                                    }\r\n                                                                                }\r\n                                                                                newTd += \"<td style=\'display:none\' class=\'grid-hidden-row-");
#line 467 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                         Write(Model.Id);

#line default
#line hidden
WriteLiteral("\' id=\'hidden");
#line 467 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                            Write(Model.Id);

#line default
#line hidden
WriteLiteral("_\" + (lastIndexOfRows) + \"\'>\";\r\n                                                                                newTd += encodeGridCell(currentData);\r\n                                                                                newTd += \"</td>\";\r\n\r\n                                                                                //compose the row body\r\n                                                                                rowBody += rowHeader + newTd + rowBottom;\r\n\r\n                                                                                //append to the grid body\r\n                                                                                $(\"#grid_body");
#line 476 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").append(rowBody);\r\n\r\n                                                                                 //enable the button\r\n                                                                                if ($(\"#grid_");
#line 478 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                          Write(Model.Id);

#line default
#line hidden
// The remove button is enabled when the number of rows hidden by removal is no greater than the
// number of active rows; right after the first add with no removals both counts are 0, so it is
// enabled.
WriteLiteral(@" .clickable-row.hide"").length <= $(""#grid_");
#line 478 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row.active"").length) {
                                                                                    $(""#btnRemoveRow");
#line 479 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                  Write(Model.Id);

#line default
#line hidden
// The new row's data is pushed with two separators; gridData_{Id} is rewritten only in send-all
// mode, and scrolltoBottom is then called for the container fixed_header{Id}.
WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                                                                }\r\n                                                                                //push the new values to the array and also the separator added\r\n                                                                                gridElements_");
#line 482 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral(".push(currentData + \'");
#line 482 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                             Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\' + \'");
#line 482 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral(@"');
                                                                               //add to the grid data field only if the send all grid data is enabled
                                                                                if (""");
#line 484 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                 Write(sendAllGridData);

#line default
#line hidden
WriteLiteral(@""".toLowerCase() === ""true"") {
                                                                        $(""#gridData_");
#line 485 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").val(gridElements_");
#line 485 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                               Write(Model.Id);

#line default
#line hidden
WriteLiteral(".join(defaultGridRowSeparator));\r\n                                                                                }\r\n                                                                                scrolltoBottom(\'fixed_header");
#line 487 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral("\');\r\n                                                                            }\r\n                                                                            \r\n                                                                               //remove current selected row\r\n                                                                              function removeRow");
#line 491 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                  // removeRow{Id} removes the active rows outside
                                                                                                  // send-all mode. With a row limit it first asks for
                                                                                                  // confirmation when the rows left would fall below
                                                                                                  // minRows, where rows left means visible rows minus
                                                                                                  // checked ones. Example: five visible rows, four
                                                                                                  // checked and minRows 2 leave 1, so the user is
                                                                                                  // asked and can cancel.
                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"() {
                                                                                    //prevent from removing more than the minimum limit
");
#line 495 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                    if (hasLimitedNumberOfRows)
                                                                                    {


#line default
#line hidden
WriteLiteral("\r\n                                                                                        var allAvailableRows = $(\"#grid_");
#line 498 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                        Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]"").length;
                                                                                        var currentCheckedRows = $(""#grid_");
#line 499 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row:not(.hide) [type=checkbox]:checked"").length;
                                                                                        var remainedRows = allAvailableRows - currentCheckedRows;
                                                                                        if(remainedRows ");
#line 501 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                  // Html.Raw writes the "<" comparison unencoded.
                                                                                                  // Write would turn it into &lt; inside the script.
                                                                                                  // The limit is written quoted, and JavaScript's "<"
                                                                                                  // turns the string back into a number.
                                                                                                  Write(Html.Raw("<"));

#line default
#line hidden
WriteLiteral(" \"");
#line 501 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                              Write(minRows);

#line default
#line hidden
WriteLiteral("\")\r\n                                                                                        {\r\n                                                                                            if (!confirm(\"Rows selected to be removed exceeds the minimum limit of rows(");
#line 503 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                     Write(minRows);

#line default
#line hidden
// Cancelling the prompt returns before any row or value is touched; the message includes the
// minimum taken from the server.
WriteLiteral("). Are you sure you want to continue?\")) {\r\n                                                                                                return;\r\n                                                                                            }\r\n                                                                                        }\r\n                                                                                      ");
#line 507 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                 }

#line default
#line hidden
// The removal itself runs only outside send-all mode; in that mode rows are deleted one at a time
// through their own remove icons.
WriteLiteral("                                                                                //when send all grid data disabled\r\n                                                                                    if (\"");
#line 509 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                     Write(sendAllGridData);

#line default
#line hidden
// Rows are hidden, not deleted: the active rows lose active and gain hide, so every :not(.hide)
// selector skips them while their ids and positions stay as they were.
WriteLiteral("\".toLowerCase() != \"true\") {\r\n                                                                                    //only the active rows\r\n                                                                                    var clickedRows = $(\"#grid_");
#line 511 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(@" .clickable-row.active"");
                                                                                    clickedRows.removeClass(""active"");
                                                                                    clickedRows.addClass(""hide"");
                                                                                    //get the current value
                                                                                    var currentValue = $(""#gridData_");
#line 514 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                              Write(Model.Id);

#line default
#line hidden
// As in removeAllGridRow{Id}, two separators are appended when the text does not already end with
// one. Each removed row's hidden text is taken after trimChars with the separator, its entry in
// gridElements_{Id} is found by that text plus two separators and spliced out, and its first
// occurrence is cut from the posted text.
WriteLiteral(@""").val();
                                                                                    //get the last character of the current values
                                                                                     var lastCharacter = currentValue.charAt(currentValue.length - 1);
                                                                                     if (lastCharacter != """);
#line 516 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                       Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\") {\r\n                                                                                            currentValue += \"");
#line 517 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                        Write(toFirstRow);
                                                                                                        Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\";\r\n                                                                                     }\r\n                                                                                    //remove the current rows from hidden fields and from the array\r\n                                                                                    for (var i = 0; i < clickedRows.length; i++) {\r\n                                                                                        var rowValue = $(clickedRows[i]).find(\"[id*=hidden]\").text();\r\n                                                                                        rowValue = rowValue.trimChars(\'");
#line 523 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                  Write(toFirstRow);

#line default
#line hidden
// The row's hidden text and its text inputs are emptied while the row itself stays in the DOM.
WriteLiteral(@"');
                                                                                        $(clickedRows[i]).find(""[id*=hidden]"").text("""");
                                                                                        $(clickedRows[i]).find(""[id*=txt]"").val("""");
                                                                                        var gridElementIndex = gridElements_");
#line 525 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                          Write(Model.Id);

#line default
#line hidden
WriteLiteral(".indexOf(rowValue + \"");
#line 525 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                    Write(toFirstRow);
                                                                                                                                                    Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\");\r\n                                                                                        gridElements_");
#line 526 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral(".splice(gridElementIndex, 1);\r\n                                                                                        //clear the current value from the sent value\r\n                                                                                        currentValue = currentValue.replace(rowValue + \"");
#line 528 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                       Write(toFirstRow);
                                                                                                                                       Write(toFirstRow);
                                                                                                                                       Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\", \"\");\r\n                                                                                        currentValue = currentValue.replace(rowValue + \"");
#line 529 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                       Write(toFirstRow);
                                                                                                                                       Write(toFirstRow);

#line default
#line hidden
WriteLiteral("\", \"\");\r\n                                                                                        }\r\n                                                                                    //set the new cleared value\r\n                                                                                    $(\"#gridData_");
#line 532 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
// After removal the checked checkboxes of visible rows are counted again, and with a row limit
// that count is tested against the bounds as in the other handlers.
WriteLiteral(@""").val(currentValue);
                                                                                    //get checked rows
                                                                                        var checkedRows= $(""#grid_");
#line 534 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                             Write(Model.Id);

#line default
#line hidden
WriteLiteral(" .clickable-row:not(.hide) [type=checkbox]:checked\").length;\r\n");
#line 535 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                         if (hasLimitedNumberOfRows)
                                                                                        {


#line default
#line hidden
WriteLiteral("\r\n                                                                                        if ( checkedRows <= ");
#line 538 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                       Write(maxRows);

#line default
#line hidden
WriteLiteral(" && checkedRows >= ");
#line 538 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                       Write(minRows);

#line default
#line hidden
WriteLiteral(") {\r\n                                                                                           $(\"#errorMSG");
#line 539 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").hide();\r\n                                                                                         }else {\r\n                                                                                          $(\'#gridData_");
#line 541 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                    Write(Model.Id);

#line default
#line hidden
WriteLiteral(@"').val(null);
                                                                                         isValid = false;
                                                                                           $(""#errorMSG");
#line 543 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                  Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").show();\r\n                                                                                          }\r\n                                                                                         ");
#line 545 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                     }

#line default
#line hidden
// With no checked rows left, the remove button is disabled and gridData_{Id} emptied; otherwise
// the button stays enabled. checkDependencyOnBlur{Id} runs in both cases.
WriteLiteral(@"
                                                                                    if (checkedRows == 0) {
                                                                                        $(""#btnRemoveRow");
#line 547 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                                                                                        $(\'#gridData_");
#line 548 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
WriteLiteral("\').val(\"\");\r\n                                                                                    } else {\r\n                                                                                        $(\"#btnRemoveRow");
#line 550 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                      Write(Model.Id);

#line default
#line hidden
WriteLiteral(@""").prop(""disabled"", """");
                                                                                    }
                                                                                    checkDependencyOnBlur");
#line 552 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                   Write(Model.Id);

#line default
#line hidden
// defaultValueOfDropDown parses option markup inside a detached div, collects every option's value
// in order and returns the first; markup with no options gives undefined. addNewRow{Id} passes it
// row 0's drop-down content.
WriteLiteral(@"();
                                                                                }
                                                                            }

                                                                            function defaultValueOfDropDown(htmlContent){
                                                                                var valuesArray=[];
                                                                                var tempContainer = document.createElement('div');
                                                                                tempContainer.innerHTML = htmlContent;

                                                                                // Select all <option> elements
                                                                                var optionElements = tempContainer.querySelectorAll('option');

                                                                                // Iterate over the option elements and extract their values
                                                                                optionElements.forEach(function (option) {
                                                                                    valuesArray.push(option.value);
                                                                                });

                                                                                return(valuesArray[0]);
                                                                                
                                                                            }

                                                            </script>
");
#line 577 "/Views/Tasks/Dependencies/GridDependency.cshtml"

#line default
#line hidden
// The search area starts hidden and is shown by FillDataTable_{Id} once data has loaded; each
// keyup in search_{Id} runs filterData_{Id}.
WriteLiteral("                                                                <div style=\"margin-bottom:10px; display:none\"");
BeginWriteAttribute("id", " id=\"", 104022, "\"", 104048, 2);
WriteAttributeValue("", 104027, "searchArea", 104027, 10, true);
#line 578 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104037, Model.Id, 104037, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(">\r\n                                                                    <label");
BeginWriteAttribute("for", " for=\"", 104126, "\"", 104150, 2);
WriteAttributeValue("", 104132, "search_", 104132, 7, true);
#line 579 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104139, Model.Id, 104139, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(">Search:</label>\r\n                                                                    <input type=\"text\" style=\"border-style:solid;border-width:1px;border-color:black\"");
BeginWriteAttribute("id", " id=\"", 104318, "\"", 104341, 2);
WriteAttributeValue("", 104323, "search_", 104323, 7, true);
#line 580 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104330, Model.Id, 104330, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("onkeyup", " onkeyup=\"", 104342, "\"", 104376, 3);
WriteAttributeValue("", 104352, "filterData_", 104352, 11, true);
#line 580 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104363, Model.Id, 104363, 11, false);

#line default
#line hidden
WriteAttributeValue("", 104374, "()", 104374, 2, true);
EndWriteAttribute();
// The table grid_{Id} is written empty inside fixed_header{Id}, a container at most 200 pixels
// high; parseGridJson{Id} fills it, and addNewRow{Id} calls scrolltoBottom on the container.
WriteLiteral(" />\r\n                                                                </div>\r\n                                                                <div class=\"fixed_header\"");
BeginWriteAttribute("id", " id=\"", 104543, "\"", 104571, 2);
WriteAttributeValue("", 104548, "fixed_header", 104548, 12, true);
#line 582 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104560, Model.Id, 104560, 11, false);

#line default
#line hidden
EndWriteAttribute();
WriteLiteral(" style=\"height:100%;max-height:200px;z-index:100000000\"> <table");
BeginWriteAttribute("id", " id=\"", 104635, "\"", 104656, 2);
WriteAttributeValue("", 104640, "grid_", 104640, 5, true);
#line 582 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104645, Model.Id, 104645, 11, false);

#line default
#line hidden
EndWriteAttribute();
// The remove button starts hidden and disabled: the selection handlers enable it,
// FillDataTable_{Id} shows it outside send-all mode, and page ready hides it again when removal is
// off. Its label is the resource text Shared.RemoveRow.
WriteLiteral(" class=\"table table-bordered\" cellspacing=\"0\"></table></div>\r\n                                                                <button type=\"button\" style=\"display:none\" class=\"btn btn-xs btn-custom-style pull-right\" disabled");
BeginWriteAttribute("id", " id=\"", 104881, "\"", 104909, 2);
WriteAttributeValue("", 104886, "btnRemoveRow", 104886, 12, true);
#line 583 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104898, Model.Id, 104898, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("onclick", " onclick=\"", 104910, "\"", 104942, 3);
WriteAttributeValue("", 104920, "removeRow", 104920, 9, true);
#line 583 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 104929, Model.Id, 104929, 11, false);

#line default
#line hidden
WriteAttributeValue("", 104940, "()", 104940, 2, true);
EndWriteAttribute();
WriteLiteral("><i class=\"glyphicon glyphicon-minus-sign\"></i>&nbsp;");
#line 583 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                                                       Write(Shared.RemoveRow);

#line default
#line hidden
// The add button likewise starts hidden, is shown after each load and hidden again at page ready
// when AllowAddButton is not "true"; a click runs addNewRow{Id}.
WriteLiteral("</button>\r\n                                                                <button type=\"button\" style=\"display:none;margin-right:10px\" class=\"btn btn-xs btn-custom-style pull-right\"");
BeginWriteAttribute("id", " id=\"", 105195, "\"", 105223, 2);
WriteAttributeValue("", 105200, "btnAddNewRow", 105200, 12, true);
#line 584 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 105212, Model.Id, 105212, 11, false);

#line default
#line hidden
EndWriteAttribute();
BeginWriteAttribute("onclick", " onclick=\"", 105224, "\"", 105256, 3);
WriteAttributeValue("", 105234, "addNewRow", 105234, 9, true);
#line 584 "/Views/Tasks/Dependencies/GridDependency.cshtml"
WriteAttributeValue("", 105243, Model.Id, 105243, 11, false);

#line default
#line hidden
WriteAttributeValue("", 105254, "()", 105254, 2, true);
EndWriteAttribute();
WriteLiteral("><i class=\"glyphicon glyphicon-plus-sign\"></i>&nbsp;");
#line 584 "/Views/Tasks/Dependencies/GridDependency.cshtml"
                                                                                                                                                                                                                                                                    Write(Shared.AddNewRow);

#line default
#line hidden
WriteLiteral("</button>\r\n");
WriteLiteral("\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The properties marked RazorInject are set by the view engine from dependency injection
        /// before ExecuteAsync runs. Html supplies Html.Raw in removeRow{Id}, which writes the
        /// "&lt;" comparison without encoding.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
