/*
 * Renders one text-entry control for a workflow parameter: a read-only input, a multi-row
 * textarea, a single-line input or an auto-height textarea, chosen from the entries in
 * Model.Config. ExecuteAsync first works out two shared values, a maxlength from the TextLength
 * entry and the first sent display value. It then takes one branch, and every branch writes the
 * same hooks: data-id, data-pgid, data-dependencies and data-dependson carry the parameter's id,
 * group id and dependency keys, and onblur calls CheckDependencies. Only the editable branches add
 * the required class when the parameter is not optional.
 */
#pragma checksum "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "1698f7f2aedd6cabe39fa11c07422f006adfaf83e0b378320a2486facbb829c5"
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Services;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    #line default
    #line hidden
    /// <summary>
    /// These Razor hosting attributes record the SHA-256 of the view template and of the shared
    /// imports, so the runtime can tell whether the markup it was built from has changed.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"1698f7f2aedd6cabe39fa11c07422f006adfaf83e0b378320a2486facbb829c5", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromSSHDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromSSHDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body awaits nothing, so the async-without-await warning is switched off around it.
        /// All output is written synchronously to the page's current writer.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // BeginContext and EndContext pairs only mark which span of the template a write comes
            // from. They do not change the HTML, which comes from the WriteLiteral, Write and
            // attribute calls between them.
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 2 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
  
    // By default no maxlength attribute is emitted. Both values change only when a usable
    // TextLength entry exists.
    var isMaxlength = false;
    int parameterMaxlength = 0;

    // When Config holds several TextLength entries, FirstOrDefault keeps the first one. The result
    // is null when there is none.
    var maxlength = Model.Config.Where(o => o.Name == "TextLength").FirstOrDefault();

    // A missing entry and an empty value both leave isMaxlength false, so the controls get no
    // maxlength attribute at all.
    if (maxlength != null && !string.IsNullOrEmpty(maxlength.Value))
    {
        isMaxlength = true;
        // int.Parse requires a plain integer. For example, TextLength "50" gives maxlength = "50"
        // on whichever control is rendered. A non-numeric value such as "abc" throws
        // FormatException, and rendering stops.
        parameterMaxlength = int.Parse(maxlength.Value);
    }

    // Only the first sent value is shown, even when DisplaySentValues holds several. An empty
    // collection, or a null first Value, falls back to the empty string, so the value attribute
    // and the textarea content are never null.
    var displayValue = Model.DisplaySentValues.Select(x => x.Value).FirstOrDefault() ?? "";

    // The Name match is case-sensitive, but the Value is lowercased first, so "True" and "TRUE"
    // count as read-only. A null Value becomes null and does not match. The read-only branch
    // writes a plain input with no required class and no rows handling.
    if (Model.Config.Any(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true"))
    {

#line default
#line hidden
            BeginContext(667, 26, true);
            // The opening tag is written raw. Every attribute that follows is appended after it
            // until the closing " />".
            WriteLiteral("        <input type=\"text\"");
            EndContext();
            // BeginWriteAttribute takes the attribute name, its prefix and suffix text with their
            // template offsets, and the number of WriteAttributeValue calls that follow (4 here).
            // Each value's own prefix supplies the separating space.
            BeginWriteAttribute("class", " class=\"", 693, "\"", 740, 4);
            WriteAttributeValue("", 701, "form-control", 701, 12, true);
            WriteAttributeValue(" ", 713, "thevalue", 714, 9, true);
            // "regex_" is written with an empty prefix just before Model.Name, so the two join
            // into one class token. A parameter named host gives class="form-control thevalue
            // regex_host".
            WriteAttributeValue(" ", 722, "regex_", 723, 7, true);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
// Dynamic attribute values written this way are HTML-encoded, so quotes or angle brackets in
// Model.Name cannot break out of the class attribute.
WriteAttributeValue("", 729, Model.Name, 729, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(741, 20, true);
            // A read-only input still takes focus and can still fire blur, so the dependency hook
            // below still runs for it.
            WriteLiteral(" readonly=\"readonly\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 761, "\"", 779, 1);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 768, Model.Name, 768, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 780, "\"", 794, 1);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
// displayValue is encoded into the value attribute. An empty string gives value="".
WriteAttributeValue("", 788, displayValue, 788, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(795, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
     // maxlength is written as raw text inside the tag, with spaces around the equals sign, which
     // HTML accepts. It appears only when a TextLength entry was parsed.
     if (isMaxlength)
    {

#line default
#line hidden
                BeginContext(825, 14, true);
                WriteLiteral(" maxlength = \"");
                EndContext();
                BeginContext(840, 10, false);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                           // Write encodes its argument. An int such as 50 is written as its
                           // decimal text.
                           Write(parameterMaxlength);

#line default
#line hidden
                EndContext();
                BeginContext(850, 1, true);
                WriteLiteral("\"");
                EndContext();
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                           
    }

#line default
#line hidden
                BeginContext(860, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(871, 8, false);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                          // Model.Id identifies this control to the client-side
                                          // dependency handling through data-id.
                                          Write(Model.Id);

#line default
#line hidden
                EndContext();
                BeginContext(879, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(893, 24, false);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                        // The parameter group id is exposed as data-pgid
                                                                                        // alongside the parameter id.
                                                                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
                EndContext();
                BeginContext(917, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(939, 53, false);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                   // The keys of Dependents are joined with a bare
                                                                                                                                   // comma. For example, keys 4 and 7 give
                                                                                                                                   // data-dependencies="4,7", and an empty collection
                                                                                                                                   // gives an empty attribute.
                                                                                                                                   Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
                EndContext();
                BeginContext(992, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(1011, 102, false);
#line 26 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                 // Here the DependsOn keys are joined with " ,"
                                                                                                                                                                                                 // (space, then comma), so keys 4 and 7 give "4 ,7".
                                                                                                                                                                                                 // string.Format("{0}", …) yields the same text as
                                                                                                                                                                                                 // the key's ToString.
                                                                                                                                                                                                 Write(string.Join(" ,", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
                EndContext();
                BeginContext(1113, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("onblur", " onblur=\"", 1114, "\"", 1196, 3);
                WriteAttributeValue("", 1123, "CheckDependencies(this,", 1123, 23, true);
                // ViewData must contain triggerOnEmpty, because ToString is called on it directly.
                // Lowercasing turns a boolean True into true, a valid script literal, giving
                // onblur="CheckDependencies(this, true)".
                WriteAttributeValue(" ", 1146, ViewData["triggerOnEmpty"].ToString().ToLower(), 1147, 48, false);
                WriteAttributeValue("", 1195, ")", 1195, 1, true);
                EndWriteAttribute();
                BeginContext(1197, 5, true);
                // The input is self-closed and ends the read-only branch. None of the editable
                // branches below run.
                WriteLiteral(" />\r\n");
                EndContext();
#line 27 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
    }
    else
    {
        // isTextArea records whether the rows textarea was written. The two later branches test it
        // so that only one control is produced.
        var isTextArea = false;

        // The first SSHRows entry, if any, decides whether a multi-row textarea is used.
        var sshRows = Model.Config.Where(a => a.Name == "SSHRows").FirstOrDefault();
        // The helper's result is lowercased before comparison, so any casing of "true" turns on
        // the auto-height textarea path. It throws if the helper returns null.
        var sshMultipleValues = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "SSHMultipleValues", false).ToLower() == "true";

        if (sshRows != null)
        {
            // An empty SSHRows value is skipped, leaving isTextArea false, so it is treated like a
            // missing entry.
            if (sshRows.Value != "")
            {
                // A non-numeric SSHRows value throws FormatException here and stops rendering.
                var rowsCount = int.Parse(sshRows.Value);

                // Only more than one row makes a textarea. SSHRows "3" gives rows="3". Values of
                // "1", "0" or a negative number fall through to the single-line or multiple-values
                // control below.
                if (rowsCount > 1)
                {
                    isTextArea = true;
#line default
#line hidden
            // The textarea puts its text between the tags, not in a value attribute.
            BeginContext(1718, 35, true);
            WriteLiteral("\r\n                        <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1753, "\"", 1773, 1);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
// rowsCount is written through the attribute encoder as its decimal text.
WriteAttributeValue("", 1760, rowsCount, 1760, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 1774, "\"", 1869, 5);
            WriteAttributeValue("", 1782, "form-control", 1782, 12, true);
            WriteAttributeValue(" ", 1794, "thevalue", 1795, 9, true);
            WriteAttributeValue(" ", 1803, "regex_", 1804, 7, true);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 1810, Model.Name, 1810, 11, false);

#line default
#line hidden
            // The class attribute's last part is a deferred block. When it is evaluated,
            // PushWriter sends its output into the attribute value. For a required parameter named
            // host this gives class="form-control thevalue regex_host required".
            WriteAttributeValue(" ", 1821, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                       // IsOptional false means the field must be filled,
                                                                                                                                                       // so the required class token is added. Optional
                                                                                                                                                       // parameters get no token from this block.
                                                                                                                                                       if (!Model.IsOptional)
                                                                                                                                                      {

#line default
#line hidden
            BeginContext(1853, 8, true);
            WriteLiteral("required");
            EndContext();
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                            }

#line default
#line hidden
                // PopWriter must pair with PushWriter. Otherwise later output would keep going
                // into the attribute writer instead of the page.
                PopWriter();
            }
            ), 1822, 47, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1870, "\"", 1888, 1);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 1877, Model.Name, 1877, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1889, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                       // A textarea also honours maxlength, so the same TextLength
                                       // limit applies here as on the inputs.
                                       if (isMaxlength)
                    {

#line default
#line hidden
                BeginContext(1919, 14, true);
                WriteLiteral(" maxlength = \"");
                EndContext();
                BeginContext(1934, 10, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                Write(parameterMaxlength);

#line default
#line hidden
                EndContext();
                BeginContext(1944, 1, true);
                WriteLiteral("\"");
                EndContext();
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                 
                    }

#line default
#line hidden
                BeginContext(1954, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(1965, 8, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
                EndContext();
                BeginContext(1973, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(1987, 24, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                            Write(Model.IdWfParameterGroup);

#line default
#line hidden
                EndContext();
                BeginContext(2011, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(2033, 53, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
                EndContext();
                BeginContext(2086, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(2105, 101, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                     // Unlike the read-only branch, this textarea joins
                                                                                                                                                                                                     // DependsOn keys with a bare comma, giving "4,7" for
                                                                                                                                                                                                     // keys 4 and 7.
                                                                                                                                                                                                     Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
                EndContext();
                BeginContext(2206, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("onblur", " onblur=\"", 2207, "\"", 2289, 3);
                WriteAttributeValue("", 2216, "CheckDependencies(this,", 2216, 23, true);
                WriteAttributeValue(" ", 2239, ViewData["triggerOnEmpty"].ToString().ToLower(), 2240, 48, false);
                WriteAttributeValue("", 2288, ")", 2288, 1, true);
                EndWriteAttribute();
                BeginContext(2290, 1, true);
                // The opening tag closes here, because the textarea's text content follows.
                WriteLiteral(">");
                EndContext();
                BeginContext(2292, 5, false);
#line 45 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                                                                                                                      // The display value is encoded and written as the
                                                                                                                                                                                                                                                                                                      // textarea's content, so markup in the value shows
                                                                                                                                                                                                                                                                                                      // as text rather than becoming elements.
                                                                                                                                                                                                                                                                                                      Write(displayValue);

#line default
#line hidden
                EndContext();
                BeginContext(2297, 37, true);
                // Closing the textarea ends the rows branch. isTextArea is now true, so both
                // conditions below are false.
                WriteLiteral("</textarea>\r\n                        ");
                EndContext();
#line 46 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                }
            }
        }

        // The single-line input is used when no rows textarea was written and SSHMultipleValues is
        // not true. It is also the fallback when SSHRows is missing, empty or at most 1.
        if (!isTextArea && !sshMultipleValues)
        {
#line default
#line hidden
            BeginContext(2488, 34, true);
            // The editable single-line input has no readonly attribute. Unlike the read-only
            // input, it carries the required class token when the parameter is not optional.
            WriteLiteral("                <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2522, "\"", 2617, 5);
            WriteAttributeValue("", 2530, "form-control", 2530, 12, true);
            WriteAttributeValue(" ", 2542, "thevalue", 2543, 9, true);
            WriteAttributeValue(" ", 2551, "regex_", 2552, 7, true);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 2558, Model.Name, 2558, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 2569, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                           // The same IsOptional test as in the textarea adds
                                                                                                                                           // the required token to this input's class list.
                                                                                                                                           if (!Model.IsOptional)
                                                                                                                                          {

#line default
#line hidden
            BeginContext(2601, 8, true);
            WriteLiteral("required");
            EndContext();
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                }

#line default
#line hidden
                PopWriter();
            }
            ), 2570, 47, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 2618, "\"", 2636, 1);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 2625, Model.Name, 2625, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 2637, "\"", 2651, 1);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
// displayValue goes into the value attribute, so the input opens showing the first sent value.
WriteAttributeValue("", 2645, displayValue, 2645, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2652, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                               // maxlength is written only when TextLength was parsed, matching
                               // the other branches.
                               if (isMaxlength)
                    {

#line default
#line hidden
                BeginContext(2682, 14, true);
                WriteLiteral(" maxlength = \"");
                EndContext();
                BeginContext(2697, 10, false);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                Write(parameterMaxlength);

#line default
#line hidden
                EndContext();
                BeginContext(2707, 1, true);
                WriteLiteral("\"");
                EndContext();
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                 
                    }

#line default
#line hidden
                BeginContext(2717, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(2728, 8, false);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                              Write(Model.Id);

#line default
#line hidden
                EndContext();
                BeginContext(2736, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(2750, 24, false);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                            Write(Model.IdWfParameterGroup);

#line default
#line hidden
                EndContext();
                BeginContext(2774, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(2796, 53, false);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
                EndContext();
                BeginContext(2849, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(2868, 101, false);
#line 51 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                     Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
                EndContext();
                BeginContext(2969, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("onblur", " onblur=\"", 2970, "\"", 3052, 3);
                WriteAttributeValue("", 2979, "CheckDependencies(this,", 2979, 23, true);
                // The same triggerOnEmpty lookup applies here. A missing ViewData entry throws
                // before the input is closed.
                WriteAttributeValue(" ", 3002, ViewData["triggerOnEmpty"].ToString().ToLower(), 3003, 48, false);
                WriteAttributeValue("", 3051, ")", 3051, 1, true);
                EndWriteAttribute();
                BeginContext(3053, 5, true);
                WriteLiteral(" />\r\n");
                EndContext();
#line 52 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
        }
        else if (sshMultipleValues && !isTextArea)
        {
#line default
#line hidden
            // This branch runs only when SSHMultipleValues is true and no rows textarea was
            // written. It writes a textarea without a rows attribute and calls
            // resizeTextAreaHeight on every change.
            BeginContext(3177, 69, true);
            WriteLiteral("\r\n                    <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3246, "\"", 3421, 6);
            WriteAttributeValue("", 3254, "form-control", 3254, 12, true);
            // The extra autoheight class is only in this branch. It sits between form-control and
            // thevalue in the class list.
            WriteAttributeValue(" ", 3266, "autoheight", 3267, 11, true);
            WriteAttributeValue(" ", 3277, "thevalue", 3278, 9, true);
            WriteAttributeValue(" ", 3286, "regex_", 3287, 7, true);
#line 54 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 3293, Model.Name, 3293, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 3304, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 54 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                 // The required token is added under the same
                                                                                                                                                                                                 // IsOptional rule as in the other editable controls.
                                                                                                                                                                                                 if (!Model.IsOptional)
                                                                                                                                                                                                {

#line default
#line hidden
            BeginContext(3405, 8, true);
            WriteLiteral("required");
            EndContext();
#line 54 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                                      }

#line default
#line hidden
                PopWriter();
            }
            ), 3305, 116, false);
            EndWriteAttribute();
            BeginContext(3422, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                     // maxlength follows the shared TextLength rule here as well.
                     if (isMaxlength)
                    {

#line default
#line hidden
                BeginContext(3452, 14, true);
                WriteLiteral(" maxlength = \"");
                EndContext();
                BeginContext(3467, 10, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                      Write(parameterMaxlength);

#line default
#line hidden
                EndContext();
                BeginContext(3477, 1, true);
                WriteLiteral("\"");
                EndContext();
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                       
                    }

#line default
#line hidden
                BeginContext(3487, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(3498, 8, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                    Write(Model.Id);

#line default
#line hidden
                EndContext();
                BeginContext(3506, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(3520, 24, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                  Write(Model.IdWfParameterGroup);

#line default
#line hidden
                EndContext();
                BeginContext(3544, 18, true);
                // In this branch data-dependson is written before data-dependencies, the opposite
                // order to the other branches. Both use a bare comma separator.
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(3563, 101, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                   Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
                EndContext();
                BeginContext(3664, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(3686, 53, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
                EndContext();
                BeginContext(3739, 1, true);
                WriteLiteral("\"");
                EndContext();
                // name and value are written after the data attributes here, so they come near the
                // end of the tag rather than after the class list.
                BeginWriteAttribute("name", " name=\"", 3740, "\"", 3758, 1);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 3747, Model.Name, 3747, 11, false);

#line default
#line hidden
                EndWriteAttribute();
                // This textarea gets displayValue both as a value attribute and, below, as its
                // text content.
                BeginWriteAttribute("value", " value=\"", 3759, "\"", 3773, 1);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
WriteAttributeValue("", 3767, displayValue, 3767, 6, false);

#line default
#line hidden
                EndWriteAttribute();
                // onblur uses the same CheckDependencies call and the same triggerOnEmpty literal
                // as the other controls.
                BeginWriteAttribute("onblur", " onblur=\"", 3774, "\"", 3856, 3);
                WriteAttributeValue("", 3783, "CheckDependencies(this,", 3783, 23, true);
                WriteAttributeValue(" ", 3806, ViewData["triggerOnEmpty"].ToString().ToLower(), 3807, 48, false);
                WriteAttributeValue("", 3855, ")", 3855, 1, true);
                EndWriteAttribute();
                BeginContext(3857, 1, true);
                WriteLiteral(">");
                EndContext();
                BeginContext(3859, 5, false);
#line 55 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                                    // The encoded display value becomes the textarea's
                                                                                                                                                                                                                                                                                                                                                                    // content and is what the user sees and edits.
                                                                                                                                                                                                                                                                                                                                                                    Write(displayValue);

#line default
#line hidden
                EndContext();
                BeginContext(3864, 33, true);
                // Closing this textarea ends the last branch. When none of the conditions held,
                // the code would write nothing, but the branches above cover every combination of
                // isTextArea and sshMultipleValues.
                WriteLiteral("</textarea>\r\n                    ");
                EndContext();
#line 56 "C:\inetpub\wwwroot\PELVILIA-DEV\wPortal\Views\Tasks\Dependencies\TextBox\TextBoxFromSSHDependency.cshtml"
        }
    }

#line default
#line hidden
        }
        #pragma warning restore 1998
        /// <summary>
        /// Properties marked RazorInject are filled from the request's services when the page is
        /// activated, before ExecuteAsync runs. The setters are private to the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        /// <summary>
        /// Html is typed to the same WorkflowParameterDto as Model, so model expressions passed to
        /// it are checked against that type.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
