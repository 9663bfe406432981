/*
 * Renders the notification settings page as one HTML response with an embedded script. Every
 * setting comes from ViewData, and every label comes from the Settings resource class.
 * ExecuteAsync writes the markup in document order. The values of email_type_send and
 * email_type_read decide which send panel and which read panel start visible and prefilled; the
 * other panel of each pair is still written, hidden and blank, so the client script can switch
 * between them. The script validates a prompted address and posts the chosen panel's fields to
 * SendMailSMTP or SendMailMAPI, and it posts the read type to TestConnection.
 */
#pragma checksum "/Views/Settings/Notifications.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d"
namespace AspNetCore {
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using RALVIDOR.Flowster.Web;
    using Microsoft.AspNetCore.Razor;
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.TagHelpers;

    #line default
    #line hidden
    #line 1 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web

    #line default
    #line hidden
    ;
    #line 1 "/Views/Settings/Notifications.cshtml"
    using RALVIDOR.Flowster.Web.Resources;

    #line default
    #line hidden
    #line 2 "/Views/Settings/Notifications.cshtml"

    #line default
    #line hidden
    #line 3 "/Views/Settings/Notifications.cshtml"

    #line default
    #line hidden
    #line 4 "/Views/Settings/Notifications.cshtml"

    #line default
    #line hidden
    #line 5 "/Views/Settings/Notifications.cshtml"
    using Microsoft.AspNetCore.Http.Features;

    #line default
    #line hidden
    #line 6 "/Views/Settings/Notifications.cshtml"
    using Microsoft.AspNetCore.Http;

