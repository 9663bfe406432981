/*
 * Renders the configuration form for one text workflow parameter described by a
 * WorkflowParameterDto. ExecuteAsync first appends a script block named after the parameter to a
 * request-wide entry in Context.Items keyed by ParameterConstants.PageScript. It then registers
 * the configBody section, whose delegate runs later, when a layout renders that section, not
 * during ExecuteAsync. Inside the section, most settings are looked up by exact name in
 * Model.Configuration and, when found, drawn through the Parameters/Textbox or Parameters/Dropdown
 * partials. Each partial call carries the field's name, value, display data, type and default in a
 * copied ViewDataDictionary. Fixed HTML for init value, output name and checkbox options sits
 * between these conditional fields.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    #line default
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#line 1 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"

#line default
#line hidden
#line 2 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 3 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
using System.Linq;

#line default
#line hidden
#line 4 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
using System.Collections.Generic;

#line default
#line hidden
#line 1 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 2 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 3 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#line 4 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"4ba9908b7de331e765da0161aac7d6336995bc145c21d8b77d497e35aae26aeb", @"/Views/Tasks/Parameters/Textbox.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Parameters_Textbox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes only whitespace literals directly and stores the script in Context.Items; all
        /// visible form markup is produced by the configBody delegate. No await occurs in this body
        /// or in the section delegate, which is why warning 1998 is disabled around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Each BeginContext/EndContext pair brackets one write with the position and length of
            // the matching text in the .cshtml view and a flag saying whether it is a literal. The
            // pairs mark where output came from and do not alter what is written.
            BeginContext(345, 3, true);
            WriteLiteral("\r\n");
            EndContext();
#line 6 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
  
	// Builds an empty JavaScript function named from the parameter name with spaces removed. For
	// example, Model.Name "First Name" gives "function in_textbox_FirstName() { }". Only spaces
	// are stripped; every other character of the name is kept in the identifier.
	var script = $"function in_textbox_{Model.Name.Replace(" ", "")}() {{ }}";

	script = $"<script type='text/javascript'>{script}</script>";
	// Appends rather than assigns, so every parameter view rendered during the same request adds
	// its own script block, each preceded by a CRLF, to the shared PageScript entry. Whatever code
	// later writes that entry out receives all of them in rendering order.
	Context.Items[ParameterConstants.PageScript] += $"\r\n{script}";
	

#line default
#line hidden
            BeginContext(996, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
            // DefineSection only stores this delegate under the name configBody. Its body,
            // including every Model.Configuration lookup below, runs when a layout renders the
            // section. A layout that never renders configBody gets none of this markup.
            DefineSection("configBody", async() => {
                BeginContext(1017, 2, true);
                WriteLiteral("\r\n");
#line 18 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
     // Looks up the entry whose Name is exactly "TextLength". When no such entry exists, the whole
     // columns block and its text field are skipped.
     var length = Model.Configuration.FirstOrDefault(o => o.Name == "TextLength");

    if (length != null)
    {
#line default
#line hidden
                BeginContext(1081, 46, true);
                WriteLiteral("        <div class=\'columns\'>\r\n            ");
                EndContext();
                BeginContext(1127, 582, false);
#line 22 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
       // Passes an empty dictionary as the partial's model, because ToDictionary over a new, empty
       // Dictionary yields no entries. The field itself is described entirely by the ViewData keys
       // name, value, data, type and defaultvalue. Copying ViewData into a new ViewDataDictionary
       // keeps these per-field keys out of this page's own ViewData, so the next field starts from
       // the parent's entries.
       Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
            {
                {"name", length.Name},

                {"value", length.Value},
                {"data", new {display_name = length.Text, placeholder = length.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, visibilityExpression = Model.Configuration.FirstOrDefault(x => x.Name.Equals("VisibilityExpression") && x.Value != "") != null }},

                {"type", WorkflowParameterType.SingleLineText.ToString()},
                {"defaultvalue", length.Default}
            }));

#line default
#line hidden
                EndContext();
                BeginContext(1709, 26, true);
                WriteLiteral("\r\n        </div>\r\n\r\n    ");
                EndContext();
#line 35 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
    }

#line default
#line hidden
                BeginContext(1739, 22, true);
                WriteLiteral("\r\n\r\n    <div class=\'columns\'>");
                EndContext();
                // The Regex dropdown is rendered unconditionally, so Model.Configuration is
                // expected to hold an entry named exactly "Regex". Apart from the value key, which
                // uses ?., its Name, Text, Guid, Placeholder and Options are read directly from
                // the FirstOrDefault result.
                BeginContext(1762, 695, false);
#line 39 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
                // The choices key lists the Regex Options keys as strings in the order the Options
                // collection enumerates them. The choicevalues key lists the same keys sorted
                // ascending by OrderBy. The value key passes the Options key collection itself
                // rather than a single selected string.
                Write(Html.Partial("Parameters/Dropdown", Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")), new ViewDataDictionary(ViewData)
            {
                {"value",Model.Configuration.FirstOrDefault(o => o.Name == "Regex")?.Options.Keys},
                {"name",Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Name},
                {"data",
                        new
                        {
                            display_name = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Text,
                            guid = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Guid,
                            placeholder = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Placeholder,
                            hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true")==null,
                            visibilityExpression=Model.Configuration.FirstOrDefault(x => x.Name.Equals("VisibilityExpression") && x.Value != "")!=null
                          }
                },{"choices",Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Options.Select(pair => string.Format("{0}", pair.Key.ToString())) },
                {"choicevalues",Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Options.OrderBy(x=>x.Key).Select(x=>x.Key)}
            }));

#line default
#line hidden
                EndContext();
                BeginContext(2457, 14, true);
                WriteLiteral("</div>\r\n\r\n    ");
                EndContext();
#line 56 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
 // The custom message field appears only when an entry named exactly "CustomRegexMessage" exists.
 // The same lookup is repeated just below to get the entry for use inside the block.
 if (Model.Configuration.FirstOrDefault(o => o.Name == "CustomRegexMessage") != null)
    {

#line default
#line hidden
#line 58 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
     var customRegexMessage = Model.Configuration.FirstOrDefault(o => o.Name == "CustomRegexMessage");

#line default
#line hidden
                BeginContext(2666, 41, true);
                WriteLiteral("        <div class=\'columns\'>\r\n            ");
                EndContext();
                BeginContext(2708, 657, false);
#line 60 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
       // Renders the custom regex message as a single-line text field from the CustomRegexMessage
       // entry's own Name, Value, Text, Placeholder and Default. Its data object carries no
       // visibilityExpression or readonlyOption key.
       Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
            {
                {"name", customRegexMessage.Name},

                {"value", customRegexMessage.Value},
                {"data", new {display_name = customRegexMessage.Text, placeholder = customRegexMessage.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Name.Equals("Hidden") && Model.Configuration.FirstOrDefault(x => x.Name.Equals("Regex")).Value == "true" }},

                {"type", WorkflowParameterType.SingleLineText.ToString()},
                {"defaultvalue", customRegexMessage.Default}
            }));

#line default
#line hidden
                EndContext();
                BeginContext(3365, 26, true);
                WriteLiteral("\r\n        </div>\r\n\r\n    ");
                EndContext();
#line 72 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
    }

#line default
#line hidden
                // Fixed markup for the Init Value area. The shadow___initvalue textarea is
                // rendered empty. The hidden wfp_ textarea with class __wfp_reset contains the
                // text ${text_parser()} exactly as written, because it sits inside a literal and
                // is not evaluated on the server.
                BeginContext(3395, 1058, true);
                WriteLiteral(@"
    <div class='columns'>
        <div class='column'>
            <div class=""field"">
                <label class=""label"">Init Value</label>
                <textarea name=""shadow___initvalue"" class=""textarea"" aria-invalid=""false"" rows=""1"" ></textarea>
                <textarea name=""wfp_"" hidden class=""__wfp_reset"" aria-invalid=""false"" rows=""1"">${text_parser()}</textarea>

            </div>
        </div>
    </div>
    <div class='columns'>
        <div class='column'>
            <div class=""field"">
                <label class=""label"">Output Parameter Name ");
                EndContext();
                BeginContext(4453, 62, false);
#line 86 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
                                                     // Appends "*" to the Output Parameter Name label
                                                     // only when Model.OutputAssignType equals
                                                     // OuputAssigmentType.Save; for any other value,
                                                     // nothing is written.
                                                     Write((Model.OutputAssignType == OuputAssigmentType.Save)?"*":"");

#line default
#line hidden
                EndContext();
                // The onkeypress handler accepts charCodes 65–90 (A–Z), 97–122 (a–z) and 48–57
                // (0–9) and blocks every other key. For example, "_" (95) and space (32) are
                // rejected. With maxlength 10 and the preset value TEXT1, this input limits the
                // output name to ten ASCII letters or digits.
                BeginContext(4519, 928, true);
                WriteLiteral(@"</label>
                <input name=""shadow__outputparameter"" onkeypress=""return (event.charCode > 64 && event.charCode < 91) || (event.charCode > 96 && event.charCode < 123) ||(event.charCode >= 48 && event.charCode <= 57);"" maxlength=""10"" class=""input"" aria-invalid=""false"" value=""TEXT1"" />
            </div>
        </div>
    </div>

");
                EndContext();
#line 91 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
      // Matches an entry named either "DBRows" or "SQLRows". If Configuration holds both,
      // FirstOrDefault returns whichever comes first in the collection, and only that one is
      // drawn.
      var rows = Model.Configuration.FirstOrDefault(a => a.Name == "DBRows" || a.Name == "SQLRows");
    if (rows != null)
    {
#line default
#line hidden
                BeginContext(5501, 41, true);
                WriteLiteral("        <div class=\'columns\'>\r\n            ");
                EndContext();
                BeginContext(5543, 666, false);
#line 94 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
       // Like the other row-count fields below, this adds a readonlyOption flag to the data
       // object. The flag is true when any Configuration entry is named "ReadOnly" with Value
       // exactly "true".
       Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
            {
                {"name", rows.Name},
                {"value", rows.Value},
                {"data", new {display_name = rows.Text, placeholder = rows.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

                {"type", WorkflowParameterType.SingleLineText.ToString()},
                {"defaultvalue", rows.Default}
            }));

#line default
#line hidden
                EndContext();
                BeginContext(6209, 26, true);
                WriteLiteral("\r\n        </div>\r\n\r\n    ");
                EndContext();
#line 105 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
    }

#line default
#line hidden
                // Writes the Display Options checkboxes for column filter, header and paging. No
                // checked attribute is emitted, so they start unchecked in the server output
                // regardless of the model.
                BeginContext(6239, 4910, true);
                WriteLiteral(@"    <div class=""columns"">
        <div class=""column"">
            <div class=""field"">
                <label class=""label"">Display Options</label>
                <div class=""controls"">
                    <label class=""checkbox"">
                        <input name=""columnfilter"" type=""checkbox"">
                        <span>Column Filter</span>
                    </label>
                    <label class=""checkbox"">
                        <input name=""header"" type=""checkbox"">
                        <span>Show Header</span>
                    </label>
                    <label class=""checkbox"">
                        <input name=""paged"" type=""checkbox"">
                        <span>Paged</span>
                    </label>
                </div>
            </div>
        </div>
    </div>

");
                EndContext();
#line 133 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // The ADRows field is drawn only when an entry named exactly "ADRows" exists. It uses the
         // same partial call and data keys as the database rows field above.
         var rowsAD = Model.Configuration.FirstOrDefault(a => a.Name == "ADRows" );
        if (rowsAD != null)
        {
#line default
#line hidden
                BeginContext(11671, 45, true);
                WriteLiteral("            <div class=\'columns\'>\r\n                ");
                EndContext();
                BeginContext(11717, 828, false);
#line 136 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
           Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
                {
                    {"name", rowsAD.Name},
                    {"value", rowsAD.Value},
                    {"data", new {display_name = rowsAD.Text, placeholder = rowsAD.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

                    {"type", WorkflowParameterType.SingleLineText.ToString()},
                    {"defaultvalue", rowsAD.Default}
                }));

#line default
#line hidden
                EndContext();
                BeginContext(12549, 30, true);
                WriteLiteral("\r\n            </div>\r\n\r\n        ");
                EndContext();
#line 147 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
                // Writes the AD Validation and AD Autocomplete checkboxes, also without any
                // checked state taken from the model.
                BeginContext(12583, 4500, true);
                WriteLiteral(@"        <div class=""columns"">
            <div class=""column"">
                <div class=""field"">
                    <div class=""controls"">
                        <label class=""checkbox"">
                            <input name=""adValidation"" type=""checkbox"">
                            <span>AD Validation</span>
                        </label>
                        <label class=""checkbox"">
                            <input name=""adAutocomplete"" type=""checkbox"">
                            <span>AD Autocomplete</span>
                        </label>
                    </div>
                </div>
            </div>
        </div>
");
                EndContext();
#line 166 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Requires an entry named "AdValidation" whose Value is exactly the string "true".
         // String.Equals here is ordinal and case-sensitive, so a name such as "ADValidation" or a
         // value of "True" does not match.
         var adval = Model.Configuration.FirstOrDefault(x => x.Name.Equals("AdValidation")&&x.Value=="true");
        if (adval != null)
        {
            // Nested lookup: the domain field appears only when AdValidation is "true" and an
            // entry named exactly "ADValDomain" also exists. If either is missing, nothing is
            // written for this block.
            var adValDomain = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ADValDomain"));
            if (adValDomain != null)
            {
#line default
#line hidden
                BeginContext(17238, 45, true);
                WriteLiteral("                <div class=\'columns\'>\r\n                    ");
                EndContext();
                BeginContext(17285, 717, false);
#line 171 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
               // Renders the domain as a text field bound to the ADValDomain entry's Name, Value
               // and Default.
               Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
                    {
                        {"name", adValDomain.Name},
                        {"value", adValDomain.Value},
                        {"data", new {display_name = adValDomain.Text, placeholder = adValDomain.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

                        {"type", WorkflowParameterType.SingleLineText.ToString()},
                        {"defaultvalue", adValDomain.Default}
                    }));

#line default
#line hidden
                EndContext();
                BeginContext(18002, 30, true);
                WriteLiteral("\r\n                </div>\r\n\r\n            ");
                EndContext();
#line 182 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
            }

#line default
#line hidden
#line 183 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
                // The Template Output field is outside any condition, so it is written on every
                // render of the section.
                BeginContext(18063, 45, true);
                WriteLiteral("        <div class=\'columns\'>\r\n            ");
                EndContext();
                BeginContext(18109, 637, false);
#line 185 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
       // Uses the fixed field name shadow_templateoutput and binds its value to
       // Model.TemplateOutput rather than to a Configuration entry. The display name and
       // placeholder are fixed strings, and the default is an empty string.
       Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
            {
                {"name", "shadow_templateoutput"},

                {"value", Model.TemplateOutput},
                {"data", new {display_name = "Template Output", placeholder = "Type here", hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") != null }},

                {"type", WorkflowParameterType.SingleLineText.ToString()},
                {"defaultvalue", ""}
            }));

#line default
#line hidden
                EndContext();
                BeginContext(18749, 26, true);
                WriteLiteral("\r\n        </div>\r\n\r\n    ");
                EndContext();
#line 195 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // The AD display attribute field depends on an entry named "AdAutocomplete" with Value
         // exactly "true", using the same case-sensitive matching as the AdValidation check.
         var autocompleteAD = Model.Configuration.FirstOrDefault(x => x.Name.Equals("AdAutocomplete")&&x.Value=="true");
        if (autocompleteAD != null)
        {
            // Looks up ADValDomain again in its own scope. When both AdValidation and
            // AdAutocomplete are "true", that single entry feeds two fields: the domain field
            // above and the display attribute field here.
            var adValDomain = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ADValDomain"));

            if (adValDomain != null)
            {
#line default
#line hidden
                BeginContext(19146, 45, true);
                WriteLiteral("                <div class=\'columns\'>\r\n                    ");
                EndContext();
                BeginContext(19193, 625, false);
#line 201 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
               // Uses the fixed name shadow_adattribute and takes its value from
               // Model.ADDisplayAttribute. The label is built from the domain entry's Text, so
               // Text "Domain" produces "Domain AD Display Attribute".
               Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
                    {
                        {"name", "shadow_adattribute" },
                        {"value", Model.ADDisplayAttribute },
                        {"data", new {display_name = adValDomain.Text+" AD Display Attribute", placeholder = adValDomain.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

                        {"type", WorkflowParameterType.SingleLineText.ToString()},
                        {"defaultvalue", "" }
                    }));

#line default
#line hidden
                EndContext();
                BeginContext(19818, 30, true);
                WriteLiteral("\r\n                </div>\r\n\r\n            ");
                EndContext();
#line 212 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
            }
        }


#line default
#line hidden
#line 215 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // The PSMultipleValues field follows the same pattern: it renders only when the entry
         // exists and takes its name, value, label, placeholder and default from that entry.
         var psrows = Model.Configuration.FirstOrDefault(a => a.Name == "PSMultipleValues");
        if (psrows != null)
        {
#line default
#line hidden
                BeginContext(20102, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(20144, 665, false);
#line 218 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", psrows.Name},
            {"value", psrows.Value},
            {"data", new {display_name = psrows.Text, placeholder = psrows.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", psrows.Default}
        }));

#line default
#line hidden
                EndContext();
                BeginContext(20809, 22, true);
                WriteLiteral("\r\n    </div>\r\n\r\n");
                EndContext();
#line 228 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
#line 229 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Looks up "PSRows", which is a separate exact name from PSMultipleValues above. Each
         // matching entry produces its own columns block, so both fields can appear together.
         var psrow = Model.Configuration.FirstOrDefault(a => a.Name == "PSRows");
        if (psrow != null)
        {
#line default
#line hidden
                BeginContext(20879, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(20921, 660, false);
#line 232 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", psrow.Name},
            {"value", psrow.Value},
            {"data", new {display_name = psrow.Text, placeholder = psrow.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", psrow.Default}
        }));

#line default
#line hidden
                EndContext();
                BeginContext(21582, 22, true);
                WriteLiteral("\r\n    </div>\r\n\r\n");
                EndContext();
#line 242 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
#line 243 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Draws the WMIRows field when present, with the same data keys, including
         // readonlyOption, as the other row-count fields.
         var wmicolumn = Model.Configuration.FirstOrDefault(a => a.Name == "WMIRows");
        if (wmicolumn != null)
        {
#line default
#line hidden
                BeginContext(21660, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(21702, 672, false);
#line 246 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", wmicolumn.Name},
            {"value", wmicolumn.Value},
            {"data", new {display_name = wmicolumn.Text, placeholder = wmicolumn.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", wmicolumn.Default}
        }));

#line default
#line hidden
                EndContext();
                BeginContext(22374, 22, true);
                WriteLiteral("\r\n    </div>\r\n\r\n");
                EndContext();
#line 256 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
#line 257 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Draws the SSHRows field when present, built exactly like the WMI, PowerShell and
         // database row fields.
         var sshColumn = Model.Configuration.FirstOrDefault(a => a.Name == "SSHRows");
        if (sshColumn != null)
        {
#line default
#line hidden
                BeginContext(22446, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(22488, 665, false);
#line 260 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", sshColumn.Name},
            {"value", sshColumn.Value},
            {"data", new {display_name = sshColumn.Text, placeholder = sshColumn.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", sshColumn.Default}
        }));

#line default
#line hidden
                EndContext();
                BeginContext(23155, 22, true);
                WriteLiteral("\r\n    </div>\r\n\r\n");
                EndContext();
#line 270 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
#line 271 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Draws the JSRows field when present, using the same shared Hidden and ReadOnly lookups
         // as the other row fields.
         var jsColumn = Model.Configuration.FirstOrDefault(a => a.Name == "JSRows");
        if (jsColumn != null)
        {
#line default
#line hidden
                BeginContext(23225, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(23267, 664, false);
#line 274 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", jsColumn.Name},
            {"value", jsColumn.Value},
            {"data", new {display_name = jsColumn.Text, placeholder = jsColumn.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", jsColumn.Default}
        }));

#line default
#line hidden
                EndContext();
                BeginContext(23933, 22, true);
                WriteLiteral("\r\n    </div>\r\n\r\n");
                EndContext();
#line 284 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
        }

#line default
#line hidden
#line 285 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
         // Draws the PYRows field when present; this is the last conditional field in the section.
         var pyColumn = Model.Configuration.FirstOrDefault(a => a.Name == "PYRows");
        if (pyColumn != null)
        {
#line default
#line hidden
                BeginContext(24005, 41, true);
                WriteLiteral("    <div class=\'columns\'>\r\n        ");
                EndContext();
                BeginContext(24047, 664, false);
#line 288 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
   Write(Html.Partial("Parameters/Textbox", (new Dictionary<string, string>()).ToDictionary(x => x.Key, x => ""), new ViewDataDictionary(ViewData)
        {
            {"name", pyColumn.Name},
            {"value", pyColumn.Value},
            {"data", new {display_name = pyColumn.Text, placeholder = pyColumn.Placeholder, hidden = Model.Configuration.FirstOrDefault(x => x.Name.Equals("Hidden") && x.Value == "true") == null, readonlyOption = Model.Configuration.FirstOrDefault(x => x.Name.Equals("ReadOnly") && x.Value == "true") != null }},

            {"type", WorkflowParameterType.SingleLineText.ToString()},
            {"defaultvalue", pyColumn.Default}
        }));

#line default
#line hidden
                EndContext();
                // Closes the final columns block without a trailing line break, and with this the
                // configBody delegate's output ends.
                BeginContext(24713, 10, true);
                WriteLiteral("\r\n    </div>");
                EndContext();
#line 298 "D:\Users\devuser\source\repos\RALVIDOR\Flowster\Flowster.Web\Views\Tasks\Parameters\Textbox.cshtml"
}

#line default
#line hidden
            }
            );
            // Runs right after DefineSection returns and writes into the page body, not into the
            // section. These lines are therefore emitted even when the layout does not render
            // configBody.
            BeginContext(24731, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            // Writes the final blank lines of the page body; nothing after this depends on the
            // model.
            BeginContext(26288, 4, true);
            WriteLiteral("\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
