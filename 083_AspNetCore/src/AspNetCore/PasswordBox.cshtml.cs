/*
 * Renders one workflow password parameter as a list item with three parts: an inline script of
 * per-parameter JavaScript helpers, a second script that registers a jQuery Validate method named
 * regex_ plus the parameter name, and the input markup. Every emitted element id and function name
 * carries Model.Id, or Model.Name for the real password input, so several password parameters can
 * share one page. Config entries (IsHidden, VisibilityExpression, Confirm, HideLength, Complexity,
 * Regex, CustomRegexMessage) decide what gets written. In the browser, keystrokes and blurs run
 * the helpers, which swap **** mask boxes with the real inputs and report validity through the
 * pwdHidden input's value.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Helpers;
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    using Microsoft.AspNetCore.Http;
    using RALVIDOR.Flowster.Web.Resources;
    using System.Text.RegularExpressions;
    using System.Web;

    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"120d061cbbefbb2b80734a425bc931c8ec77e42f8fc30c5d7480ed29ec27ef8b", @"/Views/Tasks/Parameters/PasswordBox.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_PasswordBox : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the whole fragment to the page output strictly in document order; each
        /// BeginContext(position, length, isLiteral)/EndContext pair brackets one write with its
        /// place in the view source. WriteLiteral emits text unchanged, while Write(value)
        /// HTML-encodes the value before emitting it, and that includes values that land inside the
        /// JavaScript strings below.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Opens the list item; its tag stays open until the optional style attribute below has
            // been written.
            BeginContext(265, 29, true);
            WriteLiteral("\r\n<li class=\"list-group-item\"");
            EndContext();
            // Arguments are the attribute name, the prefix and its offset, the suffix and its
            // offset, and how many WriteAttributeValue calls follow (two here). For Id 42 the
            // result is id="paramList_42".
            BeginWriteAttribute("id", " id=\"", 294, "\"", 318, 2);
            WriteAttributeValue("", 299, "paramList_", 299, 10, true);
            WriteAttributeValue("", 309, Model.Id, 309, 9, false);
            EndWriteAttribute();
            BeginContext(319, 1, true);
            WriteLiteral(" ");
            EndContext();
            // Hides the whole item when IsHidden is exactly "true" or VisibilityExpression holds
            // anything other than the empty string. A null Value also counts, because null != ""
            // is true, so VisibilityExpression "a>1" and a null one both add display:none. Names
            // are matched case-sensitively.
            if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true") || Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
            {
                BeginContext(485, 22, true);
                WriteLiteral(" style=\"display:none\" ");
                EndContext();
            }
            BeginContext(516, 71, true);
            // Opens the main script and declares two per-parameter globals, invalidMessage and
            // hidePassword suffixed with the Id (for example invalidMessage42). The functions
            // further down read and set these, and the suffix keeps them apart from other password
            // parameters rendered on the same page.
            WriteLiteral(">\r\n   \r\n    <script type=\"text/javascript\">\r\n        var invalidMessage");
            EndContext();
            BeginContext(589, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(598, 31, true);
            WriteLiteral("= \"\";\r\n        var hidePassword");
            EndContext();
            BeginContext(631, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(640, 81, true);
            // The ready handler first calls passwordValueChanged for this Id, so the default value
            // is checked at load. A default that breaks the complexity rules shows the message and
            // disables the confirm field before the user types anything.
            WriteLiteral(" = \"\";\r\n        $(document).ready(function () {\r\n            passwordValueChanged");
            EndContext();
            BeginContext(723, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(732, 45, true);
            WriteLiteral("();\r\n            var confirmPasswordValue = \"");
            EndContext();
            BeginContext(778, 35, false);
            // The Confirm config value is written inside a JS string. If the helper yields null,
            // Write emits nothing and the string is empty, so only the exact text true fades in
            // the confirm label and input.
            Write(ParameterHelper.GetValueFromConfig(Model, "Confirm"));
            EndContext();
            BeginContext(813, 91, true);
            WriteLiteral("\";\r\n            if (confirmPasswordValue === \"true\") {\r\n                $(\"#confirmPassword");
            EndContext();
            BeginContext(906, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(915, 44, true);
            WriteLiteral("\").fadeIn();\r\n                $(\"#lblConfirm");
            EndContext();
            BeginContext(961, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(970, 53, true);
            WriteLiteral("\").fadeIn();\r\n            }\r\n            hidePassword");
            EndContext();
            BeginContext(1025, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1034, 4, true);
            WriteLiteral(" = \"");
            EndContext();
            BeginContext(1040, 49, false);
            // A null HideLength becomes "false". The ready handler then compares with === "true",
            // so masking at load needs lowercase true exactly, while the show/hide-decrypted
            // functions lowercase their own copy first.
            Write(ParameterHelper.GetValueFromConfig(Model, "HideLength") ?? "false");
            EndContext();
            BeginContext(1090, 32, true);
            WriteLiteral("\";\r\n            if (hidePassword");
            EndContext();
            BeginContext(1124, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1133, 43, true);
            // When masking is on, the **** boxes are shown and the real inputs hidden. The confirm
            // input was faded in just above and is hidden again here, so with both Confirm and
            // HideLength true the user sees two **** boxes until one is focused. The real input is
            // selected by pwd plus Model.Name, which matches its id further down.
            WriteLiteral(" === \"true\") {\r\n                $(\"#pwdMask");
            EndContext();
            BeginContext(1178, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1187, 35, true);
            WriteLiteral("\").show();\r\n                $(\"#pwd");
            EndContext();
            BeginContext(1224, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(1235, 48, true);
            WriteLiteral("\").hide();\r\n\r\n                $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(1285, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1294, 47, true);
            WriteLiteral("\").show();\r\n                $(\"#confirmPassword");
            EndContext();
            BeginContext(1343, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1352, 62, true);
            // When masking is off, the real inputs are shown and the masks hidden. If the confirm
            // section was not rendered, #confirmPassword matches no element and jQuery does
            // nothing.
            WriteLiteral("\").hide();\r\n            } else {\r\n                 $(\"#pwdMask");
            EndContext();
            BeginContext(1416, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1425, 36, true);
            WriteLiteral("\").hide();\r\n                 $(\"#pwd");
            EndContext();
            BeginContext(1463, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(1474, 49, true);
            WriteLiteral("\").show();\r\n\r\n                 $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(1525, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1534, 48, true);
            WriteLiteral("\").hide();\r\n                 $(\"#confirmPassword");
            EndContext();
            BeginContext(1584, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(1593, 363, true);
            // isFromScheduledStartTask is a page-level global read here. If it is not declared,
            // the ReferenceError jumps to the catch and setInvalidMessageFromTranslations is
            // skipped as well. When it is truthy, every .view-password-box button on the page is
            // hidden, not only this parameter's.
            WriteLiteral(@""").show();
            }
            try {
                //hide the buttons if the parameter is loaded from edit schedule
                if (isFromScheduledStartTask) {
                    $("".view-password-box"").hide();
                }
                //set the invalid message from the translations
                setInvalidMessageFromTranslations");
            EndContext();
            BeginContext(1958, 8, false);
            Write(Model.Id);
            EndContext();
            // The empty catch swallows the error. In that case invalidMessage stays "" and a
            // failed complexity check shows an empty message span.
            BeginContext(1967, 232, true);
            WriteLiteral(@"();
            } catch (jsException) {
                //javascript exception
            }
        })

           //set the current invalid message from the translations
           function setInvalidMessageFromTranslations");
            EndContext();
            BeginContext(2201, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(2210, 148, true);
            // setInvalidMessageFromTranslations reads the Complexity config written just below. A
            // blank value returns at once and leaves invalidMessage as "".
            WriteLiteral("()\r\n           {\r\n                //retrieve the \'invalid message\' value from the current language object\r\n               var complexityPassword = \"");
            EndContext();
            BeginContext(2360, 38, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "Complexity"));
            EndContext();
            // Complexity is percent-escaped JSON, so unescape runs before JSON.parse. If
            // invalidMessage is an array, the code finds the language whose lowercased shortName
            // equals the global currentLanguage and takes the translationValue of the first entry
            // with that languageId. For example, with currentLanguage "de", a language {id:2,
            // shortName:"DE"} and entries [{languageId:1},{languageId:2, translationValue:"X"}],
            // the result is "X". If nothing matches, the value stays "". A non-array
            // invalidMessage is used as it is.
            BeginContext(2399, 1130, true);
            WriteLiteral(@""";
               if (complexityPassword.trim() !== """") {
                   complexityPassword = JSON.parse(unescape(complexityPassword));
                   if (complexityPassword === undefined || 
                       complexityPassword.invalidMessage === null ||
                       complexityPassword.invalidMessage === undefined) {
                       return;
                   }
                   //only if we have an array type
                   if (Array.isArray(complexityPassword.invalidMessage)) {
                       //get the current language object
                       var languageObject = getAllLanguages().find(a => a.shortName.toLowerCase() === currentLanguage);
                       if (languageObject === null ||
                           languageObject === undefined) {
                           return;
                       }
                       for (var i = 0; i < complexityPassword.invalidMessage.length; i++) {
                           if (complexityPassword.invalidMessage[i].languageId === languageObject.id) {
                               invalidMessage");
            EndContext();
            BeginContext(3531, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3540, 241, true);
            WriteLiteral(@" = complexityPassword.invalidMessage[i].translationValue;
                               return;
                           }
                       }
                   }
                   else {
                       invalidMessage");
            EndContext();
            BeginContext(3783, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3792, 175, true);
            WriteLiteral(@" = complexityPassword.invalidMessage;
                   }
               }
            }

            //check for upper case letters
            function checkUpperCase");
            EndContext();
            BeginContext(3969, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(3978, 150, true);
            // The upper- and lower-case checks test ASCII ranges only. "Ä" fails /[A-Z]/ but
            // passes the high-ANSI check below.
            WriteLiteral("(input) {\r\n                return /[A-Z]/.test(input);\r\n            }\r\n            //check for lower case letters\r\n            function checkLowerCase");
            EndContext();
            BeginContext(4130, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4139, 135, true);
            WriteLiteral("(input) {\r\n                return /[a-z]/.test(input);\r\n            }\r\n            //check for digits\r\n            function checkDigits");
            EndContext();
            BeginContext(4276, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4285, 133, true);
            // The minus, underline and space checks each pass if the character occurs at least
            // once anywhere in the input.
            WriteLiteral("(input) {\r\n                return /[0-9]/.test(input);\r\n            }\r\n            //check for minus\r\n            function checkMinus");
            EndContext();
            BeginContext(4420, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4429, 139, true);
            WriteLiteral("(input) {\r\n                return /[-]/.test(input);\r\n            }\r\n            //check for underline\r\n            function checkUnderline");
            EndContext();
            BeginContext(4570, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4579, 131, true);
            WriteLiteral("(input) {\r\n                return /[_]/.test(input);\r\n            }\r\n            //check for space\r\n            function checkSpace");
            EndContext();
            BeginContext(4712, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4721, 137, true);
            WriteLiteral("(input) {\r\n                return /[ ]/.test(input);\r\n            }\r\n            //check for brackets\r\n            function checkBrackets");
            EndContext();
            BeginContext(4860, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(4869, 218, true);
            // The bracket class holds { } < > ( ) [ ]. The C# string doubles the backslashes so
            // the browser receives \[ and \] inside the character class.
            WriteLiteral("(input) {\r\n                //check regex for [, ], (, ), {, }, <, >\r\n                return /[{}<>[)()\\[\\]]/.test(input);\r\n            }\r\n            //check for high ansi characters\r\n            function checkHighAnsi");
            EndContext();
            BeginContext(5089, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5098, 339, true);
            // charCodeAt() with no argument reads position 0 of the one-character string. The
            // check passes on the first UTF-16 code unit of 128 or more: "café" passes at é (233),
            // and "cafe" loops to the end and fails.
            WriteLiteral(@"(input) {
                for (var i = 0; i < input.length; i++) {
                    if (input[i].charCodeAt() >= 128) {
                        return true;
                    }
                }
                return false;
            }
            //check for special characters
            function checkSpecialCharacters");
            EndContext();
            BeginContext(5439, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5448, 47, true);
            // The special-character pattern is split across this write and the next. Its ranges
            // cover space through slash, colon through at-sign, left bracket through backtick, and
            // left brace through tilde, which is all ASCII punctuation plus space. Because the
            // lookahead only needs one such character somewhere, "abc!" passes and "abc1" fails.
            WriteLiteral("(input) {\r\n                return /(?=.*[ -\\/:-");
            EndContext();
            BeginContext(5496, 131, true);
            WriteLiteral(@"@\[-\`{-~]{1,})/.test(input);
             }
           //hide the password with the mask ****
        function hidePasswordMask");
            EndContext();
            BeginContext(5629, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5638, 84, true);
            // hidePasswordMask runs when the **** box gets focus. It always hides the validator's
            // error label for pwdHidden first; then, only if masking is on, it swaps the box for
            // the real input and focuses it so typing goes there.
            WriteLiteral("() {\r\n                //hide the password error label\r\n                $(\"#pwdHidden");
            EndContext();
            BeginContext(5724, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5733, 50, true);
            WriteLiteral("-error\").hide();\r\n                if (hidePassword");
            EndContext();
            BeginContext(5785, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5794, 91, true);
            WriteLiteral(" !== \"true\") {\r\n                    return;\r\n                }\r\n                $(\"#pwdMask");
            EndContext();
            BeginContext(5887, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(5896, 35, true);
            WriteLiteral("\").hide();\r\n                $(\"#pwd");
            EndContext();
            BeginContext(5933, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(5944, 35, true);
            WriteLiteral("\").show();\r\n                $(\"#pwd");
            EndContext();
            BeginContext(5981, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(5992, 132, true);
            // showPasswordMask runs on blur of the real input and puts the **** box back in front
            // when masking is on. With masking off it returns without changing anything.
            WriteLiteral("\").focus();\r\n             }\r\n            //show only the **** instead of password for confirm\r\n            function showPasswordMask");
            EndContext();
            BeginContext(6126, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6135, 38, true);
            WriteLiteral("() {\r\n                if (hidePassword");
            EndContext();
            BeginContext(6175, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6184, 90, true);
            WriteLiteral(" !== \"true\") {\r\n                    return;\r\n                }\r\n               $(\"#pwdMask");
            EndContext();
            BeginContext(6276, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6285, 34, true);
            WriteLiteral("\").show();\r\n               $(\"#pwd");
            EndContext();
            BeginContext(6321, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(6332, 128, true);
            // hidePasswordMaskConfirm does the same swap for the confirm pair and focuses the
            // confirm input. Unlike hidePasswordMask, it does not hide the error label.
            WriteLiteral("\").hide()\r\n             }\r\n             //hide the confirm password with the mask\r\n             function hidePasswordMaskConfirm");
            EndContext();
            BeginContext(6462, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6471, 38, true);
            WriteLiteral("() {\r\n                if (hidePassword");
            EndContext();
            BeginContext(6511, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6520, 99, true);
            WriteLiteral(" !== \"true\") {\r\n                    return;\r\n                }\r\n                 $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(6621, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6630, 48, true);
            WriteLiteral("\").hide();\r\n                 $(\"#confirmPassword");
            EndContext();
            BeginContext(6680, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6689, 48, true);
            WriteLiteral("\").show();\r\n                 $(\"#confirmPassword");
            EndContext();
            BeginContext(6739, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6748, 144, true);
            // showPasswordMaskConfirm runs on blur of the confirm input. It hides the error label,
            // then re-covers the confirm input with its **** box when masking is on.
            WriteLiteral("\").focus();\r\n              }\r\n              //show only the **** instead of password for confirm\r\n              function showPasswordMaskConfirm");
            EndContext();
            BeginContext(6894, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6903, 84, true);
            WriteLiteral("() {\r\n                //hide the password error label\r\n                $(\"#pwdHidden");
            EndContext();
            BeginContext(6989, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(6998, 50, true);
            WriteLiteral("-error\").hide();\r\n                if (hidePassword");
            EndContext();
            BeginContext(7050, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7059, 98, true);
            WriteLiteral(" !== \"true\") {\r\n                    return;\r\n                }\r\n                $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(7159, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7168, 47, true);
            WriteLiteral("\").show();\r\n                $(\"#confirmPassword");
            EndContext();
            BeginContext(7217, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7226, 111, true);
            // showPasswordDecrypted runs on mousedown of an eye button. Without an argument it
            // targets the main input and switches its type to text. If HideLength is true in any
            // case, it also removes the mask so the now-plain text is visible.
            WriteLiteral("\").hide();\r\n        }\r\n         //show password decrypted in plain text\r\n        function showPasswordDecrypted");
            EndContext();
            BeginContext(7339, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7348, 45, true);
            WriteLiteral("(isConfirm) {\r\n            var hideLength = \"");
            EndContext();
            BeginContext(7395, 49, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "HideLength") ?? "false");
            EndContext();
            BeginContext(7445, 71, true);
            WriteLiteral("\";\r\n            if (isConfirm === undefined) {\r\n                $(\"#pwd");
            EndContext();
            BeginContext(7518, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(7529, 117, true);
            WriteLiteral("\").attr(\"type\", \"text\");\r\n                if (hideLength.toLowerCase() === \"true\") {\r\n                    $(\"#pwdMask");
            EndContext();
            BeginContext(7648, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7657, 39, true);
            WriteLiteral("\").hide();\r\n                    $(\"#pwd");
            EndContext();
            BeginContext(7698, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(7709, 88, true);
            WriteLiteral("\").show();\r\n                }\r\n            } else {\r\n                $(\"#confirmPassword");
            EndContext();
            BeginContext(7799, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(7808, 60, true);
            // The confirm branch switches the confirm input to text. The C# expression writes a
            // bool, so hasConfirm holds "True" or "False" and is lowercased before comparing. For
            // example, Confirm "TRUE" lowers to "true", writes True, and toLowerCase gives "true";
            // the mask is then lifted only if HideLength is also true.
            WriteLiteral("\").attr(\"type\", \"text\");\r\n                var hasConfirm = \"");
            EndContext();
            BeginContext(7870, 56, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "Confirm")?.ToLower() == "true");
            EndContext();
            BeginContext(7927, 141, true);
            WriteLiteral("\";\r\n                if (hasConfirm.toLowerCase() === \"true\" && hideLength.toLowerCase() === \"true\") {\r\n                    $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(8070, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8079, 51, true);
            WriteLiteral("\").hide();\r\n                    $(\"#confirmPassword");
            EndContext();
            BeginContext(8132, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8141, 132, true);
            // hidePasswordDecrypted mirrors showPasswordDecrypted on mouseup and mouseout. It
            // restores type password and, when HideLength is true, brings the **** box back over
            // the matching input.
            WriteLiteral("\").show();\r\n                }\r\n              }\r\n        }\r\n        //hide the password value\r\n        function hidePasswordDecrypted");
            EndContext();
            BeginContext(8275, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8284, 45, true);
            WriteLiteral("(isConfirm) {\r\n            var hideLength = \"");
            EndContext();
            BeginContext(8331, 49, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "HideLength") ?? "false");
            EndContext();
            BeginContext(8381, 73, true);
            WriteLiteral("\";\r\n            if (isConfirm === undefined) {\r\n                  $(\"#pwd");
            EndContext();
            BeginContext(8456, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(8467, 121, true);
            WriteLiteral("\").attr(\"type\", \"password\");\r\n                if (hideLength.toLowerCase() === \"true\") {\r\n                    $(\"#pwdMask");
            EndContext();
            BeginContext(8590, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8599, 39, true);
            WriteLiteral("\").show();\r\n                    $(\"#pwd");
            EndContext();
            BeginContext(8640, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(8651, 89, true);
            WriteLiteral("\").hide();\r\n                }\r\n            } else {\r\n                 $(\"#confirmPassword");
            EndContext();
            BeginContext(8742, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(8751, 64, true);
            WriteLiteral("\").attr(\"type\", \"password\");\r\n                var hasConfirm = \"");
            EndContext();
            BeginContext(8817, 56, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "Confirm")?.ToLower() == "true");
            EndContext();
            BeginContext(8874, 141, true);
            WriteLiteral("\";\r\n                if (hasConfirm.toLowerCase() === \"true\" && hideLength.toLowerCase() === \"true\") {\r\n                    $(\"#pwdMaskConfirm");
            EndContext();
            BeginContext(9017, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9026, 51, true);
            WriteLiteral("\").show();\r\n                    $(\"#confirmPassword");
            EndContext();
            BeginContext(9079, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9088, 139, true);
            // passwordValueChanged runs at load and on each keyup of the main input. It reads the
            // real input's value, checks it against the Complexity rules, and records the result
            // in pwdHidden and in the confirm field's enabled state.
            WriteLiteral("\").hide();\r\n                }\r\n              }\r\n            }\r\n            //password validation\r\n            function passwordValueChanged");
            EndContext();
            BeginContext(9229, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9238, 75, true);
            WriteLiteral("() {\r\n                try {\r\n                    var passwordText = $(\"#pwd");
            EndContext();
            BeginContext(9315, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(9326, 101, true);
            WriteLiteral("\").val();\r\n                    if (passwordText.length == 0) {\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(9429, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9438, 54, true);
            WriteLiteral("\").val(\"true\");\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(9494, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(9503, 116, true);
            // An empty value sets the flag to "true", revalidates and returns before any
            // complexity rule runs. An empty field is therefore left to the required class, and
            // the confirm field's disabled state is not touched.
            WriteLiteral("\").valid();\r\n                        return;\r\n                    }\r\n                    var passwordConfigValue = \"");
            EndContext();
            BeginContext(9621, 38, false);
            Write(ParameterHelper.GetValueFromConfig(Model, "Complexity"));
            EndContext();
            BeginContext(9660, 1073, true);
            // Complexity's length and maximumLength are strings (trim is called on them), and
            // JavaScript coerces them when comparing with the input length. With length "8" and
            // exactLength false, "abc12" gives 5 < 8 and fails; with exactLength true only exactly
            // 8 characters pass. A blank maximumLength skips the upper bound.
            WriteLiteral(@""";
                    var isValid = true;
                    if (passwordConfigValue.trim() !== """") {
                        var passwordObject = JSON.parse(unescape(passwordConfigValue));
                        if (passwordObject.length.trim() != """") {
                            if (passwordObject.exactLength) {
                                if (passwordText.length != passwordObject.length) {
                                    isValid = false;
                                }
                            } else {
                                if (passwordText.length < passwordObject.length) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.maximumLength.trim() !== """" && passwordObject.maximumLength < passwordText.length) {
                                isValid = false;
                            }

                            if (passwordObject.hasBrackets) {
 ");
            WriteLiteral("                               if (!checkBrackets");
            EndContext();
            BeginContext(10735, 8, false);
            Write(Model.Id);
            EndContext();
            // Each enabled has* flag demands at least one character of its class. Every check
            // runs, and any single failure leaves isValid false. All these checks and the message
            // update sit inside the test for a non-blank length, so a blank length applies no rule
            // and keeps isValid true.
            BeginContext(10744, 250, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasDigits) {
                                if (!checkDigits");
            EndContext();
            BeginContext(10996, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11005, 254, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasHighAnsi) {
                                if (!checkHighAnsi");
            EndContext();
            BeginContext(11261, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11270, 256, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasLowerCase) {
                                if (!checkLowerCase");
            EndContext();
            BeginContext(11528, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11537, 248, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasMinus) {
                                if (!checkMinus");
            EndContext();
            BeginContext(11787, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(11796, 248, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasSpace) {
                                if (!checkSpace");
            EndContext();
            BeginContext(12046, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12055, 272, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasSpecialCharacters) {
                                if (!checkSpecialCharacters");
            EndContext();
            BeginContext(12329, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12338, 256, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasUnderline) {
                                if (!checkUnderline");
            EndContext();
            BeginContext(12596, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12605, 256, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (passwordObject.hasUpperCase) {
                                if (!checkUpperCase");
            EndContext();
            BeginContext(12863, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(12872, 225, true);
            WriteLiteral(@"(passwordText)) {
                                    isValid = false;
                                }
                            }

                            if (!isValid) {
                                $(""#msg");
            // On failure the message span fades in with this parameter's translated text, the flag
            // is cleared to "", and valid() asks jQuery Validate to re-check the required flag
            // input.
            EndContext();
            BeginContext(13099, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13108, 53, true);
            WriteLiteral("\").fadeIn();\r\n                                $(\"#msg");
            EndContext();
            BeginContext(13163, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13172, 22, true);
            WriteLiteral("\").text(invalidMessage");
            EndContext();
            BeginContext(13196, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13205, 49, true);
            WriteLiteral(");\r\n                                $(\"#pwdHidden");
            EndContext();
            BeginContext(13256, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13265, 58, true);
            WriteLiteral("\").val(\"\");\r\n                                $(\"#pwdHidden");
            EndContext();
            BeginContext(13325, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13334, 90, true);
            // On success the message fades out, the flag is set back to "true", and valid() is
            // called again.
            WriteLiteral("\").valid();\r\n                            } else {\r\n                                $(\"#msg");
            EndContext();
            BeginContext(13426, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13435, 60, true);
            WriteLiteral("\").fadeOut();\r\n                                $(\"#pwdHidden");
            EndContext();
            BeginContext(13497, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13506, 62, true);
            WriteLiteral("\").val(\"true\");\r\n                                $(\"#pwdHidden");
            EndContext();
            BeginContext(13570, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13579, 175, true);
            WriteLiteral(@""").valid();
                            }
                        }
                    }
                     if (!isValid) {
                        $(""#confirmPassword");
            EndContext();
            BeginContext(13756, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13765, 77, true);
            WriteLiteral("\").prop(\"disabled\", \"disabled\");\r\n                        $(\"#confirmPassword");
            EndContext();
            BeginContext(13844, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13853, 87, true);
            WriteLiteral("\").val(\"\");\r\n                     } else {\r\n                        $(\"#confirmPassword");
            EndContext();
            BeginContext(13942, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(13951, 218, true);
            // The empty catch stops the function silently on any error. Examples are malformed
            // Complexity JSON, or the hidden-parameter branch, where no #pwd element exists, val()
            // returns undefined and reading .length throws.
            WriteLiteral(@""").prop(""disabled"","""");
                  }
                } catch (exception) {

                 }
               }
               //password changed in confirm field
               function pwdConfirmChanged");
            // pwdConfirmChanged runs on each keyup in the confirm input and compares it with the
            // main input. On a match it hides the "do not match" text and sets the flag to "true".
            // On a mismatch it shows the text, clears the flag, revalidates, and then hides the
            // validator's error label so that only the confirm message is shown.
            EndContext();
            BeginContext(14171, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14180, 107, true);
            WriteLiteral("(pwdControl) {\r\n                   var text = $(pwdControl).val();\r\n                   if (text === $(\"#pwd");
            EndContext();
            BeginContext(14289, 10, false);
            Write(Model.Name);
            EndContext();
            BeginContext(14300, 50, true);
            WriteLiteral("\").val()) {\r\n                       $(\"#confirmMsg");
            EndContext();
            BeginContext(14352, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14361, 51, true);
            WriteLiteral("\").fadeOut();\r\n                       $(\"#pwdHidden");
            EndContext();
            BeginContext(14414, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14423, 53, true);
            WriteLiteral("\").val(\"true\");\r\n                       $(\"#pwdHidden");
            EndContext();
            BeginContext(14478, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14487, 80, true);
            WriteLiteral("\").valid();\r\n                    } else {\r\n                       $(\"#confirmMsg");
            EndContext();
            BeginContext(14569, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14578, 50, true);
            WriteLiteral("\").fadeIn();\r\n                       $(\"#pwdHidden");
            EndContext();
            BeginContext(14630, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14639, 49, true);
            WriteLiteral("\").val(\"\");\r\n                       $(\"#pwdHidden");
            EndContext();
            BeginContext(14690, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14699, 49, true);
            WriteLiteral("\").valid();\r\n                       $(\"#pwdHidden");
            EndContext();
            BeginContext(14750, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14759, 156, true);
            WriteLiteral("-error\").hide();\r\n                    }\r\n               }\r\n               //password changed in confirm field\r\n               function mainPwdConfirmChanged");
            EndContext();
            BeginContext(14917, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(14926, 42, true);
            WriteLiteral("(pwdControl) {\r\n                     if (\"");
            EndContext();
            BeginContext(14970, 56, false);
            // The C# comparison writes True when Confirm is not "true" (missing, null or "no"),
            // and that lowercases to "true", so the function returns at once. Only when Confirm is
            // "true" does the check below run.
            Write(ParameterHelper.GetValueFromConfig(Model, "Confirm")?.ToLower() != "true");
            EndContext();
            BeginContext(15027, 305, true);
            WriteLiteral(@""".toLowerCase()===""true"") {
                         return;
                      }
                     var text = $(pwdControl).val();
                     //only if the user can write in the confirm password field will have the validation
                     var isDisabled = $(""#confirmPassword");
            EndContext();
            BeginContext(15334, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15343, 75, true);
            // mainPwdConfirmChanged runs on blur of the main input. A match with the confirm value
            // always marks the flag valid. A mismatch is reported only while the confirm input is
            // enabled, so after an invalid password, which disabled and emptied it, nothing
            // changes.
            WriteLiteral("\").prop(\"disabled\");\r\n                     if (text === $(\"#confirmPassword");
            EndContext();
            BeginContext(15420, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15429, 51, true);
            WriteLiteral("\").val()) {\r\n                        $(\"#confirmMsg");
            EndContext();
            BeginContext(15482, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15491, 52, true);
            WriteLiteral("\").fadeOut();\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(15545, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15554, 54, true);
            WriteLiteral("\").val(\"true\");\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(15610, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15619, 98, true);
            WriteLiteral("\").valid();\r\n                     } else if (!isDisabled){\r\n                        $(\"#confirmMsg");
            EndContext();
            BeginContext(15719, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15728, 51, true);
            WriteLiteral("\").fadeIn();\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(15781, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15790, 50, true);
            WriteLiteral("\").val(\"\");\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(15842, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15851, 50, true);
            WriteLiteral("\").valid();\r\n                        $(\"#pwdHidden");
            EndContext();
            BeginContext(15903, 8, false);
            Write(Model.Id);
            EndContext();
            BeginContext(15912, 72, true);
            WriteLiteral("-error\").hide();\r\n                     }\r\n            }\r\n    </script>\r\n");
            EndContext();
            // If any Regex entry exists, the second script registers a real pattern check. The
            // default message is English and is replaced below by a culture-specific or custom
            // message.
            if (Model.Config.Any(x => x.Name.Equals("Regex")))
            {
                BeginContext(16050, 151, true);
                WriteLiteral("        <script type=\"text/javascript\">\r\n\r\n            $(document).ready(function () {\r\n\r\n                var regexMessage = \"Regex doesn\'t match.\"\r\n\r\n");
                EndContext();
                // Reads the culture cookie from the current request. The German message is chosen
                // only when the cookie equals exactly c=de-DE|uic=de-DE; any other culture keeps
                // the English default.
                var httpContext = HttpContextAccessor.HttpContext;
                var culture = httpContext.Request.Cookies["_culture"];
                if (culture == "c=de-DE|uic=de-DE")
                {
                    BeginContext(16441, 20, true);
                    WriteLiteral("                    ");
                    EndContext();
                    BeginContext(16463, 65, true);
                    WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
                    EndContext();
                }

                // A CustomRegexMessage entry overrides both defaults, even when its Value is
                // empty. It is written inside single quotes in the script, after HTML encoding.
                var msg = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (msg != null)
                {
                    BeginContext(16726, 19, true);
                    WriteLiteral("                   ");
                    EndContext();
                    BeginContext(16747, 17, true);
                    WriteLiteral(" regexMessage = \'");
                    EndContext();
                    BeginContext(16765, 24, false);
                    Write(msg.Value);
                    EndContext();
                    BeginContext(16789, 4, true);
                    WriteLiteral("\';\r\n");
                    EndContext();
                }
                BeginContext(16829, 47, true);
                // The method name regex_ plus Model.Name equals a class on the inputs below, and
                // that is how jQuery Validate applies it to those fields.
                WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
                EndContext();
                BeginContext(16877, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(16887, 103, true);
                WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
                EndContext();
                BeginContext(16991, 83, false);
                // The first Regex entry's backslashes are doubled because the pattern is placed
                // inside a single-quoted JS string. For example, \d{4} is written as \\d{4}, and
                // the string literal turns it back into \d{4} before ReplaceUmlauts,
                // parseHtmlEntities and XRegExp are applied in that order.
                Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace(@"\", @"\\"));
                EndContext();
                BeginContext(17074, 150, true);
                // this.optional(element) is true for an empty field that has no required rule, so
                // an empty optional parameter passes without the pattern being tested.
                WriteLiteral("\')));\r\n                    return this.optional(element) || re.test(value);\r\n                }, regexMessage);\r\n            });\r\n\r\n        </script>\r\n");
                EndContext();
            }
            else
            {
                BeginContext(17438, 131, true);
                // Without a Regex entry, a method of the same name is still registered that always
                // returns true. This way the regex_ class on the inputs names a defined rule in
                // both branches.
                WriteLiteral("        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $.validator.addMethod(\"regex_");
                EndContext();
                BeginContext(17570, 10, false);
                Write(Model.Name);
                EndContext();
                BeginContext(17580, 126, true);
                WriteLiteral("\", function(value, element) {\r\n                    return true;\r\n                }, \'\');\r\n            });\r\n        </script>\r\n");
                EndContext();
            }
            BeginContext(17713, 129, true);
            // The label shows DisplayName, HTML-encoded.
            WriteLiteral("\r\n    <div class=\"form-group parameter-main-wrapper\">\r\n        <div class=\"col-lg-12\">\r\n            <label class=\"control-label\">");
            EndContext();
            BeginContext(17843, 17, false);
            Write(Model.DisplayName);
            EndContext();
            BeginContext(17860, 12, true);
            WriteLiteral("</label>\r\n\r\n");
            EndContext();
            // Optional parameters get the localized Tasks.Optional text in parentheses after the
            // label.
            if (Model.IsOptional)
            {
                BeginContext(17927, 1, true);
                WriteLiteral("(");
                EndContext();
                BeginContext(17929, 14, false);
                Write(Tasks.Optional);
                EndContext();
                BeginContext(17943, 1, true);
                WriteLiteral(")");
                EndContext();
            }
            BeginContext(17954, 35, true);
            WriteLiteral("\r\n            <button type=\"button\"");
            EndContext();
            // The refresh button starts out with the hide class. Its click passes the ViewData
            // triggerOnEmpty value, lowercased, to triggerDependencyCheck, so a bool True becomes
            // the JS literal true.
            BeginWriteAttribute("onclick", " onclick=\"", 17989, "\"", 18081, 3);
            WriteAttributeValue("", 17999, "triggerDependencyCheck($(this),", 17999, 31, true);
            WriteAttributeValue(" ", 18030, ViewData["triggerOnEmpty"].ToString().ToLower(), 18031, 48, false);
            WriteAttributeValue("", 18079, ");", 18079, 2, true);
            EndWriteAttribute();
            BeginContext(18082, 170, true);
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n        </div>\r\n        <div class=\"col-lg-12\">\r\n            ");
            EndContext();
            BeginContext(18253, 27, false);
            // The description is written through Html.Raw, without HTML encoding, so any markup in
            // it renders as markup.
            Write(Html.Raw(Model.Description));
            EndContext();
            BeginContext(18280, 30, true);
            WriteLiteral("\r\n        </div>\r\n        <div");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 18310, "\"", 18392, 3);
            WriteAttributeValue("", 18318, "col-lg-12", 18318, 9, true);
            WriteAttributeValue(" ", 18327, "parameter-wrapper", 18328, 18, true);
            // The hasDependencies class is added only when the parameter has at least one
            // dependent; otherwise an empty value is appended.
            WriteAttributeValue(" ", 18345, Model.Dependents.Any() ? "hasDependencies" : "", 18346, 46, false);
            EndWriteAttribute();
            BeginContext(18393, 3, true);
            WriteLiteral(">\r\n");
            EndContext();
            // A hidden parameter gets a single invisible password input that carries its default
            // value. It has no mask, no eye button, no confirm section and no pwdHidden flag.
            if (Model.Config.Any(x => x.Name.Equals("IsHidden") && x.Value == "true"))
            {
                // DefaultValue is converted with ToString once and reused for the value attribute
                // below.
                var defaultValue = Model.DefaultValue.ToString();
                BeginContext(18702, 22, true);
                WriteLiteral("                <input");
                EndContext();
                BeginWriteAttribute("class", " class=\"", 18724, "\"", 18872, 5);
                WriteAttributeValue("", 18732, "form-control", 18732, 12, true);
                WriteAttributeValue(" ", 18744, "thevalue", 18745, 9, true);
                // This HelperResult writes required into the class list only for non-optional
                // parameters. A mandatory parameter named Pin gets class="form-control thevalue
                // required regex_Pin".
                WriteAttributeValue(" ", 18753, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        BeginContext(18838, 8, true);
                        WriteLiteral("required");
                        EndContext();
                    }
                    PopWriter();
                }
                ), 18754, 100, false);
                WriteAttributeValue(" ", 18854, "regex_", 18855, 7, true);
                WriteAttributeValue("", 18861, Model.Name, 18861, 11, false);
                EndWriteAttribute();
                BeginContext(18873, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(18884, 8, false);
                Write(Model.Id);
                EndContext();
                BeginContext(18892, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(18906, 24, false);
                Write(Model.IdWfParameterGroup);
                EndContext();
                BeginContext(18930, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(18949, 101, false);
                // Only the DependsOn keys are joined, comma-separated: keys 3 and 7 give "3,7",
                // and an empty dictionary gives an empty attribute.
                Write(string.Join(",", Model.DependsOn.Select(pair => string.Format($"{pair.Key.ToString()}")).ToArray()));
                EndContext();
                BeginContext(19050, 49, true);
                WriteLiteral("\" autocomplete=\"new-password\" data-dependencies=\"");
                EndContext();
                BeginContext(19100, 50, false);
                // The dependent keys are joined the same way; the refresh button and the onblur
                // dependency check sit next to these attributes.
                Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
                EndContext();
                BeginContext(19150, 38, true);
                // This input has no id, so the script's #pwd selectors match nothing for hidden
                // parameters. jQuery calls on them do nothing, and the ones that read .length end
                // in the catch blocks above.
                WriteLiteral("\" type=\"password\" style=\"display:none\"");
                EndContext();
                BeginWriteAttribute("value", " value=\"", 19188, "\"", 19202, 1);
                WriteAttributeValue("", 19196, defaultValue, 19196, 6, false);
                EndWriteAttribute();
                BeginWriteAttribute("name", " name=\"", 19203, "\"", 19221, 1);
                WriteAttributeValue("", 19210, Model.Name, 19210, 11, false);
                EndWriteAttribute();
                // Blurring the hidden input runs only the dependency check, with the same
                // lowercased triggerOnEmpty flag.
                BeginWriteAttribute("onblur", " onblur=\"", 19222, "\"", 19304, 3);
                WriteAttributeValue("", 19231, "CheckDependencies(this,", 19231, 23, true);
                WriteAttributeValue(" ", 19254, ViewData["triggerOnEmpty"].ToString().ToLower(), 19255, 48, false);
                WriteAttributeValue("", 19303, ")", 19303, 1, true);
                EndWriteAttribute();
                BeginContext(19305, 5, true);
                WriteLiteral(" />\r\n");
                EndContext();
            }
            else{
                // The visible branch lays out the main password row: a **** box, the real input,
                // the message spans, and an eye button in a narrower column.
                BeginContext(19358, 172, true);
                WriteLiteral("                <div class=\"row\">\r\n                    <div class=\"col-md-10\">\r\n                        <!--Mask field with ****-->\r\n                        <div tabindex=0");
                EndContext();
                BeginWriteAttribute("id", " id=\"", 19530, "\"", 19553, 2);
                WriteAttributeValue("", 19535, "pwdMask", 19535, 7, true);
                WriteAttributeValue("", 19542, Model.Id, 19542, 11, false);
                EndWriteAttribute();
                // The **** box can take focus (tabindex 0), and focusing it calls
                // hidePasswordMask, which reveals the real input when masking is on.
                BeginWriteAttribute("onfocus", " onfocus=\"", 19554, "\"", 19593, 3);
                WriteAttributeValue("", 19564, "hidePasswordMask", 19564, 16, true);
                WriteAttributeValue("", 19580, Model.Id, 19580, 11, false);
                WriteAttributeValue("", 19591, "()", 19591, 2, true);
                EndWriteAttribute();
                BeginContext(19594, 77, true);
                WriteLiteral(" class=\"form-control\">****</div>\r\n                        <input tabindex=\"0\"");
                EndContext();
                // Every keyup re-runs the complexity check, which updates the message, the flag
                // and the confirm field's enabled state.
                BeginWriteAttribute("onkeyup", " onkeyup=\"", 19671, "\"", 19714, 3);
                WriteAttributeValue("", 19681, "passwordValueChanged", 19681, 20, true);
                WriteAttributeValue("", 19701, Model.Id, 19701, 11, false);
                WriteAttributeValue("", 19712, "()", 19712, 2, true);
                EndWriteAttribute();
                BeginContext(19715, 21, true);
                WriteLiteral(" style=\"display:none\"");
                EndContext();
                // error-location-id holds the id of the custom-error-main span written below, so
                // both carry the same Id suffix.
                BeginWriteAttribute("error-location-id", " error-location-id=\"", 19736, "\"", 19783, 2);
                WriteAttributeValue("", 19756, "custom-error-main-", 19756, 18, true);
                WriteAttributeValue("", 19774, Model.Id, 19774, 9, false);
                EndWriteAttribute();
                // The class list mirrors the hidden branch and adds custom-error-location;
                // required again appears only for non-optional parameters.
                BeginWriteAttribute("class", " class=\"", 19784, "\"", 19954, 6);
                WriteAttributeValue("", 19792, "form-control", 19792, 12, true);
                WriteAttributeValue(" ", 19804, "custom-error-location", 19805, 22, true);
                WriteAttributeValue(" ", 19826, "thevalue", 19827, 9, true);
                WriteAttributeValue(" ", 19835, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
                    {
                        BeginContext(19920, 8, true);
                        WriteLiteral("required");
                        EndContext();
                    }
                    PopWriter();
                }
                ), 19836, 100, false);
                WriteAttributeValue(" ", 19936, "regex_", 19937, 7, true);
                WriteAttributeValue("", 19943, Model.Name, 19943, 11, false);
                EndWriteAttribute();
                BeginContext(19955, 26, true);
                WriteLiteral(" type=\"password\" data-id=\"");
                EndContext();
                BeginContext(19982, 8, false);
                Write(Model.Id);
                EndContext();
                BeginContext(19990, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(20004, 24, false);
                Write(Model.IdWfParameterGroup);
                EndContext();
                BeginContext(20028, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(20047, 101, false);
                Write(string.Join(",", Model.DependsOn.Select(pair => string.Format($"{pair.Key.ToString()}")).ToArray()));
                EndContext();
                BeginContext(20148, 49, true);
                WriteLiteral("\" autocomplete=\"new-password\" data-dependencies=\"");
                EndContext();
                BeginContext(20198, 50, false);
                Write(string.Join(",", Model.Dependents.Select(x => x.Key)));
                EndContext();
                BeginContext(20248, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("name", " name=\"", 20249, "\"", 20267, 1);
                WriteAttributeValue("", 20256, Model.Name, 20256, 11, false);
                EndWriteAttribute();
                // The id uses Model.Name, not Model.Id, and the script's #pwd selectors are built
                // the same way. The two must stay in step.
                BeginWriteAttribute("id", " id=\"", 20268, "\"", 20289, 2);
                WriteAttributeValue("", 20273, "pwd", 20273, 3, true);
                WriteAttributeValue("", 20276, Model.Name, 20276, 13, false);
                EndWriteAttribute();
                // On blur three calls run in this order: the dependency check, then re-masking,
                // then the comparison with the confirm field.
                BeginWriteAttribute("onblur", " onblur=\"", 20290, "\"", 20441, 7);
                WriteAttributeValue("", 20299, "CheckDependencies(this,", 20299, 23, true);
                WriteAttributeValue(" ", 20322, ViewData["triggerOnEmpty"].ToString().ToLower(), 20323, 48, false);
                WriteAttributeValue("", 20371, "),showPasswordMask", 20371, 18, true);
                WriteAttributeValue("", 20389, Model.Id, 20389, 11, false);
                WriteAttributeValue("", 20400, "(),mainPwdConfirmChanged", 20400, 24, true);
                WriteAttributeValue("", 20424, Model.Id, 20424, 11, false);
                WriteAttributeValue("", 20435, "(this)", 20435, 6, true);
                EndWriteAttribute();
                BeginWriteAttribute("value", " value=\"", 20442, "\"", 20480, 1);
                // The default value is written directly into the password input's value attribute,
                // HTML-encoded.
                WriteAttributeValue("", 20450, Model.DefaultValue.ToString(), 20450, 30, false);
                EndWriteAttribute();
                BeginContext(20481, 34, true);
                WriteLiteral(" />\r\n                        <span");
                EndContext();
                // This span receives the translated invalid-message text and is faded in or out by
                // passwordValueChanged.
                BeginWriteAttribute("id", " id=\"", 20515, "\"", 20534, 2);
                WriteAttributeValue("", 20520, "msg", 20520, 3, true);
                WriteAttributeValue("", 20523, Model.Id, 20523, 11, false);
                EndWriteAttribute();
                BeginContext(20535, 88, true);
                WriteLiteral(" style=\"color:red;display:none;font-weight: bold\"></span>\r\n                        <span");
                EndContext();
                // This empty span has the id that the main input's error-location-id attribute
                // names.
                BeginWriteAttribute("id", " id=\"", 20623, "\"", 20657, 2);
                WriteAttributeValue("", 20628, "custom-error-main-", 20628, 18, true);
                WriteAttributeValue("", 20646, Model.Id, 20646, 11, false);
                EndWriteAttribute();
                BeginContext(20658, 189, true);
                WriteLiteral("></span>\r\n                    </div>\r\n                    <div class=\"col-md-2\">\r\n                        <button type=\"button\" tabindex=\"1\" class=\"btn btn-md btn-default view-password-box\"");
                EndContext();
                // The eye button shows plain text while the mouse is pressed and restores masking
                // on release or when the pointer leaves. Calling it without an argument targets
                // the main input.
                BeginWriteAttribute("onmousedown", " onmousedown=\"", 20847, "\"", 20895, 3);
                WriteAttributeValue("", 20861, "showPasswordDecrypted", 20861, 21, true);
                WriteAttributeValue("", 20882, Model.Id, 20882, 11, false);
                WriteAttributeValue("", 20893, "()", 20893, 2, true);
                EndWriteAttribute();
                BeginWriteAttribute("onmouseup", " onmouseup=\"", 20896, "\"", 20942, 3);
                WriteAttributeValue("", 20908, "hidePasswordDecrypted", 20908, 21, true);
                WriteAttributeValue("", 20929, Model.Id, 20929, 11, false);
                WriteAttributeValue("", 20940, "()", 20940, 2, true);
                EndWriteAttribute();
                BeginWriteAttribute("onmouseout", " onmouseout=\"", 20943, "\"", 20990, 3);
                WriteAttributeValue("", 20956, "hidePasswordDecrypted", 20956, 21, true);
                WriteAttributeValue("", 20977, Model.Id, 20977, 11, false);
                WriteAttributeValue("", 20988, "()", 20988, 2, true);
                EndWriteAttribute();
                BeginContext(20991, 142, true);
                WriteLiteral("><i class=\"glyphicon glyphicon-eye-open\"></i></button>\r\n                    </div>\r\n                </div>\r\n                <input type=\"text\"");
                EndContext();
                // pwdHidden is an invisible text input marked required that starts as "true". The
                // scripts set it to "" for a failed check and to "true" for a passing one and then
                // call valid(), which makes it the field that carries complexity and match errors.
                BeginWriteAttribute("id", " id=\"", 21133, "\"", 21158, 2);
                WriteAttributeValue("", 21138, "pwdHidden", 21138, 9, true);
                WriteAttributeValue("", 21147, Model.Id, 21147, 11, false);
                EndWriteAttribute();
                BeginContext(21159, 48, true);
                WriteLiteral(" style=\"display:none\" value=\"true\" required />\r\n");
                EndContext();
                // The confirm section is written only when Confirm lowercases to "true". This
                // server-side test lets "True" through, while the client ready handler fades the
                // field in only for exact lowercase true.
                if (ParameterHelper.GetValueFromConfig(Model, "Confirm")?.ToLower() == "true")
                {
                    BeginContext(21331, 168, true);
                    WriteLiteral("\r\n                        <br />\r\n                        <div class=\"row\">\r\n                            <div class=\"col-md-10\">\r\n                                <label");
                    EndContext();
                    BeginWriteAttribute("id", " id=\"", 21499, "\"", 21525, 2);
                    WriteAttributeValue("", 21504, "lblConfirm", 21504, 10, true);
                    WriteAttributeValue("", 21514, Model.Id, 21514, 11, false);
                    EndWriteAttribute();
                    BeginContext(21526, 1, true);
                    WriteLiteral(">");
                    EndContext();
                    BeginContext(21528, 21, false);
                    Write(Tasks.PasswordConfirm);
                    EndContext();
                    BeginContext(21549, 57, true);
                    WriteLiteral("</label>\r\n                                <div tabindex=0");
                    EndContext();
                    // The confirm **** box calls hidePasswordMaskConfirm on focus to reveal the
                    // confirm input.
                    BeginWriteAttribute("id", " id=\"", 21606, "\"", 21636, 2);
                    WriteAttributeValue("", 21611, "pwdMaskConfirm", 21611, 14, true);
                    WriteAttributeValue("", 21625, Model.Id, 21625, 11, false);
                    EndWriteAttribute();
                    BeginWriteAttribute("onfocus", " onfocus=\"", 21637, "\"", 21683, 3);
                    WriteAttributeValue("", 21647, "hidePasswordMaskConfirm", 21647, 23, true);
                    WriteAttributeValue("", 21670, Model.Id, 21670, 11, false);
                    WriteAttributeValue("", 21681, "()", 21681, 2, true);
                    EndWriteAttribute();
                    BeginContext(21684, 83, true);
                    WriteLiteral(" class=\"form-control\">****</div>\r\n                                <input tabindex=0");
                    EndContext();
                    // The confirm input always has the required class, whether or not the
                    // parameter is optional, and it shares the regex_ rule of the main input.
                    BeginWriteAttribute("class", " class=\"", 21767, "\"", 21838, 5);
                    WriteAttributeValue("", 21775, "form-control", 21775, 12, true);
                    WriteAttributeValue(" ", 21787, "custom-error-location", 21788, 22, true);
                    WriteAttributeValue(" ", 21809, "required", 21810, 9, true);
                    WriteAttributeValue(" ", 21818, "regex_", 21819, 7, true);
                    WriteAttributeValue("", 21825, Model.Name, 21825, 13, false);
                    EndWriteAttribute();
                    BeginWriteAttribute("error-location-id", " error-location-id=\"", 21839, "\"", 21889, 2);
                    WriteAttributeValue("", 21859, "custom-error-confirm-", 21859, 21, true);
                    WriteAttributeValue("", 21880, Model.Id, 21880, 9, false);
                    EndWriteAttribute();
                    // Each keyup in the confirm input compares it with the main input through
                    // pwdConfirmChanged.
                    BeginWriteAttribute("onkeyup", " onkeyup=\"", 21890, "\"", 21934, 3);
                    WriteAttributeValue("", 21900, "pwdConfirmChanged", 21900, 17, true);
                    WriteAttributeValue("", 21917, Model.Id, 21917, 11, false);
                    WriteAttributeValue("", 21928, "(this)", 21928, 6, true);
                    EndWriteAttribute();
                    BeginContext(21935, 16, true);
                    WriteLiteral(" type=\"password\"");
                    EndContext();
                    // Blurring the confirm input re-masks it through showPasswordMaskConfirm.
                    BeginWriteAttribute("onblur", " onblur=\"", 21951, "\"", 21996, 3);
                    WriteAttributeValue("", 21960, "showPasswordMaskConfirm", 21960, 23, true);
                    WriteAttributeValue("", 21983, Model.Id, 21983, 11, false);
                    WriteAttributeValue("", 21994, "()", 21994, 2, true);
                    EndWriteAttribute();
                    BeginContext(21997, 21, true);
                    WriteLiteral(" style=\"display:none\"");
                    EndContext();
                    // The confirm input starts disabled and holds the default value.
                    // passwordValueChanged enables it only after the main value passes the
                    // complexity rules, and otherwise empties it.
                    BeginWriteAttribute("id", " id=\"", 22018, "\"", 22049, 2);
                    WriteAttributeValue("", 22023, "confirmPassword", 22023, 15, true);
                    WriteAttributeValue("", 22038, Model.Id, 22038, 11, false);
                    EndWriteAttribute();
                    BeginContext(22050, 9, true);
                    WriteLiteral(" disabled");
                    EndContext();
                    BeginWriteAttribute("value", " value=\"", 22059, "\"", 22097, 1);
                    WriteAttributeValue("", 22067, Model.DefaultValue.ToString(), 22067, 30, false);
                    EndWriteAttribute();
                    BeginContext(22098, 42, true);
                    WriteLiteral(" />\r\n                                <span");
                    EndContext();
                    // This span carries the localized PasswordsDoNotMatch text and starts hidden;
                    // the confirm comparison functions fade it in and out.
                    BeginWriteAttribute("id", " id=\"", 22140, "\"", 22166, 2);
                    WriteAttributeValue("", 22145, "confirmMsg", 22145, 10, true);
                    WriteAttributeValue("", 22155, Model.Id, 22155, 11, false);
                    EndWriteAttribute();
                    BeginContext(22167, 50, true);
                    WriteLiteral(" style=\"color:red;display:none;font-weight: bold\">");
                    EndContext();
                    BeginContext(22218, 25, false);
                    Write(Tasks.PasswordsDoNotMatch);
                    EndContext();
                    BeginContext(22243, 46, true);
                    WriteLiteral("</span>\r\n                                <span");
                    EndContext();
                    // This span has the id that the confirm input's error-location-id attribute
                    // names.
                    BeginWriteAttribute("id", " id=\"", 22289, "\"", 22326, 2);
                    WriteAttributeValue("", 22294, "custom-error-confirm-", 22294, 21, true);
                    WriteAttributeValue("", 22315, Model.Id, 22315, 11, false);
                    EndWriteAttribute();
                    BeginContext(22327, 253, true);
                    WriteLiteral(@"></span>
                            </div>
                            <div class=""col-md-2"">
                                <br />
                                <button type=""button"" tabindex=""1"" class=""btn btn-md btn-default view-password-box""");
                    EndContext();
                    // The confirm eye button passes true, so the show/hide-decrypted functions
                    // take their confirm branch.
                    BeginWriteAttribute("onmousedown", " onmousedown=\"", 22580, "\"", 22632, 3);
                    WriteAttributeValue("", 22594, "showPasswordDecrypted", 22594, 21, true);
                    WriteAttributeValue("", 22615, Model.Id, 22615, 11, false);
                    WriteAttributeValue("", 22626, "(true)", 22626, 6, true);
                    EndWriteAttribute();
                    BeginWriteAttribute("onmouseup", " onmouseup=\"", 22633, "\"", 22683, 3);
                    WriteAttributeValue("", 22645, "hidePasswordDecrypted", 22645, 21, true);
                    WriteAttributeValue("", 22666, Model.Id, 22666, 11, false);
                    WriteAttributeValue("", 22677, "(true)", 22677, 6, true);
                    EndWriteAttribute();
                    BeginWriteAttribute("onmouseout", " onmouseout=\"", 22684, "\"", 22735, 3);
                    WriteAttributeValue("", 22697, "hidePasswordDecrypted", 22697, 21, true);
                    WriteAttributeValue("", 22718, Model.Id, 22718, 11, false);
                    WriteAttributeValue("", 22729, "(true)", 22729, 6, true);
                    EndWriteAttribute();
                    BeginContext(22736, 144, true);
                    WriteLiteral("><i class=\"glyphicon glyphicon-eye-open\"></i></button>\r\n                            </div>\r\n                        </div>\r\n                    ");
                    EndContext();
                }
            }
            // Closes the wrapper divs and the list item opened at the start.
            BeginContext(22923, 41, true);
            WriteLiteral("\r\n        </div>\r\n    </div>\r\n\r\n</li>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled in by Razor's inject mechanism before ExecuteAsync runs.
        /// HttpContextAccessor supplies the culture cookie, and Html supplies Raw for the
        /// description.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Http.IHttpContextAccessor HttpContextAccessor { get; private set; }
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
    }
}
#pragma warning restore 1591