    #line default
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d", @"/Views/Settings/Notifications.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_Settings_Notifications : Microsoft.AspNetCore.Mvc.Razor.RazorPage<object> {
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Builds the whole response in a single pass. Each Write and WriteLiteral appends to the
        /// page output in the order it is called, so moving a statement moves its HTML. Several
        /// ViewData entries are read with ToString or cast to bool, so they must be present. On
        /// every request these are email_type_send, email_type_read and the three NotifyWf flags;
        /// the others depend on the branch taken. A missing entry throws and ends the render. The
        /// only awaits sit around the option tag helpers of the two type selects.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync() {
            // BeginContext and EndContext bracket each write with the offset, length and literal
            // flag of the markup span it comes from, for diagnostic listeners. Here the span is a
            // 201-character literal that starts at offset 2346. The pair does not change the
            // output, but every BeginContext needs the matching EndContext that follows its write.
            BeginContext(2346, 201, true);
            // Opens the client script and isValidEmailAddress. Its case-insensitive pattern
            // accepts a local part made of dot-separated runs of word characters and hyphens, or a
            // quoted part. After the at sign comes either a domain whose last label has two to six
            // letters, optionally followed by a dot and two letters, or a bracketed dotted IPv4
            // address. The pattern text continues across the next two writes.
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n\r\n      function isValidEmailAddress(emailAddress) {\r\n        var pattern = new RegExp(/^((\"[\\w-\\s]+\")|([\\w-]+(?:\\.[\\w-]+)*)|(\"[\\w-\\s]+\")([\\w-]+(?:\\.[\\w-]+)*))(");
            EndContext();
            BeginContext(2548, 62, true);
            WriteLiteral("@((?:[\\w-]+\\.)*\\w[\\w-]{0,66})\\.([a-z]{2,6}(?:\\.[a-z]{2})?)$)|(");
            EndContext();
            BeginContext(2611, 279, true);
            WriteLiteral("@\\[?((25[0-5]\\.|2[0-4][0-9]\\.|1[0-9]{2}\\.|[0-9]{1,2}\\.))((25[0-5]|2[0-4][0-9]|1[0-9]{2}|[0-9]{1,2})\\.){2}(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[0-9]{1,2})\\]?$)/i);\r\n        return pattern.test(emailAddress);\r\n    }\r\n\r\n        function SendTestMail() {\r\n            var person = prompt(\"");
            EndContext();
            BeginContext(2891, 23, false);
#line 26 "/Views/Settings/Notifications.cshtml"
                                        // The localized request text becomes the prompt message.
                                        // Write HTML-encodes the resource value before it lands
                                        // inside the script's string literal.
                                        Write(Settings.EnterTestEmail);

#line default
#line hidden
            EndContext();
            BeginContext(2914, 85, true);
            // When the entry fails validation, the function shows an alert and returns without
            // posting anything. Cancelling the prompt gives null, which RegExp.test turns into the
            // text null. That text has no at sign and fails, so a cancel also ends in the alert.
            WriteLiteral("\");\r\n\r\n            if (!isValidEmailAddress(person)) {\r\n                customAlert(\"");
            EndContext();
            BeginContext(3000, 24, false);
#line 29 "/Views/Settings/Notifications.cshtml"
                        // Localized message passed to customAlert for an address that is invalid
                        // or was cancelled.
                        Write(Settings.EmailIsNotValid);

#line default
#line hidden
            EndContext();
            BeginContext(3024, 186, true);
            // Picks the endpoint from the value of the first element named email_type_send, which
            // is the send-type select written further down in this method. Only the exact value
            // SMTP takes the SMTP branch; any other value, including an empty one, goes to the
            // MAPI branch below.
            WriteLiteral("\");\r\n                return;\r\n                }\r\n\r\n            if (document.getElementsByName(\'email_type_send\')[0].value==\'SMTP\') {\r\n                $.ajax({\r\n                    url: \'");
            EndContext();
            BeginContext(3211, 38, false);
#line 35 "/Views/Settings/Notifications.cshtml"
                     // Url.Action resolves the route to the Settings controller's SendMailSMTP
                     // action during rendering, so the script holds a fixed URL string.
                     Write(Url.Action("SendMailSMTP", "Settings"));

#line default
#line hidden
            EndContext();
            BeginContext(3249, 561, true);
            // SMTP payload. field1 carries the prompted address and email_ssl carries the checked
            // state of #sslEnabled. The other values come from the first element with each name,
            // which are the unsuffixed inputs of panel1. If no element has one of these names, [0]
            // is undefined and reading .value throws, so the request is never sent. The names must
            // therefore match the inputs written in the send panels.
            WriteLiteral(@"',
                    data: { field1: person, email_ssl: $('#sslEnabled').is(':checked'), email_fromAddress: document.getElementsByName('email_fromAddress')[0].value, email_host: document.getElementsByName('email_host')[0].value, email_username: document.getElementsByName('email_username')[0].value, email_password: document.getElementsByName('email_password')[0].value, email_port: document.getElementsByName('email_port')[0].value },
                    success:
                        function (returnedData) {
                            customInfo(""");
            EndContext();
            BeginContext(3811, 17, false);
#line 40 "/Views/Settings/Notifications.cshtml"
                                  // Localized confirmation passed to customInfo when the POST
                                  // succeeds; the callback also logs the raw response to the
                                  // browser console.
                                  Write(Settings.MailSent);

#line default
#line hidden
            EndContext();
            BeginContext(3828, 266, true);
            // Closes the SMTP request as an uncached POST and opens the else branch, which posts
            // to the MAPI action instead.
            WriteLiteral(@""");
                            console.log(returnedData);
                        },
                    type: ""POST"",
                    cache: false
                });
            }
            else {
                $.ajax({
                    url: '");
            EndContext();
            BeginContext(4095, 38, false);
#line 47 "/Views/Settings/Notifications.cshtml"
                     // Resolves the SendMailMAPI action URL the same way as the SMTP one.
                     Write(Url.Action("SendMailMAPI", "Settings"));

#line default
#line hidden
            EndContext();
            BeginContext(4133, 593, true);
            // MAPI payload. It reads the suffixed fields of panel2 (email_fromAddress1,
            // email_username1 and email_password1), the EWS URL, and the Exchange version from the
            // sendTypeExchange select. The version is the option text, such as Exchange2010,
            // because the options carry no value attribute. email_ssl is read from #sslEnabled
            // here as well, and in all three server branches that checkbox is written inside
            // panel1.
            WriteLiteral(@"',
                    data: { field1: person, email_ssl: $('#sslEnabled').is(':checked'), email_fromAddress: document.getElementsByName('email_fromAddress1')[0].value, email_ews_url: document.getElementsByName('email_ews_url')[0].value, email_username: document.getElementsByName('email_username1')[0].value, email_password: document.getElementsByName('email_password1')[0].value, email_exchange_version_send: document.getElementsByName('sendTypeExchange')[0].value },
                    success:
                        function (returnedData) {
                            customInfo(""");
            EndContext();
            BeginContext(4727, 17, false);
#line 50 "/Views/Settings/Notifications.cshtml"
                                  // The same localized confirmation as in the SMTP branch,
                                  // followed by console logging of the response.
                                  Write(Settings.MailSent);

#line default
#line hidden
            EndContext();
            BeginContext(4744, 337, true);
            // Ends SendTestMail and starts TestConnection. The only data TestConnection sends is
            // the current value of the readType select, so edits in the read panels' fields are
            // not part of this request.
            WriteLiteral(@""");
                            console.log(returnedData);
                        },
                    type: ""POST"",
                    cache: false
                });
            }
        }

        function TestConnection() {
            var person = $(""#readType"").val();

            $.ajax({
                url:'");
            EndContext();
            BeginContext(5082, 39, false);
#line 63 "/Views/Settings/Notifications.cshtml"
                 // URL of the Settings controller's TestConnection action, resolved during
                 // rendering.
                 Write(Url.Action("TestConnection", "Settings"));

#line default
#line hidden
            EndContext();
            BeginContext(5121, 183, true);
            // The success callback compares the response loosely with true. A parsed JSON true or
            // the number 1 counts as success, while any other value, including the text true, gets
            // the failure message, because == turns that text into NaN.
            WriteLiteral(@"',
                data:{ readType: person },
                success:
                    function (returnedData) {
                        if (returnedData==true) { customInfo(""");
            EndContext();
            BeginContext(5305, 21, false);
#line 66 "/Views/Settings/Notifications.cshtml"
                                                    // Localized message shown through customInfo when
                                                    // the connection test returns true.
                                                    Write(Settings.ConnectionOk);

#line default
#line hidden
            EndContext();
            BeginContext(5326, 51, true);
            // Failure path of the same comparison, which uses customAlert instead of customInfo.
            WriteLiteral("\"); }\r\n                        else { customAlert(\"");
            EndContext();
            BeginContext(5378, 24, false);
#line 67 "/Views/Settings/Notifications.cshtml"
                                       Write(Settings.ConnectionNotOk);

#line default
#line hidden
            EndContext();
            BeginContext(5402, 1090, true);
            // Rest of the script plus the first layout markup. SwitchViewSend shows panel1 only
            // when the send select's value is SMTP and shows panel2 otherwise. SwitchViewRead
            // shows panelread1 only for MAPI. Every server branch writes both panels of each pair,
            // with one hidden by inline display:none, so these toggles work whatever the initial
            // state was.
            WriteLiteral(@""");}
                    },
                type: ""POST"",
                cache:false });
        }

        function SwitchViewSend() {
            var selVal = $(""#sendType"").val();

            if (selVal == ""SMTP"") {
                $(""#panel1"").show();
                $(""#panel2"").hide();
            }
            else {
                $(""#panel1"").hide();
                $(""#panel2"").show();
            }
        }

        function SwitchViewRead() {
            var selVal = $(""#readType"").val();

            if (selVal == ""MAPI"") {
                $(""#panelread1"").show();
                $(""#panelread2"").hide();
            }
            else {
                $(""#panelread1"").hide();
                $(""#panelread2"").show();
            }
        }

    </script>

    <div role=""tabpanel"" class=""tab-pane active container-fluid"" id=""home"">
        <div class=""row"">
            <div class=""col-md-3"">
                <div class=""box box-success"">
                   ");
            // Continues the 1090-character span opened before the previous write. The literal goes
            // out in two pieces, and the single EndContext that follows closes the span for both.
            WriteLiteral(" <div class=\"box-header with-border\">\r\n                        <b>");
            EndContext();
            BeginContext(6493, 19, false);
#line 127 "/Views/Settings/Notifications.cshtml"
                      // Localized heading of the sending box.
                      Write(Settings.SendEmails);

#line default
#line hidden
            EndContext();
            BeginContext(6512, 354, true);
            // Opens the send-type select. Its name, email_type_send, is what SendTestMail reads to
            // choose the endpoint. Its onchange calls SwitchViewSend, so the visible panel follows
            // the selection without a reload.
            WriteLiteral(@"</b>
                    </div>
                    <div class=""box-body"">

                        <div class=""form-group form-inline"">
                            <label for=""sendType"">Type:</label>
                            <select id=""sendType"" name=""email_type_send"" style=""width:auto;"" class=""form-control"" onchange=""SwitchViewSend();"">

");
            EndContext();
#line 133 "/Views/Settings/Notifications.cshtml"
                                 // Three-way choice on the stored send type, compared as text. For
                                 // 0 it writes the first option pair with the first option marked
                                 // selected. For 1 it writes the second pair with the second
                                 // option marked. Any other value writes a pair with neither
                                 // marked, so the browser shows the first option. Each comparison
                                 // calls ToString again, so the entry must not be null.
                                 if (ViewData["email_type_send"].ToString() == "0")
                                { 

#line default
#line hidden
            BeginContext(6986, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(7022, 30, false);
            // Opens a tag-helper scope for this option element. The id string identifies this
            // element, and SendOptionContent1 is the delegate that renders its inner content on
            // request. The returned execution context is stored in the shared field, and it must
            // be closed with End before the next Begin at this level.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d21942", SendOptionContent1);
            // Creates an OptionTagHelper and adds it to the context so the runner will invoke it.
            // The same field is overwritten for every option element on the page.
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // Nothing is written between BeginWriteTagHelperAttribute and
            // EndWriteTagHelperAttribute, so the captured buffer has no content. The attribute is
            // then added in minimized style and renders as the bare word selected, which makes
            // this option the preselected one.
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            // Runs the registered option tag helper against the context. The helper can change the
            // element's output, for example its selected state.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // If no tag helper replaced the element's content, the child content delegate runs to
            // supply it. Without this step the option would be written empty.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            // Writes the finished option element, with its tag, attributes and content, to the
            // page.
            Write(__tagHelperExecutionContext.Output);
            // Closes the scope and restores the enclosing context, keeping Begin and End paired so
            // that the shared field is ready for the next option.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(7052, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(7090, 21, false);
            // Second option of the type-0 pair, built the same way but without a selected
            // attribute.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d23580", SendOptionContent2);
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
            BeginContext(7111, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 136 "/Views/Settings/Notifications.cshtml"
                                }
                                else if (ViewData["email_type_send"].ToString() == "1")
                                { 

#line default
#line hidden
            BeginContext(7272, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(7308, 21, false);
            // Type-1 branch. The first option is written plain, and the second one below gets the
            // minimized selected attribute, so the preselection moves to the second entry.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d25282", SendOptionContent3);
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
            BeginContext(7329, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(7367, 30, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d26597", SendOptionContent4);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            // Again the captured buffer is empty. This selected attribute marks the second option
            // of the type-1 pair.
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(7397, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 140 "/Views/Settings/Notifications.cshtml"
                                }
                                else
                                { 

#line default
#line hidden
            BeginContext(7507, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(7543, 21, false);
            // Fallback for any other stored send type. Both options are written without a selected
            // attribute.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d28571", SendOptionContent5);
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
            BeginContext(7564, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(7602, 21, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d29886", SendOptionContent6);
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
            BeginContext(7623, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 144 "/Views/Settings/Notifications.cshtml"
                                }

#line default
#line hidden
            BeginContext(7660, 75, true);
            // Closes the send-type select before the send panels are written.
            WriteLiteral("\r\n                            </select>\r\n                        </div>\r\n\r\n");
            EndContext();
#line 148 "/Views/Settings/Notifications.cshtml"
                         // Decides how the two send panels are written. For type 0, panel1 is
                         // visible and filled from ViewData while panel2 is hidden and blank. For
                         // type 1, panel1 is hidden and blank while panel2 is visible and filled.
                         // For any other value, panel1 is visible and panel2 hidden, and both are
                         // blank. Each branch writes the same element names, so the script finds
                         // its fields whatever branch ran.
                         if (ViewData["email_type_send"].ToString() == "0")
                        {

#line default
#line hidden
            BeginContext(7839, 319, true);
            // In this branch panel1 carries no display style, so it is the visible send panel.
            WriteLiteral(@"                        <div id=""panel1"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            // Starts a title attribute that repeats the label text, so the label also shows as a
            // tooltip. The numbers are offsets. The prefix space-title-equals-quote is 8
            // characters long, starting at 8158, so the value starts at 8166. The value runs 21
            // characters and ends at 8187, where the closing quote sits. The final 1 means one
            // value follows.
            BeginWriteAttribute("title", " title=\"", 8158, "\"", 8187, 1);
#line 153 "/Views/Settings/Notifications.cshtml"
// The value is not a literal, so it is HTML-encoded as it goes into the attribute.
WriteAttributeValue("", 8166, Settings.FromAddress, 8166, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(8188, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(8190, 20, false);
#line 153 "/Views/Settings/Notifications.cshtml"
                                                                       // Visible label text, from the same resource as the
                                                                       // title attribute above.
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(8210, 215, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 8425, "\"", 8474, 1);
#line 155 "/Views/Settings/Notifications.cshtml"
// Prefills the from-address input with the stored value. ToString is called on the entry, so the
// entry must be present; a null entry throws instead of leaving the field empty.
WriteAttributeValue("", 8433, ViewData["email_fromAddress"].ToString(), 8433, 41, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(8475, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 8908, "\"", 8935, 1);
#line 162 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 8916, Settings.EmailHost, 8916, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(8936, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(8938, 18, false);
#line 162 "/Views/Settings/Notifications.cshtml"
                                                                     Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(8956, 208, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_host""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 9164, "\"", 9206, 1);
#line 164 "/Views/Settings/Notifications.cshtml"
// Host field prefilled from email_host, with the same rule that the entry must be present.
WriteAttributeValue("", 9172, ViewData["email_host"].ToString(), 9172, 34, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9207, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 9640, "\"", 9662, 1);
#line 171 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 9648, Settings.Port, 9648, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9663, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(9665, 13, false);
#line 171 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(9678, 208, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_port""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 9886, "\"", 9928, 1);
#line 173 "/Views/Settings/Notifications.cshtml"
// The port is shown as text in a plain text input. SendTestMail later posts whatever string the
// field holds, with no numeric check on the client.
WriteAttributeValue("", 9894, ViewData["email_port"].ToString(), 9894, 34, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(9929, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 10362, "\"", 10388, 1);
#line 180 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 10370, Settings.Username, 10370, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(10389, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(10391, 17, false);
#line 180 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(10408, 212, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 10620, "\"", 10666, 1);
#line 182 "/Views/Settings/Notifications.cshtml"
// Stored user name for the SMTP login, with the same rule that the entry must be present.
WriteAttributeValue("", 10628, ViewData["email_username"].ToString(), 10628, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(10667, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 11100, "\"", 11126, 1);
#line 189 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 11108, Settings.Password, 11108, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11127, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(11129, 17, false);
#line 189 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(11146, 216, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 11362, "\"", 11408, 1);
#line 191 "/Views/Settings/Notifications.cshtml"
// Prefilled with the stored password, so SendTestMail posts that password unless the user edits
// the field.
WriteAttributeValue("", 11370, ViewData["email_password"].ToString(), 11370, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(11409, 439, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-12 verticalAlignment"">
                                        <input id=""sslEnabled"" ");
            EndContext();
#line 198 "/Views/Settings/Notifications.cshtml"
                                                                 // The checkbox gets the checked attribute only when
                                                                 // email_ssl holds true. The cast unboxes the entry
                                                                 // directly, so the entry must be a bool; null or any
                                                                 // other type throws.
                                                                 if ((bool)ViewData["email_ssl"])
                                                                {

#line default
#line hidden
            BeginContext(11898, 9, true);
            // Written inside the open input tag, between its id and its name attribute.
            WriteLiteral(" checked ");
            EndContext();
#line 198 "/Views/Settings/Notifications.cshtml"
                                                                                                              }

#line default
#line hidden
            BeginContext(11916, 62, true);
            // Rest of the checkbox. Its id, sslEnabled, is the one both POSTs in SendTestMail
            // read.
            WriteLiteral(" name=\"sslEnabled\" type=\"checkbox\" /> <label for=\"sslEnabled\">");
            EndContext();
            BeginContext(11979, 19, false);
#line 198 "/Views/Settings/Notifications.cshtml"
                                                                                                                                                                           Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(11998, 503, true);
            // In this branch panel2 is written hidden through inline display:none. Its inputs,
            // written next, carry no value attribute, so switching to it shows blank fields.
            WriteLiteral(@" </label>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div id=""panel2"" style=""display:none"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 12501, "\"", 12530, 1);
#line 208 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 12509, Settings.FromAddress, 12509, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(12531, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(12533, 20, false);
#line 208 "/Views/Settings/Notifications.cshtml"
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(12553, 649, true);
            // The suffixed names, such as email_fromAddress1, keep panel2's fields separate from
            // panel1's. That way getElementsByName in the MAPI branch of SendTestMail picks these
            // fields and not the SMTP ones.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13202, "\"", 13226, 1);
#line 215 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 13210, Settings.EWSUrl, 13210, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13227, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13229, 15, false);
#line 215 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(13244, 644, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_ews_url"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 13888, "\"", 13914, 1);
#line 222 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 13896, Settings.Username, 13896, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(13915, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(13917, 17, false);
#line 222 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(13934, 646, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 14580, "\"", 14606, 1);
#line 229 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 14588, Settings.Password, 14588, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(14607, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(14609, 17, false);
#line 229 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(14626, 650, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 15276, "\"", 15309, 1);
#line 236 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 15284, Settings.ExchangeVersion, 15284, 25, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(15310, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(15312, 24, false);
#line 236 "/Views/Settings/Notifications.cshtml"
                                                                          Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(15336, 305, true);
            // In this branch the version select has no width style, while the other two branches
            // give it a width of 250px.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <select id=""sendTypeExchange"" name=""sendTypeExchange"" class=""pull-right form-control"">
                                            <");
            EndContext();
            BeginContext(15642, 9, true);
            // Each option of the version select is written across several literal pieces, split
            // after the opening angle bracket. Put together in order, they form complete option
            // elements, and the first one is an empty option.
            WriteLiteral("option></");
            EndContext();
            BeginContext(15652, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(15707, 25, true);
            // The options carry no value attribute, so the submitted value is the option text
            // itself, for example Exchange2007_SP1.
            WriteLiteral("option>Exchange2007_SP1</");
            EndContext();
            BeginContext(15733, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(15788, 21, true);
            WriteLiteral("option>Exchange2010</");
            EndContext();
            BeginContext(15810, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(15865, 25, true);
            WriteLiteral("option>Exchange2010_SP1</");
            EndContext();
            BeginContext(15891, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(15946, 25, true);
            WriteLiteral("option>Exchange2010_SP2</");
            EndContext();
            BeginContext(15972, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(16027, 21, true);
            WriteLiteral("option>Exchange2013</");
            EndContext();
            BeginContext(16049, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(16104, 25, true);
            WriteLiteral("option>Exchange2013_SP1</");
            EndContext();
            BeginContext(16130, 212, true);
            // Closes the version select and panel2 of the type-0 branch.
            WriteLiteral(@"option>
                                        </select>
                                    </div>
                                </div>
                            </div>
                        </div>
");
            EndContext();
#line 249 "/Views/Settings/Notifications.cshtml"
                            } else if (ViewData["email_type_send"].ToString() == "1")
                        {

#line default
#line hidden
            BeginContext(16479, 340, true);
            // Type-1 branch. panel1 is written hidden and blank here, and panel2 below is the
            // visible, filled panel.
            WriteLiteral(@"                        <div id=""panel1"" style=""display:none"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 16819, "\"", 16848, 1);
#line 254 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 16827, Settings.FromAddress, 16827, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(16849, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(16851, 20, false);
#line 254 "/Views/Settings/Notifications.cshtml"
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(16871, 648, true);
            // The SMTP inputs in this branch have no value attributes, so they start empty even
            // when SMTP data is stored.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 17519, "\"", 17546, 1);
#line 261 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 17527, Settings.EmailHost, 17527, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(17547, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(17549, 18, false);
#line 261 "/Views/Settings/Notifications.cshtml"
                                                                     Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(17567, 641, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_host"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 18208, "\"", 18230, 1);
#line 268 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 18216, Settings.Port, 18216, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(18231, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(18233, 13, false);
#line 268 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(18246, 641, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_port"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 18887, "\"", 18913, 1);
#line 275 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 18895, Settings.Username, 18895, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(18914, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(18916, 17, false);
#line 275 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(18933, 645, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 19578, "\"", 19604, 1);
#line 282 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 19586, Settings.Password, 19586, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(19605, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(19607, 17, false);
#line 282 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(19624, 716, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-12 verticalAlignment"">
                                        <input id=""sslEnabled"" name=""sslEnabled"" type=""checkbox"" /> <label for=""sslEnabled"">");
            EndContext();
            BeginContext(20341, 19, false);
#line 289 "/Views/Settings/Notifications.cshtml"
                                                                                                             Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(20360, 482, true);
            // Here panel2 has no display style, so it is visible from the start, in line with the
            // second option preselected in the type select.
            WriteLiteral(@" </label>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div id=""panel2"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 20842, "\"", 20871, 1);
#line 299 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 20850, Settings.FromAddress, 20850, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(20872, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(20874, 20, false);
#line 299 "/Views/Settings/Notifications.cshtml"
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(20894, 216, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress1""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 21110, "\"", 21159, 1);
#line 301 "/Views/Settings/Notifications.cshtml"
// The MAPI from-address field is prefilled from the same email_fromAddress entry as the SMTP
// field, so both panels show one stored sender.
WriteAttributeValue("", 21118, ViewData["email_fromAddress"].ToString(), 21118, 41, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(21160, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 21593, "\"", 21617, 1);
#line 308 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 21601, Settings.EWSUrl, 21601, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(21618, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(21620, 15, false);
#line 308 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(21635, 211, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_ews_url""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 21846, "\"", 21891, 1);
#line 310 "/Views/Settings/Notifications.cshtml"
// The EWS URL is prefilled from email_ews_url. Because of ToString, that entry must be present
// whenever this branch runs.
WriteAttributeValue("", 21854, ViewData["email_ews_url"].ToString(), 21854, 37, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(21892, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 22325, "\"", 22351, 1);
#line 317 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 22333, Settings.Username, 22333, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(22352, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(22354, 17, false);
#line 317 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(22371, 213, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username1""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 22584, "\"", 22630, 1);
#line 319 "/Views/Settings/Notifications.cshtml"
// The user name comes from the shared email_username entry and is written into the suffixed
// email_username1 input.
WriteAttributeValue("", 22592, ViewData["email_username"].ToString(), 22592, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(22631, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 23064, "\"", 23090, 1);
#line 326 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 23072, Settings.Password, 23072, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(23091, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(23093, 17, false);
#line 326 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(23110, 217, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password1""");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 23327, "\"", 23373, 1);
#line 328 "/Views/Settings/Notifications.cshtml"
// The password comes from the shared email_password entry and is written into email_password1.
WriteAttributeValue("", 23335, ViewData["email_password"].ToString(), 23335, 38, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(23374, 433, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 23807, "\"", 23840, 1);
#line 335 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 23815, Settings.ExchangeVersion, 23815, 25, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(23841, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(23843, 24, false);
#line 335 "/Views/Settings/Notifications.cshtml"
                                                                          Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(23867, 326, true);
            // The version select in this branch is 250px wide. Its options are built in pieces so
            // that a selected attribute can be put into whichever one matches.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <select id=""sendTypeExchange"" name=""sendTypeExchange"" style=""width:250px;"" class=""pull-right form-control"">
                                            <");
            EndContext();
            BeginContext(24194, 9, true);
            WriteLiteral("option></");
            EndContext();
            BeginContext(24204, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(24259, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 337 "/Views/Settings/Notifications.cshtml"
                                                    // Marks this option selected when the stored send
                                                    // version equals its text exactly, here
                                                    // Exchange2007_SP1. Each option below repeats the
                                                    // test with its own text, so at most one is marked.
                                                    // A stored value that matches none leaves the
                                                    // leading empty option showing. The entry must be
                                                    // present for ToString.
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2007_SP1")
                                                    {

#line default
#line hidden
            BeginContext(24353, 10, true);
            // Written between the tag name and the closing bracket of the start tag, so the output
            // reads as an option start tag with a selected attribute.
            WriteLiteral(" selected ");
            EndContext();
#line 337 "/Views/Settings/Notifications.cshtml"
                                                                                                                                 }

#line default
#line hidden
            BeginContext(24372, 19, true);
            WriteLiteral(">Exchange2007_SP1</");
            EndContext();
            BeginContext(24392, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(24447, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 338 "/Views/Settings/Notifications.cshtml"
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2010")
                                                    {

#line default
#line hidden
            BeginContext(24537, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 338 "/Views/Settings/Notifications.cshtml"
                                                                                                                       }

#line default
#line hidden
            BeginContext(24556, 15, true);
            WriteLiteral(">Exchange2010</");
            EndContext();
            BeginContext(24572, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(24627, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 339 "/Views/Settings/Notifications.cshtml"
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2010_SP1")
                                                    {

#line default
#line hidden
            BeginContext(24721, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 339 "/Views/Settings/Notifications.cshtml"
                                                                                                                          }

#line default
#line hidden
            BeginContext(24740, 19, true);
            WriteLiteral(">Exchange2010_SP1</");
            EndContext();
            BeginContext(24760, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(24815, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 340 "/Views/Settings/Notifications.cshtml"
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2010_SP2")
                                                    {

#line default
#line hidden
            BeginContext(24909, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 340 "/Views/Settings/Notifications.cshtml"
                                                                                                                          }

#line default
#line hidden
            BeginContext(24928, 19, true);
            WriteLiteral(">Exchange2010_SP2</");
            EndContext();
            BeginContext(24948, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(25003, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 341 "/Views/Settings/Notifications.cshtml"
                                                    // The same exact-text test for Exchange2013. A
                                                    // stored Exchange2013_SP1 does not match here,
                                                    // because the comparison is full equality and not a
                                                    // prefix check.
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2013")
                                                    {

#line default
#line hidden
            BeginContext(25093, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 341 "/Views/Settings/Notifications.cshtml"
                                                                                                                     }

#line default
#line hidden
            BeginContext(25112, 15, true);
            WriteLiteral(">Exchange2013</");
            EndContext();
            BeginContext(25128, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(25183, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 342 "/Views/Settings/Notifications.cshtml"
                                                    if (ViewData["email_exchange_version_send"].ToString() == "Exchange2013_SP1")
                                                    {

#line default
#line hidden
            BeginContext(25277, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 342 "/Views/Settings/Notifications.cshtml"
                                                                                                                          }

#line default
#line hidden
            BeginContext(25296, 19, true);
            WriteLiteral(">Exchange2013_SP1</");
            EndContext();
            BeginContext(25316, 212, true);
            // Closes the version select and panel2 of the type-1 branch.
            WriteLiteral(@"option>
                                        </select>
                                    </div>
                                </div>
                            </div>
                        </div>
");
            EndContext();
#line 349 "/Views/Settings/Notifications.cshtml"
                        } else
                        {

#line default
#line hidden
            BeginContext(25612, 319, true);
            // Fallback branch. panel1 is shown as in type 0, but none of its fields is prefilled
            // and the SSL box is never checked.
            WriteLiteral(@"                        <div id=""panel1"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 25931, "\"", 25960, 1);
#line 354 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 25939, Settings.FromAddress, 25939, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(25961, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(25963, 20, false);
#line 354 "/Views/Settings/Notifications.cshtml"
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(25983, 648, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 26631, "\"", 26658, 1);
#line 361 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 26639, Settings.EmailHost, 26639, 19, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(26659, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(26661, 18, false);
#line 361 "/Views/Settings/Notifications.cshtml"
                                                                     Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(26679, 641, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_host"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 27320, "\"", 27342, 1);
#line 368 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 27328, Settings.Port, 27328, 14, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(27343, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(27345, 13, false);
#line 368 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(27358, 641, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_port"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 27999, "\"", 28025, 1);
#line 375 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 28007, Settings.Username, 28007, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(28026, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(28028, 17, false);
#line 375 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(28045, 645, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 28690, "\"", 28716, 1);
#line 382 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 28698, Settings.Password, 28698, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(28717, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(28719, 17, false);
#line 382 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(28736, 716, true);
            // The fallback panel1 writes its SSL checkbox without the checked attribute, whatever
            // is stored.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-12 verticalAlignment"">
                                        <input id=""sslEnabled"" name=""sslEnabled"" type=""checkbox"" /> <label for=""sslEnabled"">");
            EndContext();
            BeginContext(29453, 19, false);
#line 389 "/Views/Settings/Notifications.cshtml"
                                                                                                             Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(29472, 502, true);
            // panel2 is hidden and blank in the fallback branch.
            WriteLiteral(@"</label>
                                    </div>
                                </div>
                            </div>
                        </div>
                        <div id=""panel2"" style=""display:none"">
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 29974, "\"", 30003, 1);
#line 399 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 29982, Settings.FromAddress, 29982, 21, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(30004, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(30006, 20, false);
#line 399 "/Views/Settings/Notifications.cshtml"
                                                                       Write(Settings.FromAddress);

#line default
#line hidden
            EndContext();
            BeginContext(30026, 649, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_fromAddress1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 30675, "\"", 30699, 1);
#line 406 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 30683, Settings.EWSUrl, 30683, 16, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(30700, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(30702, 15, false);
#line 406 "/Views/Settings/Notifications.cshtml"
                                                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(30717, 644, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_ews_url"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 31361, "\"", 31387, 1);
#line 413 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 31369, Settings.Username, 31369, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(31388, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(31390, 17, false);
#line 413 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(31407, 646, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""text"" name=""email_username1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 32053, "\"", 32079, 1);
#line 420 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 32061, Settings.Password, 32061, 18, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(32080, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(32082, 17, false);
#line 420 "/Views/Settings/Notifications.cshtml"
                                                                   Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(32099, 650, true);
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <input type=""password"" name=""email_password1"" class=""pull-right form-control"" />
                                    </div>
                                </div>
                            </div>
                            <div class=""form-horizontal"">
                                <div class=""form-group verticalAlignmentGroup"">
                                    <div class=""col-md-5 verticalAlignment textOverflow"">
                                        <text");
            EndContext();
            BeginWriteAttribute("title", " title=\"", 32749, "\"", 32782, 1);
#line 427 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 32757, Settings.ExchangeVersion, 32757, 25, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(32783, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(32785, 24, false);
#line 427 "/Views/Settings/Notifications.cshtml"
                                                                          Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(32809, 326, true);
            // Fallback version select, with no option marked.
            WriteLiteral(@":</text>
                                    </div>
                                    <div class=""col-md-7 verticalAlignment"">
                                        <select id=""sendTypeExchange"" name=""sendTypeExchange"" style=""width:250px;"" class=""pull-right form-control"">
                                            <");
            EndContext();
            BeginContext(33136, 9, true);
            WriteLiteral("option></");
            EndContext();
            BeginContext(33146, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33201, 25, true);
            WriteLiteral("option>Exchange2007_SP1</");
            EndContext();
            BeginContext(33227, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33282, 21, true);
            WriteLiteral("option>Exchange2010</");
            EndContext();
            BeginContext(33304, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33359, 25, true);
            WriteLiteral("option>Exchange2010_SP1</");
            EndContext();
            BeginContext(33385, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33440, 25, true);
            WriteLiteral("option>Exchange2010_SP2</");
            EndContext();
            BeginContext(33466, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33521, 21, true);
            WriteLiteral("option>Exchange2013</");
            EndContext();
            BeginContext(33543, 54, true);
            WriteLiteral("option>\r\n                                            <");
            EndContext();
            BeginContext(33598, 25, true);
            WriteLiteral("option>Exchange2013_SP1</");
            EndContext();
            BeginContext(33624, 212, true);
            WriteLiteral(@"option>
                                        </select>
                                    </div>
                                </div>
                            </div>
                        </div>
");
            EndContext();
#line 433 "/Views/Settings/Notifications.cshtml"
                        }

#line default
#line hidden
            BeginContext(33863, 109, true);
            // After the panel branches comes the test-mail button. Its onclick runs SendTestMail
            // with the fields of whichever panel the send select currently points to.
            WriteLiteral("\r\n                        <br /> <br />\r\n                        <input type=\"button\" class=\"btn btn-default\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 33972, "\"", 34003, 1);
#line 435 "/Views/Settings/Notifications.cshtml"
// The value of this attribute begins with a one-space prefix at 33980, and the localized text
// starts at 33981. The text runs 22 characters to the closing quote at 34003, so the rendered
// caption has a leading space.
WriteAttributeValue(" ", 33980, Settings.SendTestMail, 33981, 22, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(34004, 110, true);
            WriteLiteral(" onclick=\"SendTestMail();\" />\r\n                        <input type=\"button\" class=\"btn btn-default\" value=\" ?\"");
            EndContext();
            // An onclick attribute built from three parts. The prefix space-onclick-equals-quote
            // is 10 characters long, starting at 34114. The literal customInfo(' is 12 characters
            // and starts at 34124. The encoded message starts at 34136 and runs 30 characters to
            // 34166. The 3-character closing literal ends at the suffix quote at 34169.
            BeginWriteAttribute("onclick", " onclick=\"", 34114, "\"", 34169, 3);
            // Literal part, written without encoding because its last flag is true.
            WriteAttributeValue("", 34124, "customInfo(\'", 34124, 12, true);
#line 436 "/Views/Settings/Notifications.cshtml"
// The localized help text is HTML-encoded into the attribute, between the two literal parts of the
// customInfo call.
WriteAttributeValue("", 34136, Settings.SendsTestMailMessage, 34136, 30, false);

#line default
#line hidden
            // Closes the customInfo call with a quote, a parenthesis and a semicolon.
            WriteAttributeValue("", 34166, "\');", 34166, 3, true);
            EndWriteAttribute();
            BeginContext(34170, 202, true);
            WriteLiteral(@" />
                        <br /> <br />

                        <div class=""box box-success"">
                            <div class=""box-header with-border"">
                                <b>");
            EndContext();
            BeginContext(34373, 30, false);
#line 441 "/Views/Settings/Notifications.cshtml"
                              // Localized heading of the nested box for the directory attribute
                              // that holds e-mail addresses.
                              Write(Settings.RetrieveEmailSettings);

#line default
#line hidden
            EndContext();
            BeginContext(34403, 221, true);
            WriteLiteral(@"</b>
                            </div>
                            <div class=""box-body form-inline"">
                                Email-System (Active Directory):
                                <br /> <br />

");
            EndContext();
#line 445 "/Views/Settings/Notifications.cshtml"
                                 // Unlike most entries, email_system is checked for null. When it
                                 // is present, the option among exchange, mail and email that
                                 // matches it is marked. When it is absent, a wider select with no
                                 // preselection is written instead.
                                 if (ViewData["email_system"] != null)
                                {

#line default
#line hidden
            BeginContext(34731, 167, true);
            // When email_system is present, the select is 220px wide.
            WriteLiteral(@"                                    <select id=""email_system"" name=""email_system"" style=""width:220px;"" class=""form-control"">
                                        <");
            EndContext();
            BeginContext(34899, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 447 "/Views/Settings/Notifications.cshtml"
                                            // Marks exchange when the stored text equals it
                                            // exactly. mail and email below follow the same rule,
                                            // so at most one option is marked.
                                            if (ViewData["email_system"].ToString() == "exchange")
                                            {

#line default
#line hidden
            BeginContext(34970, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 447 "/Views/Settings/Notifications.cshtml"
                                                                                                         }

#line default
#line hidden
            BeginContext(34989, 11, true);
            WriteLiteral(">exchange</");
            EndContext();
            BeginContext(35001, 50, true);
            WriteLiteral("option>\r\n                                        <");
            EndContext();
            BeginContext(35052, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 448 "/Views/Settings/Notifications.cshtml"
                                            if (ViewData["email_system"].ToString() == "mail")
                                            {

#line default
#line hidden
            BeginContext(35119, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 448 "/Views/Settings/Notifications.cshtml"
                                                                                                     }

#line default
#line hidden
            BeginContext(35138, 7, true);
            WriteLiteral(">mail</");
            EndContext();
            BeginContext(35146, 50, true);
            WriteLiteral("option>\r\n                                        <");
            EndContext();
            BeginContext(35197, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 449 "/Views/Settings/Notifications.cshtml"
                                            if (ViewData["email_system"].ToString() == "email")
                                            {

#line default
#line hidden
            BeginContext(35265, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 449 "/Views/Settings/Notifications.cshtml"
                                                                                                     }

#line default
#line hidden
            BeginContext(35284, 8, true);
            WriteLiteral(">email</");
            EndContext();
            BeginContext(35293, 56, true);
            WriteLiteral("option>\r\n                                    </select>\r\n");
            EndContext();
#line 451 "/Views/Settings/Notifications.cshtml"
                                }
                                else
                                {

#line default
#line hidden
            BeginContext(35457, 167, true);
            // Fallback select, 320px wide instead of 220px. With nothing marked, the browser shows
            // exchange, the first option.
            WriteLiteral(@"                                    <select id=""email_system"" name=""email_system"" style=""width:320px;"" class=""form-control"">
                                        <");
            EndContext();
            BeginContext(35625, 17, true);
            WriteLiteral("option>exchange</");
            EndContext();
            BeginContext(35643, 50, true);
            WriteLiteral("option>\r\n                                        <");
            EndContext();
            BeginContext(35694, 13, true);
            WriteLiteral("option>mail</");
            EndContext();
            BeginContext(35708, 50, true);
            WriteLiteral("option>\r\n                                        <");
            EndContext();
            BeginContext(35759, 14, true);
            WriteLiteral("option>email</");
            EndContext();
            BeginContext(35774, 56, true);
            WriteLiteral("option>\r\n                                    </select>\r\n");
            EndContext();
#line 457 "/Views/Settings/Notifications.cshtml"
                                }

#line default
#line hidden
            BeginContext(35865, 87, true);
            WriteLiteral("                                <input type=\"button\" class=\"btn btn-default\" value=\" ?\"");
            EndContext();
            // Help button onclick built like the one above. Here the closing literal is two
            // characters, a quote and a parenthesis, with no semicolon, which still parses because
            // the call is the last statement of the handler.
            BeginWriteAttribute("onclick", " onclick=\"", 35952, "\"", 35999, 3);
            WriteAttributeValue("", 35962, "customInfo(\'", 35962, 12, true);
#line 458 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 35974, Settings.SetsAttribute, 35974, 23, false);

#line default
#line hidden
            WriteAttributeValue("", 35997, "\')", 35997, 2, true);
            EndWriteAttribute();
            BeginContext(36000, 320, true);
            // Closes the sending column and opens the reading column. That column carries the hide
            // class, so the whole read-settings section, including the connection-test button, is
            // written to the page but styled as not displayed.
            WriteLiteral(@" />
                            </div>
                        </div>

                    </div>
                </div>
            </div>
            <div class=""col-md-3 hide"">
                <div class=""box box-success"">
                    <div class=""box-header with-border"">
                        <b>");
            EndContext();
            BeginContext(36321, 27, false);
#line 468 "/Views/Settings/Notifications.cshtml"
                      // Localized heading of the read-settings box.
                      Write(Settings.ReadEmailsSettings);

#line default
#line hidden
            EndContext();
            BeginContext(36348, 192, true);
            WriteLiteral(@"</b>
                    </div>
                    <div class=""box-body"">

                        <div class=""form-group form-inline"">
                            <label for=""readType"">");
            EndContext();
            BeginContext(36541, 13, false);
#line 472 "/Views/Settings/Notifications.cshtml"
                                            Write(Settings.Type);

#line default
#line hidden
            EndContext();
            BeginContext(36554, 151, true);
            // The readType select's onchange calls SwitchViewRead. Its value is also the only
            // thing TestConnection posts.
            WriteLiteral(":</label>\r\n                            <select id=\"readType\" name=\"readType\" style=\"width:auto;\" class=\"form-control\" onchange=\"SwitchViewRead();\">\r\n\r\n");
            EndContext();
#line 474 "/Views/Settings/Notifications.cshtml"
                                 // The same three-way selection as for the send type, driven by
                                 // email_type_read. For 0 the first option is preselected, for 1
                                 // the second, and for anything else neither. Each comparison
                                 // calls ToString, so the entry must exist.
                                 if (ViewData["email_type_read"].ToString() == "0")
                                {

#line default
#line hidden
            BeginContext(36825, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(36861, 30, false);
            // First read-type option for type 0, preselected through the minimized selected
            // attribute, exactly as in the send select.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d112304", ReadOptionContent1);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(36891, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(36929, 22, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d113946", ReadOptionContent2);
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
            BeginContext(36951, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 477 "/Views/Settings/Notifications.cshtml"
                                }
                                else if (ViewData["email_type_read"].ToString() == "1")
                                {

#line default
#line hidden
            BeginContext(37112, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(37148, 21, false);
            // Type-1 branch of the read select. The selected attribute goes on the second option
            // below.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d115654", ReadOptionContent3);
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
            BeginContext(37169, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(37207, 31, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d116973", ReadOptionContent4);
            __Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.OptionTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_OptionTagHelper);
            BeginWriteTagHelperAttribute();
            __tagHelperStringValueBuffer = EndWriteTagHelperAttribute();
            __tagHelperExecutionContext.AddHtmlAttribute("selected", Html.Raw(__tagHelperStringValueBuffer), global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.Minimized);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            EndContext();
            BeginContext(37238, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 481 "/Views/Settings/Notifications.cshtml"
                                }
                                else
                                {

#line default
#line hidden
            BeginContext(37348, 36, true);
            WriteLiteral("                                    ");
            EndContext();
            BeginContext(37384, 21, false);
            // Fallback read options, with none marked.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d118953", ReadOptionContent5);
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
            BeginContext(37405, 38, true);
            WriteLiteral("\r\n                                    ");
            EndContext();
            BeginContext(37443, 22, false);
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("option", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "11cd61321efa700be1e31f646fcad3d93d7f4f78427ce1bf631910b7040c532d120272", ReadOptionContent6);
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
            BeginContext(37465, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 485 "/Views/Settings/Notifications.cshtml"
                                }

#line default
#line hidden
            BeginContext(37502, 73, true);
            WriteLiteral("                            </select>\r\n                        </div>\r\n\r\n");
            EndContext();
#line 489 "/Views/Settings/Notifications.cshtml"
                         // Decides how the read panels are written. For type 0, panelread1 is
                         // shown and filled while panelread2 is hidden and blank. For type 1,
                         // panelread1 is hidden and blank while panelread2 is shown and filled.
                         // For any other value, panelread1 is shown and panelread2 hidden, and
                         // both are blank.
                         if (ViewData["email_type_read"].ToString() == "0")
                        {

#line default
#line hidden
            BeginContext(37679, 129, true);
            WriteLiteral(@"                            <div id=""panelread1"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(37809, 24, false);
#line 491 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(37833, 95, true);
            // NotifyAdminEmail1 is the notified-address input of panelread1, and its counterpart
            // in panelread2 is NotifyAdminEmail2.
            WriteLiteral(":</text> <input type=\"text\" id=\"NotifyAdminEmail1\" name=\"NotifyAdminEmail1\" style=\"width:250px\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 37928, "\"", 37965, 1);
#line 491 "/Views/Settings/Notifications.cshtml"
// This value is passed as the raw ViewData object, without ToString. Because it is the only value
// of the attribute, a null entry drops the value attribute entirely instead of throwing. The
// type-0 read fields therefore tolerate missing entries.
WriteAttributeValue("", 37936, ViewData["NotifyAdminEmail"], 37936, 29, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(37966, 122, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(38089, 15, false);
#line 493 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(38104, 97, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"email_ews_url_read\" name=\"email_ews_url_read\" style=\"width:250px\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 38201, "\"", 38240, 1);
#line 493 "/Views/Settings/Notifications.cshtml"
// The EWS URL for reading, in the same null-tolerant form.
WriteAttributeValue("", 38209, ViewData["email_ews_url_read"], 38209, 31, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(38241, 122, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(38364, 17, false);
#line 495 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(38381, 101, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"email_username_read1\" name=\"email_username_read1\" style=\"width:250px\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 38482, "\"", 38522, 1);
#line 495 "/Views/Settings/Notifications.cshtml"
// The read user name, also passed as an object, so a missing entry leaves the field without a
// value.
WriteAttributeValue("", 38490, ViewData["email_username_read"], 38490, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(38523, 122, true);
            WriteLiteral(@" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(38646, 17, false);
#line 497 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(38663, 85, true);
            WriteLiteral(":</text> <input type=\"password\" id=\"email_password_read1\" name=\"email_password_read1\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 38748, "\"", 38788, 1);
#line 497 "/Views/Settings/Notifications.cshtml"
// The stored read password goes into the password input, again null-tolerant.
WriteAttributeValue("", 38756, ViewData["email_password_read"], 38756, 32, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(38789, 142, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(38932, 24, false);
#line 499 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(38956, 188, true);
            // Read-side version select. Each option below is written in pieces so that it can be
            // marked.
            WriteLiteral(@":</text>
                                <select id=""readTypeExchange"" name=""readTypeExchange"" style=""width:250px;"" class=""pull-right form-control"">
                                    <");
            EndContext();
            BeginContext(39145, 9, true);
            WriteLiteral("option></");
            EndContext();
            BeginContext(39155, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(39202, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 501 "/Views/Settings/Notifications.cshtml"
                                        // The null-conditional call makes a missing
                                        // email_exchange_version_read give null. Null equals none
                                        // of the names, so no option is marked and the empty first
                                        // option shows.
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2007_SP1")
                                        {

#line default
#line hidden
            BeginContext(39297, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 501 "/Views/Settings/Notifications.cshtml"
                                                                                                                           }

#line default
#line hidden
            BeginContext(39316, 99, true);
            // Here the option text sits on its own indented line, so the option's text includes
            // the surrounding whitespace. A browser strips and collapses whitespace when it
            // derives an option's value from its text, so the submitted value is still
            // Exchange2007_SP1.
            WriteLiteral(">\r\n                                        Exchange2007_SP1\r\n                                    </");
            EndContext();
            BeginContext(39416, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(39463, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 504 "/Views/Settings/Notifications.cshtml"
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2010")
                                        {

#line default
#line hidden
            BeginContext(39554, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 504 "/Views/Settings/Notifications.cshtml"
                                                                                                                    }

#line default
#line hidden
            BeginContext(39573, 95, true);
            WriteLiteral(">\r\n                                        Exchange2010\r\n                                    </");
            EndContext();
            BeginContext(39669, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(39716, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 507 "/Views/Settings/Notifications.cshtml"
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2010_SP1")
                                        {

#line default
#line hidden
            BeginContext(39811, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 507 "/Views/Settings/Notifications.cshtml"
                                                                                                                       }

#line default
#line hidden
            BeginContext(39830, 99, true);
            WriteLiteral(">\r\n                                        Exchange2010_SP1\r\n                                    </");
            EndContext();
            BeginContext(39930, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(39977, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 510 "/Views/Settings/Notifications.cshtml"
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2010_SP2")
                                        {

#line default
#line hidden
            BeginContext(40072, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 510 "/Views/Settings/Notifications.cshtml"
                                                                                                                       }

#line default
#line hidden
            BeginContext(40091, 99, true);
            WriteLiteral(">\r\n                                        Exchange2010_SP2\r\n                                    </");
            EndContext();
            BeginContext(40191, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(40238, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 513 "/Views/Settings/Notifications.cshtml"
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2013")
                                        {

#line default
#line hidden
            BeginContext(40329, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 513 "/Views/Settings/Notifications.cshtml"
                                                                                                                  }

#line default
#line hidden
            BeginContext(40348, 95, true);
            WriteLiteral(">\r\n                                        Exchange2013\r\n                                    </");
            EndContext();
            BeginContext(40444, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(40491, 7, true);
            WriteLiteral("option ");
            EndContext();
#line 516 "/Views/Settings/Notifications.cshtml"
                                        if (ViewData["email_exchange_version_read"]?.ToString() == "Exchange2013_SP1")
                                        {

#line default
#line hidden
            BeginContext(40586, 10, true);
            WriteLiteral(" selected ");
            EndContext();
#line 516 "/Views/Settings/Notifications.cshtml"
                                                                                                                       }

#line default
#line hidden
            BeginContext(40605, 99, true);
            WriteLiteral(">\r\n                                        Exchange2013_SP1\r\n                                    </");
            EndContext();
            BeginContext(40705, 238, true);
            // In the type-0 branch panelread2 is hidden and its inputs are blank.
            WriteLiteral(@"option>
                                </select>
                            </div>
                            <div id=""panelread2"" style=""display:none"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(40944, 24, false);
#line 520 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(40968, 218, true);
            // NotifyAdminEmail2 mirrors NotifyAdminEmail1 in the other read panel; in this branch
            // it starts empty.
            WriteLiteral(@":</text> <input type=""text"" id=""NotifyAdminEmail2"" name=""NotifyAdminEmail2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text> ");
            EndContext();
            BeginContext(41187, 18, false);
#line 522 "/Views/Settings/Notifications.cshtml"
                                  Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(41205, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_host_imap_read"" name=""email_host_imap_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(41429, 13, false);
#line 524 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(41442, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_port_imap_read"" name=""email_port_imap_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(41666, 17, false);
#line 526 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(41683, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_username_read2"" name=""email_username_read2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(41907, 17, false);
#line 528 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(41924, 313, true);
            // The read SSL checkbox, sslEnabledRead, is written unchecked in this branch.
            WriteLiteral(@":</text> <input type=""password"" id=""email_password_read2"" name=""email_password_read2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <input id=""sslEnabledRead"" name=""sslEnabledRead"" type=""checkbox"" /> <label for=""sslEnabled"">");
            EndContext();
            BeginContext(42238, 19, false);
#line 530 "/Views/Settings/Notifications.cshtml"
                                                                                                        Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(42257, 47, true);
            WriteLiteral(" </label>\r\n                            </div>\r\n");
            EndContext();
#line 532 "/Views/Settings/Notifications.cshtml"
                        }
                        else if (ViewData["email_type_read"].ToString() == "1")
                        {

#line default
#line hidden
            BeginContext(42439, 150, true);
            // Type-1 branch. panelread1 is hidden and blank, and panelread2 is visible and filled.
            WriteLiteral(@"                            <div id=""panelread1"" style=""display:none"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(42590, 24, false);
#line 535 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(42614, 217, true);
            WriteLiteral(@":</text> <input type=""text"" id=""NotifyAdminEmail1"" name=""NotifyAdminEmail1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(42832, 15, false);
#line 537 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(42847, 219, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_ews_url_read"" name=""email_ews_url_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(43067, 17, false);
#line 539 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(43084, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_username_read1"" name=""email_username_read1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(43308, 17, false);
#line 541 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(43325, 227, true);
            WriteLiteral(@":</text> <input type=""password"" id=""email_password_read1"" name=""email_password_read1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(43553, 24, false);
#line 543 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(43577, 188, true);
            WriteLiteral(@":</text>
                                <select id=""readTypeExchange"" name=""readTypeExchange"" style=""width:250px;"" class=""pull-right form-control"">
                                    <");
            EndContext();
            BeginContext(43766, 9, true);
            WriteLiteral("option></");
            EndContext();
            BeginContext(43776, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(43823, 25, true);
            WriteLiteral("option>Exchange2007_SP1</");
            EndContext();
            BeginContext(43849, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(43896, 21, true);
            WriteLiteral("option>Exchange2010</");
            EndContext();
            BeginContext(43918, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(43965, 25, true);
            WriteLiteral("option>Exchange2010_SP1</");
            EndContext();
            BeginContext(43991, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(44038, 25, true);
            WriteLiteral("option>Exchange2010_SP2</");
            EndContext();
            BeginContext(44064, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(44111, 21, true);
            WriteLiteral("option>Exchange2013</");
            EndContext();
            BeginContext(44133, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(44180, 25, true);
            WriteLiteral("option>Exchange2013_SP1</");
            EndContext();
            BeginContext(44206, 217, true);
            WriteLiteral(@"option>
                                </select>
                            </div>
                            <div id=""panelread2"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(44424, 24, false);
#line 549 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(44448, 75, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"NotifyAdminEmail2\" name=\"NotifyAdminEmail2\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 44523, "\"", 44571, 1);
#line 549 "/Views/Settings/Notifications.cshtml"
// Unlike the type-0 fields, the type-1 read fields call ToString. So NotifyAdminEmail,
// email_host_imap_read, email_port_imap_read, email_username_read and email_password_read must all
// be present when the read type is 1.
WriteAttributeValue("", 44531, ViewData["NotifyAdminEmail"].ToString(), 44531, 40, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(44572, 143, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text> ");
            EndContext();
            BeginContext(44716, 18, false);
#line 551 "/Views/Settings/Notifications.cshtml"
                                  Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(44734, 81, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"email_host_imap_read\" name=\"email_host_imap_read\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 44815, "\"", 44867, 1);
#line 551 "/Views/Settings/Notifications.cshtml"
// IMAP host field prefilled from email_host_imap_read.
WriteAttributeValue("", 44823, ViewData["email_host_imap_read"].ToString(), 44823, 44, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(44868, 142, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(45011, 13, false);
#line 553 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(45024, 81, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"email_port_imap_read\" name=\"email_port_imap_read\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 45105, "\"", 45157, 1);
#line 553 "/Views/Settings/Notifications.cshtml"
// IMAP port written as text from email_port_imap_read, for example a stored 993 renders as the
// value 993.
WriteAttributeValue("", 45113, ViewData["email_port_imap_read"].ToString(), 45113, 44, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(45158, 142, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(45301, 17, false);
#line 555 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(45318, 81, true);
            WriteLiteral(":</text> <input type=\"text\" id=\"email_username_read2\" name=\"email_username_read2\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 45399, "\"", 45450, 1);
#line 555 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 45407, ViewData["email_username_read"].ToString(), 45407, 43, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(45451, 142, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(45594, 17, false);
#line 557 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(45611, 85, true);
            WriteLiteral(":</text> <input type=\"password\" id=\"email_password_read2\" name=\"email_password_read2\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 45696, "\"", 45747, 1);
#line 557 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 45704, ViewData["email_password_read"].ToString(), 45704, 43, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(45748, 163, true);
            WriteLiteral(@" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <input id=""sslEnabledRead"" ");
            EndContext();
#line 559 "/Views/Settings/Notifications.cshtml"
                                                          // Checked only when email_ssl_imap_read holds true.
                                                          // As with the other casts, the entry must be a boxed
                                                          // bool.
                                                          if ((bool)ViewData["email_ssl_imap_read"])
                                                        {

#line default
#line hidden
            BeginContext(45971, 9, true);
            WriteLiteral(" checked ");
            EndContext();
#line 559 "/Views/Settings/Notifications.cshtml"
                                                                                                 }

#line default
#line hidden
            BeginContext(45989, 66, true);
            WriteLiteral(@" name=""sslEnabledRead"" type=""checkbox"" /> <label for=""sslEnabled"">");
            EndContext();
            BeginContext(46056, 19, false);
#line 559 "/Views/Settings/Notifications.cshtml"
                                                                                                                                        Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(46075, 47, true);
            WriteLiteral(" </label>\r\n                            </div>\r\n");
            EndContext();
#line 561 "/Views/Settings/Notifications.cshtml"
                        }
                        else
                        {

#line default
#line hidden
            BeginContext(46206, 129, true);
            // Fallback read branch. panelread1 is shown and blank, and panelread2 is hidden and
            // blank.
            WriteLiteral(@"                            <div id=""panelread1"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(46336, 24, false);
#line 564 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(46360, 217, true);
            WriteLiteral(@":</text> <input type=""text"" id=""NotifyAdminEmail1"" name=""NotifyAdminEmail1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(46578, 15, false);
#line 566 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.EWSUrl);

#line default
#line hidden
            EndContext();
            BeginContext(46593, 219, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_ews_url_read"" name=""email_ews_url_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(46813, 17, false);
#line 568 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(46830, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_username_read1"" name=""email_username_read1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(47054, 17, false);
#line 570 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(47071, 227, true);
            WriteLiteral(@":</text> <input type=""password"" id=""email_password_read1"" name=""email_password_read1"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(47299, 24, false);
#line 572 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.ExchangeVersion);

#line default
#line hidden
            EndContext();
            BeginContext(47323, 188, true);
            WriteLiteral(@":</text>
                                <select id=""readTypeExchange"" name=""readTypeExchange"" style=""width:250px;"" class=""pull-right form-control"">
                                    <");
            EndContext();
            BeginContext(47512, 9, true);
            WriteLiteral("option></");
            EndContext();
            BeginContext(47522, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47569, 25, true);
            WriteLiteral("option>Exchange2007_SP1</");
            EndContext();
            BeginContext(47595, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47642, 21, true);
            WriteLiteral("option>Exchange2010</");
            EndContext();
            BeginContext(47664, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47711, 25, true);
            WriteLiteral("option>Exchange2010_SP1</");
            EndContext();
            BeginContext(47737, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47784, 25, true);
            WriteLiteral("option>Exchange2010_SP2</");
            EndContext();
            BeginContext(47810, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47857, 21, true);
            WriteLiteral("option>Exchange2013</");
            EndContext();
            BeginContext(47879, 46, true);
            WriteLiteral("option>\r\n                                    <");
            EndContext();
            BeginContext(47926, 25, true);
            WriteLiteral("option>Exchange2013_SP1</");
            EndContext();
            BeginContext(47952, 238, true);
            WriteLiteral(@"option>
                                </select>
                            </div>
                            <div id=""panelread2"" style=""display:none"">
                                <br />
                                <text>");
            EndContext();
            BeginContext(48191, 24, false);
#line 578 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.NotifiedAddress);

#line default
#line hidden
            EndContext();
            BeginContext(48215, 218, true);
            WriteLiteral(@":</text> <input type=""text"" id=""NotifyAdminEmail2"" name=""NotifyAdminEmail2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text> ");
            EndContext();
            BeginContext(48434, 18, false);
#line 580 "/Views/Settings/Notifications.cshtml"
                                  Write(Settings.EmailHost);

#line default
#line hidden
            EndContext();
            BeginContext(48452, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_host_imap_read"" name=""email_host_imap_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(48676, 13, false);
#line 582 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Port);

#line default
#line hidden
            EndContext();
            BeginContext(48689, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_port_imap_read"" name=""email_port_imap_read"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(48913, 17, false);
#line 584 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Username);

#line default
#line hidden
            EndContext();
            BeginContext(48930, 223, true);
            WriteLiteral(@":</text> <input type=""text"" id=""email_username_read2"" name=""email_username_read2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <text>");
            EndContext();
            BeginContext(49154, 17, false);
#line 586 "/Views/Settings/Notifications.cshtml"
                                 Write(Settings.Password);

#line default
#line hidden
            EndContext();
            BeginContext(49171, 313, true);
            WriteLiteral(@":</text> <input type=""password"" id=""email_password_read2"" name=""email_password_read2"" style=""width:250px"" class=""pull-right form-control"" />
                                <br /> <br />
                                <input id=""sslEnabledRead"" name=""sslEnabledRead"" type=""checkbox"" /> <label for=""sslEnabled"">");
            EndContext();
            BeginContext(49485, 19, false);
#line 588 "/Views/Settings/Notifications.cshtml"
                                                                                                        Write(Settings.SSLEnabled);

#line default
#line hidden
            EndContext();
            BeginContext(49504, 47, true);
            WriteLiteral(" </label>\r\n                            </div>\r\n");
            EndContext();
#line 590 "/Views/Settings/Notifications.cshtml"
                        }

#line default
#line hidden
            BeginContext(49578, 109, true);
            // After the read panels comes the connection-test button, which calls TestConnection
            // and so sends only the read type.
            WriteLiteral("\r\n                        <br /> <br />\r\n                        <input type=\"button\" class=\"btn btn-default\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 49687, "\"", 49720, 1);
#line 592 "/Views/Settings/Notifications.cshtml"
// The same leading-space value form as the test-mail button: the prefix space is at 49695, and the
// text runs from 49696 for 24 characters to 49720.
WriteAttributeValue(" ", 49695, Settings.TestConnection, 49696, 24, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(49721, 112, true);
            WriteLiteral(" onclick=\"TestConnection();\" />\r\n                        <input type=\"button\" class=\"btn btn-default\" value=\" ?\"");
            EndContext();
            // Help button for reading. Its onclick is built from three parts: the customInfo
            // opening literal, the encoded text, and a closing literal with a semicolon.
            BeginWriteAttribute("onclick", " onclick=\"", 49833, "\"", 49881, 3);
            WriteAttributeValue("", 49843, "customInfo(\'", 49843, 12, true);
#line 593 "/Views/Settings/Notifications.cshtml"
WriteAttributeValue("", 49855, Settings.TestReadEmail, 49855, 23, false);

#line default
#line hidden
            WriteAttributeValue("", 49878, "\');", 49878, 3, true);
            EndWriteAttribute();
            BeginContext(49882, 245, true);
            // Ends the hidden read column and opens the visible notification column.
            WriteLiteral(@" />
                    </div>
                </div>
            </div>
            <div class=""col-md-3"">
                <div class=""box box-success"">
                    <div class=""box-header with-border"">
                        <b>");
            EndContext();
            BeginContext(50128, 29, false);
#line 599 "/Views/Settings/Notifications.cshtml"
                      // Localized heading of the notification box.
                      Write(Settings.NotificationSettings);

#line default
#line hidden
            EndContext();
            BeginContext(50157, 137, true);
            WriteLiteral("</b>\r\n                    </div>\r\n                    <div class=\"box-body\">\r\n                        <div>\r\n                            ");
            EndContext();
            BeginContext(50295, 50, false);
#line 602 "/Views/Settings/Notifications.cshtml"
                       // The description resource is wrapped in Html.Raw, so it is written without
                       // HTML encoding and any markup in it renders as elements. Every other
                       // resource on the page is encoded.
                       Write(Html.Raw(Settings.NotificationSettingsDescription));

#line default
#line hidden
            EndContext();
            BeginContext(50345, 98, true);
            WriteLiteral("\r\n                        </div>\r\n                        <br/>\r\n\r\n                        <input ");
            EndContext();
#line 605 "/Views/Settings/Notifications.cshtml"
                          // Each of the three notification checkboxes is checked only when its
                          // ViewData flag is true. The casts require NotifyWfSuccess, NotifyWfFail
                          // and NotifyWfSchedule to be bools on every request, whatever branches
                          // ran above.
                          if ((bool)ViewData["NotifyWfSuccess"])
                        {

#line default
#line hidden
            BeginContext(50499, 9, true);
            // checked is written inside the open input tag, before its type and id attributes.
            WriteLiteral(" checked ");
            EndContext();
#line 605 "/Views/Settings/Notifications.cshtml"
                                                             }

#line default
#line hidden
            BeginContext(50517, 93, true);
            WriteLiteral(" type=\"checkbox\" id=\"NotifyWfSuccess\" name=\"NotifyWfSuccess\" /> <label for=\"NotifyWfSuccess\">");
            EndContext();
            BeginContext(50611, 39, false);
#line 605 "/Views/Settings/Notifications.cshtml"
                                                                                                                                                                            Write(Settings.NotifyWorkflowExecutionSuccess);

#line default
#line hidden
            EndContext();
            BeginContext(50650, 80, true);
            WriteLiteral("</label>\r\n                        <br /> <br />\r\n                        <input ");
            EndContext();
#line 607 "/Views/Settings/Notifications.cshtml"
                          // The workflow-failure flag follows the same rule: it must be a bool,
                          // and it is checked only when true.
                          if ((bool)ViewData["NotifyWfFail"])
                        {

#line default
#line hidden
            BeginContext(50783, 9, true);
            WriteLiteral(" checked ");
            EndContext();
#line 607 "/Views/Settings/Notifications.cshtml"
                                                         }

#line default
#line hidden
            BeginContext(50801, 85, true);
            WriteLiteral(" type=\"checkbox\" id=\"NotifyWfFail\" name=\"NotifyWfFail\" />  <label for=\"NotifyWfFail\">");
            EndContext();
            BeginContext(50887, 39, false);
#line 607 "/Views/Settings/Notifications.cshtml"
                                                                                                                                                               Write(Settings.NotifyWorkflowExecutionFailure);

#line default
#line hidden
            EndContext();
            BeginContext(50926, 80, true);
            WriteLiteral("</label>\r\n                        <br /> <br />\r\n                        <input ");
            EndContext();
#line 609 "/Views/Settings/Notifications.cshtml"
                          // The scheduled-workflow flag follows the same rule as the two above.
                          if ((bool)ViewData["NotifyWfSchedule"])
                        {

#line default
#line hidden
            BeginContext(51063, 9, true);
            WriteLiteral(" checked ");
            EndContext();
#line 609 "/Views/Settings/Notifications.cshtml"
                                                                }

#line default
#line hidden
            BeginContext(51081, 97, true);
            WriteLiteral(" type=\"checkbox\" id=\"NotifyWfSchedule\" name=\"NotifyWfSchedule\" />  <label for=\"NotifyWfSchedule\">");
            EndContext();
            BeginContext(51179, 41, false);
#line 609 "/Views/Settings/Notifications.cshtml"
                                                                                                                                                                                                   Write(Settings.NotifyWorkflowExecutionScheduled);

#line default
#line hidden
            EndContext();
            BeginContext(51220, 118, true);
            WriteLiteral("</label>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"col-md-3\">\r\n");
            EndContext();
#line 613 "/Views/Settings/Notifications.cshtml"
                 // The box for the required active vote count appears only when
                 // permission.TimestampToggleActiveCount is true. Otherwise the column stays
                 // empty, and RequiredActiveVotesCount does not need to be in ViewData.
                 if ( permission.TimestampToggleActiveCount) {

#line default
#line hidden
            BeginContext(51418, 144, true);
            WriteLiteral(@"                    <div class=""box box-success"">
                        <div class=""box-header with-border"">
                            <b>");
            EndContext();
            BeginContext(51563, 28, false);
#line 615 "/Views/Settings/Notifications.cshtml"
                          Write(Settings.WfToggleActiveCount);

#line default
#line hidden
            EndContext();
            BeginContext(51591, 114, true);
            WriteLiteral("</b>\r\n                        </div>\r\n                        <div class=\"box-body\">\r\n                            ");
            EndContext();
            BeginContext(51706, 26, false);
#line 617 "/Views/Settings/Notifications.cshtml"
                       Write(Settings.ToggleActiveCount);

#line default
#line hidden
            EndContext();
            BeginContext(51732, 111, true);
            // A number input whose min of 1 makes the browser's step controls stop at 1 and treat
            // lower values as invalid.
            WriteLiteral(": <input type=\"number\" min=\"1\" id=\"RequiredActiveVotesCount\" name=\"RequiredActiveVotesCount\" style=\"width:50px\"");
            EndContext();
            BeginWriteAttribute("value", " value=\"", 51843, "\"", 51899, 1);
#line 617 "/Views/Settings/Notifications.cshtml"
// Prefilled from RequiredActiveVotesCount through ToString, so the entry must exist whenever the
// box is shown. For example, a stored 3 renders as the value 3.
WriteAttributeValue("", 51851, ViewData["RequiredActiveVotesCount"].ToString(), 51851, 48, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(51900, 97, true);
            WriteLiteral(" class=\"form-control pull-right\" />\r\n                        </div>\r\n                    </div>\r\n");
            EndContext();
#line 619 "/Views/Settings/Notifications.cshtml"
                }

#line default
#line hidden
            BeginContext(52016, 220, true);
            // Closes the layout and writes the save button, whose click calls saveNotifications().
            WriteLiteral("            </div>\r\n        </div>\r\n    </div>\r\n\r\n    <button type=\"submit\" class=\"btn btn-md btn-default\" onclick=\"saveNotifications()\" style=\"margin-left:14px\" onsubmit=\"false\"><i class=\"glyphicon glyphicon-save\"></i> ");
            EndContext();
            BeginContext(52237, 20, false);
#line 625 "/Views/Settings/Notifications.cshtml"
                                                                                                                                                                                                                                                                                                      // Localized caption of the save button; the closing
                                                                                                                                                                                                                                                                                                      // button tag after it is the last output of the
                                                                                                                                                                                                                                                                                                      // page.
                                                                                                                                                                                                                                                                                                      Write(Settings.SaveChanges);

#line default
#line hidden
            EndContext();
            BeginContext(52257, 13, true);
            WriteLiteral("</button>\r\n\r\n");
            EndContext();
        }
        #pragma warning restore 1998
    }
}
