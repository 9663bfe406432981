/*
 * Renders one date parameter of a workflow task, with an optional time part, as HTML form markup
 * plus inline jQuery script, driven by the Configuration entries of the WorkflowParameterDto
 * model. ExecuteAsync first reads name/value flags from Configuration, then picks one of four
 * outputs: nothing when RenderingHidden is set, a visibility-expression block with date and time
 * pickers, a plain text input, or a static block built with EditorFor. Values known on the server,
 * such as flags, minimum and maximum time and the parameter's Value and Id, are written straight
 * into the script text, so the browser script only sees what was decided at render time. The
 * tag-helper fields work together only for the one script element that carries
 * UrlResolutionTagHelper, and the injected Html, Json and Url helpers are used throughout the
 * markup.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Identity;
#line 1 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Localization;

#line default
#line hidden
#line 2 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 3 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 4 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 5 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 6 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 7 "/Views/_ViewImports.cshtml"
using Web.Services.Services;

#line default
#line hidden
#line 8 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 9 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 10 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 11 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;

#line default
#line hidden
#line 12 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.Web.Infrastructure.Models;

#line default
#line hidden
#line 13 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Features;

#line default
#line hidden
#line 14 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers;

#line default
#line hidden
#line 15 "/Views/_ViewImports.cshtml"

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"e7cc5558cfda42bf376beca21e0871b410dd99153c65139f6d681c63ad2f880b", @"/Views/Tasks/Parameters/DatePicker.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Tasks_Parameters_DatePicker : Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the context of the tag-helper element being rendered; the scope manager's Begin
        /// assigns it and End restores the enclosing one, so it is only meaningful between those
        /// two calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext = null;
        /// <summary>
        /// A single runner is created with the page and reused; it runs every tag helper added to
        /// the current context in RunAsync.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing field for the lazily created scope manager; it stays null unless an element with
        /// tag helpers is rendered.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The manager is built on first use and wired to
                // StartTagHelperWritingScope/EndTagHelperWritingScope, so child content of a
                // tag-helper element goes to a buffer instead of straight to the page output; in
                // this view that only happens in the visibility-expression branch.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Receives a fresh UrlResolutionTagHelper from CreateTagHelper each time the script
        /// element renders; it is added to the execution context before the runner runs.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper;
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole response in document order; the only awaits are the tag-helper runner
        /// and the child-content load for the script element, and warning 1998 is disabled around
        /// the method so paths without an await do not warn.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#line 1 "/Views/Tasks/Parameters/DatePicker.cshtml"
 
	// Every later lookup goes through this alias of Model; a null Model or null Configuration
	// would throw on the first Any call.
	var parameter = Model;
	// Each flag is true only when some Configuration entry has exactly this name and exactly the
	// value "true"; Equals and == are ordinal and case-sensitive, so "True" or "1" leave the flag
	// false, and with duplicate names one matching entry is enough.
	var renderingHidden = parameter.Configuration.Any(x => x.Name.Equals("RenderingHidden") && x.Value == "true");
	var renderingDisabled = parameter.Configuration.Any(x => x.Name.Equals("RenderingDisabled") && x.Value == "true");
	var currentValue = parameter.Configuration.Any(x => x.Name.Equals("CurrentValue") && x.Value == "true");
	// VisibilityExpression counts when its value is anything but the empty string, so a null value
	// also sets the flag.
	var visibilityExpression = parameter.Configuration.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != "");
	// Regex and CustomRegexMessage only test whether an entry with that name exists; their values
	// are ignored, and the resulting bools later appear in script as the text True or False.
	var regEx = parameter.Configuration.Any(x => x.Name.Equals("Regex"));
	var regExValMsg = parameter.Configuration.Any(o => o.Name == "CustomRegexMessage");
	// SpecificValue decides whether the keydown filters are emitted and, in the static branch,
	// whether the picker markup appears at all.
	var specificValue = parameter.Configuration.Any(x => x.Name.Equals("SpecificValue") && x.Value == "true");
	// RenderingEnabled chooses between the interactive branches and the static EditorFor branch
	// further down.
	var enabled = parameter.Configuration.Any(x => x.Name.Equals("RenderingEnabled") && x.Value == "true");
	// IsTime controls whether the createTimePicker function is written and which picker the ready
	// handler seeds.
	var IsTime = parameter.Configuration.Any(x => x.Name.Equals("IsTime") && x.Value == "true");
	var IsBlank = parameter.Configuration.Any(x=>x.Name.Equals("BlankValue") && x.Value=="true");
	// Defaults to "H" and becomes "HH" only when the configured minimum time has a two-character
	// hour with a leading zero: "07:30:00" splits to "07", whose first char is '0', giving "HH";
	// "13:00:00" keeps "H"; a missing entry becomes "" and yields a zero-length array, keeping
	// "H".
	string hourFormat = "H" ;
	if(parameter.Configuration.Any(x=>x.Name.Equals("IsTime") && x.Value=="true"))
	{
		// Find returns the first entry named MinimunTime (spelled as stored) or null, and the
		// null-conditional turns a missing entry into a null value instead of throwing.
		var minimunTime  = parameter.Configuration.Find(x => x.Name.Equals("MinimunTime"))?.Value;
		IsTime = true;
		// Split always returns at least one element, so index 0 is present even for an empty or
		// colon-free string; ToArray turns the hour text into characters for the two-character
		// check.
		var hour = (minimunTime ?? string.Empty).Split(':')[0].ToArray();
		if (hour.Length == 2 && hour[0] == '0') hourFormat = "HH";
	}

#line default
#line hidden
            // BeginContext and EndContext bracket each write with its position and length in the
            // .cshtml source and whether it is literal text; they only feed diagnostics and do not
            // change the output.
            BeginContext(975, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 22 "/Views/Tasks/Parameters/DatePicker.cshtml"
 // When RenderingHidden is "true" nothing else is written, so the page gets only the leading
 // newline for this parameter.
 if (renderingHidden == false)
{ 

#line default
#line hidden
            BeginContext(1017, 4, true);
            WriteLiteral(" \r\n");
            EndContext();
#line 24 "/Views/Tasks/Parameters/DatePicker.cshtml"
	 // Three outputs hang off this test: enabled with a visibility expression, enabled without
	 // one, and the static block in the else part far below.
	 if (enabled)
	 { 

#line default
#line hidden
            BeginContext(1044, 3, true);
            WriteLiteral("        ");
            EndContext();
#line 26 "/Views/Tasks/Parameters/DatePicker.cshtml"
     

#line default
#line hidden
#line 26 "/Views/Tasks/Parameters/DatePicker.cshtml"
      // The expression branch emits an expression-block wrapper, the condition shown as text, date
      // and time inputs and several script functions; the enabled branch without an expression
      // writes only a single input and hidden field.
      if (visibilityExpression)
    { 

#line default
#line hidden
            BeginContext(1082, 20, true);
            WriteLiteral("    \r\n        <div");
            EndContext();
            // The id is assembled from a literal prefix and the value i; a non-literal value (last
            // argument false) is HTML-encoded, so i of 3 gives id="expression-block-3".
            BeginWriteAttribute("id", " id=\"", 1102, "\"", 1126, 1);
#line 28 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 1107, "expression-block-", 1107, 17, true);
#line 28 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 1124, i, 1124, 1, false);

#line default
#line hidden
            EndWriteAttribute();
            // The class attribute has two parts: "visibility-" with no prefix, then the trimmed
            // ParameterExpression prefixed by a space, so an expression of " Status " yields
            // class="visibility- Status".
            BeginWriteAttribute("class", " class=\"", 1127, "\"", 1178, 2);
#line 28 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 1135, "visibility-", 1135, 11, true);
#line 28 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue(" ", 1146, exps[i].ParameterExpression.Trim(), 1147, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1179, 609, true);
            WriteLiteral(@">
            <div class=""form-group"">
                <label class=""col-lg-2 control-label"" first-parameter>&nbsp;</label>
                <div class=""col-lg-1 control-label"">
                    if <strong>
                        <script>
                            var exp");
            EndContext();
            BeginContext(1789, 1, false);
#line 33 "/Views/Tasks/Parameters/DatePicker.cshtml"
           // Writing i here names the script variable, so i of 3 produces var exp3 = []; the ready
           // handler later reads exp plus the same i.
           Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(1790, 47, true);
            WriteLiteral(" = [];\r\n                            $(function () {\r\n");
            EndContext();
            BeginContext(2776, 39, true);
            WriteLiteral("                            });\r\n");
            EndContext();
            BeginContext(4056, 23, true);
            WriteLiteral("\r\n                        ");
            EndContext();
#line 60 "/Views/Tasks/Parameters/DatePicker.cshtml"
                         // For each column in ColumnNames.Values one var statement with the same
                         // name is emitted; JavaScript var declarations may repeat, and the value
                         // assigned last in the loop is the one that remains.
                         foreach (var columnName in Model.WfParameter.ParameterFormat.ColumnNames.Values)
                        {

#line default
#line hidden
            BeginContext(4192, 24, true);
            WriteLiteral("                            ");
            EndContext();
#line 62 "/Views/Tasks/Parameters/DatePicker.cshtml"
                             // The test is an ordinal, case-sensitive substring search: if Value
                             // contains the column's DisplayName, the variable is set to the
                             // parameter Id, otherwise to the DisplayName itself.
                             if (exps[i].Value.Contains(columnName.DisplayName))
                            {

#line default
#line hidden
            BeginContext(4293, 36, true);
            WriteLiteral("                                var ");
            EndContext();
            BeginContext(4330, 33, false);
#line 63 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                     // The trimmed ParameterExpression becomes the JavaScript
                                     // variable name; Write HTML-encodes it, so the name must
                                     // already be a valid identifier.
                                     Write(exps[i].ParameterExpression.Trim());

#line default
#line hidden
            EndContext();
            BeginContext(4364, 2, true);
            WriteLiteral(" = \'");
            EndContext();
            BeginContext(4367, 10, false);
#line 63 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                Write(exps[i].Id);

#line default
#line hidden
            EndContext();
            BeginContext(4378, 29, true);
            WriteLiteral("\';\r\n                            ");
            EndContext();
#line 64 "/Views/Tasks/Parameters/DatePicker.cshtml"
                            }
                            else
                            {

#line default
#line hidden
            BeginContext(4459, 36, true);
            WriteLiteral("                                var ");
            EndContext();
            BeginContext(4496, 33, false);
#line 66 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                     Write(exps[i].ParameterExpression.Trim());

#line default
#line hidden
            EndContext();
            BeginContext(4529, 5, true);
            WriteLiteral(" = \'");
            EndContext();
            BeginContext(4535, 18, false);
#line 66 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                    // The else path assigns the column's DisplayName
                                                                                    // instead of the Id, so with columns "Start" and
                                                                                    // "End" and a Value containing only "Start", the
                                                                                    // later "End" assignment is the one left in effect.
                                                                                    Write(columnName.DisplayName);

#line default
#line hidden
            EndContext();
            BeginContext(4553, 29, true);
            WriteLiteral("\';\r\n                            ");
            EndContext();
#line 67 "/Views/Tasks/Parameters/DatePicker.cshtml"
                            }

#line default
#line hidden
#line 68 "/Views/Tasks/Parameters/DatePicker.cshtml"
                        }

#line default
#line hidden
            BeginContext(4626, 57, true);
            WriteLiteral("                        </script>\r\n                        ");
            EndContext();
#line 70 "/Views/Tasks/Parameters/DatePicker.cshtml"
                     // Written after the closing script tag, so this appears as visible text
                     // inside the strong element, for example Status == '42'.
                     Write(exps[i].ParameterExpression.Trim());

#line default
#line hidden
            BeginContext(4683, 1, true);
            WriteLiteral(" == \'");
            EndContext();
            BeginContext(4685, 10, false);
#line 70 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                              Write(exps[i].Id);

#line default
#line hidden
            EndContext();
            BeginContext(4696, 216, true);
            WriteLiteral("\';\r\n                    </strong>\r\n                    then show this block<br>\r\n                </div>\r\n                <div class=\"col-lg-6\">\r\n                    ");
            EndContext();
#line 76 "/Views/Tasks/Parameters/DatePicker.cshtml"
               // DisplayFor over exps[i].Value renders that value through the display template for
               // its type, HTML-encoded.
               Write(Html.DisplayFor(x => exps[i].Value));

#line default
#line hidden
            BeginContext(4987, 30, true);
            WriteLiteral("\r\n                </div>\r\n            </div>\r\n            <div");
            EndContext();
            // The parameter block gets id "visibility-parameters-" plus i and a class of
            // "form-group" followed by a space and the value of show, so client script can find
            // and toggle it by index.
            BeginWriteAttribute("id", " id=\"", 5017, "\"", 5045, 1);
#line 79 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 5022, "visibility-parameters-", 5022, 22, true);
#line 79 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 5044, i, 5044, 1, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 5046, "\"", 5076, 2);
            WriteAttributeValue("", 5054, "form-group", 5054, 10, true);
#line 79 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue(" ", 5064, show, 5065, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // The date input is named Parameters[i].Value, following the indexed-collection naming
            // that MVC model binding reads back into a Parameters list on post.
            BeginContext(5077, 1814, true);
            WriteLiteral(@">
                <label class=""col-lg-2 control-label""></label>
                <div class=""col-lg-offset-1 col-lg-3"">
                    <div class=""input-group"">
                        <div class=""sfe-field"" style=""padding-left: 2px;"">
                            <div class=""row"">
                                <div class='col-md-6'>
                                    <div class=""row"">
                                        <div class='col-md-10'>
                                            <div class='input-group date'>
                                                <span class=""input-group-addon""><i class=""fa fa-calendar""></i></span>
                                                <input type='text' class=""form-control"" name=""Parameters[");
            EndContext();
            BeginContext(6892, 1, false);
#line 91 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                   Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(6893, 38, true);
            WriteLiteral("].Value\" autocomplete=\'off\' value=\"");
            EndContext();
            BeginContext(6932, 22, false);
#line 91 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                                                  // The date input is pre-filled with the trimmed
                                                                                                                  // Value, HTML-encoded by Write.
                                                                                                                  Write(exps[i].Value.Trim());

#line default
#line hidden
            EndContext();
            BeginContext(6954, 1558, true);
            // The time part posts under a separate TimeParameters[i].Value name, so the server
            // receives date and time as two fields with the same index.
            WriteLiteral(@""" id=""datetimepicker"" />
                                            </div>
                                        </div>
                                    </div>
                                </div>
                                <div class='col-md-6' id=""ipnutTimepicker"">
                                     <div class=""row"">
                                        <div class='col-md-10'>
                                            <div class='input-group date'>
                                                <span class=""input-group-addon""><i class=""fa fa-clock-o""></i></span>
                                                <input type='text' class=""form-control"" name=""TimeParameters[");
            EndContext();
            BeginContext(8513, 1, false);
#line 104 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                       Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(8514, 56, true);
            WriteLiteral("].Value\" in-group value=\"00:00:00\" id=\"timepicker\" autocomplete=\'off\'  value='");
            EndContext();
            BeginContext(8571, 22, false);
#line 104 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                                                                                           Write(exps[i].Value.Trim());

#line default
#line hidden
            EndContext();
            BeginContext(8593, 469, true);
            WriteLiteral(@"' />
                                            </div>
                                        </div>
                                    </div>
                                </div>
                            </div>
                        </div>

                        ");
            EndContext();
            BeginContext(9062, 101, false);
#line 112 "/Views/Tasks/Parameters/DatePicker.cshtml"
                   // The hidden field posts exps[i].Id as Parameters[i].ParameterId, so the
                   // submitted value and its parameter Id share one index; Html.Hidden adds the
                   // form-control class.
                   Write(Html.Hidden("Parameters[" + i + "].ParameterId", @exps[i].Id, new { @class = "form-control" }));

#line default
#line hidden
            EndContext();
            BeginContext(9163, 1332, true);
            // The literal is concatenated in C#, so i is inserted into the script, giving for
            // example exp3; the document-ready handler copies that variable into the element with
            // id value, and later statements cap every date input under #/BookDate at the last day
            // of the current year.
            WriteLiteral(@"
                    </div>
                </div>
            </div>
        </div>

        <script>
                $(function () {
                    $(document).ready(function () {
                        $(""#value"").val(exp" + i + @");
                    })
                });
            });

                $(""#/BookDate"").find('input[type=""date""]').attr({ max: new Date().getFullYear() + ""-12-31"" });

                createPicker();
                createTimePicker();

                    function createPicker() {
                        let FD = new FormData();
                        FD.append(""LabelField"", """);
            EndContext();
            BeginContext(10496, 15, false);
#line 139 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                            // The parameter's Value is written HTML-encoded into a
                                            // JavaScript string and sent as the LabelField form
                                            // field to the expression endpoint.
                                            Write(exps[i].Value);

#line default
#line hidden
            EndContext();
            BeginContext(10511, 211, true);
            // async: false makes the browser wait for the response, so the success callback has
            // stored its result in sessionStorage before the following statements read it;
            // contentType and processData false let jQuery send the FormData as multipart without
            // converting it.
            WriteLiteral("\")\r\n                        $.ajax({\r\n                            type: \'POST\',\r\n                            url: \'/Tasks/AjaxExpression\',\r\n                            data: FD,\r\n                            async: false,\r\n                            cache: false,\r\n");
            EndContext();
            BeginContext(10723, 233, true);
            // The response is kept as JSON under the sessionStorage key expressionRender, which
            // the next statements read back and parse.
            WriteLiteral("                            contentType: false,\r\n                            processData: false,\r\n                            success: function (response) {\r\n                                sessionStorage.setItem(\'expressionRender\', JSON.stringify(response));\r\n                            }\r\n");
            EndContext();
            BeginContext(11000, 1139, true);
            // A non-empty response array sets the picker to its first element, converted through
            // new Date and formatted with Intl.DateTimeFormat('en'); an empty array leaves the
            // picker with no preset date, in both cases using DD-MM-YYYY display.
            WriteLiteral(@"                        });
                        var storedExpressionResult = sessionStorage.getItem('expressionRender');
                        const responseSet = JSON.parse(storedExpressionResult);
                        const formatter = new Intl.DateTimeFormat('en');
                        if (responseSet.length > 0) {
                            $('#datetimepicker').datetimepicker({
                                useCurrent: false,
                                format: 'DD-MM-YYYY'
                            });
                            $(""#datetimepicker"").data(""DateTimePicker"").date(formatter.format(new Date(responseSet[0])));
                        }
                        else {
                            $('#datetimepicker').datetimepicker({
                                format: 'DD-MM-YYYY'
                            });
                        }
");
            EndContext();
            BeginContext(12190, 50, true);
            WriteLiteral("\r\n\r\n                        $('#datetimepicker').on('keydown', function (event) {\r\n");
            EndContext();
#line 162 "/Views/Tasks/Parameters/DatePicker.cshtml"
                             // The keydown checks are only emitted when SpecificValue is "true";
                             // without it the datetimepicker accepts any key.
                             if (specificValue)
                            {

#line default
#line hidden
            BeginContext(12361, 32, true);
            WriteLiteral("                                if ( ");
            EndContext();
            BeginContext(12394, 35, false);
#line 163 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                 // renderingDisabled is written as a JavaScript literal, so the
                                 // decision to block every key is fixed when the page renders.
                                 Write(renderingDisabled ? "true" : "false");

#line default
#line hidden
            EndContext();
            BeginContext(12429, 49, true);
            WriteLiteral(") {\r\n                                    return false;\r\n\r\n");
            EndContext();
            BeginContext(12478, 170, true);
            // The pattern tests the field's current text before the pressed key lands, not the key
            // itself: the handler returns false unless the text ends in a digit, colon or slash,
            // so "12/" lets the key through and "12a" does not.
            WriteLiteral("                                }\r\n                                if (!/[0-9:/]$/.test($(this).val())) {\r\n                                    return false;\r\n                                }\r\n");
            EndContext();
#line 170 "/Views/Tasks/Parameters/DatePicker.cshtml"
                            }

#line default
#line hidden
            BeginContext(12893, 41, true);
            // This last initialisation uses the D-M-YYYY format, without leading zeros on day and
            // month.
            WriteLiteral("                        });\r\n\r\n                        $('#datetimepicker').datetimepicker({\r\n                            useCurrent: false,\r\n                            format: \'D-M-YYYY\'\r\n                        });\r\n                    }\r\n\r\n");
            EndContext();
#line 179 "/Views/Tasks/Parameters/DatePicker.cshtml"
                     // The createTimePicker function body and its time checks are written only
                     // when IsTime is set.
                     if (IsTime)
                     {

#line default
#line hidden
            BeginContext(13208, 51, true);
            WriteLiteral("                        function createTimePicker() {\r\n");
            EndContext();
#line 181 "/Views/Tasks/Parameters/DatePicker.cshtml"
                             // The current time comes from the server clock at render time, in
                             // 24-hour HH:mm:ss form, not from the browser's clock.
                             var getCurrentTime = DateTime.Now.ToString("HH:mm:ss");
                            // Minimum and maximum times are taken from the first matching
                            // Configuration entries; null or empty values fall back to 00:00:00
                            // and 23:59:59, so the picker then spans the whole day.
                            var minimunTime = parameter.Configuration.Find(x => x.Name.Equals("MinimunTime"))?.Value;
                            var maximumTime = parameter.Configuration.Find(x => x.Name.Equals("MaximumTime"))?.Value;

                            if (string.IsNullOrEmpty(minimunTime))
                            {
                                minimunTime = "00:00:00";
                            }

                            if (string.IsNullOrEmpty(maximumTime))
                            {
                                maximumTime = "23:59:59";
                            }

#line default
#line hidden
            BeginContext(13900, 1120, true);
            // The picker uses a 12-hour format with AM/PM, while minDate and maxDate join one
            // fixed date prefix to the configured times, so only the time of day limits the
            // selection.
            WriteLiteral(@"                             $(""#timepicker"").datetimepicker({
                                format: 'hh:mm:ss A',
                                useCurrent: false,
                                minDate: ""2014-03-01 "" + '");
            EndContext();
            BeginContext(15021, 10, false);
#line 193 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                      Write(minimunTime);

#line default
#line hidden
            EndContext();
            BeginContext(15031, 5099, true);
            WriteLiteral(@"',
                                maxDate: ""2014-03-01 "" + '");
            EndContext();
            BeginContext(20131, 10, false);
#line 194 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                      Write(maximumTime);

#line default
#line hidden
            EndContext();
            BeginContext(20141, 128, true);
            // The browser compares the rendered time strings as text; that matches time order only
            // for zero-padded HH:mm:ss values, so "09:15:00" falls between "08:00:00" and
            // "17:30:00", but against "8:00:00" it compares lower because '0' sorts before '8'.
            WriteLiteral("\',\r\n                                 });\r\n\r\n                                if ( \"");
            EndContext();
            BeginContext(20270, 11, false);
#line 196 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                Write(getCurrentTime);

#line default
#line hidden
            EndContext();
            BeginContext(20283, 50, true);
            WriteLiteral("\" >= '");
            EndContext();
            BeginContext(20334, 10, false);
#line 196 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                  Write(minimunTime);

#line default
#line hidden
            EndContext();
            BeginContext(20344, 54, true);
            WriteLiteral("\' && \"");
            EndContext();
            BeginContext(20399, 11, false);
#line 196 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                                          Write(getCurrentTime);

#line default
#line hidden
            EndContext();
            BeginContext(20412, 38, true);
            WriteLiteral("\" <= \'");
            EndContext();
            BeginContext(20451, 10, false);
#line 196 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                                                                       Write(maximumTime);

#line default
#line hidden
            EndContext();
            BeginContext(20461, 1090, true);
            // When the server's current time lies inside the configured range the time picker is
            // preset to it; otherwise the else part presets it to the minimum time.
            WriteLiteral(@"'){
                                    $(""#timepicker"").datetimepicker('date', ""2021-01-03 "" +""");
            EndContext();
            BeginContext(21552, 11, false);
#line 197 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                        Write(getCurrentTime);

#line default
#line hidden
            EndContext();
            BeginContext(21563, 1576, true);
            WriteLiteral(@""");
                                }
                                else{


                                    $(""#timepicker"").datetimepicker('date', ""2021-01-03 "" + '");
            EndContext();
            BeginContext(23140, 10, false);
#line 202 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                   Write(minimunTime);

#line default
#line hidden
            EndContext();
            BeginContext(23150, 4486, true);
            WriteLiteral(@"');
                                }   
                                if ('00:00:00' == '00:00:00') {
                                    $(""#timepicker"").datetimepicker('date', ""2021-01-02 "" + '00:00:00');
                                }

                                $(""#timepicker"").on('keydown', function (event) {
                                    if (");
            EndContext();
            BeginContext(27638, 1, false);
#line 209 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                   // The value of i is written as a number, so the disabled and
                                   // character checks inside this handler run only when that
                                   // number is 9 or more.
                                   Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(27639, 36, true);
            WriteLiteral(" >= 9) {\r\n                                        if (");
            EndContext();
#line 210 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                       Write(renderingDisabled == true ? "true" : "false");

#line default
#line hidden
            EndContext();
            BeginContext(27716, 261, true);
            // Letters are allowed here alongside digits and colons so AM/PM text can be typed; the
            // test again applies to the text already in the field.
            WriteLiteral(") {\r\n                                    return false;\r\n                                }\r\n                                if (!/[0-9:a-z]$/.test($(this).val())) {\r\n                                    return false;\r\n                                }\r\n                             });\r\n");
            EndContext();
            BeginContext(28054, 47, true);
            WriteLiteral("                        }\r\n                     });\r\n");
            EndContext();
#line 218 "/Views/Tasks/Parameters/DatePicker.cshtml"
                } //time

#line default
#line hidden
#line 218 "/Views/Tasks/Parameters/DatePicker.cshtml"
                  

#line default
#line hidden
            BeginContext(28108, 144, true);
            WriteLiteral("                      $(document).ready(function () {\r\n                        $(\"#value\").val(exp\' + i + \'.trim());\r\n                        if (exp\' + i + \' == \"\")\r\n");
            EndContext();
#line 221 "/Views/Tasks/Parameters/DatePicker.cshtml"
                         // Which picker the ready handler seeds is settled at render time: the
                         // time picker when IsTime is set, otherwise the date picker.
                         if (IsTime)
                        {

#line default
#line hidden
            BeginContext(28350, 95, true);
            WriteLiteral("                        $(\'#timepicker\').datetimepicker(\'date\', $(\"#timepicker\").val(exp\' + i + \').trim());\r\n");
            EndContext();
#line 223 "/Views/Tasks/Parameters/DatePicker.cshtml"
                        }
                        else
                        {

#line default
#line hidden
            BeginContext(28590, 92, true);
            WriteLiteral("                        $(\'#datetimepicker\').datetimepicker(\'date\', $(\"#value\").val(exp\' + i + \').trim());\r\n");
            EndContext();
#line 225 "/Views/Tasks/Parameters/DatePicker.cshtml"
                        }

#line default
#line hidden
            BeginContext(28700, 210, true);
            WriteLiteral("                        else\r\n                        {\r\n                            var date = new Date(\"2021-01-01\");\r\n                            date.setDate(date.getDate() + pm);\r\n                            $(\'#datetimepicker\').datetimepicker(\'date\', ");
            EndContext();
            BeginContext(28911, 35, false);
#line 229 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                          // Json.Serialize turns the whole exps[i] object into
                                                          // JSON, and Html.Raw keeps its quotes and braces
                                                          // unencoded so it stays valid script.
                                                          Write(Html.Raw(Json.Serialize(exps[i])));

#line default
#line hidden
            EndContext();
            BeginContext(28946, 125, true);
            WriteLiteral(");\r\n                            $(\'#TaskDate\').val(date.toISOString().split(\'T\')[0]);\r\n                        }\r\n                        });\r\n\r\n\r\n                        ");
            EndContext();
            BeginContext(29071, 1954, false);
            // Begin opens a new execution context for the script element, with its tag name,
            // start-and-end-tag mode, a unique id, and a lambda that writes the element's body;
            // that lambda runs only when the content is requested.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperMode.StartTagAndEndTag, "b58846f0f345a2417861231ecf4df6435925bc9311815", async() => {
                BeginContext(29105, 1916, true);
                WriteLiteral(@"
                            var dateReg = /^(((((((0[1-9])|(1\d)|(2[0-8]))\/((0[1-9])|(1[0-2])))|((31\/((0[13578])|(1[02])))|((29|30)\/((0[1,3-9])|(1[0-2])))))\/((20[0-9][0-9]))|(((29)\/(02)\/(20)(([02468][048])|([13579][26])))))/;

                            function ValidateDatePick(e) {
                                var date = e.toString();
                                if ('" + regEx + @"' == 'True' && '" + specificValue + @"' == 'True') {
                                    let FD = new FormData();
                                    FD.append(""VariableName"", '" + regExValMsg + @"')
                                    $.ajax({
                                        type: 'POST',
                                        async: false,
                                        cache: false,
                                        url: '/Tasks/CheckCustomRegexParameter',
                                        data: { ""RegExString"": '" + exps[i].Value + @"', IDValue: date},
                                        success: function (result) {
                                            if (result == false) {
                                                if (error.find('.expression-warning').text() == '') {
                                                    error.find('.expression-warning').text('W: " + exps[i].Value + @" does not match the specified regular expression. Must be in DD-MM-YYYY format.');
                                                    error.fadeIn(100);
                                                }
                                            }
                                        }

                                    })
                                }
                            }
                        </script>
                    ");
                EndContext();
            }
            );
            // The tag helper must be added to the context before RunAsync, because the runner
            // processes only helpers already registered.
            __Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.Razor.TagHelpers.UrlResolutionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no helper replaced the content, SetOutputContentAsync runs the body lambda and
            // stores its buffered result, so the script text is written only once.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writing the output before End matters: End drops this context and restores the
            // enclosing one, and the scope manager then returns that as the current context.
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            BeginContext(31025, 43, true);
            WriteLiteral("\r\n                \r\n                        ");
            EndContext();
#line 265 "/Views/Tasks/Parameters/DatePicker.cshtml"
                   // requiredParams is written through Html.Raw, so its text goes into the page
                   // without HTML encoding.
                   Write(Html.Raw(requiredParams));

#line default
#line hidden
            BeginContext(31071, 34, true);
            WriteLiteral("\r\n                    });\r\n");
            EndContext();
#line 267 "/Views/Tasks/Parameters/DatePicker.cshtml"
	}
	else
	{

#line default
#line hidden
            // The enabled branch without a visibility expression renders one text input with id
            // value named Parameters[i].Value, pre-filled with the trimmed Value, plus the hidden
            // ParameterId, and no script.
            BeginContext(31116, 17, true);
            WriteLiteral("            <div");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 31133, "\"", 31161, 1);
#line 269 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 31138, "visibility-parameters-", 31138, 22, true);
#line 269 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue("", 31160, i, 31160, 1, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 31162, "\"", 31192, 2);
            WriteAttributeValue("", 31170, "form-group", 31170, 10, true);
#line 269 "/Views/Tasks/Parameters/DatePicker.cshtml"
WriteAttributeValue(" ", 31180, show, 31181, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(31193, 1468, true);
            WriteLiteral(@">
                <label class=""col-lg-2 control-label""></label>
                <div class=""col-lg-offset-1 col-lg-3"">
                    <div class=""input-group"">
                        <div class=""sfe-field"" style=""padding-left: 2px;"">
                            <div class=""row"">
                                <div class='col-md-6'>
                                    <div class=""row"">
                                        <div class='col-md-10'>
                                            <div class='input-group date' id='datetimepicker'>
                                                <span class=""input-group-addon""><i class=""fa fa-calendar""></i></span>
                                                <input type='text' class=""form-control"" name=""Parameters[");
            EndContext();
            BeginContext(32662, 1, false);
#line 281 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                   Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(32663, 38, true);
            WriteLiteral("].Value\" autocomplete=\'off\' value=\"");
            EndContext();
            BeginContext(32702, 22, false);
#line 281 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                                                  Write(exps[i].Value.Trim());

#line default
#line hidden
            EndContext();
            BeginContext(32724, 39, true);
            WriteLiteral("\" id=\"value\" />\r\n                                            ");
            EndContext();
#line 282 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                       // The hidden ParameterId follows the same naming as in the
                                       // expression branch, so the server can bind either branch's
                                       // post the same way.
                                       Write(Html.Hidden("Parameters[" + i + "].ParameterId", @exps[i].Id, new { @class = "form-control" }));

#line default
#line hidden
            BeginContext(32881, 290, true);
            WriteLiteral("\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
            EndContext();
#line 292 "/Views/Tasks/Parameters/DatePicker.cshtml"
	}

#line default
#line hidden
            BeginContext(33185, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 294 "/Views/Tasks/Parameters/DatePicker.cshtml"
     
    }
    else
    {

#line default
#line hidden
            BeginContext(33223, 21, true);
            // When RenderingEnabled is not "true", the static block is announced by an HTML
            // comment containing i and a form-group marked with the
            // enclosing-static-visible-block-without-expression attribute.
            WriteLiteral("    <!-- VisibleBlock");
            EndContext();
#line 297 "/Views/Tasks/Parameters/DatePicker.cshtml"
                   Write(i);

#line default
#line hidden
            EndContext();
            BeginContext(33244, 271, true);
            WriteLiteral(" without expressions -->\r\n    <div class=\"form-group\" enclosing-static-visible-block-without-expression>\r\n        <label class=\"col-lg-2 control-label\" first-parameter></label>\r\n        <div class=\"col-lg-offset-1 col-lg-3\">\r\n            <div class=\"input-group\">\r\n");
            EndContext();
#line 301 "/Views/Tasks/Parameters/DatePicker.cshtml"
                 // Picker markup and script appear here only when SpecificValue is not "true";
                 // with it set, this branch emits just the empty input-group wrappers.
                 if (specificValue == false)
                {

#line default
#line hidden
            BeginContext(33563, 58, true);
            WriteLiteral("                    <div class=\"sfe-field\" id=\"value\">\r\n\r\n");
            EndContext();
            BeginContext(33802, 619, true);
            WriteLiteral(@"                        <div class=""sfe-field"" style=""width: auto"">
                            <div class=""row"">
                                <div class='col-md-6'>
                                    <div class=""row"">
                                        <div class='col-md-10'>
                                            <div class='input-group date' id='datetimepicker'>
                                                <span class=""input-group-addon""><i class=""fa fa-calendar""></i></span>
                                                ");
            EndContext();
            BeginContext(34422, 35, false);
#line 316 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                           // The serialized exps[i] is written as raw JSON into
                                           // the markup itself, outside any script element, just
                                           // before the editor input.
                                           Write(Html.Raw(Json.Serialize(exps[i])));

#line default
#line hidden
            EndContext();
            BeginContext(34457, 1, true);
            WriteLiteral("\r\n");
            EndContext();
#line 317 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                // WarningResult is compared through
                                                // ToString().ToLower(), so a bool true ("True") and
                                                // the string "true" both select the branch whose
                                                // input calls ValidateDatePick(value) on change.
                                                if (Model.WarningResult.ToString().ToLower() == "true")
                                                {

#line default
#line hidden
            BeginContext(34636, 41, true);
            WriteLiteral("                                                    ");
            EndContext();
            BeginContext(34678, 66, false);
#line 318 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                               // EditorFor over the model's Value names the input
                                               // after that property; MVC turns the underscore in
                                               // data_date_format into data-date-format, and the id
                                               // becomes "date-input-" plus i, for example
                                               // date-input-2.
                                               Write(Html.EditorFor(x => x.Value, new { htmlAttributes = new { disabled = false, @class = "form-control", onchange = "ValidateDatePick(value);", type = "datepicker", id = "date-input-" + i, data_date_format = "DD/MM/YYYY", defaultValue = "copyNow", placeholder = "DD/MM/YYYY" } }));

#line default
#line hidden
            EndContext();
            BeginContext(34745, 30, true);
            WriteLiteral("\r\n                                           ");
            EndContext();
#line 319 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                   Write(Html.Hidden("Parameters[" + i + "].ParameterId", @exps[i].Id, new { @class = "form-control" }));

#line default
#line hidden
            BeginContext(34870, 27, true);
            WriteLiteral("\r\n");
            EndContext();
#line 320 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                }
                                                else
                                                {

#line default
#line hidden
            BeginContext(35043, 43, true);
            WriteLiteral("                                                    ");
            EndContext();
            BeginContext(35087, 66, false);
#line 322 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                               // This editor has the same attributes but no
                                               // onchange handler, so no regex check runs for it.
                                               Write(Html.EditorFor(x => x.Value, new { htmlAttributes = new { disabled = false, @class = "form-control", type = "datepicker", id = "date-input-" + i, data_date_format = "DD/MM/YYYY", defaultValue = "copyNow", placeholder = "DD/MM/YYYY" } }));

#line default
#line hidden
            EndContext();
            BeginContext(35154, 30, true);
            WriteLiteral("\r\n                                           ");
            EndContext();
#line 323 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                   Write(Html.Hidden("Parameters[" + i + "].ParameterId", @exps[i].Id, new { @class = "form-control" }));

#line default
#line hidden
            BeginContext(35279, 85, true);
            // Only the branch without warnings adds a hidden date input, one of the elements that
            // the max-year statement looks for with input[type="date"].
            WriteLiteral("\r\n                                                    <input type=\"date\" hidden>\r\n");
            EndContext();
#line 325 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                }

#line default
#line hidden
            BeginContext(35392, 8283, true);
            // The ready handler calls createPicker and createTimePicker before their definitions
            // in the same script; function declarations are hoisted, so the calls resolve.
            WriteLiteral(@"
                                                <script>
                                                    $(document).ready(function () {
                                                        createPicker();
                                                        createTimePicker();
                                                        $(""#/BookDate"").find('input[type=""date""]').attr({ max: new Date().getFullYear() + ""-12-31"" });
                                            });

                                            function createPicker() {
                                                let FD = new FormData();
                                                FD.append(""LabelField"", """);
            EndContext();
            BeginContext(43676, 15, false);
#line 335 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                    Write(exps[i].Value);

#line default
#line hidden
            EndContext();
            BeginContext(43691, 114, true);
            WriteLiteral("\");\r\n                                                $.ajax({\r\n                                                    type: \'POST\',\r\n                                                    url: \'");
            EndContext();
            BeginContext(43806, 76, false);
#line 338 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                       // Unlike the expression branch, the endpoint URL is
                                                       // built with Url.Action for the Tasks controller's
                                                       // AjaxExpression action with an empty area, and
                                                       // Html.Raw writes it unencoded into the script
                                                       // string.
                                                       Write(Html.Raw(this.Url.Action("AjaxExpression", "Tasks", new { area = "" })));

#line default
#line hidden
            EndContext();
            BeginContext(43882, 496, true);
            WriteLiteral(@"',
                                                    data: FD,
                                                    async: false,
                                                    cache: false,
                                                    contentType: false,
                                                    processData: false,
                                                    success: function (response) {
                                                        sessionStorage.setItem('expressionRender', JSON.stringify(response));
                                                    }
                                                });
                                                const storedExpressionResult = sessionStorage.getItem('expressionRender');
                                                const responseSet = JSON.parse(storedExpressionResult);
                                    console.log(""Set"" + JSON.stringify(");
            EndContext();
            BeginContext(44379, 15, false);
#line 352 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                                                              // The parameter's Value is written into a
                                                                                              // JSON.stringify call for a console log; it does not
                                                                                              // affect the request or the picker.
                                                                                              Write(exps[i].Value);

#line default
#line hidden
            EndContext();
            BeginContext(44394, 3005, true);
            WriteLiteral(@"));
                                                const formatter = new Intl.DateTimeFormat('en');
                                                if (responseSet.length > 0) {
                                                    $('#datetimepicker').datetimepicker({
                                                        useCurrent: false,
                                                        format: 'DD-MM-YYYY'
                                                    });
                                                    $(""#datetimepicker"").data(""DateTimePicker"").date(formatter.format(new Date(responseSet[0])));
                                                }
                                                else {
                                                    $('#datetimepicker').datetimepicker({
                                                        format: 'DD-MM-YYYY'
                                                    });
                                                }

                                                $('#datetimepicker').on('keydown', function (event) {
");
            EndContext();
#line 371 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                     if (specificValue == true)
                                                    {

#line default
#line hidden
            BeginContext(45509, 36, true);
            // Again renderingDisabled is written as a literal, so keydown on the date picker is
            // cancelled unconditionally when RenderingDisabled was "true".
            WriteLiteral("                                                        if(");
            EndContext();
            BeginContext(45546, 37, false);
#line 372 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                       Write(renderingDisabled == true ? "true" : "false");

#line default
#line hidden
            EndContext();
            BeginContext(45583, 70, true);
            WriteLiteral(") {\r\n                                                                return false;\r\n\r\n                                                            }\r\n");
            EndContext();
            BeginContext(45829, 79, true);
            WriteLiteral("                                                        if (!/[0-9:/]$/.test($(this).val())) {\r\n                                                            return false;\r\n                                                        }\r\n");
            EndContext();
#line 380 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                    }

#line default
#line hidden
            BeginContext(46366, 61, true);
            // This closes the script, the picker wrappers and the sfe-field container opened under
            // the SpecificValue check.
            WriteLiteral("                                                });\r\n                                            }\r\n                                                </script>\r\n                                            </div>\r\n                                        </div>\r\n                                    </div>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n");
            EndContext();
#line 392 "/Views/Tasks/Parameters/DatePicker.cshtml"
                }

#line default
#line hidden
            BeginContext(46900, 40, true);
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n");
            EndContext();
#line 396 "/Views/Tasks/Parameters/DatePicker.cshtml"
    }

#line default
#line hidden
#line 397 "/Views/Tasks/Parameters/DatePicker.cshtml"
}

#line default
#line hidden
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are assigned by the view activator before ExecuteAsync
        /// runs; Html is typed to WorkflowParameterDto so its expressions work over the model, Json
        /// serializes values and Url builds the endpoint route.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
