/*
 * Renders the inner markup of a modal dialog for adding a folder to the global variables settings,
 * as one async method of a partial Razor page class. The method alternates raw HTML written with
 * WriteLiteral and localized resource strings written with Write, which HTML-encodes them, and
 * wraps each write in a BeginContext/EndContext pair. The output follows page order, so the steps
 * cannot be reordered without breaking the markup. Warnings for missing XML comments are
 * suppressed across the file.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Localization;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    #line 2 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Http;
    #line default
    #line hidden
    #line 3 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;
    #line default
    #line hidden
    #line 6 "/Views/_ViewImports.cshtml"
    #line default
    #line hidden
    #line 7 "/Views/_ViewImports.cshtml"
    #line default
    #line hidden
    #line 8 "/Views/_ViewImports.cshtml"
    using Newtonsoft.Json;
    #line default
    #line hidden
    #line 9 "/Views/_ViewImports.cshtml"
    using Web.Services;
    #line default
    #line hidden

    public partial class Views_Settings_GlobalVariables : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Marked async but awaits nothing, so warning 1998 is disabled around it; the body runs
        /// synchronously and the returned task is already complete when the method returns.
        /// </summary>
        private async global::System.Threading.Tasks.Task WriteModalSaveGVFolderContentAsync()
        {
            // BeginContext takes a position, a length and a flag for whether the span is literal
            // text, and EndContext closes that span; the pairs only track where the output came
            // from.
            BeginContext(72417, 170, true);
            WriteLiteral("\r\n                <div class=\"modal-content\">\r\n                    <div class=\"modal-header\">\r\n                        <h4 class=\"modal-title\"><i class=\"fa fa-plus\"></i> ");
            EndContext();
            BeginContext(72588, 19, false);
            // The false flag marks a code expression. Its length, 19, matches the text
            // Assets.AddNewFolder, and Write encodes the resource value so that any markup in a
            // translation shows as plain text.
            Write(RALVIDOR.Flowster.Web.Resources.Assets.AddNewFolder);
            EndContext();
            BeginContext(72607, 236, true);
            // Both error alerts start hidden with display:none, so they appear only if script
            // shows them by id; the ids alertNoGVFolderName and alertGVFolderNameError must keep
            // matching any script that refers to them.
            WriteLiteral("</h4>\r\n\r\n                    </div>\r\n                    <div class=\"modal-body\">\r\n                        <div class=\"alert alert-danger\" id=\"alertNoGVFolderName\" role=\"alert\" style=\"display:none\">\r\n                            <strong>");
            EndContext();
            BeginContext(72844, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Error);
            EndContext();
            BeginContext(72856, 10, true);
            WriteLiteral("</strong> ");
            EndContext();
            BeginContext(72867, 25, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.FolderNameRequired);
            EndContext();
            BeginContext(72892, 190, true);
            WriteLiteral("\r\n                        </div>\r\n                        <div class=\"alert alert-danger\" id=\"alertGVFolderNameError\" role=\"alert\" style=\"display:none\">\r\n                            <strong>");
            EndContext();
            BeginContext(73083, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Error);
            EndContext();
            BeginContext(73095, 10, true);
            WriteLiteral("</strong> ");
            EndContext();
            BeginContext(73106, 23, false);
            Write(RALVIDOR.Flowster.Web.Resources.Assets.FolderNameExists);
            EndContext();
            BeginContext(73129, 390, true);
            // The inline handler hides only the duplicate-name alert when the name changes; the
            // required-name alert is left as it is.
            WriteLiteral("\r\n                        </div>\r\n                        <script>\r\n                            function txtModalGVFolderNameChanged(val) {\r\n                                $(\"#alertGVFolderNameError\").hide();\r\n                            }\r\n                        </script>\r\n                        <div class=\"form-group\">\r\n                            <label for=\"txtModalGVFolderName\"> ");
            EndContext();
            BeginContext(73520, 11, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Name);
            EndContext();
            BeginContext(73531, 314, true);
            // The label's for attribute and the onchange handler both depend on the id
            // txtModalGVFolderName. Onchange fires when the field loses focus after an edit, not
            // on each keystroke.
            WriteLiteral(": </label><input type=\"text\" class=\"form-control\" onchange=\"txtModalGVFolderNameChanged(this)\" required id=\"txtModalGVFolderName\" name=\"txtModalGVFolderName\" />\r\n                        </div>\r\n                        <div class=\"form-group\">\r\n                            <label for=\"txtModalGVFolderDescription\"> ");
            EndContext();
            BeginContext(73846, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Description);
            EndContext();
            BeginContext(73864, 416, true);
            // The save button is type=button, so it submits no form; saving relies entirely on
            // saveGVFolderValues().
            WriteLiteral(": </label><textarea class=\"form-control\" cols=\"5\" rows=\"4\" required id=\"txtModalGVFolderDescription\" name=\"txtModalGVFolderDescription\"></textarea>\r\n                        </div>\r\n                    </div>\r\n                    <div class=\"modal-footer\">\r\n                        <button onclick=\"saveGVFolderValues()\" type=\"button\" id=\"btnSaveFolder\" class=\"btn btn-default\"><i class=\"glyphicon glyphicon-ok\"></i> ");
            EndContext();
            BeginContext(74281, 18, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.SaveChanges);
            EndContext();
            BeginContext(74299, 160, true);
            // data-dismiss="modal" lets Bootstrap close the dialog without any page script.
            WriteLiteral(" </button>\r\n                        <button type=\"button\" class=\"btn btn-secondary btn-default\" data-dismiss=\"modal\"><i class=\"glyphicon glyphicon-remove\"></i> ");
            EndContext();
            BeginContext(74460, 12, false);
            Write(RALVIDOR.Flowster.Web.Resources.Shared.Close);
            EndContext();
            BeginContext(74472, 76, true);
            // This last literal closes the modal-content div opened in the first literal, so the
            // method writes one balanced element.
            WriteLiteral(" </button>\r\n                    </div>\r\n                </div>\r\n            ");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
