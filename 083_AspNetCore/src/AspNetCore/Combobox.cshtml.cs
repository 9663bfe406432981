/*
 * Renders one workflow parameter as a list item holding a drop-down that, depending on
 * configuration, allows one or many values. ExecuteAsync reads the model's Config entries to
 * decide the select mode, value deduplication and selection limits. It then writes per-parameter
 * jQuery Validation rules and helper functions, suffixed with Model.Name or Model.Id, and after
 * them the markup: label, range hint, description, two hidden inputs and the select itself. The
 * select's options come from CustomValue when the data source is Manual, and from
 * DisplaySentValues for the seven other handled sources. While filling options it replaces the
 * entry for the current user and parameter in the shared static Globals.session_multivalue list.
 * Document-ready handlers run in the order they are written, so the later handlers at the end of
 * the markup run after the multiselect plugin has been set up by the earlier ones.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line 8 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"

    #line default
    #line hidden
#line 9 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
    using RALVIDOR.Flowster.Web;

    #line default
    #line hidden
#line 10 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
    using RALVIDOR.Flowster.Web.Models;

    #line default
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Razor.TagHelpers;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Enums;
    using RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels;
    using RALVIDOR.Helpers;
    #line 2 "C:\Inetpub\Flowster_New_dev\clients\web\Views\_ViewImports.cshtml"

    #line default
    #line hidden
    /// <summary>
    /// Ties this page class to the view source by a SHA-256 content checksum. The second attribute
    /// does the same for the shared view imports.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"863d5f833828f3e8ea0595636526355ac0641380328dda0400571cde146dae84", @"/Views/Tasks/Parameters/Combobox.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_Combobox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        /// <summary>
        /// Shared by every render and by both placeholder options: it gives the placeholder an
        /// empty value. The validateSelectNone_ rule treats that empty value as "nothing chosen".
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("value", "", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Holds the tag helper context between a scope Begin and its matching End. It is reused
        /// for each placeholder option, so every Begin must be closed before the next one starts.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// Runs the attached tag helpers against the current execution context and fills its
        /// Output.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Replaced with a fresh OptionTagHelper for each placeholder option written.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Built lazily on first use because the scope manager needs this page's
        /// StartTagHelperWritingScope and EndTagHelperWritingScope methods as delegates.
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
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment top to bottom. Script blocks that define helper functions come
        /// before the select whose onchange attribute calls them.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
#line 4 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
// Null when the request carries no _culture cookie. Any cookie value containing "de-DE" anywhere
// switches the placeholder text to German.
string lang = Context.Request.Cookies["_culture"];
string langSelectOption = "Select Option";
if(lang != null && lang.Contains("de-DE"))
{
    langSelectOption = "Nicht ausgewählt";
}
// Starts true and is overwritten a few lines below. True means options with the same display text
// are collapsed to the first one.
bool isCombo = true;


// Holds the same list as Model.DisplaySentValues until a dependency exists. With dependencies it
// becomes a new list of the same length whose pairs are all empty, so the model's own list stays
// as it was.
List<KeyValuePair<string, string>> displaySentValues = Model.DisplaySentValues;
if(Model.DependsOn.Any())
{
    displaySentValues = displaySentValues.Select(x=>new KeyValuePair<string, string>("","")).ToList();
}

// Read from the dynamic ViewBag. Combined with Model.Name, it forms the key of this user's entry
// in Globals.session_multivalue.
var username = ViewBag.Username;
// Becomes "multiple" when any config entry named iscombobox (any letter case) has a value other
// than "true", including a null value. With iscombobox = "False" the select allows many values;
// with "TRUE" or no such entry it stays single-choice. The text is later written bare inside the
// select tag, where it acts as the HTML multiple attribute.
string requiredClass = Model.Config.Any(x => x.Name.ToLower() == "iscombobox" && x.Value?.ToLower() != "true") ? "multiple" : String.Empty;
// Only a hasdistinctvalues entry whose value is "false" (any case) turns deduplication off. A
// missing entry or any other value keeps isCombo true.
isCombo = Model.Config.Any(x => x.Name.ToLower() == "hasdistinctvalues" && x.Value?.ToLower() == "false") ? false : true;

#line default
#line hidden
#line 26 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
 // The counting minimum rule is emitted here only for a multiple select that is required and has a
 // configMinListSelect entry. Every other case gets the always-true rule in the else branch.
 if (requiredClass != string.Empty && Model.Config.Any(x => x.Name.Equals("configMinListSelect")) && !Model.IsOptional)
{
    // Takes the first matching entry. double.Parse uses the current culture and throws
    // FormatException when the value is not a number.
    double minListSelect = double.Parse(Model.Config.Where(x => x.Name == "configMinListSelect").First().Value);

#line default
#line hidden
            // For a multiple select, jQuery's val() returns an array of the selected option
            // values, so length counts them. With a minimum of 2 and one option selected, the rule
            // fails and shows fieldMinimumItems followed by ": 2".
            WriteLiteral("\r\n            <script type=\"text/javascript\">\r\n         \r\n        $(document).ready(function () {\r\n\r\n            $.validator.addMethod(\"minSelect_");
            Write(Model.Name);
            WriteLiteral("\", function (value, element) {\r\n\r\n\r\n                if ($(\"[name='");
            Write(Model.Name);
            WriteLiteral("']\").val().length < ");
            Write(minListSelect);
            WriteLiteral(") { return false; }\r\n\r\n                else { return true;}\r\n            }, fieldMinimumItems+\": \" + ");
            Write(minListSelect);
            WriteLiteral(");\r\n    });\r\n\r\n            </script>\r\n        ");
#line 41 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
}
else
{

#line default
#line hidden
            // Registers a rule that always passes under the same name. The minSelect_ class
            // written on the select therefore still names a defined rule when no minimum applies.
            WriteLiteral("\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n            $.validator.addMethod(\"minSelect_");
            Write(Model.Name);
            WriteLiteral("\", function(value, element) {\r\n                return true;\r\n            }, '');\r\n        });\r\n        </script>\r\n        ");
#line 49 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
}

#line default
#line hidden
            // Each helper name carries Model.Name, so several combo parameters on one page get
            // separate functions. The list is found through the select's parent. Items with class
            // multiselect-item, such as the select-all entry, are skipped.
            WriteLiteral("        <script type=\"text/javascript\">\r\n            //get the items from combobox(multiselect) skipping the first checkbox 'All Selected'\r\n            function getMultiSelectAvailableItems");
            Write(Model.Name);
            WriteLiteral("() {\r\n                var parentControl = $(\"[name=");
            Write(Model.Name);
            WriteLiteral("]\").parent();//get the parent control\r\n                var itemsControl = $(parentControl).find(\"li:not(.multiselect-item)\");//get the items skip the 'All Selected' item\r\n                return itemsControl;\r\n            }\r\n           //get all checkboxes from the multiselect, skipping first checkbox with 'All Selected'\r\n            function getCheckboxes");
            Write(Model.Name);
            WriteLiteral("()\r\n            {\r\n                 var itemsControl = getMultiSelectAvailableItems");
            Write(Model.Name);
            // Counts checked checkboxes rather than selected options. When two options share a
            // value, the select reports it once, but each checkbox is still counted.
            WriteLiteral("();\r\n                 var checkboxes = $(itemsControl).find(\":checkbox\");//get checkboxes\r\n                 return checkboxes;\r\n            }\r\n            //get all checked items, skipping first checkbox with 'All Selected', $('[name=test] option:selected') is not enough, in case of duplicated items, will take only one item\r\n            function getCheckedItems");
            Write(Model.Name);
            WriteLiteral("()\r\n            {\r\n                 var itemsControl = getMultiSelectAvailableItems");
            Write(Model.Name);
            WriteLiteral("();\r\n                 var checkboxes = $(itemsControl).find(\":checkbox:checked\");\r\n                 return checkboxes;\r\n            }\r\n            //get all unchecked items, skipping first checkbox with 'All Selected'\r\n            function getUnCheckedItems");
            Write(Model.Name);
            WriteLiteral("()\r\n            {\r\n                var itemsControl = getMultiSelectAvailableItems");
            Write(Model.Name);
            // Joins the values of all checked checkboxes with the first character of
            // Constants.DefaultSeparator and stores the result in the hidden
            // <Id>_duplicated_values input. That input is posted with the form alongside the
            // select.
            WriteLiteral("();\r\n                var uncheckedCheckboxes = $(itemsControl).find(\":checkbox:not(:checked)\");\r\n                return uncheckedCheckboxes;\r\n            }\r\n\r\n            //in case of duplicated items set the values in a hidden input becaause the actual multiselect submits only one item  \r\n            function setDuplicatedValues");
            Write(Model.Id);
            WriteLiteral("() {\r\n                var checkedItems = getCheckedItems");
            Write(Model.Name);
            WriteLiteral("();\r\n                var currentItems = [];\r\n                checkedItems.each(function () {\r\n                    currentItems.push($(this).val());\r\n                });\r\n                //stringify the array items and set them to the hidden field\r\n                var stringifiedItems = currentItems.join(parseHtmlEntities(\"");
#line 84 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                  // Write HTML-encodes the separator character. The
                                                                  // script passes it through parseHtmlEntities before
                                                                  // joining.
                                                                  Write(Constants.DefaultSeparator[0]);

#line default
#line hidden
            WriteLiteral("\"));\r\n                $(\"#");
            Write(Model.Id);
            // Receives the display texts collected by setMultiSelectContent and stores them,
            // joined by the same separator, in the hidden <Id>_duplicated_display_values input.
            WriteLiteral("_duplicated_values\").val(stringifiedItems);\r\n            }\r\n\r\n            //in case of duplicated items set the display values in a hidden input becaause the actual multiselect submits only one item  \r\n            function setDuplicatedDisplayValues");
            Write(Model.Id);
            WriteLiteral("(selectedItems) {\r\n                 //stringify the array items and set them to the hidden field\r\n                var stringifiedItems = selectedItems.join(parseHtmlEntities(\"");
#line 91 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                  Write(Constants.DefaultSeparator[0]);

#line default
#line hidden
            WriteLiteral("\"));\r\n                $(\"#");
            Write(Model.Id);
            // Called from the select's onchange attribute. It gathers the trimmed text of every
            // active list item except the select-all one, then fills both hidden inputs. When
            // nothing is active, it instead re-enables every checkbox, which undoes any disabling
            // applied by the maximum limit.
            WriteLiteral("_duplicated_display_values\").val(stringifiedItems);\r\n            }\r\n\r\n            function setMultiSelectContent");
            Write(Model.Id);
            WriteLiteral("()\r\n            {\r\n              //multiselect display value is wrong after having multiple identically sent values, only the first item is shown\r\n               //this function is getting the selected items from drop down and diplay them separated by comma\r\n              var itemsActive = $($(\"[name=");
            Write(Model.Name);
            WriteLiteral("]\").parent()).find(\"li.active\");\r\n              var selectedItems = [];\r\n              var hasSelectAll = false;\r\n              itemsActive.each(function(element){\r\n                  if(!$(this).hasClass(\"multiselect-all\")){\r\n                    selectedItems.push($(this).text().trim());\r\n                 }else{\r\n                    hasSelectAll = true;\r\n                }\r\n              });\r\n\r\n                if (selectedItems.length == 0) {\r\n                    getCheckboxes");
            Write(Model.Name);
            WriteLiteral("().each(function () {\r\n                        $(this).prop('disabled', false);\r\n                    });\r\n                } else {\r\n                    setDuplicatedValues");
            Write(Model.Id);
            WriteLiteral("();\r\n                    setDuplicatedDisplayValues");
            Write(Model.Id);
            // The caption update is deferred with setTimeout, so it runs after the current event
            // handling and overwrites any caption set in the same turn. With values A, A and B
            // checked and select-all not active, the caption becomes "3 " followed by
            // nSelectedText1. A single item shows its own text, select-all shows allSelected1, and
            // none shows nonSelectedText1.
            WriteLiteral("(selectedItems);\r\n                }\r\n\r\n             setTimeout(function(){\r\n                    if(!hasSelectAll && selectedItems.length>0)\r\n                    {\r\n                      if(selectedItems.length<2)\r\n                      {\r\n                        $($(\"[name=");
            Write(Model.Name);
            WriteLiteral("]\").parent()).find(\".multiselect-selected-text\").text(selectedItems.join(\", \").trim());\r\n                      }else\r\n                      {\r\n                        $($(\"[name=");
            Write(Model.Name);
            WriteLiteral("]\").parent()).find(\".multiselect-selected-text\").text(selectedItems.length+\" \"+nSelectedText1);\r\n                      }\r\n                    }else if(hasSelectAll)\r\n                    {\r\n                      $($(\"[name=");
            Write(Model.Name);
            WriteLiteral("]\").parent()).find(\".multiselect-selected-text\").text(allSelected1);\r\n                    }else if(selectedItems.length==0)\r\n                    {\r\n                       $($(\"[name=");
            Write(Model.Name);
            // Fails only when the select has the required class and contains exactly one option
            // whose value is empty, that is, only the placeholder. In that case fieldRequired is
            // shown.
            WriteLiteral("]\").parent()).find(\".multiselect-selected-text\").text(nonSelectedText1);\r\n                    }\r\n                 },3);\r\n            }\r\n\r\n        $(document).ready(function () {\r\n            $.validator.addMethod(\"validateSelectNone_");
            Write(Model.Name);
            WriteLiteral("\", function (value, element) {\r\n\r\n                 var isValid = true;\r\n                 if ($(element).hasClass('required')) {\r\n                    if ($('[name=\"");
            Write(Model.Name);
            WriteLiteral("\"] option').length == 1) {\r\n                        if ($('[name=\"");
            Write(Model.Name);
            // The function body is filled only when a configMaxListSelect entry exists, whether or
            // not the parameter is optional. Without that entry it is emitted empty, so callers
            // can always invoke it.
            WriteLiteral("\"] option')[0].value == '') {\r\n                            isValid= false;\r\n                       }\r\n                    }\r\n                 }\r\n\r\n                 return isValid;\r\n            }, fieldRequired);\r\n        });\r\n\r\n    function OnChangeMultiSelect");
            Write(Model.Name);
            WriteLiteral("() {\r\n");
#line 153 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
     if (Model.Config.Any(x=>x.Name == "configMaxListSelect"))
    {
        // Parsed like the minimum; a non-numeric entry throws FormatException while rendering.
        double maxListSelect = double.Parse(Model.Config.Where(x => x.Name == "configMaxListSelect").First().Value);

#line default
#line hidden
            // With a maximum of 3, checking a third item disables every unchecked checkbox, so no
            // fourth item can be picked. Unchecking one leaves 2 checked, which is below 3, so all
            // checkboxes are enabled again.
            WriteLiteral("\r\n                        var selectedOptions = getCheckedItems");
            Write(Model.Name);
            WriteLiteral("();\r\n                        if (selectedOptions.length >= ");
            Write(maxListSelect);
            WriteLiteral(") {\r\n                            getUnCheckedItems");
            Write(Model.Name);
            WriteLiteral("().each(function () {\r\n                                $(this).prop(\"disabled\",true);\r\n                            }\r\n                          );\r\n                        }\r\n                        else {\r\n                            // Enable all checkboxes.\r\n                            getCheckboxes");
            Write(Model.Name);
            WriteLiteral("().each(function () {\r\n                               $(this).prop('disabled', false);\r\n                          });\r\n                         }\r\n                    ");
#line 167 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
}

#line default
#line hidden
            // The class swap hits every multiselect toggle already on the page. It runs before
            // this select's own plugin is built, so this parameter's button is restyled only by
            // the later ready handler at the end of the markup.
            WriteLiteral("                }\r\n\r\n            $(document).ready(function () {\r\n                //set the custom btn style instead of initial class\r\n                $(\".multiselect.dropdown-toggle\").removeClass(\"btn-default\");\r\n                $(\".multiselect.dropdown-toggle\").addClass(\"btn-custom-style\");\r\n\r\n                $('[name=\"");
            Write(Model.Name);
            // Initializes the multiselect plugin on this select. It uses page-level script
            // variables for the caption, filter and select-all texts, and always offers a
            // select-all entry and case-insensitive filtering.
            WriteLiteral("\"]').multiselect({\r\n                    buttonWidth: '327px',\r\n                    maxHeight: 400,\r\n                    nonSelectedText: nonSelectedText1,\r\n                    filterPlaceholder: filterPlaceholder1,\r\n                    allSelectedText: allSelected1,\r\n                    nSelectedText: nSelectedText1,\r\n                    selectAllText: selectAllText1,\r\n                    includeSelectAllOption:true,\r\n                    enableCaseInsensitiveFiltering:true,\r\n\r\n\r\n");
#line 188 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
             // Adds plugin callbacks only when a Regex config entry exists. Each one revalidates
             // the element whose data-id matches this parameter 200 ms after the dropdown closes
             // or after the plugin has initialized.
             if (Model.Config.Any(x => x.Name.Equals("Regex")))
             {

#line default
#line hidden
            WriteLiteral("\r\n                        onDropdownHide: function(event) {\r\n                            setTimeout(function() {\r\n                                var param = $('[data-id=' + ");
            // Model.Id is written as a bare script value and concatenated into the selector,
            // giving [data-id=<Id>].
            Write(Model.Id);
            WriteLiteral(" + ']');\r\n                                $(param).valid();\r\n                            }, 200);\r\n                        },\r\n                        onInitialized: function(select, container) {\r\n                            setTimeout(function() {\r\n                                var param = $('[data-id=' + ");
            Write(Model.Id);
            WriteLiteral(" + ']');\r\n                                $(param).valid();\r\n                            }, 200);\r\n                        },\r\n                        ");
#line 199 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
            }

#line default
#line hidden
            WriteLiteral("\r\n\r\n\r\n");
#line 202 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
             // Adds the plugin's onChange callback only when a maximum exists. It applies the
             // maximum via OnChangeMultiSelect and then revalidates the parameter after each check
             // or uncheck.
             if (Model.Config.Any(x => x.Name.Equals("configMaxListSelect")))
             {

#line default
#line hidden
            WriteLiteral("\r\n\r\n                    onChange: function (element, checked) {\r\n\r\n                        OnChangeMultiSelect");
            Write(Model.Name);
            WriteLiteral("();\r\n\r\n                         var param = $('[data-id=' + ");
            Write(Model.Id);
            WriteLiteral(" + ']');\r\n\r\n                        //check validation for current param\r\n                        $(param).valid();\r\n                    }\r\n                    ");
#line 213 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
             }

#line default
#line hidden
            // Hides every clear-filter button on the page. Triggering change on this select makes
            // jQuery also run its inline onchange attribute, so the caption, hidden inputs and
            // dependency check reflect the initial selection once at load.
            WriteLiteral("                    });\r\n\r\n                $('.multiselect-clear-filter').hide();\r\n\r\n                $('select[data-id=");
            Write(Model.Id);
            WriteLiteral("]').change();\r\n            });\r\n\r\n        </script>\r\n");
            WriteLiteral("\r\n\r\n\r\n<li class=\"list-group-item\"");
            // The list item id paramList_<Id> is built from a fixed prefix and the parameter id.
            BeginWriteAttribute("id", " id=\"", 11460, "\"", 11484, 2);
            WriteAttributeValue("", 11465, "paramList_", 11465, 10, true);
            WriteAttributeValue("", 11475, Model.Id, 11475, 9, false);
            EndWriteAttribute();
            WriteLiteral(" ");
 // Starts hidden when a VisibilityExpression entry exists with a value other than the empty
 // string. A null value also counts, because null is not equal to "".
 if (Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
 {
            WriteLiteral(" style=\"display:none\" ");
 }
            WriteLiteral(">\r\n\r\n");
#line 222 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
 // With a Regex entry, a real pattern rule is registered; otherwise the else branch registers an
 // always-true regex_ rule so the regex_ class on the select stays defined.
 if (Model.Config.Any(x => x.Name.Equals("Regex")))
{

#line default
#line hidden
            WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n            $(document).ready(function () {\r\n\r\n\r\n");
                // When a CustomRegexMessage entry exists, its value is assigned to the page-level
                // fieldregex variable before the rule below reads it as its message.
                var customError = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (customError != null)
                {
            WriteLiteral("                   ");
            WriteLiteral(" fieldregex = '");
            Write(customError.Value);
            WriteLiteral("';\r\n");
                }
            WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
            Write(Model.Name);
            // A rule passes when the field is optional and empty, or when the pattern matches. For
            // a multiple select, value is an array, and RegExp test converts it to text, so
            // ["A","B"] is tested as "A,B".
            WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts('");
#line 236 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                  // Backslashes are doubled because the pattern lands
                                                                                  // inside a single-quoted script string. A configured
                                                                                  // \d+ is written as \\d+, which the browser reads
                                                                                  // back as \d+.
                                                                                  Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace("\\", "\\\\"));

#line default
#line hidden
            WriteLiteral("')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, fieldregex);\r\n\r\n\r\n            });\r\n\r\n        </script>\r\n");
#line 242 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
}
else
{

#line default
#line hidden
            // Keeps the regex_ class rule defined when no pattern is configured.
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
            Write(Model.Name);
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, '');\r\n            });\r\n        </script>\r\n");
#line 249 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
}

#line default
#line hidden
            WriteLiteral("\r\n");
#line 251 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
 // FirstOrDefault gives null when the entry is absent, and the message part for that entry is then
 // skipped.
 var configMaxListElem = Model.Config.FirstOrDefault(x => x.Name.Equals("configMaxListSelect"));

var configMinListElem = Model.Config.FirstOrDefault(x => x.Name.Equals("configMinListSelect"));

string rangeMessage = "";
if(configMinListElem != null)
{
    rangeMessage += "Min val:"+configMinListElem.Value +" ";
}

// A maximum equal to Int32.MaxValue, written as 2147483647, is left out of the message.
if (configMaxListElem != null && configMaxListElem?.Value != Int32.MaxValue.ToString())
{
    rangeMessage += "Max val:" + configMaxListElem.Value + " ";
}


// With min "1" and max "5" the message becomes "(Min val:1 Max val:5 )", including the space
// before the closing bracket. With neither entry it stays empty and the small label below shows
// nothing.
if (rangeMessage != "")
{
  rangeMessage = "(" + rangeMessage + ")";
}


#line default
#line hidden
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
#line 274 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                   Write(Model.DisplayName);

#line default
#line hidden
            WriteLiteral("</label>\r\n\r\n");
#line 275 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
             // Optional parameters get the localized resource text in brackets after the label.
             if (Model.IsOptional)
            {

#line default
#line hidden
            WriteLiteral("(");
#line 277 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                 Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
            WriteLiteral(")");
#line 278 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
            }

#line default
#line hidden
            WriteLiteral("\r\n            <button type=\"button\"");
            // The refresh button starts with the hide class. Its onclick passes
            // ViewData["triggerOnEmpty"] lowercased, so a boolean True reaches the script as the
            // literal true. This view needs that ViewData entry to be set, because ToString is
            // called on it.
            BeginWriteAttribute("onclick", " onclick=\"", 13900, "\"", 13992, 3);
            WriteAttributeValue("", 13910, "triggerDependencyCheck($(this),", 13910, 31, true);
            WriteAttributeValue(" ", 13941, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 13942, 48, false);
            WriteAttributeValue("", 13990, ");", 13990, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\"><small>");
#line 282 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                            Write(rangeMessage);

#line default
#line hidden
            WriteLiteral("</small></label>\r\n        </div>\r\n\r\n        <div class=\"col-lg-12\">\r\n            ");
#line 285 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
       // The description is written as raw HTML, so any markup it contains renders as markup
       // instead of being encoded.
       Write(Html.Raw(Model.Description));

#line default
#line hidden
            WriteLiteral("\r\n        </div>\r\n        <div");
            BeginWriteAttribute("class", " class=\"", 14346, "\"", 14428, 3);
            WriteAttributeValue("", 14354, "col-lg-12", 14354, 9, true);
            WriteAttributeValue(" ", 14363, "parameter-wrapper", 14364, 18, true);
#line 286 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
// Adds hasDependencies to the wrapper only when other parameters depend on this one.
WriteAttributeValue(" ", 14381, Model.Dependents.Any() ? "hasDependencies" : "", 14382, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n            <input type=\"hidden\"");
            // Both hidden inputs are named and id'd from Model.Id. The setDuplicatedValues and
            // setDuplicatedDisplayValues functions above look them up by that id.
            BeginWriteAttribute("id", " id=\"", 14464, "\"", 14498, 2);
#line 287 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14469, Model.Id, 14469, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 14480, "_duplicated_values", 14480, 18, true);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 14499, "\"", 14535, 2);
#line 287 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14506, Model.Id, 14506, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 14517, "_duplicated_values", 14517, 18, true);
            EndWriteAttribute();
            WriteLiteral(" />\r\n            <input type=\"hidden\"");
            BeginWriteAttribute("id", " id=\"", 14573, "\"", 14615, 2);
#line 288 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14578, Model.Id, 14578, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 14589, "_duplicated_display_values", 14589, 26, true);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 14616, "\"", 14660, 2);
#line 288 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14623, Model.Id, 14623, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 14634, "_duplicated_display_values", 14634, 26, true);
            EndWriteAttribute();
            WriteLiteral(" />\r\n");
#line 289 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                
                // Manual sources take options from CustomValue; the other seven listed sources
                // take them from DisplaySentValues. Any source not listed writes no select at all.
                switch (Model.DataSourceType)
                {
                    case DataSourceTypeEnum.Manual:
                        {

#line default
#line hidden
            WriteLiteral("                        <select");
            // The class list names this parameter's regex_, validateSelectNone_, minSelect_ and
            // maxSelect_ rules. Because those validator functions take two parameters, jQuery
            // Validation also registers each name as a class rule, and these classes are what
            // switch the rules on.
            BeginWriteAttribute("class", " class=\"", 14826, "\"", 15022, 11);
            WriteAttributeValue("", 14834, "form-control", 14834, 12, true);
            WriteAttributeValue(" ", 14846, "thevalue", 14847, 9, true);
            WriteAttributeValue(" ", 14855, "regex_", 14856, 7, true);
#line 300 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14862, Model.Name, 14862, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 14873, "validateSelectNone_", 14874, 20, true);
#line 300 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14893, Model.Name, 14893, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 14904, "minSelect_", 14905, 11, true);
#line 300 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14915, Model.Name, 14915, 11, false);

#line default
#line hidden
            WriteAttributeValue("  ", 14926, "maxSelect_", 14928, 12, true);
#line 300 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 14938, Model.Name, 14938, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 14949, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) =>
{
    PushWriter(__razor_attribute_value_writer);
#line 300 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
         // Required parameters get the required class, which turns on the built-in required rule
         // and the placeholder check in validateSelectNone_.
         if (!Model.IsOptional)
        {

#line default
#line hidden
            WriteLiteral("required");
#line 302 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
        }

#line default
#line hidden
    PopWriter();
}
), 14950, 72, false);
            EndWriteAttribute();
            WriteLiteral(" ");
#line 303 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
    // Written bare between attributes, so "multiple" becomes the HTML multiple attribute, while an
    // empty string adds nothing.
    Write(requiredClass);

#line default
#line hidden
            WriteLiteral(" data-id=\"");
            Write(Model.Id);
            WriteLiteral("\" data-pgid=\"");
            Write(Model.IdWfParameterGroup);
            WriteLiteral("\" data-dependson=\"");
#line 303 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                                       // Both data attributes hold comma-joined keys: the
                                                                                                       // parameters this one depends on, and the parameters
                                                                                                       // that depend on it.
                                                                                                       Write(String.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            WriteLiteral("\" data-dependencies=\"");
#line 303 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                                                                                             Write(String.Join(",", Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            WriteLiteral("\" data-defaultValue=\"");
            Write(Model.DefaultValue);
            WriteLiteral("\"");
            BeginWriteAttribute("name", " name=\"", 15324, "\"", 15342, 1);
#line 303 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 15331, Model.Name, 15331, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            // On change, the select first refreshes its caption and hidden inputs, then runs the
            // dependency check using the same triggerOnEmpty flag as the refresh button.
            BeginWriteAttribute("onchange", " onchange=\"", 15343, "\"", 15463, 6);
            WriteAttributeValue("", 15354, "setMultiSelectContent", 15354, 21, true);
#line 303 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 15375, Model.Id, 15375, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 15386, "(),", 15386, 3, true);
            WriteAttributeValue(" ", 15389, "CheckDependencies(this,", 15390, 24, true);
            WriteAttributeValue(" ", 15413, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 15414, 48, false);
            WriteAttributeValue("", 15462, ")", 15462, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#line 304 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                             // The empty-value placeholder is added only when there are no custom
                             // values to choose from.
                             if (!Model.CustomValue.Any())
                            {

#line default
#line hidden
            WriteLiteral("                                    ");
            // Each placeholder follows the same sequence: begin a scope, attach a fresh
            // OptionTagHelper, give it the empty value, run it, fill content if no helper changed
            // it, write the output, and end the scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "863d5f833828f3e8ea0595636526355ac0641380328dda0400571cde146dae8456062", async() => {
                Write(langSelectOption);
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#line 306 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                             
                            }

#line default
#line hidden
            WriteLiteral("\r\n");
#line 309 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                            // With isCombo true, options are grouped by display text and the first
                            // of each group is kept. The values (1,"A"), (2,"A"), (3,"B")
                            // therefore become options 1:A and 3:B.
                            var customValueList = (isCombo == false)
                                                    ? Model.CustomValue
                                                    : Model.CustomValue.GroupBy(x => x.DisplayValue).Select(x => x.First());

                            foreach (var item in customValueList)
                            {

#line default
#line hidden
            WriteLiteral("                                <");
            WriteLiteral("option");
            BeginWriteAttribute("value", " value=\"", 16112, "\"", 16131, 1);
#line 314 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 16120, item.Value, 16120, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" ");
#line 316 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                              // If the default value contains the separator
                                              // string, it is split on the separator's first
                                              // character with empty parts dropped; otherwise it
                                              // is split on commas. An option is marked selected
                                              // when any part equals its value exactly, so a
                                              // default of "2,3" selects the options with values
                                              // "2" and "3".
                                              Write((Model.DefaultValue.ToString().Contains(Constants.DefaultSeparator) ?
                                              ((Model.DefaultValue.ToString().Split(Constants.DefaultSeparator[0], StringSplitOptions.RemoveEmptyEntries).Any(x => x == item.Value)) ? "selected" : "")
                                              : ((Model.DefaultValue.ToString().Split(',').Any(x => x == item.Value)) ? "selected" : "")));

#line default
#line hidden
            WriteLiteral(">");
#line 319 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                    Write(item.DisplayValue);

#line default
#line hidden
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
#line 320 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                            }

#line default
#line hidden
            WriteLiteral("\r\n\r\n");
#line 323 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                      
                            // Removes this user's previous entry for the parameter before adding
                            // the new one, so the shared list keeps one entry per user and
                            // parameter name. The stored list holds every custom value, including
                            // those hidden by deduplication.
                            Globals.session_multivalue.RemoveAll(x => x.Key == username + Model.Name);
                            Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>(username + Model.Name, Model.CustomValue.Select(x=>new ParameterLogVM{ Name = Model.Name, Value = x.Value, DisplayValue = x.DisplayValue}).ToList()));
                        

#line default
#line hidden
            WriteLiteral("                        </select>\r\n");
            WriteLiteral("                        <script>\r\n\r\n");
#line 326 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                         // For a multiple select with no custom values and no dependencies, the
                         // script removes the select-all item from the plugin's list.
                         if (!string.IsNullOrWhiteSpace(requiredClass) && !Model.CustomValue.Any() && !Model.DependsOn.Any())
                        {

#line default
#line hidden
            WriteLiteral("  $('[name=\"");
#line 328 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                               Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\"]').parent().children('.btn-group').children('ul').children('li.multiselect-all').remove();\r\n                            ");
#line 329 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }

#line default
#line hidden
            WriteLiteral("                        </script>\r\n");
#line 330 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                         
                        break;

                    }
                    case DataSourceTypeEnum.Parameter:
                    case DataSourceTypeEnum.Workflow:
                    case DataSourceTypeEnum.Distinct:
                    case DataSourceTypeEnum.Jira:
                    case DataSourceTypeEnum.JiraCustomField:
                    case DataSourceTypeEnum.JiraIssue:
                    case DataSourceTypeEnum.Sql:
                        {

#line default
#line hidden
#line 335 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                   
                        // Only parameters without dependencies can preset a linked element. That
                        // happens when OutputVariable is not -1 and sent values exist: the element
                        // whose id is JsVariable.Key gets JsVariable.Value and a change event.
                        if (Model.DependsOn.Count == 0)
                        {
                            if(Model.OutputVariable != -1)
                            {
                                if (Model.DisplaySentValues.Count > 0)
                                {

#line default
#line hidden
            WriteLiteral("                                    <script>\r\n                                    $('#");
#line 342 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                       Write(Model.JsVariable.Key);

#line default
#line hidden
            WriteLiteral("').val('");
#line 342 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                              Write(Model.JsVariable.Value);

#line default
#line hidden
            WriteLiteral("').trigger('change');\r\n                                    </script>\r\n");
#line 343 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                }
                            }
                            // Clears the model's Value for parameters without dependencies;
                            // nothing later in this view reads it.
                            Model.Value = null;
                        }

                        // Each DisplaySentValues pair holds the display text as Key and the
                        // submitted value as Value, and the stored ParameterLogVM keeps them in
                        // those roles. The list is taken from the model, so it is stored even when
                        // the options shown were blanked because of a dependency.
                        Globals.session_multivalue.RemoveAll(x => x.Key == username + Model.Name);
                        Globals.session_multivalue.Add(new KeyValuePair<string, List<ParameterLogVM>>(ViewBag.Username + Model.Name, Model.DisplaySentValues.Select(x=>new ParameterLogVM{ Name = Model.Name, Value = x.Value, DisplayValue = x.Key}).ToList()));
                    

#line default
#line hidden
            WriteLiteral("        <select ");
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
         // Here the multiple attribute text comes before the class attribute, which has the same
         // effect as writing it after the classes.
         Write(requiredClass);

#line default
#line hidden
            BeginWriteAttribute("class", " class=\"", 18952, "\"", 19148, 11);
            WriteAttributeValue("", 18960, "form-control", 18960, 12, true);
            WriteAttributeValue(" ", 18972, "thevalue", 18973, 9, true);
            WriteAttributeValue(" ", 18981, "regex_", 18982, 7, true);
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 18988, Model.Name, 18988, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 18999, "validateSelectNone_", 19000, 20, true);
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 19019, Model.Name, 19019, 11, false);

#line default
#line hidden
            WriteAttributeValue("  ", 19030, "minSelect_", 19032, 12, true);
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 19042, Model.Name, 19042, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 19053, "maxSelect_", 19054, 11, true);
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 19064, Model.Name, 19064, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 19075, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) =>
{
    PushWriter(__razor_attribute_value_writer);
#line 350 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
          if (!Model.IsOptional)
        {

#line default
#line hidden
            WriteLiteral("required");
#line 352 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
        }

#line default
#line hidden
    PopWriter();
}
), 19076, 72, false);
            EndWriteAttribute();
            WriteLiteral(" data-id=\"");
            Write(Model.Id);
            WriteLiteral("\" data-pgid=\"");
            Write(Model.IdWfParameterGroup);
            WriteLiteral("\" data-dependson=\"");
#line 353 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                                              Write(String.Join(",", Model.DependsOn.Select(pair => $"{pair.Key.ToString()}").ToArray()));

#line default
#line hidden
            WriteLiteral("\" data-dependencies=\"");
#line 353 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                                                                                                    Write(String.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            WriteLiteral("\"");
            BeginWriteAttribute("name", " name=\"", 19399, "\"", 19417, 1);
#line 353 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 19406, Model.Name, 19406, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" data-defaultValue=\"");
            Write(Model.DefaultValue);
            WriteLiteral("\"");
            BeginWriteAttribute("onchange", " onchange=\"", 19458, "\"", 19578, 6);
            WriteAttributeValue("", 19469, "setMultiSelectContent", 19469, 21, true);
#line 353 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 19490, Model.Id, 19490, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 19501, "(),", 19501, 3, true);
            WriteAttributeValue(" ", 19504, "CheckDependencies(this,", 19505, 24, true);
            WriteAttributeValue(" ", 19528, ((ViewDataDictionary)ViewData)["triggerOnEmpty"].ToString().ToLower(), 19529, 48, false);
            WriteAttributeValue("", 19577, ")", 19577, 1, true);
            EndWriteAttribute();
            WriteLiteral(">\r\n");
#line 354 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                             // Tests the model's list, not the blanked copy. A dependent parameter
                             // with sent values therefore gets no placeholder, only empty options.
                             if (!Model.DisplaySentValues.Any())
                            {

#line default
#line hidden
            WriteLiteral("                    ");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "863d5f833828f3e8ea0595636526355ac0641380328dda0400571cde146dae8474606", async() => {
                Write(langSelectOption);
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper.Value = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
#line 356 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                             
                            }
                            // For a dependent parameter every key is empty, so with isCombo true
                            // three sent values collapse to one option with empty value and text.
                            // With isCombo false, three empty options remain.
                            var displayValueList = (isCombo == false) ? displaySentValues : displaySentValues.GroupBy(x => x.Key).Select(x => x.First());
                            

#line default
#line hidden
            WriteLiteral("\r\n");
#line 359 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                       
                            foreach (var item in displayValueList)
                            {
                            

#line default
#line hidden
            WriteLiteral("                <");
            WriteLiteral("option");
            BeginWriteAttribute("value", " value=\"", 20066, "\"", 20085, 1);
#line 362 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
WriteAttributeValue("", 20074, item.Value, 20074, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" ");
#line 362 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                    // An empty or whitespace default selects nothing; otherwise
                                    // the same separator-or-comma matching as the manual branch
                                    // applies.
                                    Write(String.IsNullOrWhiteSpace(Model.DefaultValue?.ToString()) ? "" : (Model.DefaultValue.ToString().Contains(Constants.DefaultSeparator) ?
                                              ((Model.DefaultValue.ToString().Split(Constants.DefaultSeparator[0], StringSplitOptions.RemoveEmptyEntries).Any(x => x == item.Value)) ? "selected" : "") :
                                              ((Model.DefaultValue.ToString().Split(',').Any(x => x == item.Value)) ? "selected" : "")));

#line default
#line hidden
            WriteLiteral(">");
#line 365 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
            Write(item.Key);

#line default
#line hidden
            WriteLiteral("</");
            WriteLiteral("option>\r\n");
#line 366 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                            }
                        

#line default
#line hidden
            WriteLiteral("\r\n        </select>\r\n                        <script>\r\n\r\n");
#line 369 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                         // Removes the select-all item for a multiple select that received no sent
                         // values.
                         if (!string.IsNullOrWhiteSpace(requiredClass) && !Model.DisplaySentValues.Any())
                        {

#line default
#line hidden
            WriteLiteral("  $('[name=\"");
#line 371 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                               Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\"]').parent().children('.btn-group').children('ul').children('li.multiselect-all').remove();\r\n                            ");
#line 372 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }

#line default
#line hidden
            WriteLiteral("                        </script>\r\n");
#line 374 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        break;
                    }

                }

#line default
#line hidden
            // Runs after the plugin was initialized by the earlier handler, so this class swap
            // also reaches this parameter's own toggle button.
            WriteLiteral("        </div>\r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                    //add the custom style multiselect instead of btn default\r\n                    $(\".multiselect.dropdown-toggle\").removeClass(\"btn-default\");\r\n                    $(\".multiselect.dropdown-toggle\").addClass(\"multiselect-custom-style\");\r\n\r\n                    var selectedOptions = getCheckedItems");
#line 383 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                     Write(Model.Name);

#line default
#line hidden
            // Applies the maximum limit to the initial selection: if any items start checked,
            // unchecked ones are disabled once the count reaches the maximum.
            WriteLiteral("();\r\n                    if (selectedOptions.length > 0) {\r\n\r\n                        OnChangeMultiSelect");
#line 385 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                            Write(Model.Name);

#line default
#line hidden
            WriteLiteral("();\r\n\r\n                    }\r\n");
#line 388 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                     // The counting maximum rule is registered only for required parameters with a
                     // configMaxListSelect entry. Optional parameters still get checkbox disabling
                     // from OnChangeMultiSelect but no maximum error.
                     if (!Model.IsOptional && Model.Config.Any(x => x.Name.Equals("configMaxListSelect")))
                    {
                        double maxListSelect = double.Parse(Model.Config.First(x => x.Name == "configMaxListSelect").Value);

#line default
#line hidden
            // Any error thrown while registering the rule is caught and ignored, so the rest of
            // this handler still runs.
            WriteLiteral("\r\n                            try {\r\n                                $.validator.addMethod(\"maxSelect_");
#line 391 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                              Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function (value, element) {\r\n\r\n                                    if (getCheckedItems");
#line 393 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                 Write(Model.Name);

#line default
#line hidden
            WriteLiteral("().length > ");
#line 393 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                        // With a maximum of 3 and four checked items the
                                                                        // rule fails and shows fieldMaximumItems followed by
                                                                        // ": 3". It counts checkboxes, so duplicate values
                                                                        // each count.
                                                                        Write(maxListSelect);

#line default
#line hidden
            WriteLiteral(") {\r\n\r\n                                        return false;\r\n                                    }\r\n\r\n                                    else { return true; }\r\n\r\n                                }, fieldMaximumItems + \": \" + ");
#line 399 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                            Write(maxListSelect);

#line default
#line hidden
            WriteLiteral(");\r\n                            } catch (exc) { }\r\n                            ");
#line 400 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }
                        else
                        {

#line default
#line hidden
            WriteLiteral("\r\n                                $.validator.addMethod(\"maxSelect_");
#line 403 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function(value, element) {\r\n                                    return true;\r\n                                }, '');\r\n                            ");
#line 406 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }

#line default
#line hidden
            WriteLiteral("\r\n");
#line 407 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                     // This handler runs after the earlier minSelect_ registration and replaces
                     // it. Unlike that one, it does not require a multiple select, only a required
                     // parameter with a minimum.
                     if (!Model.IsOptional && Model.Config.Any(x => x.Name.Equals("configMinListSelect")))
                    {
                        double minListSelect = double.Parse(Model.Config.First(x => x.Name == "configMinListSelect").Value);

#line default
#line hidden
            WriteLiteral("\r\n\r\n                                $.validator.addMethod(\"minSelect_");
#line 411 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function (value, element) {\r\n\r\n                                if (getCheckedItems");
#line 413 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                             Write(Model.Name);

#line default
#line hidden
            WriteLiteral("().length ");
#line 413 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                  // The less-than sign is written raw so it reaches
                                                                  // the script as a comparison operator instead of the
                                                                  // encoded entity that Write would produce.
                                                                  Write(Html.Raw("<"));

#line default
#line hidden
            WriteLiteral(" ");
#line 413 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                     // With a minimum of 2 and one checked item, the rule
                                                                     // fails and shows fieldMinimumItems followed by ":
                                                                     // 2".
                                                                     Write(minListSelect);

#line default
#line hidden
            WriteLiteral(") { return false; }\r\n\r\n                                else { return true; }\r\n\r\n                                }, fieldMinimumItems + \": \" + ");
#line 416 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                                                            Write(minListSelect);

#line default
#line hidden
            WriteLiteral(");\r\n\r\n                            ");
#line 417 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }
                        else
                        {

#line default
#line hidden
            // Optional parameters, and those without a minimum, end up with an always-true
            // minSelect_ rule, even if the earlier block registered a counting one.
            WriteLiteral("\r\n                                $.validator.addMethod(\"minSelect_");
#line 420 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                                                  Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function(value, element) {\r\n                                    return true;\r\n                                }, '');\r\n                            ");
#line 423 "C:\Inetpub\Flowster_New_dev\clients\web\Views\Tasks\Parameters\Combobox.cshtml"
                        }
                    

#line default
#line hidden
            // Closes the final ready handler, the parameter wrapper div and the list item opened
            // near the top.
            WriteLiteral("        });\r\n\r\n        </script>\r\n    </div>\r\n</li>\r\n\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// Set by property injection when the page is activated; these helpers are available to the
        /// view body, and Html is typed to the parameter model.
        /// </summary>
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
