/*
 * Writes the markup for a settings page's script editor, plus two button captions, into the page
 * output as part of a Razor page class whose model type is object. RenderScriptEditorContentAsync
 * emits a file picker, an Ace editor box with a hidden form field, and two script elements run
 * through the URL resolution tag helper. It then emits inline JavaScript that switches editor
 * modes, copies the editor text into the form and shows test-run results. The other two methods
 * each write one localized caption. Each piece of output sits inside a BeginContext/EndContext
 * pair, and the tag helper output uses the class's shared execution context, scope manager and
 * runner fields.
 */
using RALVIDOR.Flowster.Web.Resources;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Razor.TagHelpers;
using Microsoft.AspNetCore.Razor.Hosting;
using Microsoft.AspNetCore.Razor.TagHelpers;
using System.Threading.Tasks;

namespace AspNetCore
{
  [RazorSourceChecksum("Sha256", "bc3e911ebae065094e13534218aa8d7b96e4875c6464b5cd892c63c5f541910d", "/Views/Settings/FileRepository.cshtml")]
  [RazorSourceChecksum("Sha256", "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", "/Views/_ViewImports.cshtml")]
  public partial class Views_Settings_FileRepository : RazorPage<object>
  {
    /// <summary>
    /// Emits the editor block in the order the browser needs it. The editor div is written before
    /// the inline script that calls ace.edit on it, and the two tag-helper script elements come
    /// between them. Static text goes out unencoded through WriteLiteral, while the resource
    /// caption goes through Write, which HTML-encodes it.
    /// </summary>
    private async Task RenderScriptEditorContentAsync()
    {
      // BeginContext takes a position, a length and whether the span is literal, and describes
      // where this output sits in the view source. The spans chain: 90268 plus 1151 gives 91419,
      // where the next context starts, and 91419 plus 40 gives 91459.
      this.BeginContext(90268, 1151, true);
      // The Browse input calls uploadContent when a file is chosen. The hidden input named script
      // is the field the form posts, and fromEditorToHiddenField below overwrites its initial
      // value with the editor text.
      this.WriteLiteral("\r\n                        <div class=\"form-horizontal\">\r\n                            <div class=\"form-group\">\r\n                                <div class=\"col-sm-2 control-label\">\r\n                                    <span class=\"btn btn-default btn-xs btn-file\">\r\n                                        <i class=\"glyphicon glyphicon-folder-open\"></i>\r\n                                        &nbsp;Browse <input type=\"file\" id=\"fileUploadScriptContent\" onchange=\"uploadContent();\">\r\n                                    </span>\r\n                                </div>\r\n                                <div class=\"col-sm-8\">\r\n\r\n                                    <div class=\"box box-success\">\r\n                                        <div class=\"box-body\" style=\"height:calc(100vh - 450px)\">\r\n                                            <div id=\"ace-editor\" style=\"max-width:1500px;margin-bottom: 30px;\"></div>\r\n                                            <input type=\"hidden\" id=\"script\" value=\"text\" name=\"script\" />\r\n   ");
      this.WriteLiteral("                                     </div>\r\n                                    </div>\r\n\r\n                                    ");
      this.EndContext();
      this.BeginContext(91419, 40, false);
      // Begin pushes a new execution context for a script element with start and end tags; the
      // empty lambda means the element has no child content to run.
      this.__tagHelperExecutionContext = this.__tagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, "bc3e911ebae065094e13534218aa8d7b96e4875c6464b5cd892c63c5f541910d197096", async () => { });
      this.__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = this.CreateTagHelper<UrlResolutionTagHelper>();
      this.__tagHelperExecutionContext.Add(this.__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
      // Adds the element's fixed attribute, held in a static field of the class, to the context so
      // the URL resolution helper can process it.
      this.__tagHelperExecutionContext.AddHtmlAttribute(Views_Settings_FileRepository.__tagHelperAttribute_24);
      await this.__tagHelperRunner.RunAsync(this.__tagHelperExecutionContext);
      // When no helper replaced the content, SetOutputContentAsync runs the child content, which
      // is empty here, so the element renders with no body.
      if (!this.__tagHelperExecutionContext.Output.IsContentModified)
        await this.__tagHelperExecutionContext.SetOutputContentAsync();
      this.Write(this.__tagHelperExecutionContext.Output);
      // End pops the scope and restores the outer context; it has to come after the Write, which
      // reads Output from the current context.
      this.__tagHelperExecutionContext = this.__tagHelperScopeManager.End();
      this.EndContext();
      this.BeginContext(91459, 37, true);
      // Whitespace between the two script elements, written as literal text.
      this.WriteLiteral("\r\n                                   ");
      this.EndContext();
      this.BeginContext(91496, 55, false);
      // Repeats the first script element's sequence, using the next static attribute field.
      this.__tagHelperExecutionContext = this.__tagHelperScopeManager.Begin("script", TagMode.StartTagAndEndTag, "bc3e911ebae065094e13534218aa8d7b96e4875c6464b5cd892c63c5f541910d198412", async () => { });
      this.__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper = this.CreateTagHelper<UrlResolutionTagHelper>();
      this.__tagHelperExecutionContext.Add(this.__Microsoft_AspNetCore_Mvc_Razor_TagHelpers_UrlResolutionTagHelper);
      this.__tagHelperExecutionContext.AddHtmlAttribute(Views_Settings_FileRepository.__tagHelperAttribute_25);
      await this.__tagHelperRunner.RunAsync(this.__tagHelperExecutionContext);
      if (!this.__tagHelperExecutionContext.Output.IsContentModified)
        await this.__tagHelperExecutionContext.SetOutputContentAsync();
      this.Write(this.__tagHelperExecutionContext.Output);
      this.__tagHelperExecutionContext = this.__tagHelperScopeManager.End();
      this.EndContext();
      // One literal span of 4118 characters holds the inline editor setup script and the opening
      // markup of the test area; the following WriteLiteral calls together form one continuous
      // string.
      this.BeginContext(91551, 4118, true);
      // ace.edit attaches the editor to the div written earlier and turns on basic autocompletion.
      // scriptChanged reads #scriptType and picks the editor mode. For powershell and python it
      // also sets the form's execute-action attribute and shows the test area; ssh, yaml, json,
      // xml and perl hide the test area. A value not in the list leaves the mode, action and test
      // area as they were. In every case the result area is then hidden and its text cleared.
      this.WriteLiteral("\r\n                                    <script type=\"text/javascript\">\r\n                                        ace.require(\"ace/ext/language_tools\");\r\n\r\n                                        var editor = ace.edit(\"ace-editor\");\r\n                                        editor.setTheme(\"ace/theme/chrome\");\r\n                                        editor.setOptions({\r\n                                            enableBasicAutocompletion: true\r\n                                        });\r\n\r\n                                        function scriptChanged() {\r\n                                            var selectedScriptType = $(\"#scriptType\").val();\r\n                                            var form = $(\"#workflowParameterForm\");\r\n\r\n                                            switch (selectedScriptType) {\r\n                                                case \"powershell\":\r\n                                                    editor.session.setMode(\"ace/mode/powershell\");\r\n                                      ");
      this.WriteLiteral("              form.attr(\"execute-action\", \"../AdminHome/ExecutePSScript\");\r\n                                                    $(\"#testScriptDiv\").show();\r\n                                                    break;\r\n\r\n                                                case \"ssh\":\r\n                                                    editor.session.setMode(\"ace/mode/sh\");\r\n                                                    //form.attr(\"execute-action\", \"../AdminHome/ExecuteSSHScript\");\r\n                                                    //$(\"#testScriptDiv\").show();\r\n                                                    $(\"#testScriptDiv\").hide();\r\n                                                    break;\r\n\r\n                                                case \"python\":\r\n                                                    editor.session.setMode(\"ace/mode/python\");\r\n                                                    form.attr(\"execute-action\", \"../AdminHome/ExecutePythonScript\");\r\n                               ");
      this.WriteLiteral("                     $(\"#testScriptDiv\").show();\r\n                                                    break;\r\n\r\n                                                case \"yaml\":\r\n                                                    editor.session.setMode(\"ace/mode/yaml\");\r\n                                                    $(\"#testScriptDiv\").hide();\r\n                                                    break;\r\n\r\n                                                case \"json\":\r\n                                                    editor.session.setMode(\"ace/mode/json\");\r\n                                                    $(\"#testScriptDiv\").hide();\r\n                                                    break;\r\n\r\n                                                case \"xml\":\r\n                                                    editor.session.setMode(\"ace/mode/xml\");\r\n                                                    $(\"#testScriptDiv\").hide();\r\n                                                    break;\r\n\r\n                 ");
      this.WriteLiteral("               case \"perl\":\r\n                                                    editor.session.setMode(\"ace/mode/perl\");\r\n                                                    $(\"#testScriptDiv\").hide();\r\n                                                    break;\r\n                                            }\r\n\r\n                                            $(\"#testScriptResultDiv\").hide();\r\n                                            $(\"#testScriptResult\").val(\"\");\r\n                                        }\r\n                                    </script>\r\n                                </div>\r\n                            </div>\r\n                        </div>\r\n\r\n\r\n                        <div class=\"form-horizontal\" id=\"testScriptDiv\">\r\n                            <div class=\"form-group\">\r\n                                <div class=\"col-sm-2 control-label\">\r\n                                    <button type=\"button\" onclick=\"executeModalScript()\" class=\"btn btn-sm btn-default\"><i class=\"glyphicon");
      this.WriteLiteral(" glyphicon-play\"></i> ");
      this.EndContext();
      this.BeginContext(95670, 17, false);
      // Shared.TestScript is a localized resource string used as the test button's caption;
      // because Write encodes it, any markup in the resource appears as text.
      this.Write(Shared.TestScript);
      this.EndContext();
      this.BeginContext(95687, 2481, true);
      // The test button calls executeModalScript. fromEditorToHiddenField copies the editor text
      // into the hidden script input so the form posts it. setResults first reveals the result
      // area and returns if content is undefined. When content.key is -1 it shows the error
      // through customAlert. An array is joined one item per line, so ['a','b'] becomes a,
      // newline, b, newline. Otherwise it shows content.value, falling back to content itself.
      this.WriteLiteral(" </button>\r\n                                </div>\r\n                                <div class=\"col-sm-8\" id=\"testScriptResultDiv\" style=\"display:none;\">\r\n                                    <textarea id=\"testScriptResult\" readonly style=\"border:none;width:100%;height:100px\"></textarea>\r\n                                </div>\r\n                                <script>\r\n\r\n                                    function fromEditorToHiddenField() {\r\n                                        var editor = ace.edit(\"ace-editor\");\r\n                                        var editorValue = editor.getValue();\r\n                                        $(\"#script\").val(editorValue);\r\n                                    }\r\n\r\n                                    function setResults(content) {\r\n                                        $(\"#testScriptResultDiv\").show();\r\n\r\n                                        if (content == undefined) {\r\n                                            return;\r\n                                        }");
      this.WriteLiteral("\r\n                                        if (content.key == -1) {\r\n                                            customAlert(\"The script encountered the following error(s):<br/><b style='color:red'>\" + content.value + \"</b>\");\r\n                                            return;\r\n                                        }\r\n\r\n                                        if(Array.isArray(content)){\r\n                                            var result = \"\";\r\n                                            for (var i = 0; i < content.length; i++) {\r\n                                                result += content[i] + \"\\n\";\r\n                                            }\r\n\r\n                                            $(\"#testScriptResult\").val(result);\r\n                                        }\r\n                                        else{\r\n                                            if(content.value != undefined){\r\n                                                $(\"#testScriptResult\").val(content.value);\r\n             ");
      this.WriteLiteral("                               }\r\n                                            else{\r\n                                                $(\"#testScriptResult\").val(content);\r\n                                            }\r\n                                        }\r\n                                    }\r\n\r\n                                </script>\r\n                            </div>\r\n                        </div>\r\n                    ");
      this.EndContext();
    }

    private async Task RenderOverwriteContentAsync()
    {
      this.BeginContext(37056, 16, false);
      // Writes the localized Overwrite caption through Write, so it is HTML-encoded; this method
      // outputs nothing else.
      this.Write(Shared.Overwrite);
      this.EndContext();
    }

    private async Task RenderSaveNewVersionContentAsync()
    {
      this.BeginContext(37130, 21, false);
      // Writes the localized SaveNewVersion caption in the same encoded way as the Overwrite
      // caption.
      this.Write(Shared.SaveNewVersion);
      this.EndContext();
    }
  }
}
