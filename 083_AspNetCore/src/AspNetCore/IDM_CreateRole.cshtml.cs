/*
 * Renders the create-role form for an identity-management workflow task from a list of workflow
 * parameters, and renders nothing at all when that list is null. It pulls a timestamp parameter
 * out of the list, looks up the localized labels, and assembles a language dropdown as one HTML
 * string before the form is written. The form posts to the Roles controller's CreateRole action
 * and carries a role name, a description, a hidden language field, the embedded timestamp and the
 * task buttons. An inline script then wires the dropdown items to the button label, and the page's
 * script and stylesheet are registered last.
 */
#pragma checksum "Views\Tasks\Addons\IDM\IDM_CreateRole.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "cec9cd57f5f945cefb46ebc17b0bcbe2ad84fdfe0303b7560099a80392833445"
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Dynamic;
    using System.Net.Http;
    using System.Security.Claims;
    using System.Text.Encodings.Web;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.Identity;
    using Microsoft.Extensions.Localization;
    using RALVIDOR.Flowster.Web.Models;
    using Microsoft.Extensions.Options;
    using RALVIDOR.Flowster.Web.Resources;
    using RALVIDOR.Flowster.Web.Controllers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
#nullable restore
#line 2 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"

#line default
#line hidden
#nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"cec9cd57f5f945cefb46ebc17b0bcbe2ad84fdfe0303b7560099a80392833445", @"/Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml")]
    public class Views_Tasks_Addons_IDM_IDM_CreateRole : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<List<WorkflowParameterDto>>
    {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page top to bottom in one pass. Each Write call HTML-encodes its value, and
        /// WriteLiteral emits fixed markup as-is, so the order of the calls is exactly the order of
        /// the output.
        /// </summary>
        async public override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 65 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
 // With a null model the method writes nothing: no form, no inline script, and no registration of
 // the page's JS and CSS.
 if (Model != null)
{
    // Read by parameter name, so the list's order does not matter; the value is written into the
    // form further down by EmbedTimestampField.
    WorkflowTimestampDto timestamp = Model.GetValue<WorkflowTimestampDto>(ConstWorkflow.PARAM_NAME_TIMESTAMP);
    // Every visible label comes from a localizer key and is read once here, so the same text can
    // be reused where the markup is assembled.
    string labelRoleName = ViewLocalizer.GetStringSafely("F2324A");
    string labelDescription = ViewLocalizer.GetStringSafely("F3D6B2");
    string labelLanguage = ViewLocalizer.GetStringSafely("F3B2A1");
    string labelDEFLanguage = ViewLocalizer.GetStringSafely("F15DE8");
    string labelENULanguage = ViewLocalizer.GetStringSafely("F81DBD");
    string labelFRALanguage = ViewLocalizer.GetStringSafely("F17C4D");
    string labelSubLanguage = ViewLocalizer.GetStringSafely("F831C6");
    string langSelectOption;
    // These names are reused as element ids, CSS class fragments and JavaScript identifiers below.
    // Changing one changes all of them together, for example a submit button id of
    // "formCreateRole_btnSubmit".
    string formName = "formCreateRole";
    string modalId = "modal-createRole";
    string submitButton = formName + "_btnSubmit";
    string contentName = "formCreateRoleContent";
    string inputNamePlaceHolder = "(e.g. Northern sales, Asia sales, ...)";
    // Builds the dropdown markup by concatenation, because it is written in a single raw call
    // inside the input group. The outer wrapper holds a toggle button with id selectRolelang,
    // whose empty flag span the inline script later fills.
    langSelectOption = "<div class=\"input-group-text\">";
    langSelectOption = langSelectOption + @"<div class=""dropdown"">
										<button id=""selectRolelang"" type=""button"" class=""btn btn-white dropdown-toggle  text-uppercase p-0"" data-toggle=""dropdown"" aria-haspopup=""true""
											aria-expanded=""false"">
											<span class=""flag-icon flag-icon-empty mr-2""></span>
										</button>
										<div class=""dropdown-menu""  x-placement=""bottom-start"" style=""position: absolute; transform: translate3d(0px, 24px, 0px); top: 0px; left: 0px; will-change: transform;"">";
    // Each menu item pairs a scoped-language-token (DEF, ENU or FRA) with a flag icon class and
    // its localized label. The script reads that attribute when the item is clicked.
    langSelectOption = langSelectOption + "<a id=\"scopedRoleDEF\" scoped-language-token=\"DEF\"  class=\"dropdown-item\">";
    langSelectOption = langSelectOption + "<span class=\"flag-icon flag-icon-de mr-2\"></span>" + labelDEFLanguage;
    langSelectOption = langSelectOption + "</a>";
    langSelectOption = langSelectOption + "<a id=\"scopedRoleENU\" scoped-language-token=\"ENU\" class=\"dropdown-item\">";
    langSelectOption = langSelectOption + "<span class=\"flag-icon flag-icon-gb mr-2\"></span>" + labelENULanguage;
    langSelectOption = langSelectOption + "</a>";
    langSelectOption = langSelectOption + "<a id=\"scopedRoleFRA\" scoped-language-token=\"FRA\" class=\"dropdown-item\">";
    langSelectOption = langSelectOption + "<span class=\"flag-icon flag-icon-fr mr-2\"></span>" + labelFRALanguage;
    langSelectOption = langSelectOption + "</a>";
    // The three closing tags shut, in order, the dropdown menu, the dropdown and the
    // input-group-text wrapper opened above.
    langSelectOption = langSelectOption + "</div>";
    langSelectOption = langSelectOption + "</div>";
    langSelectOption = langSelectOption + "</div>";

#line default
#line hidden
#nullable disable
#nullable restore
#line 96 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
     // The using block writes the closing form tag when it is disposed, so every field and button
     // written before its closing brace is inside the posted form.
     using (Html.BeginForm("CreateRole", "Roles", FormMethod.Post, new { id = formName, @class = "kt-form kt-form--label-right text-left" }))
    {
        

#line default
#line hidden
#nullable disable
        WriteLiteral("        <div class=\"form-group row\">\r\n            <label class=\"col-lg-4 col-form-label\">");
#nullable restore
#line 100 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                            Write(labelRoleName);

#line default
#line hidden
#nullable disable
        // The required attribute on inputRoleName makes the browser refuse to submit while the
        // name is empty; the red asterisk marks it as mandatory.
        WriteLiteral(@" <span class=""text-danger"">*</span></label>
            <div class=""col-lg-8 col-md-9 col-sm-12"">
                <div class=""input-group"">
                    <div class=""kt-input-icon"">
                        <input type=""text"" id=""inputRoleName"" name=""inputRoleName"" class=""form-control kt-input  pr-3"" placeholder=""");
#nullable restore
#line 104 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                                                                                                                     Write(inputNamePlaceHolder);

#line default
#line hidden
#nullable disable
        WriteLiteral(@""" required>
                        <span class=""kt-input-icon__icon kt-input-icon__icon--right"">
                            <span>
                                <i class=""fa fa-edit""></i>
                            </span>
                        </span>
                    </div>
                </div>
            </div>
        </div>
        <div class=""form-group row"">
            <label class=""col-lg-4 col-form-label"">");
#nullable restore
#line 115 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                            Write(labelDescription);

#line default
#line hidden
#nullable disable
        WriteLiteral("</label>\r\n            <div class=\"col-lg-8 col-md-9 col-sm-12\">\r\n                <div class=\"input-group\">\r\n                    <textarea type=\"text\" id=\"inputRoleDescription\" name=\"inputRoleDescription\" class=\"form-control kt-input pr-4 flex-nowrap\" rows=\"3\"");
        // The placeholder attribute is written piece by piece. The false argument means the
        // localized text is treated as a value to encode, not as literal markup.
        BeginWriteAttribute("placeholder", "placeholder=\"", 5119, "\"", 5168, 1);
#nullable restore
#line 117 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
WriteAttributeValue("", 5133, ViewLocalizer.GetStringSafely("A069B3"), 5133, 35, false);

#line default
#line hidden
#nullable disable
        EndWriteAttribute();
        WriteLiteral("></textarea>\r\n                </div>\r\n            </div>\r\n        </div>\r\n\r\n\r\n        <div class=\"form-group row\">\r\n            <label class=\"col-lg-4 col-form-label\">");
#nullable restore
#line 123 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                            Write(labelLanguage);

#line default
#line hidden
#nullable disable
        WriteLiteral("<span class=\"text-danger\">*</span></label>\r\n            <div class=\"col-lg-8 col-md-9 col-sm-12\">\r\n                <div class=\"input-group\">\r\n                    <div class=\"kt-input-icon\">\r\n                        <input type=\"text\" id=\"inputRoleLang\" name=\"inputRoleLang\" class=\"form-control kt-input pl-0\"");
        // The hidden language input starts out holding the current culture. The inline script
        // below changes only the button's span text, never this value, so the posted language is
        // whatever this field holds.
        BeginWriteAttribute("value", " value=\"", 5688, "\"", 5726, 1);
#nullable restore
#line 127 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
WriteAttributeValue("", 5696, Context.GetCurrentCulture(), 5696, 30, false);

#line default
#line hidden
#nullable disable
        EndWriteAttribute();
        WriteLiteral(" hidden>\r\n                        <span class=\"kt-input-icon__icon ");
#nullable restore
#line 128 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                                     // Joined with the literal that follows, this yields
                                                     // the class "modal-createRole__inputLanguage" on the
                                                     // left icon span.
                                                     Write(modalId);

#line default
#line hidden
#nullable disable
        WriteLiteral(@"__inputLanguage kt-input-icon__icon--left"">
                            <span>
                            </span>
                        </span>
                        <span class=""kt-input-icon__icon kt-input-icon__icon--right"">
                            <span>
                                <i class=""fas fa-caret-down""></i>
                            </span>
                        </span>
                    </div>
                    <div class=""input-group-append"">
                        ");
#nullable restore
#line 139 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                   // Written raw so that the concatenated dropdown markup renders as elements
                   // instead of escaped text. The localized labels inside it pass through
                   // unencoded as well.
                   Write(Html.Raw(langSelectOption));

#line default
#line hidden
#nullable disable
        WriteLiteral(@"
                    </div>
                </div>
                <span class=""form-text text-muted"">");
#nullable restore
#line 142 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                              Write(labelSubLanguage);

#line default
#line hidden
#nullable disable
        WriteLiteral("</span>\r\n            </div>\r\n        </div>\r\n        ");
#nullable restore
#line 144 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
   // Adds the workflow timestamp read at the top as a field of the form.
   Write(Html.EmbedTimestampField(timestamp));

#line default
#line hidden
#nullable disable
        WriteLiteral("\r\n        ");
#nullable restore
#line 145 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
   // Adds the task buttons for this modal and content area. The cancel id "cancelCreateRole" and
   // the submit id built from formName let other markup and scripts target the buttons by id.
   Write(Html.TaskButtons("", modalId, contentName, true, false, true, ViewLocalizer.GetStringSafely("F129B7"), "cancelCreateRole", submitButton, ViewLocalizer.GetStringSafely("5011A9")));

#line default
#line hidden
#nullable disable
        WriteLiteral(@"
        <div class=""form-group row"">
            <label class=""col-lg-12 col-form-label text-right"">
                <span class=""form-text text-dark"">*");
#nullable restore
#line 148 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                             Write(ViewLocalizer.GetStringSafely("A909A4"));

#line default
#line hidden
#nullable disable
        // Closing the using block here ends the form; the script after it sits outside the form
        // element.
        WriteLiteral("</span>\r\n            </label>\r\n        </div>\r\n    ");
#nullable restore
#line 150 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
    }

#line default
#line hidden
#nullable disable
        // The script body finds the toggle button and its inner span, then takes the first element
        // in the whole document with class "dropdown-menu". It relies on that being this form's
        // menu.
        WriteLiteral(@"
    <script>
        $('#");
#nullable restore
#line 152 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
      Write(submitButton);

#line default
#line hidden
#nullable disable
        WriteLiteral("\')(() => {\r\n            let selectNewmessage");
#nullable restore
#line 153 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                Write(formName);

#line default
#line hidden
#nullable disable
        // JavaScript variable names are spliced together from formName, giving for example
        // selectNewmessageformCreateRoleBoxLovMessage, so every occurrence must use the same
        // formName.
        WriteLiteral("BoxLovMessage = document.getElementById(\"selectRolelang\");\r\n            let labelm");
#nullable restore
#line 154 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                           Write(formName);

#line default
#line hidden
#nullable disable
        WriteLiteral("BoxLovMessage = selectNewmessage");
#nullable restore
#line 154 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                                          Write(formName);

#line default
#line hidden
#nullable disable
        WriteLiteral("BoxLovMessage.querySelector(\'span\');\r\n            const selectNewmessage");
#nullable restore
#line 155 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                Write(formName);

#line default
#line hidden
#nullable disable
        WriteLiteral("BoxLovMessageMenu = document.getElementsByClassName(\"dropdown-menu\")[0];\r\n\r\n\r\n            var navScopedBoxLovMessage = selectNewmessage");
#nullable restore
#line 158 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
                                              Write(formName);

#line default
#line hidden
#nullable disable
        // One click listener is attached to each anchor in the menu, three in this markup.
        WriteLiteral(@"BoxLovMessageMenu.getElementsByTagName(""a"");
            for (var i = 0, len = navScopedBoxLovMessage.length; i < len; i++) {
                navScopedBoxLovMessage[i].addEventListener(""click"", function() {
                    var scoped_language_token = this.getAttribute(""scoped-language-token"");
                    labelm");
#nullable restore
#line 161 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
               Write(formName);

#line default
#line hidden
#nullable disable
        // A click replaces the span's content with the item's token text, for example "ENU". The
        // span keeps its flag-icon classes.
        WriteLiteral(@"BoxLovMessage.innerHTML = scoped_language_token;
                }, false);
            }

        })();
    </script>
");
#nullable disable
        WriteLiteral("\r\n");
#nullable restore
#line 170 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
     // Registers this page's JS and CSS under one dependency key in the LastIncludeScript section.
     // The registration is awaited and happens only on the non-null model path.
     await DependencyInscription.Add(Section.LastIncludeScript, "domain:dependence/tasks/addons/idm/idm_createrole", new[] { new {type="js", path="assets/dependence/js/tasks/addons/idm/IDM_CreateRole.js", attributes="id=idm_createrole asp-append-version=\"true\""}, new {type="css", path="assets/dependence/css/tasks/addons/idm/IDM_CreateRole.css", attributes="id=idm_createrole_style asp-append-version=\"true\""}}, string.Empty);

#line default
#line hidden
#nullable disable
#nullable restore
#line 171 "Views/Tasks/Addons/IDM/IDM_CreateRole.cshtml"
}

#line default
#line hidden
#nullable disable
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
