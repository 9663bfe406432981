/*
 * Renders one file-upload workflow parameter as a list item: hidden value inputs, choose, upload,
 * clear and cancel buttons, a progress bar, and inline script whose names all end in the parameter
 * Id so several such parameters can share a page. On the server the page reads the model, the
 * session's network share and a culture cookie. In the browser the script reads the chosen file in
 * chunks, posts each chunk in turn to the UploadFile action, and writes a timestamped path under
 * the share into the input named after the parameter. The UploadFromStartTask setting decides
 * which hidden input is required and when dependency checks fire.
 */
using Resources = RALVIDOR.Flowster.Web.Resources;
namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.Web;
    using RALVIDOR.Flowster.Web.Models;
    using RALVIDOR.Flowster.Web.Helpers;
    /// <summary>
    /// Each attribute pairs a view path with a SHA-256 checksum of that file's content, which Razor
    /// hosting reads to associate this page class with the listed view files; the hash strings are
    /// opaque values and are not interpreted anywhere in this page.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"c351ec19436c24a7c82a0e99c305070f2027f78ac9c9d1691b2cf1c56f7568b1", @"/Views/Tasks/Parameters/FileBrowser.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_FileBrowser : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        /// <summary>
        /// Context of the tag helper element currently being rendered. The scope manager's Begin
        /// sets it before the form element and End restores it afterwards, so it only means
        /// something between those two calls.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        /// <summary>
        /// Form tag helper instance for the upload form. CreateTagHelper creates it again on each
        /// render, and it is added to the current execution context before the runner executes.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper;
        /// <summary>
        /// Companion helper that renders any content queued for the end of the form. It is added to
        /// the same execution context as the form helper.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper;
        /// <summary>
        /// Lazily created scope manager that pushes and pops tag helper execution contexts. It
        /// receives the page's StartTagHelperWritingScope and EndTagHelperWritingScope, so the
        /// form's child content can be captured into its own buffer instead of going straight to
        /// the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The backing field starts as null, so the first access builds the manager and
                // every later access on the same page instance reuses it, keeping Begin and End on
                // one stack.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole parameter markup in document order: server-side flags, the list item
        /// start, the main script, the regex validator script, label and description, three hidden
        /// inputs, the upload form and the closing tags. Write HTML-encodes a value unless it is
        /// IHtmlContent such as Html.Raw, while WriteLiteral emits text exactly as given.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // BeginContext and EndContext bracket each write with a position and length in the
            // view file and a flag telling literal text from a value. They feed Razor's
            // instrumentation and do not alter the output.
            BeginContext(285, 2, true);
            WriteLiteral("\r\n");
            EndContext();

    // Stays empty unless the start-task mode is on. It is appended to the Upload button's class
    // list further down, so an empty value leaves that button visible.
    var fileUploadClass = "";
    // Reads the UploadFromStartTask entry of the parameter configuration as a string through
    // ParameterHelper; only its text matters here, because the next step compares it to true.
    var uploadFromStart = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "UploadFromStartTask", false);

    // Case-insensitive test: a stored value of True or TRUE turns the start-task mode on, while
    // any other text, an empty string included, leaves it off.
    var uploadFromStartEnabled = uploadFromStart.ToLower() == "true";
    // The two required flags split mandatory parameters by mode. With the mode off, a non-optional
    // parameter puts required on the fileBrowser input, which is filled only when an upload
    // finishes. With the mode on, required moves to the requiredValue input, which is filled as
    // soon as a file is chosen. An optional parameter gets neither flag in either mode.
    var requiredParameterFileUpload = uploadFromStartEnabled == false && Model.IsOptional == false;
    var requiredParameterFileUploadWithStartTask = uploadFromStartEnabled && Model.IsOptional == false;

    // In start-task mode the Upload button is rendered with the hidden class, so the user chooses
    // the file here but never sees that button.
    if (uploadFromStartEnabled)
    {
        fileUploadClass = "hidden";
    }

            BeginContext(635, 29, true);
            WriteLiteral("\r\n<li class=\"list-group-item\"");
            EndContext();
            // The list item id paramList_ plus Id is the node that ignoreValidation inspects and
            // addElementObserver watches. Renaming it means changing both script references too.
            BeginWriteAttribute("id", " id=\"", 664, "\"", 688, 2);
            WriteAttributeValue("", 669, "paramList_", 669, 10, true);
            WriteAttributeValue("", 679, Model.Id, 679, 9, false);
            EndWriteAttribute();
            BeginContext(689, 1, true);
            WriteLiteral(" ");
            EndContext();
            // A parameter whose VisibilityExpression setting has a non-empty value starts hidden
            // with an inline display:none. A null Value also passes this test, because null
            // differs from the empty string. The ready handler later reads this inline style to
            // mark the inputs as ignored for validation.
            if (Model.Config.Any( x => x.Name.Equals("VisibilityExpression") && x.Value != "")) {
            BeginContext(782, 22, true);
            WriteLiteral(" style=\"display:none\" ");
            EndContext();
            }
            BeginContext(813, 58, true);
            // Opens the per-parameter script. Each global here ends in Model.Id: the FileReader,
            // the abort flag, the timestamped file name, the default value and the network share.
            // The functions below read and overwrite them, so these globals are the state shared
            // between selection, upload, cancel and clear.
            WriteLiteral(">\r\n    <script type=\"text/javascript\">\r\n        var reader");
            EndContext();
            BeginContext(873, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(882, 43, true);
            WriteLiteral(" = new FileReader();\r\n        var isAborted");
            EndContext();
            BeginContext(927, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(936, 40, true);
            // fileNameGenerated starts empty. A file selection, postFile outside start-task mode
            // or a restored default value sets it, and cancel and clear send it to the server as
            // the name to remove.
            WriteLiteral(" = false;\r\n        var fileNameGenerated");
            EndContext();
            BeginContext(978, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(987, 31, true);
            WriteLiteral("= \"\";\r\n        var defaultValue");
            EndContext();
            BeginContext(1020, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1029, 4, true);
            WriteLiteral(" = \"");
            EndContext();
            BeginContext(1034, 57, false);
            // DefaultValue is escaped with JavaScriptStringEncode so quotes and backslashes stay
            // inside the double-quoted literal, and Write then HTML-encodes the result; the ready
            // handler passes it through parseHtmlEntities before use. A null DefaultValue becomes
            // an empty string, which makes displayFileBrowserDefaultValue return at once.
            Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.DefaultValue?.ToString() ?? ""));
            EndContext();
            BeginContext(1091, 75, true);
            WriteLiteral("\";\r\n        //replace \\\\ with \\\\\\\\ for javascript\r\n        var networkShare");
            EndContext();
            BeginContext(1168, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1177, 4, true);
            WriteLiteral(" = \"");
            EndContext();
            BeginContext(1182, 86, false);
            // The session must hold a NetworkShare string, because GetString returns null for a
            // missing key and Replace would then throw while the page renders. Backslashes are
            // doubled so the JavaScript literal keeps them. For example, \\server\share is written
            // as \\\\server\\share, and the browser reads it back as \\server\share.
            Write(HttpContextAccessor.HttpContext.Session.GetString("NetworkShare").Replace(@"\", @"\\"));
            EndContext();
            BeginContext(1268, 105, true);
            WriteLiteral("\";\r\n\r\n        //add in the file name the timestamp as suffix\r\n        function generateFileNameWithSuffix");
            EndContext();
            BeginContext(1375, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1384, 538, true);
            // Inserts an underscore and a timestamp before the last dot. Example: report.pdf
            // becomes report_ plus fourteen digits (YYYY, MM, DD, hh, mm, ss) plus .pdf, and
            // archive.tar.gz keeps only .gz as its extension. With no dot, lastIndexOf gives -1,
            // substring(-1) returns the whole name as the extension and the base is empty, so data
            // becomes an underscore, the digits, then data. hh is moment's 12-hour hour token.
            WriteLiteral(@"(fileName) {
            var suffixDate = Date.now();
            var suffixValue = moment(suffixDate).format('YYYYMMDDhhmmss'); //format the date as suffix to be added in the file name
            var lastIndexOf = fileName.lastIndexOf(""."");
            var extension = fileName.substring(lastIndexOf);
            var name = fileName.substring(0, lastIndexOf);
            return name + ""_"" + suffixValue + extension;
        }

        //get the file full path combined with the network share
        function getFileFullPath");
            EndContext();
            BeginContext(1924, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1933, 83, true);
            // Builds the target path from the share and the timestamped name. It first doubles
            // every backslash in the share variable and stores the result back into that same
            // global. It then hands both parts to pathJoin with a two-backslash separator.
            WriteLiteral("() {\r\n             //compose the full path dependencies\r\n              networkShare");
            EndContext();
            BeginContext(2018, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2027, 15, true);
            WriteLiteral(" = networkShare");
            EndContext();
            BeginContext(2044, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2053, 79, true);
            WriteLiteral(".replaceAll(\"\\\\\", \"\\\\\\\\\");\r\n              var fullPath = pathJoin([networkShare");
            EndContext();
            BeginContext(2134, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2143, 19, true);
            WriteLiteral(", fileNameGenerated");
            EndContext();
            BeginContext(2164, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2173, 443, true);
            // After the join, each pair of backslashes is collapsed to one, and a result that
            // begins with a backslash gets one more in front. Drive paths such as C:\Test do not
            // begin with one and pass through unchanged.
            WriteLiteral(@"], ""\\\\"");
              //replace the characters to have a correct format like C:\Test from C:\\Test
              fullPath = fullPath.replaceAll(""\\\\"", ""\\"");
              //check if the path is \test.fmrp...
              if (fullPath.startsWith(""\\"")) {
                        fullPath = ""\\""+fullPath;
            }
            return fullPath;
        }

        $(document).ready(function () {
            $(""#fileBrowser");
            EndContext();
            BeginContext(2618, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2627, 40, true);
            // On document ready the hidden fileBrowser input fires change first. Validation of the
            // upload form is then switched off by setting jQuery Validate's ignore selector to
            // every element, so nothing inside uploadForm is checked as part of that form.
            WriteLiteral("\").change();\r\n            $(\"#uploadForm");
            EndContext();
            BeginContext(2669, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2678, 96, true);
            WriteLiteral("\").validate().settings.ignore = \"*\";//skip the validation for the form\r\n            defaultValue");
            EndContext();
            BeginContext(2776, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2785, 33, true);
            // The encoded default must be decoded before displayFileBrowserDefaultValue runs,
            // because that function splits the value on slashes and writes it into three inputs.
            WriteLiteral(" = parseHtmlEntities(defaultValue");
            EndContext();
            BeginContext(2820, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2829, 46, true);
            WriteLiteral(");\r\n            displayFileBrowserDefaultValue");
            EndContext();
            BeginContext(2877, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2886, 31, true);
            WriteLiteral("();\r\n            $(\"#fileUpload");
            EndContext();
            BeginContext(2919, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2928, 92, true);
            // Runs whenever a file is picked through the hidden file input. An empty files list
            // returns at once and leaves the previous state untouched.
            WriteLiteral("\").on(\"change\", function () {\r\n                try {\r\n                    if ($(\'#fileUpload");
            EndContext();
            BeginContext(3022, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3031, 130, true);
            WriteLiteral("\')[0].files.length == 0) {\r\n                     return;\r\n                    }\r\n                    var fileName = $(\'#fileUpload");
            EndContext();
            BeginContext(3163, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3172, 131, true);
            // A fresh timestamped name is made on every selection. Its full path goes into
            // generatedFile, the input named after the parameter, before any byte is uploaded.
            WriteLiteral("\')[0].files[0].name;\r\n                    //generates a new file name after each file change\r\n                    fileNameGenerated");
            EndContext();
            BeginContext(3305, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3314, 29, true);
            WriteLiteral(" = generateFileNameWithSuffix");
            EndContext();
            BeginContext(3345, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3354, 63, true);
            WriteLiteral("(fileName);\r\n                    var fullPath = getFileFullPath");
            EndContext();
            BeginContext(3419, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3428, 42, true);
            WriteLiteral("();\r\n                    $(\"#generatedFile");
            EndContext();
            BeginContext(3472, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3481, 44, true);
            WriteLiteral("\").val(fullPath);\r\n                    if (\"");
            EndContext();
            BeginContext(3526, 15, false);
            // Write of a C# bool prints True or False, so the script lowercases it before
            // comparing. In start-task mode the change event on generatedFile runs
            // CheckDependencies right away with the new path; in the other mode that event waits
            // until the upload completes.
            Write(uploadFromStartEnabled);
            EndContext();
            BeginContext(3541, 111, true);
            WriteLiteral("\".toLowerCase() === \"true\"){ //only when the upload is from start task\r\n                      $(\"#generatedFile");
            EndContext();
            BeginContext(3654, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3663, 132, true);
            WriteLiteral("\").change(); //triggers the dependency with the newly generated file name\r\n                    }\r\n                    $(\"#fileUpload");
            EndContext();
            BeginContext(3797, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3806, 409, true);
            // Selecting a file re-enables the page-wide start and resume buttons. It also clears
            // startedForFileUpload, a global with no Id suffix that every file parameter on the
            // page shares, along with this parameter's isUploading flag.
            WriteLiteral("\").valid();//validates the selected file\r\n                    $(\"#startButton\").prop(\"disabled\", \"\");\r\n                    $(\"#startButton\").removeAttr(\"title\");\r\n                    //approval / resume\r\n                    $(\"#resumeButton\").prop(\"disabled\", \"\");\r\n                    $(\"#resumeButton\").removeAttr(\"title\");\r\n                    startedForFileUpload = false;\r\n                    isUploading");
            EndContext();
            BeginContext(4217, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4226, 45, true);
            WriteLiteral("= false;\r\n                    $(\"#lblFileName");
            EndContext();
            BeginContext(4273, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4282, 49, true);
            WriteLiteral("\").fadeIn();\r\n                    $(\"#lblFileName");
            EndContext();
            BeginContext(4333, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4342, 57, true);
            WriteLiteral("\").text(fileName);\r\n                    $(\"#btnUploadFile");
            EndContext();
            BeginContext(4401, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4410, 61, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                    $(\"#fileBrowser");
            EndContext();
            BeginContext(4473, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4482, 48, true);
            WriteLiteral("\").val(\"\");\r\n                    $(\"#fileBrowser");
            EndContext();
            BeginContext(4532, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4541, 44, true);
            WriteLiteral("\").blur();\r\n                    $(\"#btnClear");
            EndContext();
            BeginContext(4587, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4596, 50, true);
            WriteLiteral("\").prop(\"disabled\",\"\");\r\n                    if (\"");
            EndContext();
            BeginContext(4647, 15, false);
            Write(uploadFromStartEnabled);
            EndContext();
            BeginContext(4662, 102, true);
            // startedForFileUpload was set to false just above, so in start-task mode this branch
            // always marks the hidden input and the Upload button with the fileUploadRequired and
            // btn-file-upload classes. A completed upload removes them again.
            WriteLiteral("\".toLowerCase() === \"true\" && startedForFileUpload===false) {\r\n                        $(\"#fileBrowser");
            EndContext();
            BeginContext(4766, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4775, 77, true);
            WriteLiteral("\").addClass(\"fileUploadRequired\");\r\n                        $(\"#btnUploadFile");
            EndContext();
            BeginContext(4854, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4863, 93, true);
            WriteLiteral("\").addClass(\"btn-file-upload\");\r\n                    }\r\n                    $(\"#requiredValue");
            EndContext();
            BeginContext(4958, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4967, 56, true);
            // requiredValue receives the bare file name, not the path. In start-task mode this is
            // the input that carries required, so the parameter counts as filled as soon as a file
            // is chosen.
            WriteLiteral("\").val(fileName);\r\n                    $(\"#requiredValue");
            EndContext();
            BeginContext(5025, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5034, 49, true);
            WriteLiteral("\").blur();\r\n                    $(\"#lblIsUploaded");
            EndContext();
            BeginContext(5085, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5094, 122, true);
            // Any exception in the handler is caught and dropped, so an error leaves the controls
            // in whatever state the handler had reached.
            WriteLiteral("\").fadeOut();\r\n                } catch (jsException) {\r\n\r\n                }\r\n            });\r\n            ignoreValidation");
            EndContext();
            BeginContext(5218, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5227, 15, true);
            // The visibility check runs once with the list item's current style.
            // addElementObserver runs it again each time the watched element changes, so showing
            // or hiding the parameter toggles whether its inputs are validated.
            WriteLiteral("($(\"#paramList_");
            EndContext();
            BeginContext(5244, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5253, 51, true);
            WriteLiteral("\")[0]);\r\n            addElementObserver(\"paramList_");
            EndContext();
            BeginContext(5306, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5315, 60, true);
            WriteLiteral("\", (mutation, target) => {\r\n                ignoreValidation");
            EndContext();
            BeginContext(5377, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5386, 140, true);
            WriteLiteral("(target);\r\n            })\r\n        });\r\n\r\n        //ignore validation if the control visibility is hidden\r\n        function ignoreValidation");
            EndContext();
            BeginContext(5528, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5537, 113, true);
            // Only an inline display of none counts as hidden. A parameter hidden through a
            // stylesheet or a parent element keeps its validation. The class is toggled on every
            // element whose class list holds check-fb-validation plus the Id.
            WriteLiteral("(targetNode) {\r\n            if (targetNode.style.display === \'none\') {\r\n                  $(\".check-fb-validation");
            EndContext();
            BeginContext(5652, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5661, 100, true);
            WriteLiteral("\").addClass(\"ignoreValidation\");\r\n                } else {\r\n                 $(\".check-fb-validation");
            EndContext();
            BeginContext(5763, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5772, 92, true);
            // Guards postFile against a second run while chunks are in flight. It is set to true
            // just before reading starts and back to false on completion, on failure, on cancel,
            // on clear and on a new selection.
            WriteLiteral("\").removeClass(\"ignoreValidation\");\r\n                }\r\n        }\r\n\r\n        var isUploading");
            EndContext();
            BeginContext(5866, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5875, 88, true);
            WriteLiteral("= false;\r\n\r\n        //choose the file that will be uploaded\r\n        function chooseFile");
            EndContext();
            BeginContext(5965, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5974, 32, true);
            // The real file input is invisible, so the Choose button forwards a click to it and
            // the browser's file dialog opens. The selection then arrives through the change
            // handler above.
            WriteLiteral("() {\r\n            $(\'#fileUpload");
            EndContext();
            BeginContext(6008, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6017, 84, true);
            WriteLiteral("\').click();\r\n        }\r\n\r\n        //cancel the upload\r\n        function cancelUpload");
            EndContext();
            BeginContext(6103, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6112, 36, true);
            // With no file selected, cancelling does nothing; otherwise the user must confirm
            // first.
            WriteLiteral("() {\r\n            if ($(\'#fileUpload");
            EndContext();
            BeginContext(6150, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6159, 95, true);
            WriteLiteral("\')[0].files.length == 0) {\r\n                return;\r\n            }\r\n\r\n            if (confirm(\"");
            EndContext();
            BeginContext(6255, 50, false);
            // The localized confirmation text goes in through Html.Raw, so it is written without
            // HTML encoding directly into a double-quoted JavaScript string.
            Write(Html.Raw(Resources.Tasks.AreYouSureYouWantToCancelTheUpload));
            EndContext();
            BeginContext(6305, 29, true);
            WriteLiteral("\")) {\r\n                reader");
            EndContext();
            BeginContext(6336, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6345, 39, true);
            // reader is the instance postFile assigned last. Aborting it stops the chunk being
            // read, so its onload handler does not fire and that chunk is not posted.
            WriteLiteral(".abort();\r\n                $(\"#btnClear");
            EndContext();
            BeginContext(6386, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6395, 364, true);
            WriteLiteral("\").prop(\"disabled\",\"\");\r\n                $(\"#startButton\").prop(\"disabled\", \"\");\r\n                $(\"#startButton\").removeAttr(\"title\");\r\n                //approval / resume\r\n                $(\"#resumeButton\").prop(\"disabled\", \"\");\r\n                $(\"#resumeButton\").removeAttr(\"title\");\r\n                startedForFileUpload = false;\r\n                isUploading");
            EndContext();
            BeginContext(6761, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6770, 43, true);
            WriteLiteral("= false;\r\n                $(\"#lblIsUploaded");
            EndContext();
            BeginContext(6815, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6824, 40, true);
            // isAborted is set after the abort. postFile resets it to false and sends its current
            // value with each chunk in the isAborted form field.
            WriteLiteral("\").fadeOut();\r\n                isAborted");
            EndContext();
            BeginContext(6866, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6875, 41, true);
            WriteLiteral(" = true;\r\n                $(\"#fileBrowser");
            EndContext();
            BeginContext(6918, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6927, 46, true);
            WriteLiteral("\").val(\"\");\r\n                $(\"#btnChooseFile");
            EndContext();
            BeginContext(6975, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6984, 59, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                $(\"#btnUploadFile");
            EndContext();
            BeginContext(7045, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7054, 61, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                $(\"#btnCancelUpload");
            EndContext();
            BeginContext(7117, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7126, 69, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                $(\"#progressBarArea");
            EndContext();
            BeginContext(7197, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7206, 56, true);
            WriteLiteral("\").fadeOut();\r\n                $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(7264, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7273, 72, true);
            WriteLiteral("\").attr(\"style\", \"width:0%\");\r\n                $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(7347, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7356, 61, true);
            WriteLiteral("\").text(\"0%\");\r\n                var fileName = $(\'#fileUpload");
            EndContext();
            BeginContext(7419, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7428, 53, true);
            WriteLiteral("\')[0].files[0].name;\r\n                $(\"#fileBrowser");
            EndContext();
            BeginContext(7483, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7492, 42, true);
            WriteLiteral("\").blur();\r\n                $(\"#lblDetails");
            EndContext();
            BeginContext(7536, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7545, 45, true);
            WriteLiteral("\").fadeOut();\r\n                $(\"#lblDetails");
            EndContext();
            BeginContext(7592, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7601, 47, true);
            WriteLiteral("\").text(\"\");\r\n                $(\"#requiredValue");
            EndContext();
            BeginContext(7650, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7659, 44, true);
            // Once the UI is reset, the server is asked to remove whatever it stored under the
            // current timestamped name.
            WriteLiteral("\").blur();\r\n                cancelFileUpload");
            EndContext();
            BeginContext(7705, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7714, 136, true);
            WriteLiteral("();\r\n            }\r\n         }\r\n\r\n        //cancel the upload -> removes a file or an unfinished file\r\n        function cancelFileUpload");
            EndContext();
            BeginContext(7852, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7861, 105, true);
            // GET to CancelUpload with the timestamped name in the query. cache:false makes jQuery
            // add a timestamp parameter so the browser does not reuse a cached reply, and the
            // empty done callback leaves the outcome unreported.
            WriteLiteral("() {\r\n             $.ajax({\r\n                    url: \'/Tasks/CancelUpload?filename=\' + fileNameGenerated");
            EndContext();
            BeginContext(7968, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7977, 178, true);
            WriteLiteral(",\r\n                    cache: false\r\n             }).done(function () {});\r\n        }\r\n\r\n        //display the time formatted in minutes and seconds\r\n        function displayTime");
            EndContext();
            BeginContext(8157, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8166, 184, true);
            // Formats a duration for the progress label. Example: 125 seconds gives minutes 2.08
            // and seconds 5, shown as 2 and 5 with the localized unit words. 42.7 seconds is below
            // 60 and shows as 42 seconds. The inner var seconds refers to the same binding as the
            // parameter, so it overwrites it.
            WriteLiteral("(seconds) {\r\n            if (seconds >= 60) {\r\n                var minutes = seconds / 60;\r\n                var seconds = seconds % 60;\r\n                return Math.floor(minutes) + \" ");
            EndContext();
            BeginContext(8351, 13, false);
            Write(Resources.Tasks.Minutes);
            EndContext();
            BeginContext(8364, 30, true);
            WriteLiteral(", \" + Math.floor(seconds) + \" ");
            EndContext();
            BeginContext(8395, 13, false);
            Write(Resources.Tasks.Seconds);
            EndContext();
            BeginContext(8408, 62, true);
            WriteLiteral("\";\r\n            }\r\n            return Math.floor(seconds) + \" ");
            EndContext();
            BeginContext(8471, 13, false);
            Write(Resources.Tasks.Seconds);
            EndContext();
            BeginContext(8484, 126, true);
            WriteLiteral("\";\r\n        }\r\n\r\n        //enable the start task button if all the files are uploaded\r\n        function enableStartAfterUpload");
            EndContext();
            BeginContext(8612, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8621, 581, true);
            // Starts or resumes the task automatically once uploads are done. It acts only when
            // the shared startedForFileUpload flag is true and checkEmptyFileUploads reports no
            // empty upload; it then enables and clicks both the start and the resume button. A
            // selector with no match turns those calls into no-ops.
            WriteLiteral(@"() {
            if (startedForFileUpload && (checkEmptyFileUploads() == false)) {
                $(""#startButton"").prop(""disabled"", """");
                $(""#startButton"").removeAttr(""title"");
                $(""#startButton"").click();
                
                //approval / resume
                $(""#resumeButton"").prop(""disabled"", """");
                $(""#resumeButton"").removeAttr(""title"");
                $(""#resumeButton"").click();
            }
        }

        //clear the chosen files and enables / diables ui stuff
        function clearSelection");
            EndContext();
            BeginContext(9204, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9213, 69, true);
            WriteLiteral("() {\r\n            \r\n           // document.getElementById(\'fileUpload");
            EndContext();
            BeginContext(9284, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9293, 341, true);
            // Resets this parameter to its empty state: buttons and flags go back to their initial
            // values, all hidden inputs are emptied, and the required-marker classes are removed.
            // Emptying generatedFile and firing its change lets dependent parameters react to the
            // missing value. fileNameGenerated is not reset, so the closing cancelFileUpload call
            // still names the last file.
            WriteLiteral(@"').value=null;
            
            $(""#startButton"").prop(""disabled"", """");
            $(""#startButton"").removeAttr(""title"");
            //approval / resume
            $(""#resumeButton"").prop(""disabled"", """");
            $(""#resumeButton"").removeAttr(""title"");
            startedForFileUpload = false;
            isUploading");
            EndContext();
            BeginContext(9636, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9645, 39, true);
            WriteLiteral("= false;\r\n            $(\"#requiredValue");
            EndContext();
            BeginContext(9686, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9695, 40, true);
            WriteLiteral("\").val(\"\");\r\n            $(\"#lblFileName");
            EndContext();
            BeginContext(9737, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9746, 42, true);
            WriteLiteral("\").fadeOut();\r\n            $(\"#lblFileName");
            EndContext();
            BeginContext(9790, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9799, 43, true);
            WriteLiteral("\").text(\"\");\r\n            $(\"#requiredValue");
            EndContext();
            BeginContext(9844, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9853, 41, true);
            WriteLiteral("\").blur();\r\n            $(\"#btnUploadFile");
            EndContext();
            BeginContext(9896, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9905, 61, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n            $(\"#fileBrowser");
            EndContext();
            BeginContext(9968, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9977, 68, true);
            WriteLiteral("\").removeClass(\"fileUploadRequired\");\r\n            $(\"#btnUploadFile");
            EndContext();
            BeginContext(10047, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10056, 63, true);
            WriteLiteral("\").removeClass(\"btn-file-upload\");\r\n            $(\"#fileBrowser");
            EndContext();
            BeginContext(10121, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10130, 37, true);
            WriteLiteral("\").val(\"\");\r\n            $(\"#btnClear");
            EndContext();
            BeginContext(10169, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10178, 60, true);
            WriteLiteral("\").prop(\"disabled\",\"disabled\");\r\n            $(\"#fileBrowser");
            EndContext();
            BeginContext(10240, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10249, 41, true);
            WriteLiteral("\").blur();\r\n            $(\"#lblIsUploaded");
            EndContext();
            BeginContext(10292, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10301, 44, true);
            WriteLiteral("\").fadeOut();\r\n            $(\"#generatedFile");
            EndContext();
            BeginContext(10347, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10356, 42, true);
            WriteLiteral("\").val(\"\");\r\n            $(\"#generatedFile");
            EndContext();
            BeginContext(10400, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10409, 67, true);
            WriteLiteral("\").change();//triggers the dependency\r\n            cancelFileUpload");
            EndContext();
            BeginContext(10478, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10487, 134, true);
            WriteLiteral("();\r\n        }\r\n\r\n        //in case of network share is not available during the upload\r\n        //\r\n        function fileNotAvailable");
            EndContext();
            BeginContext(10623, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10632, 50, true);
            // Runs when the server rejects a chunk. The bar is set to full, then the area is
            // hidden and the bar reset to 0 percent, and the localized failure text appears in
            // red. The buttons return to idle, and isUploading is cleared so a new upload can
            // start.
            WriteLiteral("()\r\n        {\r\n          $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(10684, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10693, 68, true);
            WriteLiteral("\").attr(\"style\", \"width:100%\");\r\n          $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(10763, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10772, 43, true);
            WriteLiteral("\").text(\"100%\");\r\n          $(\"#fileBrowser");
            EndContext();
            BeginContext(10817, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10826, 40, true);
            WriteLiteral("\").val(\"\");\r\n          $(\"#btnChooseFile");
            EndContext();
            BeginContext(10868, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10877, 48, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n          $(\"#btnClear");
            EndContext();
            BeginContext(10927, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10936, 52, true);
            WriteLiteral("\").prop(\"disabled\",\"\");\r\n          $(\"#btnUploadFile");
            EndContext();
            BeginContext(10990, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(10999, 55, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n          $(\"#btnCancelUpload");
            EndContext();
            BeginContext(11056, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11065, 58, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n          $(\"#lblDetails");
            EndContext();
            BeginContext(11125, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11134, 9, true);
            WriteLiteral("\").text(\"");
            EndContext();
            BeginContext(11144, 20, false);
            Write(Resources.Tasks.FileUploadFail);
            EndContext();
            BeginContext(11164, 72, true);
            WriteLiteral("\").attr(\"style\", \"font-size:17px;color:red\");\r\n          $(\"#fileBrowser");
            EndContext();
            BeginContext(11238, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11247, 41, true);
            WriteLiteral("\").blur();\r\n          $(\"#progressBarArea");
            EndContext();
            BeginContext(11290, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11299, 47, true);
            WriteLiteral("\").hide();\r\n          $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(11348, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11357, 66, true);
            WriteLiteral("\").attr(\"style\", \"width:0%\");\r\n          $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(11425, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11434, 311, true);
            WriteLiteral(@""").text(""0%"");
          //enable the start button
          $(""#startButton"").prop(""disabled"", """");
          $(""#startButton"").removeAttr(""title"");
          //approval / resume
          $(""#resumeButton"").prop(""disabled"", """");
          $(""#resumeButton"").removeAttr(""title"");
            isUploading");
            EndContext();
            BeginContext(11747, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11756, 99, true);
            WriteLiteral("= false;\r\n        }\r\n\r\n        //upload the file in chunks from the disk\r\n        function postFile");
            EndContext();
            BeginContext(11857, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11866, 62, true);
            WriteLiteral("() {\r\n            try {\r\n\r\n                 if ($(\'#fileUpload");
            EndContext();
            BeginContext(11930, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11939, 39, true);
            // Returns without doing anything when no file is chosen or an earlier upload of this
            // parameter is still running.
            WriteLiteral("\')[0].files.length === 0 || isUploading");
            EndContext();
            BeginContext(11980, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11989, 161, true);
            // The chunk size is 10 × 1024 × 1024 = 10,485,760 bytes. A file of 26,214,400 bytes is
            // therefore sent in three posts, and the last one holds 5,242,880 bytes.
            WriteLiteral(" === true) {\r\n                    return;\r\n                }\r\n                var max_chunk_size = 10 * (1024 * 1024);//1MB file chunk\r\n                isAborted");
            EndContext();
            BeginContext(12152, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12161, 46, true);
            WriteLiteral(" = false;\r\n                $(\"#progressBarArea");
            EndContext();
            BeginContext(12209, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12218, 47, true);
            WriteLiteral("\").fadeIn();\r\n                $(\"#btnChooseFile");
            EndContext();
            BeginContext(12267, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12276, 67, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                $(\"#btnUploadFile");
            EndContext();
            BeginContext(12345, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12354, 62, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                $(\"#btnClear");
            EndContext();
            BeginContext(12418, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12427, 68, true);
            WriteLiteral("\").prop(\"disabled\",\"disabled\");\r\n                $(\"#btnCancelUpload");
            EndContext();
            BeginContext(12497, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12506, 59, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                $(\"#lblIsUploaded");
            EndContext();
            BeginContext(12567, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12576, 46, true);
            WriteLiteral("\").fadeOut();\r\n                $(\"#fileBrowser");
            EndContext();
            BeginContext(12624, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12633, 54, true);
            WriteLiteral("\").val(\"\");\r\n                var file = $(\'#fileUpload");
            EndContext();
            BeginContext(12689, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12698, 148, true);
            // Outside start-task mode each upload gets its own new timestamped name and path, so
            // uploading the same file twice stores it under two names. generatedFile is updated
            // now, but its change event fires only after the last chunk succeeds. In start-task
            // mode the name made at selection time is kept.
            WriteLiteral("\')[0].files[0];\r\n                //generates a new suffix after posting the file, only when the start task option is disabled\r\n                if (\"");
            EndContext();
            BeginContext(12847, 15, false);
            Write(uploadFromStartEnabled);
            EndContext();
            BeginContext(12862, 67, true);
            WriteLiteral("\".toLowerCase() !== \"true\"){\r\n                    fileNameGenerated");
            EndContext();
            BeginContext(12931, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12940, 29, true);
            WriteLiteral(" = generateFileNameWithSuffix");
            EndContext();
            BeginContext(12971, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12980, 64, true);
            WriteLiteral("(file.name);\r\n                    var fullPath = getFileFullPath");
            EndContext();
            BeginContext(13046, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13055, 42, true);
            WriteLiteral("();\r\n                    $(\"#generatedFile");
            EndContext();
            BeginContext(13099, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13108, 157, true);
            // loaded is the byte offset of the next chunk. The first slice covers bytes 0 up to
            // the chunk size, and slice clips any end beyond the file size.
            WriteLiteral("\").val(fullPath);\r\n                }\r\n                var loaded = 0;\r\n                var blob = file.slice(loaded, max_chunk_size);\r\n                reader");
            EndContext();
            BeginContext(13267, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13276, 44, true);
            // Each upload gets a new reader that replaces the global one, which lets cancelUpload
            // abort exactly the read in progress. The onerror and onload handlers are attached
            // after readAsArrayBuffer is called; this works because FileReader fires its events
            // asynchronously.
            WriteLiteral(" = new FileReader();\r\n                reader");
            EndContext();
            BeginContext(13322, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13331, 49, true);
            WriteLiteral(".readAsArrayBuffer(blob);\r\n                reader");
            EndContext();
            BeginContext(13382, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13391, 62, true);
            // A read error re-enables Choose and Upload and disables Cancel.
            WriteLiteral(".onerror = function (e) {\r\n                    $(\"#fileBrowser");
            EndContext();
            BeginContext(13455, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13464, 50, true);
            WriteLiteral("\").val(\"\");\r\n                    $(\"#btnChooseFile");
            EndContext();
            BeginContext(13516, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13525, 63, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                    $(\"#btnUploadFile");
            EndContext();
            BeginContext(13590, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13599, 65, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                    $(\"#btnCancelUpload");
            EndContext();
            BeginContext(13666, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13675, 131, true);
            // timestamp marks when the current chunk began and is used to time each round trip.
            // packageCounter and packageSpeed hold the count and the summed seconds of finished
            // chunks.
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                };\r\n                var timestamp = Date.now();\r\n\r\n                $(\"#lblDetails");
            EndContext();
            BeginContext(13808, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13817, 121, true);
            WriteLiteral("\").fadeIn();\r\n                var packageCounter = 0;\r\n                var packageSpeed = 0;\r\n                isUploading");
            EndContext();
            BeginContext(13940, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13949, 32, true);
            WriteLiteral(" = true;\r\n                reader");
            EndContext();
            BeginContext(13983, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13992, 126, true);
            // Each chunk is posted as multipart form data with four fields: the bytes wrapped in a
            // File carrying the original name, newFile (true only for the chunk at offset 0), the
            // timestamped target name, and the abort flag.
            WriteLiteral(".onload = function (e) {\r\n                    var fd = new FormData();\r\n                    fd.append(\'file\', new File([reader");
            EndContext();
            BeginContext(14120, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14129, 148, true);
            WriteLiteral(".result], file.name));\r\n                    fd.append(\'newFile\', loaded === 0);\r\n                    fd.append(\'specificFileName\', fileNameGenerated");
            EndContext();
            BeginContext(14279, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14288, 141, true);
            WriteLiteral(@"); //add a specific file which will overwrite the actual file name with one with suffix
                    fd.append('isAborted', isAborted");
            EndContext();
            BeginContext(14431, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14440, 32, true);
            WriteLiteral(");\r\n                    $.ajax(\'");
            EndContext();
            BeginContext(14473, 33, false);
            // Url.Action resolves the Tasks controller's UploadFile action on the server, so the
            // posted URL follows the app's routing. contentType false and processData false make
            // jQuery pass the FormData untouched, and the browser sets the multipart boundary.
            Write(Url.Action("UploadFile", "Tasks"));
            EndContext();
            BeginContext(14506, 1053, true);
            // A truthy result means the chunk was stored. Example: a 26,214,400-byte file and a
            // 2-second first post give counter 1 and an average of 2 s. Remaining time is
            // (26,214,400 − 0) / 10,485,760 × 2 = 5 s, counted before loaded advances. loaded then
            // becomes 10,485,760 and progress Math.round(40) = 40 %. After the second chunk
            // progress is 80 %; after the third, loaded passes the size and completion runs.
            WriteLiteral(@"', {
                        type: ""POST"",
                        contentType: false,
                        data: fd,
                        processData: false
                    }).done(function (result) {
                        if (result) {
                            //calculates the uploading speed and the progress
                            packageCounter++;
                            packageSpeed = packageSpeed + ((Date.now() - timestamp) / 1000);
                            var avgSpeed = packageSpeed / packageCounter;
                            timestamp = Date.now();
                            var remainedTime = ((file.size - loaded) / max_chunk_size) * avgSpeed;
                            loaded += max_chunk_size;
                            if (loaded < file.size) {
                                blob = file.slice(loaded, loaded + max_chunk_size);
                                var progressUploaded = Math.round((loaded / file.size) * 100);
                            ");
            WriteLiteral("    $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(15561, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15570, 111, true);
            WriteLiteral("\").attr(\"style\", \"width:\" + progressUploaded + \"%\");\r\n                                $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(15683, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15692, 80, true);
            WriteLiteral("\").text(progressUploaded + \"%\");\r\n                                $(\"#lblDetails");
            EndContext();
            BeginContext(15774, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15783, 9, true);
            WriteLiteral("\").text(\"");
            EndContext();
            BeginContext(15793, 19, false);
            Write(Resources.Tasks.TimeRemaining);
            EndContext();
            BeginContext(15812, 17, true);
            WriteLiteral(": \" + displayTime");
            EndContext();
            BeginContext(15831, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15840, 42, true);
            WriteLiteral("(remainedTime) + \" - \" + fileNameGenerated");
            EndContext();
            BeginContext(15884, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15893, 42, true);
            // Reading the next slice triggers onload again, which posts it. Chunks therefore go
            // strictly one after another, each waiting for the server's reply to the previous one.
            WriteLiteral(");\r\n                                reader");
            EndContext();
            BeginContext(15937, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15946, 122, true);
            // Completion branch: the bar shows 100 %, and fileBrowser receives the timestamped
            // name, which satisfies its required attribute outside start-task mode.
            WriteLiteral(".readAsArrayBuffer(blob);\r\n                            } else {\r\n                                $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(16070, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16079, 90, true);
            WriteLiteral("\").attr(\"style\", \"width:100%\");\r\n                                $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(16171, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16180, 65, true);
            WriteLiteral("\").text(\"100%\");\r\n                                $(\"#fileBrowser");
            EndContext();
            BeginContext(16247, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16256, 24, true);
            WriteLiteral("\").val(fileNameGenerated");
            EndContext();
            BeginContext(16282, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16291, 53, true);
            WriteLiteral(");\r\n                                $(\"#btnChooseFile");
            EndContext();
            BeginContext(16346, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16355, 70, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                $(\"#btnClear");
            EndContext();
            BeginContext(16427, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16436, 74, true);
            WriteLiteral("\").prop(\"disabled\",\"\");\r\n                                $(\"#btnUploadFile");
            EndContext();
            BeginContext(16512, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16521, 77, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n                                $(\"#btnCancelUpload");
            EndContext();
            BeginContext(16600, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16609, 80, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                                $(\"#lblDetails");
            EndContext();
            BeginContext(16691, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16700, 61, true);
            WriteLiteral("\").fadeOut();\r\n                                $(\"#lblDetails");
            EndContext();
            BeginContext(16763, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16772, 61, true);
            WriteLiteral("\").text(\"\");\r\n                                $(\"#fileBrowser");
            EndContext();
            BeginContext(16835, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(16844, 49, true);
            // Outside start-task mode, the dependency check fires only now, once the whole file is
            // on the server.
            WriteLiteral("\").blur();\r\n                                if (\"");
            EndContext();
            BeginContext(16894, 15, false);
            Write(uploadFromStartEnabled);
            EndContext();
            BeginContext(16909, 84, true);
            WriteLiteral("\".toLowerCase() !== \"true\"){\r\n                                     $(\"#generatedFile");
            EndContext();
            BeginContext(16995, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17004, 235, true);
            // After one second the bar is hidden and reset, the uploaded label shows the name,
            // automatic start is attempted, and isUploading is cleared. Until then postFile still
            // refuses a new upload.
            WriteLiteral(@""").change(); //triggers the dependency with the newly generated file name after upload
                                }
                                setTimeout(function () {
                                   $(""#progressBarArea");
            EndContext();
            BeginContext(17241, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17250, 72, true);
            WriteLiteral("\").hide();\r\n                                   $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(17324, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17333, 91, true);
            WriteLiteral("\").attr(\"style\", \"width:0%\");\r\n                                   $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(17426, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17435, 71, true);
            WriteLiteral("\").text(\"0%\");\r\n                                    $(\"#newUploadedFile");
            EndContext();
            BeginContext(17508, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17517, 25, true);
            WriteLiteral("\").text(fileNameGenerated");
            EndContext();
            BeginContext(17544, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17553, 56, true);
            WriteLiteral(");\r\n                                   $(\"#lblIsUploaded");
            EndContext();
            BeginContext(17611, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17620, 71, true);
            WriteLiteral("\").fadeIn();\r\n                                   enableStartAfterUpload");
            EndContext();
            BeginContext(17693, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17702, 55, true);
            WriteLiteral("();\r\n                                   $(\"#fileBrowser");
            EndContext();
            BeginContext(17759, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17768, 91, true);
            WriteLiteral("\").removeClass(\"fileUploadRequired\");\r\n                                   $(\"#btnUploadFile");
            EndContext();
            BeginContext(17861, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17870, 82, true);
            WriteLiteral("\").removeClass(\"btn-file-upload\");\r\n                                   isUploading");
            EndContext();
            BeginContext(17954, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(17963, 237, true);
            // A falsy result means the share or the file could not be written. The failure state
            // is shown, and clearSelection then empties the inputs and asks the server to remove
            // what it stored.
            WriteLiteral("= false;\r\n                                }, 1000);\r\n                            }\r\n                        } else {\r\n                           //the file or the share path are not available\r\n                            fileNotAvailable");
            EndContext();
            BeginContext(18202, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18211, 110, true);
            WriteLiteral("();\r\n                            //clear the unavailable selection\r\n                            clearSelection");
            EndContext();
            BeginContext(18323, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18332, 300, true);
            // Exceptions thrown while setting up the upload are swallowed here. Those raised later
            // inside the asynchronous reader and ajax callbacks happen outside this try block.
            WriteLiteral(@"();
                        }
                    });
                };
            } catch (exception) {

            }
        }

        //display the default value for the file browser when it's in scheduling page or in approval / resume
        function displayFileBrowserDefaultValue");
            EndContext();
            BeginContext(18634, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18643, 43, true);
            // Restores a previously stored value as if it had just been uploaded. A blank or
            // whitespace-only default returns at once and keeps the idle UI.
            WriteLiteral("()\r\n        {\r\n            if (defaultValue");
            EndContext();
            BeginContext(18688, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18697, 201, true);
            // The last segment after any slash or backslash is the file name; for example,
            // \\server\share\report_x.pdf gives report_x.pdf. It is also stored as
            // fileNameGenerated, so Clear later asks the server to remove that stored file.
            WriteLiteral(".trim() === \"\") {\r\n                return;\r\n            }\r\n\r\n             //get only the file name from the default value (which contains the full path)\r\n             var defaultFileName = defaultValue");
            EndContext();
            BeginContext(18900, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18909, 55, true);
            WriteLiteral(".split(/[\\\\\\/]/).pop();\r\n             fileNameGenerated");
            EndContext();
            BeginContext(18966, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(18975, 125, true);
            // The controls are put into the uploaded state. fileBrowser and generatedFile get the
            // full default path and requiredValue the bare name, so both required inputs are
            // filled. The Upload button stays disabled until a new file is chosen.
            WriteLiteral(" = defaultFileName;\r\n             //set the default value, and enable / disable the ui controls\r\n             $(\"#lblFileName");
            EndContext();
            BeginContext(19102, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19111, 42, true);
            WriteLiteral("\").fadeIn();\r\n             $(\"#lblFileName");
            EndContext();
            BeginContext(19155, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19164, 55, true);
            WriteLiteral("\").text(defaultFileName);\r\n             $(\"#fileBrowser");
            EndContext();
            BeginContext(19221, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19230, 19, true);
            WriteLiteral("\").val(defaultValue");
            EndContext();
            BeginContext(19251, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19260, 34, true);
            WriteLiteral(");\r\n             $(\"#btnChooseFile");
            EndContext();
            BeginContext(19296, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19305, 51, true);
            WriteLiteral("\").prop(\"disabled\", \"\");\r\n             $(\"#btnClear");
            EndContext();
            BeginContext(19358, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19367, 55, true);
            WriteLiteral("\").prop(\"disabled\",\"\");\r\n             $(\"#btnUploadFile");
            EndContext();
            BeginContext(19424, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19433, 66, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n             $(\"#btnCancelUpload");
            EndContext();
            BeginContext(19501, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19510, 61, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n             $(\"#lblDetails");
            EndContext();
            BeginContext(19573, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19582, 57, true);
            WriteLiteral("\").fadeOut();\r\n            \r\n             $(\"#fileBrowser");
            EndContext();
            BeginContext(19641, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19650, 44, true);
            WriteLiteral("\").blur();\r\n             $(\"#progressBarArea");
            EndContext();
            BeginContext(19696, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19705, 50, true);
            WriteLiteral("\").hide();\r\n             $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(19757, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19766, 69, true);
            WriteLiteral("\").attr(\"style\", \"width:0%\");\r\n             $(\"#progressBarFileUpload");
            EndContext();
            BeginContext(19837, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19846, 48, true);
            WriteLiteral("\").text(\"0%\");\r\n             $(\"#newUploadedFile");
            EndContext();
            BeginContext(19896, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19905, 57, true);
            WriteLiteral("\").text(defaultFileName);\r\n             $(\"#lblIsUploaded");
            EndContext();
            BeginContext(19964, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(19973, 49, true);
            WriteLiteral("\").fadeIn();\r\n             enableStartAfterUpload");
            EndContext();
            BeginContext(20024, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20033, 33, true);
            WriteLiteral("();\r\n             $(\"#fileBrowser");
            EndContext();
            BeginContext(20068, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20077, 69, true);
            WriteLiteral("\").removeClass(\"fileUploadRequired\");\r\n             $(\"#btnUploadFile");
            EndContext();
            BeginContext(20148, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20157, 60, true);
            WriteLiteral("\").removeClass(\"btn-file-upload\");\r\n             isUploading");
            EndContext();
            BeginContext(20219, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20228, 40, true);
            WriteLiteral("= false;\r\n             $(\"#requiredValue");
            EndContext();
            BeginContext(20270, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20279, 56, true);
            WriteLiteral("\").val(defaultFileName);\r\n             $(\"#requiredValue");
            EndContext();
            BeginContext(20337, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20346, 42, true);
            WriteLiteral("\").blur();\r\n             $(\"#generatedFile");
            EndContext();
            BeginContext(20390, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20399, 19, true);
            WriteLiteral("\").val(defaultValue");
            EndContext();
            BeginContext(20420, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20429, 34, true);
            // Firing change on generatedFile makes dependent parameters evaluate the restored path
            // as soon as the page loads.
            WriteLiteral(");\r\n             $(\"#generatedFile");
            EndContext();
            BeginContext(20465, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(20474, 114, true);
            WriteLiteral("\").change(); //triggers the dependency with the newly generated file name after upload\r\n        }\r\n    </script>\r\n");
            EndContext();
    // With a Regex setting the page registers a real pattern check; without one, it registers an
    // always-true method under the same name instead.
    if (Model.Config.Any(x => x.Name.Equals("Regex")))
    {
            BeginContext(20654, 148, true);
            WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n\r\n            $(document).ready(function () {\r\n             var regexMessage = \"Regex doesn't match.\"\r\n\r\n");
            EndContext();
                var httpContext = HttpContextAccessor.HttpContext;
                var cultureCookie = httpContext.Request.Cookies["_culture"];
                // The German message is chosen only when the _culture cookie equals this exact
                // string. Any other cookie value, or no cookie, keeps the English text.
                if (cultureCookie == "c=de-DE|uic=de-DE")
                {
            BeginContext(21042, 20, true);
            WriteLiteral("                    ");
            EndContext();
            BeginContext(21064, 65, true);
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
            EndContext();
                }

                // A CustomRegexMessage setting overrides both built-in messages, because its
                // assignment is written after theirs. Its value is escaped for the single-quoted
                // literal, and a null value yields an empty message.
                RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WfParameterConfigDto customRegexMessageConfiguration = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (customRegexMessageConfiguration != null)
                {
            BeginContext(21327, 19, true);
            WriteLiteral("                   ");
            EndContext();
            BeginContext(21348, 17, true);
            WriteLiteral(" regexMessage = \'");
            EndContext();
            BeginContext(21366, 24, false);
            Write(System.Web.HttpUtility.JavaScriptStringEncode(customRegexMessageConfiguration.Value ?? ""));
            EndContext();
            BeginContext(21390, 4, true);
            WriteLiteral("\';\r\n");
            EndContext();
                }
            BeginContext(21430, 47, true);
            // jQuery Validate's addMethod also registers a class rule of the same name when the
            // function takes fewer than three parameters, as this one does. The regex_ plus Name
            // class on the file input is therefore enough to apply the rule.
            WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(21478, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(21488, 103, true);
            WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
            EndContext();
            BeginContext(21592, 83, false);
            // Only the first Regex setting is used. Its text is escaped for the single-quoted
            // literal; in the browser it passes through ReplaceUmlauts and parseHtmlEntities
            // before XRegExp compiles it. this.optional lets an empty input pass, so the pattern
            // is tested only once a file is chosen.
            Write(System.Web.HttpUtility.JavaScriptStringEncode(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value));
            EndContext();
            BeginContext(21675, 154, true);
            WriteLiteral(@"')));
                    return this.optional(element) || re.test(value);
                }, regexMessage);


            });

        </script>
");
            EndContext();
    }
    else
    {
            // Fallback rule under the same name that accepts every value and has an empty message,
            // so the regex_ class on the file input always resolves to a registered method.
            BeginContext(22043, 131, true);
            WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
            EndContext();
            BeginContext(22175, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(22185, 126, true);
            WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
            EndContext();
    }
            BeginContext(22318, 131, true);
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            EndContext();
            BeginContext(22450, 17, false);
            Write(Model.DisplayName);
            EndContext();
            BeginContext(22467, 12, true);
            WriteLiteral("</label>\r\n\r\n");
            EndContext();
             // Optional parameters get the localized Optional marker after the label. The same
             // IsOptional flag decided above whether either hidden input is required.
             if (Model.IsOptional)
            {
            BeginContext(22534, 1, true);
            WriteLiteral("(");
            EndContext();
            BeginContext(22536, 14, false);
            Write(Resources.Tasks.Optional);
            EndContext();
            BeginContext(22550, 1, true);
            WriteLiteral(")");
            EndContext();
            }
            BeginContext(22561, 35, true);
            WriteLiteral("\r\n            <button type=\"button\"");
            EndContext();
            // Hidden dependency-refresh button. ViewData must contain triggerOnEmpty, or ToString
            // would throw on null. A bool value of True is lowered to the JavaScript literal true.
            BeginWriteAttribute("onclick", " onclick=\"", 22596, "\"", 22688, 3);
            WriteAttributeValue("", 22606, "triggerDependencyCheck($(this),", 22606, 31, true);
            WriteAttributeValue(" ", 22637, ViewData["triggerOnEmpty"].ToString().ToLower(), 22638, 48, false);
            WriteAttributeValue("", 22686, ");", 22686, 2, true);
            EndWriteAttribute();
            BeginContext(22689, 170, true);
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            EndContext();
            BeginContext(22860, 27, false);
            // Description is written through Html.Raw, so any HTML it contains is rendered as
            // markup rather than shown as text.
            Write(Html.Raw(Model.Description));
            EndContext();
            BeginContext(22887, 30, true);
            WriteLiteral("\r\n        </div>\r\n        <div");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 22917, "\"", 22999, 3);
            WriteAttributeValue("", 22925, "col-lg-12", 22925, 9, true);
            WriteAttributeValue(" ", 22934, "parameter-wrapper", 22935, 18, true);
            // The hasDependencies class is added only when other parameters depend on this one.
            WriteAttributeValue(" ", 22952, Model.Dependents.Any() ? "hasDependencies" : "", 22953, 46, false);
            EndWriteAttribute();
            BeginContext(23000, 33, true);
            WriteLiteral(">\r\n            <input type=\"text\"");
            EndContext();
            // fileBrowser is an invisible text input that holds the uploaded name for required
            // checking. Its value is set on upload completion or from the default, and it is
            // cleared on a new selection, on cancel and on clear.
            BeginWriteAttribute("class", " class=\"", 23033, "\"", 23071, 2);
            WriteAttributeValue("", 23041, "check-fb-validation", 23041, 19, true);
            WriteAttributeValue("", 23060, Model.Id, 23060, 11, false);
            EndWriteAttribute();
            BeginContext(23072, 26, true);
            WriteLiteral(" style=\"visibility:hidden\"");
            EndContext();
            BeginWriteAttribute("id", " id=\"", 23098, "\"", 23125, 2);
            WriteAttributeValue("", 23103, "fileBrowser", 23103, 11, true);
            WriteAttributeValue("", 23114, Model.Id, 23114, 11, false);
            EndWriteAttribute();
            BeginContext(23126, 1, true);
            WriteLiteral(" ");
            EndContext();
            // required is written here only for a mandatory parameter outside start-task mode, so
            // the form cannot pass until an upload has finished.
            if (requiredParameterFileUpload) { 
            BeginContext(23162, 10, true);
            WriteLiteral(" required ");
            EndContext();
            }
            BeginContext(23181, 35, true);
            WriteLiteral(" />\r\n            <input type=\"text\"");
            EndContext();
            // generatedFile is the input named after the parameter and holds the full stored path.
            // Its data attributes carry the parameter id, its group id, the ids it depends on and
            // the keys of its dependents. Its change runs CheckDependencies with the
            // triggerOnEmpty flag.
            BeginWriteAttribute("name", " name=\"", 23216, "\"", 23234, 1);
            WriteAttributeValue("", 23223, Model.Name, 23223, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 23235, "\"", 23264, 2);
            WriteAttributeValue("", 23240, "generatedFile", 23240, 13, true);
            WriteAttributeValue("", 23253, Model.Id, 23253, 11, false);
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 23265, "\"", 23312, 2);
            WriteAttributeValue("", 23273, "thevalue;check-fb-validation", 23273, 28, true);
            WriteAttributeValue("", 23301, Model.Id, 23301, 11, false);
            EndWriteAttribute();
            BeginContext(23313, 36, true);
            WriteLiteral(" style=\"visibility:hidden\" data-id=\"");
            EndContext();
            BeginContext(23350, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(23358, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(23372, 24, false);
            Write(Model.IdWfParameterGroup);
            EndContext();
            BeginContext(23396, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(23415, 100, false);
            // DependsOn keys are converted with ToString and joined by commas; an empty collection
            // yields an empty attribute.
            Write(string.Join(",", Model.DependsOn.Select(x => x.Key.ToString()).ToArray()));
            EndContext();
            BeginContext(23515, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(23537, 50, false);
            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
            EndContext();
            BeginContext(23587, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onchange", " onchange=\"", 23588, "\"", 23672, 3);
            WriteAttributeValue("", 23599, "CheckDependencies(this,", 23599, 23, true);
            WriteAttributeValue(" ", 23622, ViewData["triggerOnEmpty"].ToString().ToLower(), 23623, 48, false);
            WriteAttributeValue("", 23671, ")", 23671, 1, true);
            EndWriteAttribute();
            BeginContext(23673, 35, true);
            WriteLiteral(" />\r\n            <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 23708, "\"", 23746, 2);
            WriteAttributeValue("", 23716, "check-fb-validation", 23716, 19, true);
            WriteAttributeValue("", 23735, Model.Id, 23735, 11, false);
            EndWriteAttribute();
            BeginContext(23747, 26, true);
            WriteLiteral(" style=\"visibility:hidden\"");
            EndContext();
            // requiredValue is named req plus the parameter name and holds the bare file name
            // chosen or restored.
            BeginWriteAttribute("name", " name=\"", 23773, "\"", 23796, 2);
            WriteAttributeValue("", 23780, "req", 23780, 3, true);
            WriteAttributeValue("", 23783, Model.Name, 23783, 13, false);
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 23797, "\"", 23826, 2);
            WriteAttributeValue("", 23802, "requiredValue", 23802, 13, true);
            WriteAttributeValue("", 23815, Model.Id, 23815, 11, false);
            EndWriteAttribute();
            BeginContext(23827, 1, true);
            WriteLiteral(" ");
            EndContext();
            // In start-task mode a mandatory parameter puts required here instead, so choosing a
            // file is enough to satisfy it.
            if (requiredParameterFileUploadWithStartTask) { 
            BeginContext(23863, 10, true);
            WriteLiteral(" required ");
            EndContext();
            }
            BeginContext(23882, 16, true);
            WriteLiteral("/>\r\n            ");
            EndContext();
            BeginContext(23898, 1999, false);
            // Starts the upload form element. The lambda renders the buttons, progress bar, labels
            // and file input into a child buffer. The FormTagHelper and its end-of-form companion
            // are attached and the form id is set before the runner executes them.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("form", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "c351ec19436c24a7c82a0e99c305070f2027f78ac9c9d1691b2cf1c56f7568b1119592", async() => {
                BeginContext(23931, 39, true);
                WriteLiteral("\r\n                <button type=\"button\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 23970, "\"", 23999, 2);
                WriteAttributeValue("", 23975, "btnChooseFile", 23975, 13, true);
                WriteAttributeValue("", 23988, Model.Id, 23988, 11, false);
                EndWriteAttribute();
                BeginContext(24000, 39, true);
                WriteLiteral(" class=\"btn fb-btn-custom-style btn-sm\"");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 24039, "\"", 24072, 3);
                WriteAttributeValue("", 24049, "chooseFile", 24049, 10, true);
                WriteAttributeValue("", 24059, Model.Id, 24059, 11, false);
                WriteAttributeValue("", 24070, "()", 24070, 2, true);
                EndWriteAttribute();
                BeginContext(24073, 55, true);
                WriteLiteral("><i class=\"glyphicon glyphicon-folder-open\"></i> &nbsp;");
                EndContext();
                BeginContext(24129, 16, false);
                Write(Resources.Tasks.ChooseFile);
                EndContext();
                BeginContext(24145, 48, true);
                WriteLiteral("</button>\r\n                <button type=\"button\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 24193, "\"", 24222, 2);
                WriteAttributeValue("", 24198, "btnUploadFile", 24198, 13, true);
                WriteAttributeValue("", 24211, Model.Id, 24211, 11, false);
                EndWriteAttribute();
                // The Upload button starts disabled and carries fileUploadClass, which hides it in
                // start-task mode; clicking it calls postFile for this parameter.
                BeginWriteAttribute("class", " class=\"", 24223, "\"", 24278, 4);
                WriteAttributeValue("", 24231, "btn", 24231, 3, true);
                WriteAttributeValue(" ", 24234, "fb-btn-custom-style", 24235, 20, true);
                WriteAttributeValue(" ", 24254, "btn-sm", 24255, 7, true);
                WriteAttributeValue(" ", 24261, fileUploadClass, 24262, 16, false);
                EndWriteAttribute();
                BeginContext(24279, 9, true);
                WriteLiteral(" disabled");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 24288, "\"", 24319, 3);
                WriteAttributeValue("", 24298, "postFile", 24298, 8, true);
                WriteAttributeValue("", 24306, Model.Id, 24306, 11, false);
                WriteAttributeValue("", 24317, "()", 24317, 2, true);
                EndWriteAttribute();
                BeginContext(24320, 50, true);
                WriteLiteral("><i class=\"glyphicon glyphicon-upload\"></i> &nbsp;");
                EndContext();
                BeginContext(24371, 16, false);
                Write(Resources.Tasks.UploadFile);
                EndContext();
                BeginContext(24387, 48, true);
                WriteLiteral("</button>\r\n                <button type=\"button\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 24435, "\"", 24459, 2);
                WriteAttributeValue("", 24440, "btnClear", 24440, 8, true);
                WriteAttributeValue("", 24448, Model.Id, 24448, 11, false);
                EndWriteAttribute();
                BeginContext(24460, 55, true);
                WriteLiteral(" class=\"btn fb-btn-danger-custom-style btn-sm\" disabled");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 24515, "\"", 24552, 3);
                WriteAttributeValue("", 24525, "clearSelection", 24525, 14, true);
                WriteAttributeValue("", 24539, Model.Id, 24539, 11, false);
                WriteAttributeValue("", 24550, "()", 24550, 2, true);
                EndWriteAttribute();
                BeginContext(24553, 50, true);
                WriteLiteral("><i class=\"glyphicon glyphicon-remove\"></i> &nbsp;");
                EndContext();
                BeginContext(24604, 12, false);
                Write(Resources.Shared.Clear);
                EndContext();
                BeginContext(24616, 48, true);
                WriteLiteral("</button>\r\n                <button type=\"button\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 24664, "\"", 24695, 2);
                WriteAttributeValue("", 24669, "btnCancelUpload", 24669, 15, true);
                WriteAttributeValue("", 24684, Model.Id, 24684, 11, false);
                EndWriteAttribute();
                BeginContext(24696, 55, true);
                WriteLiteral(" class=\"btn fb-btn-danger-custom-style btn-sm\" disabled");
                EndContext();
                BeginWriteAttribute("onclick", " onclick=\"", 24751, "\"", 24786, 3);
                WriteAttributeValue("", 24761, "cancelUpload", 24761, 12, true);
                WriteAttributeValue("", 24773, Model.Id, 24773, 11, false);
                WriteAttributeValue("", 24784, "()", 24784, 2, true);
                EndWriteAttribute();
                BeginContext(24787, 50, true);
                WriteLiteral("><i class=\"glyphicon glyphicon-remove\"></i> &nbsp;");
                EndContext();
                BeginContext(24838, 18, false);
                Write(Resources.Tasks.CancelUpload);
                EndContext();
                BeginContext(24856, 67, true);
                WriteLiteral("</button>\r\n                <i class=\"glyphicon glyphicon-info-sign\"");
                EndContext();
                BeginWriteAttribute("title", " title=\"", 24923, "\"", 24975, 1);
                WriteAttributeValue("", 24931, Resources.Tasks.TheUploadedFileNameWillHaveATimestamp, 24931, 44, false);
                EndWriteAttribute();
                BeginContext(24976, 80, true);
                WriteLiteral("></i>\r\n                <div class=\"progress\" style=\"display:none;margin-top:5px\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25056, "\"", 25087, 2);
                WriteAttributeValue("", 25061, "progressBarArea", 25061, 15, true);
                WriteAttributeValue("", 25076, Model.Id, 25076, 11, false);
                EndWriteAttribute();
                BeginContext(25088, 112, true);
                WriteLiteral(">\r\n                    <div class=\"progress-bar custom-background-color progress-bar-striped\" role=\"progressbar\"");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25200, "\"", 25237, 2);
                WriteAttributeValue("", 25205, "progressBarFileUpload", 25205, 21, true);
                WriteAttributeValue("", 25226, Model.Id, 25226, 11, false);
                EndWriteAttribute();
                BeginContext(25238, 132, true);
                WriteLiteral(" style=\"width: 0%;\" aria-valuenow=\"0\" aria-valuemin=\"0\" aria-valuemax=\"100\">0%</div>\r\n                </div>\r\n                <label");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25370, "\"", 25397, 2);
                WriteAttributeValue("", 25375, "lblFileName", 25375, 11, true);
                WriteAttributeValue("", 25386, Model.Id, 25386, 11, false);
                EndWriteAttribute();
                BeginContext(25398, 60, true);
                WriteLiteral(" style=\"display:none\"></label><br />\r\n                <small");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25458, "\"", 25484, 2);
                WriteAttributeValue("", 25463, "lblDetails", 25463, 10, true);
                WriteAttributeValue("", 25473, Model.Id, 25473, 11, false);
                EndWriteAttribute();
                BeginContext(25485, 54, true);
                WriteLiteral(" style=\"display:none\"></small>\r\n                <small");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25539, "\"", 25568, 2);
                WriteAttributeValue("", 25544, "lblIsUploaded", 25544, 13, true);
                WriteAttributeValue("", 25557, Model.Id, 25557, 11, false);
                EndWriteAttribute();
                BeginContext(25569, 70, true);
                WriteLiteral(" style=\"display:none\"><i class=\"glyphicon glyphicon-check\"></i>&nbsp; ");
                EndContext();
                BeginContext(25640, 18, false);
                Write(Resources.Tasks.FileUploaded);
                EndContext();
                BeginContext(25658, 5, true);
                WriteLiteral(" - <i");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 25663, "\"", 25694, 2);
                WriteAttributeValue("", 25668, "newUploadedFile", 25668, 15, true);
                WriteAttributeValue("", 25683, Model.Id, 25683, 11, false);
                EndWriteAttribute();
                BeginContext(25695, 37, true);
                WriteLiteral("></i></small>\r\n                <input");
                EndContext();
                // The real file input is invisible and opens only through chooseFile. Its class
                // ties it to the regex_ validator and to the visibility-based ignore toggle.
                BeginWriteAttribute("id", " id=\"", 25732, "\"", 25758, 2);
                WriteAttributeValue("", 25737, "fileUpload", 25737, 10, true);
                WriteAttributeValue("", 25747, Model.Id, 25747, 11, false);
                EndWriteAttribute();
                BeginContext(25759, 26, true);
                WriteLiteral(" style=\"visibility:hidden\"");
                EndContext();
                BeginWriteAttribute("class", " class=\"", 25785, "\"", 25841, 4);
                WriteAttributeValue("", 25793, "regex_", 25793, 6, true);
                WriteAttributeValue("", 25799, Model.Name, 25799, 11, false);
                WriteAttributeValue(" ", 25810, "check-fb-validation", 25811, 20, true);
                WriteAttributeValue("", 25830, Model.Id, 25830, 11, false);
                EndWriteAttribute();
                BeginContext(25842, 12, true);
                WriteLiteral(" type=\"file\"");
                EndContext();
                BeginWriteAttribute("name", " name=\"", 25854, "\"", 25872, 1);
                WriteAttributeValue("", 25861, Model.Name, 25861, 11, false);
                EndWriteAttribute();
                BeginContext(25873, 17, true);
                WriteLiteral(" />\r\n            ");
                EndContext();
            }
            );
            // Tag helpers are created on each render and added to the current execution context,
            // which is what the runner processes.
            __Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.FormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_FormTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.RenderAtEndOfFormTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_RenderAtEndOfFormTagHelper);
            // The form id uploadForm plus Id is added as a double-quoted attribute in two parts,
            // the literal prefix and then the Id. The ready handler looks the form up by this id.
            BeginAddHtmlAttributeValues(__tagHelperExecutionContext, "id", 2, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            AddHtmlAttributeValue("", 23908, "uploadForm", 23908, 10, true);
            AddHtmlAttributeValue("", 23918, Model.Id, 23918, 11, false);
            EndAddHtmlAttributeValues(__tagHelperExecutionContext);
            // The runner processes the helpers. If none of them replaced the content,
            // SetOutputContentAsync renders the lambda body as the form's inner HTML before the
            // element is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End pops this execution context, so any enclosing tag helper context becomes current
            // again.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(25897, 41, true);
            WriteLiteral("\r\n\r\n        </div>\r\n\r\n    </div>\r\n</li>\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// Razor's activator sets these properties before ExecuteAsync runs. The page reads the
        /// session's NetworkShare and the request's _culture cookie through this accessor.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// Resolves the UploadFile action URL written into the upload script.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// Provides Html.Raw for the confirmation text and the description.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
        /// <summary>
        /// One runner per page instance executes the tag helpers of the form element.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        /// <summary>
        /// Backing field for the lazily created scope manager; it stays null until the property is
        /// first read.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
    }
}
#pragma warning restore 1591
