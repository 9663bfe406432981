/*
 * Renders parts of the admin parameter-editing area. Three methods each emit a checkbox: optional,
 * hidden and help. The optional and hidden boxes carry inline jQuery handlers that store the new
 * state and show a localized notice. Another method emits output and input variable selects whose
 * option elements pass through the MVC OptionTagHelper, and a run of small methods each write one
 * control-type label. All text goes to the page's shared output in BeginContext/EndContext pairs,
 * and the tag-helper path shares the page's execution-context, scope-manager and runner fields, so
 * every Begin must be closed by End before the next tag starts.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    public partial class Views_AdminHome_EditParametersArea : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Warning 1998 (async method without await) is off around this group because these methods
        /// only write synchronously; each still returns a Task so callers can await all render
        /// methods the same way.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderOptionalCheckboxAsync()
        {
            // Each write is bracketed by BeginContext(position, length, isLiteral) and EndContext;
            // for literal writes the length equals the text written, so 1024 here covers the whole
            // markup-and-script block below.
            BeginContext(120498, 1024, true);
            // The literal stops inside a JavaScript expression right after an opening quote, so
            // the resource text written next lands inside a JS string literal.
            WriteLiteral("\r\n                                    <div class=\"checkbox navbar-btn\">\r\n                                        <input type=\"checkbox\" class=\"autosubmit form-checkbox-input\" id=\"isParamOptional\" value=\"true\" onchange=\"setParamOptional(this)\">\r\n                                        <label for=\"isParamOptional\" class=\"form-checkbox-label\">\r\n                                            <b>Optional</b>\r\n                                        </label>\r\n                                    </div>\r\n                                    <script type=\"text/javascript\">\r\n                                        function setParamOptional(checkbox) {\r\n                                            var isOptional = $(checkbox).is(\":checked\");\r\n                                            var parameterId = getParameterId();\r\n                                            storeBasicInfoParameterOptionalStore(parameterId, isOptional);\r\n                                            $(\"#optionalCell_\" + parameterId).text((isOptional ? \"");
            EndContext();
            BeginContext(121523, 18, false);
            // Write HTML-encodes the resource value, unlike WriteLiteral, which emits its text
            // unchanged.
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.Optional);
            EndContext();
            BeginContext(121541, 5, true);
            // This fragment closes the first JS string and opens the second, so with the writes
            // around it the script reads (isOptional ? "<Optional text>" : "<Required text>"); the
            // three writes must stay in this order.
            WriteLiteral("\" : \"");
            EndContext();
            BeginContext(121547, 18, false);
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.Required);
            EndContext();
            BeginContext(121565, 144, true);
            // Ends inside the showNotification string after the info icon, so the notification
            // resource below completes the message text.
            WriteLiteral("\")); //set the value in the optional cell\r\n                                            showNotification(\"<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(121710, 36, false);
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.RequiredStatusNotification);
            EndContext();
            BeginContext(121746, 127, true);
            // Closes the showNotification call, the handler function and the script block; the
            // trailing whitespace keeps the surrounding layout.
            WriteLiteral("\");\r\n                                        }\r\n                                    </script>\r\n                                ");
            EndContext();
        }

        /// <summary>
        /// Emits the help checkbox plus a readonly text input that starts hidden with display:none
        /// and calls editHelpParameter when it gets focus.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderParameterHelpAsync()
        {
            BeginContext(121996, 371, true);
            WriteLiteral("\r\n                                    <div class=\"checkbox navbar-btn\">\r\n                                        <input type=\"checkbox\" class=\"autosubmit form-checkbox-input\" id=\"chParamHelp\" onchange=\"displayHelpParam(this)\">\r\n                                        <label for=\"chParamHelp\" class=\"form-checkbox-label\">\r\n                                            <b> ");
            EndContext();
            BeginContext(122368, 23, false);
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.ParameterHelp);
            EndContext();
            BeginContext(122391, 267, true);
            WriteLiteral("</b>\r\n                                        </label>\r\n\r\n                                    </div>\r\n                                    <input type=\"text\" class=\"form-control input-sm customSkinItem\" id=\"parameterHelpArea\" onfocus=\"editHelpParameter(this)\" readonly");
            EndContext();
            // The arguments are the attribute name, its prefix and prefix offset, its suffix and
            // suffix offset, and the value count; the count of 3 must match the three
            // WriteAttributeValue calls that follow.
            BeginWriteAttribute("placeholder", " placeholder=\"", 122658, "\"", 122711, 3);
            WriteAttributeValue("", 122672, global::RALVIDOR.Flowster.Web.Resources.Shared.Add, 122672, 11, false);
            // The " " prefix puts a space between the Add text and the ParameterHelp text, so the
            // placeholder reads "<Add> <ParameterHelp>...".
            WriteAttributeValue(" ", 122683, global::RALVIDOR.Flowster.Web.Resources.AdminHome.ParameterHelp, 122684, 24, false);
            // The final true marks "..." as literal, so it is appended unencoded, while the two
            // resource values above pass false and are encoded.
            WriteAttributeValue("", 122708, "...", 122708, 3, true);
            EndWriteAttribute();
            BeginContext(122712, 105, true);
            // Starts with a space because it continues the input tag after the placeholder
            // attribute; it then adds the inline style and self-closes the element.
            WriteLiteral(" style=\"font-weight:bold;text-decoration:underline;  display:none\" />\r\n\r\n                                ");
            EndContext();
        }

        /// <summary>
        /// Emits the hide checkbox with an info tooltip and a handler that saves the hidden flag
        /// for the current parameter.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderHideParameterAsync()
        {
            BeginContext(122900, 383, true);
            WriteLiteral("\r\n                                    <div class=\"checkbox navbar-btn\">\r\n                                        <input type=\"checkbox\" class=\"autosubmit form-checkbox-input\" id=\"isParamHidden\" value=\"true\" onchange=\"setParamHide(this)\">\r\n                                        <label for=\"isParamHidden\" class=\"form-checkbox-label\">\r\n                                            <b>");
            EndContext();
            BeginContext(123284, 23, false);
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.HideParameter);
            EndContext();
            BeginContext(123307, 112, true);
            WriteLiteral("</b>\r\n                                            <span class=\"glyphicon glyphicon-info-sign\" data-rel=\"tooltip\"");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 123419, "\"", 123468, 1);
            // Html.Raw wraps the tooltip resource as HTML content, so it is written into the title
            // attribute as-is instead of being encoded like the other resource values.
            WriteAttributeValue("", 123427, Html.Raw(global::RALVIDOR.Flowster.Web.Resources.AdminHome.HideParameterTooltip), 123427, 41, false);
            EndWriteAttribute();
            BeginContext(123469, 682, true);
            // The handler stores the flag under the id from getParameterId() and mirrors it into
            // the data-hidden attribute of the first element that has both paramEditorModalItem
            // and paramEditorModalItemActive.
            WriteLiteral("></span>\r\n                                        </label>\r\n                                    </div>\r\n                                    <script type=\"text/javascript\">\r\n                                        function setParamHide(checkbox) {\r\n                                            var isHidden = $(checkbox).is(\":checked\");\r\n                                            storeBasicInfoParameterHiddenStore(getParameterId(), isHidden);\r\n                                            $($(\".paramEditorModalItem.paramEditorModalItemActive\")[0]).attr('data-hidden', isHidden);\r\n                                            showNotification(\"<i class='fa fa-info-circle'></i>&nbsp ");
            EndContext();
            BeginContext(124152, 34, false);
            // The hidden-status notice is encoded into the JS string opened at the end of the
            // previous literal.
            Write(global::RALVIDOR.Flowster.Web.Resources.AdminHome.HiddenStatusNotification);
            EndContext();
            BeginContext(124186, 127, true);
            WriteLiteral("\");\r\n                                        }\r\n                                    </script>\r\n                                ");
            EndContext();
        }
        #pragma warning restore 1998

        private async global::System.Threading.Tasks.Task RenderVariableSelectorsAsync()
        {
            BeginContext(127677, 318, true);
            WriteLiteral("\r\n                                    <div class=\"form-group\">\r\n                                        <label class=\"control-label\" for=\"outputVariable\">Output To:</label>\r\n                                        <select class=\"form-control input-sm\" id=\"outputVariable\">\r\n                                            ");
            EndContext();
            BeginContext(127995, 28, false);
            // Begin pushes a new execution context for an "option" element written with start and
            // end tags; the hex string is that element's unique id, and the method passed last
            // supplies its body.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "03334e4e9f94e3d91bbc3f664c7b91f10815c15898eb93d581a6a1b6699b06a2236372", RenderOutputVariableOptionAsync);
            // A fresh OptionTagHelper is created for each option, stored in the shared field and
            // then added to the current context.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // Runs every helper added to the context, letting OptionTagHelper set up the output
            // for this option.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no helper replaced the element's content, SetOutputContentAsync runs the body
            // method so the option text is rendered.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // End pops back to the enclosing context; without it the next option would be nested
            // inside this one's scope.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(128023, 520, true);
            WriteLiteral("\r\n                                        </select>\r\n                                    </div>\r\n                                    <button type=\"button\" class=\"form-control input-sm\" name=\"editOutputScript\"><i class=\"glyphicon glyphicon-edit\"></i> Edit Output Script</button>\r\n                                    <label class=\"control-label\" for=\"inputVariable\">Input From:</label>\r\n                                    <select class=\"form-control input-sm\" id=\"inputVariable\">\r\n                                        ");
            EndContext();
            BeginContext(128543, 28, false);
            // Repeats the same begin, run, write and end steps for the input select, with its own
            // unique id and body method.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "03334e4e9f94e3d91bbc3f664c7b91f10815c15898eb93d581a6a1b6699b06a2238200", RenderInputVariableOptionAsync);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(128571, 264, true);
            WriteLiteral("\r\n                                    </select>\r\n                                    <button class=\"form-control input-sm\" type=\"button\" name=\"editInputScript\"><i class=\"glyphicon glyphicon-edit\"></i>Edit Input Script</button>\r\n\r\n\r\n                                ");
            EndContext();
        }

        #pragma warning disable 1998
        /// <summary>
        /// Each method below writes only a fixed label, with no markup around it, so its text can
        /// serve on its own as the body of an element such as an option.
        /// </summary>
        private async global::System.Threading.Tasks.Task RenderTextBoxOptionAsync()
        {
            BeginContext(81928, 7, true);
            // Length 7 matches the seven characters of "TextBox"; every label below follows the
            // same rule.
            WriteLiteral("TextBox");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderComboBoxOptionAsync()
        {
            BeginContext(82015, 8, true);
            WriteLiteral("ComboBox");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderAdPickerOptionAsync()
        {
            BeginContext(82103, 9, true);
            // "AD Picker" is 9 characters, including the space, which gives the length of 9.
            WriteLiteral("AD Picker");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderVmPickerOptionAsync()
        {
            BeginContext(82192, 9, true);
            WriteLiteral("VM Picker");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderDatePickerOptionAsync()
        {
            BeginContext(82283, 11, true);
            WriteLiteral("Date Picker");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderFileBrowserOptionAsync()
        {
            BeginContext(82377, 12, true);
            WriteLiteral("File Browser");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderLoggedInUserOptionAsync()
        {
            BeginContext(82471, 14, true);
            // Length 14 counts both spaces in "Logged in user".
            WriteLiteral("Logged in user");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderPasswordBoxOptionAsync()
        {
            BeginContext(82568, 11, true);
            WriteLiteral("PasswordBox");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderCheckBoxOptionAsync()
        {
            BeginContext(82659, 8, true);
            WriteLiteral("CheckBox");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderVmWareHostPickerOptionAsync()
        {
            BeginContext(82755, 18, true);
            // "VMWare Host Picker" is 6 + 1 + 4 + 1 + 6 = 18 characters, which matches the length
            // of 18.
            WriteLiteral("VMWare Host Picker");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderObjectsSelectorOptionAsync()
        {
            BeginContext(82860, 16, true);
            WriteLiteral("Objects Selector");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderSliderOptionAsync()
        {
            BeginContext(82954, 6, true);
            // Six characters for "Slider"; when a label is changed, its length must change with
            // it.
            WriteLiteral("Slider");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderGridOptionAsync()
        {
            BeginContext(83036, 4, true);
            // The length of 4 spans exactly the text "Grid".
            WriteLiteral("Grid");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderSystemInfoOptionAsync()
        {
            BeginContext(83122, 11, true);
            // "System Info" has 11 characters, counting the space.
            WriteLiteral("System Info");
            EndContext();
        }

        private async global::System.Threading.Tasks.Task RenderTimePickerOptionAsync()
        {
            BeginContext(83215, 10, true);
            // "TimePicker" has no space, so its length is 10.
            WriteLiteral("TimePicker");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
