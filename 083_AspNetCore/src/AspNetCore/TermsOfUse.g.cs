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
    #line 1 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    
    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"1d6d5a39defd88cef6100a6588370dd18c0ff3c4366a26bcb73bf3000d6aa408", @"/Views/Tasks/Parameters/TermsOfUse.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Parameters_TermsOfUse : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<WorkflowParameterDto>
    {
        #line hidden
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
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            
            #line 2 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
            
            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            WriteLiteral("\r\n");
#line 4 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
 
            var defaultValueText = "";
            if (Model.Config.Any(x => x.Name.Equals("Message")))
            {
                defaultValueText = System.Web.HttpUtility.HtmlDecode(Model.Config.FirstOrDefault(a => a.Name == "Message")?.Value);

                if (defaultValueText != null)
                {
                    Model.DefaultValue = defaultValueText;

                    
            
            #line default
            #line hidden
            WriteLiteral(@"

            <script type=""text/javascript"">
                function termsChange");
            
            #line default
            #line hidden
#line 22 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                             Write(Model.Id);
            
            #line default
            #line hidden
            WriteLiteral(@"() {
                   
                    var isChecked = $(""#chkTerms");
            
            #line default
            #line hidden
#line 24 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                           Write(Model.Id);
            
            #line default
            #line hidden
            WriteLiteral(@""").is("":checked"");
                    if (hasPageTermsAccepted");
            
            #line default
            #line hidden
#line 25 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                          Write(Model.Id);
            
            #line default
            #line hidden
            WriteLiteral(@"() == false) {
                        isChecked = false;
                    }
                    $('#startButton').attr(""disabled"", !(isChecked));
                    $('#nextButton').attr(""disabled"", !(isChecked));
                    $(""#resumeButton"").attr(""disabled"", !(isChecked));
                    if (!isChecked) {
                        $('#nextButton').attr(""title"", """);
            
            #line default
            #line hidden
#line 31 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                  Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);
            
            #line default
            #line hidden
            WriteLiteral(@""");
                        $('#startButton').attr(""title"", """);
            
            #line default
            #line hidden
#line 32 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                  Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);
            
            #line default
            #line hidden
            WriteLiteral(@""");
                        $(""#resumeButton"").attr(""title"", """);
            
            #line default
            #line hidden
#line 33 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                    Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);
            
            #line default
            #line hidden
            WriteLiteral(@""");
                    } else {
                        $('#nextButton').removeAttr(""title"");
                        $('#startButton').removeAttr(""title"");
                        $(""#resumeButton"").removeAttr(""title"");
                    }
                }

            </script>
        ");
            
            #line default
            #line hidden
#line 42 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                }
            }

            
            #line default
            #line hidden
            WriteLiteral("\r\n\r\n            <li class=\"list-group-item\"");
            BeginWriteAttribute("id", " id=\"", 1768, "\"", 1792, 2);
            WriteAttributeValue("", 1773, "paramList_", 1773, 10, true);
#line 45 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 1783, Model.Id, 1783, 9, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" ");
#line 45 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                          if (Model.Config.Any(x => x.Name.Equals("VisibilityExpression") && x.Value != ""))
    {

#line default
#line hidden
            WriteLiteral(" style=\"display:none\" ");
#line 46 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                             
    }

#line default
#line hidden
            WriteLiteral(">\r\n\r\n");
#line 48 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
 if (Model.Config.Any(x => x.Name.Equals("Regex")))
                {

#line default
#line hidden
            WriteLiteral(@"                    <script type=""text/javascript"">


            $(document).ready(function () {

            var regexMessage = ""Regex doesn't match.""

");
#line 55 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
 var currentContext = HttpContextAccessor.HttpContext;

                var cultureCookie = currentContext.Request.Cookies["_culture"];
                if (cultureCookie == "c=de-DE|uic=de-DE")
                {
                    
            
            #line default
            #line hidden
            WriteLiteral("                    ");
            WriteLiteral(" regexMessage = \"Eingabe stimmt nicht mit der Vorgabe überein\";\r\n");
#line 60 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                }

                var wfCstmRgexMsg = Model.Config.FirstOrDefault(o => o.Name == "CustomRegexMessage");
                if (wfCstmRgexMsg != null)
                {
                    
            
            #line default
            #line hidden
            WriteLiteral("                   ");
            WriteLiteral(" regexMessage = \'");
#line 66 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                             Write(wfCstmRgexMsg.Value);

#line default
#line hidden
            WriteLiteral("\';\r\n");
#line 67 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                }

                
            
            #line default
            #line hidden
            WriteLiteral("\r\n                $.validator.addMethod(\"regex_");
#line 69 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                     Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function (value, element) {\r\n                    var re = XRegExp(parseHtmlEntities(ReplaceUmlauts(\'");
#line 70 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                               Write(Model.Config.Where(x => x.Name.Equals("Regex")).First().Value.Replace(@"\", @"\\"));

#line default
#line hidden
            WriteLiteral(@"')));
                    return this.optional(element) || re.test(value);
                }, regexMessage);

            });

                    </script>
");
#line 76 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                }
                else
                {

#line default
#line hidden
            WriteLiteral(@"                    <script type=""text/javascript"">
                        $(document).ready(function () {
                            $.validator.addMethod(""regex_");
#line 80 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                               Write(Model.Name);

#line default
#line hidden
            WriteLiteral("\", function(value, element) {\r\n                                return true;\r\n                            }, \'\');\r\n                        });\r\n                    </script>\r\n");
#line 85 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                 }

#line default
#line hidden
            WriteLiteral(@"
                <div class=""form-group parameter-main-wrapper"">
                    <script type=""text/javascript"">
                        $(document).ready(function () {
                         var observer = new MutationObserver(function(mutations) { //create a mutatioin observer to listen the changes from style if is diplayed or not
                         mutations.forEach(function(mutationRecord) {
                         if(!OnCurrentPage");
#line 94 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                       Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"()) //only for the current page
                         {
                           $(""#chkTerms");
#line 96 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                   Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\").prop(\'checked\', true);\r\n                           termsChange");
#line 97 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
                           return;
                         }
                         if($(""#paramList_");
#line 100 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@""").css(""display"")==""none"")
                         {
                          $(""#chkTerms");
#line 102 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\").prop(\'checked\', true);\r\n                          termsChange");
#line 103 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
                         }else
                         {
                          $(""#chkTerms");
#line 106 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                  Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\").prop(\'checked\', false);\r\n                          termsChange");
#line 107 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                 Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
                          }
                         });
                        });
                          var target = document.getElementById('paramList_");
#line 110 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                      Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"');
                          observer.observe(target, { attributes : true, attributeFilter : ['style'] });
                        });
                    </script>
                    <div class=""col-lg-12"">
                        <label class=""control-label"">");
#line 114 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                Write(Model.DisplayName);

#line default
#line hidden
            WriteLiteral("</label>\r\n\r\n");
#line 116 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                         if (Model.IsOptional)
                        {

#line default
#line hidden
            WriteLiteral("(");
#line 118 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
Write(RALVIDOR.Flowster.Web.Resources.Tasks.Optional);

#line default
#line hidden
            WriteLiteral(")");
#line 118 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                  
                        }

#line default
#line hidden
            WriteLiteral("\r\n                        <button type=\"button\"");
            BeginWriteAttribute("id", " id=\"", 5629, "\"", 5649, 3);
            WriteAttributeValue("", 5634, "btn_", 5634, 4, true);
#line 120 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 5638, Model, 5638, 8, false);

#line default
#line hidden
            WriteAttributeValue("", 5646, ".ID", 5646, 3, true);
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 5650, "\"", 5742, 3);
            WriteAttributeValue("", 5660, "triggerDependencyCheck($(this),", 5660, 31, true);
#line 120 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue(" ", 5691, ViewData["triggerOnEmpty"].ToString().ToLower(), 5692, 48, false);

#line default
#line hidden
            WriteAttributeValue("", 5740, ");", 5740, 2, true);
            EndWriteAttribute();
            WriteLiteral(" class=\"btn btn-default btn-xs dep-trigger hide\"><span class=\"glyphicon glyphicon-refresh\"></span></button>\r\n                    </div>\r\n                    <div class=\"col-lg-12\">\r\n                        ");
#line 122 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                   Write(Html.Raw(Model.Description));

#line default
#line hidden
            WriteLiteral("\r\n                    </div>\r\n                    <div");
            BeginWriteAttribute("class", " class=\"", 6031, "\"", 6113, 3);
            WriteAttributeValue("", 6039, "col-lg-12", 6039, 9, true);
            WriteAttributeValue(" ", 6048, "parameter-wrapper", 6049, 18, true);
#line 124 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue(" ", 6066, Model.Dependents.Any() ? "hasDependencies" : "", 6067, 46, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">\r\n                        <div class=\"row\">\r\n                            <div class=\"col-md-12\">\r\n                                <textarea readonly");
            BeginWriteAttribute("class", " class=\"", 6263, "\"", 6310, 4);
            WriteAttributeValue("", 6271, "form-control", 6271, 12, true);
            WriteAttributeValue(" ", 6283, "thevalue", 6284, 9, true);
            WriteAttributeValue(" ", 6292, "regex_", 6293, 7, true);
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 6299, Model.Name, 6299, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("id", " id=\"", 6311, "\"", 6344, 2);
            WriteAttributeValue("", 6316, "textareaAgreement", 6316, 17, true);
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 6333, Model.Id, 6333, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(" rows=\"6\" data-id=\"");
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                       Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\" data-pgid=\"");
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                          Write(Model.IdWfParameterGroup);

#line default
#line hidden
            WriteLiteral("\" data-dependson=\"");
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                                                           Write(string.Join(",", Model.DependsOn.Select(i => string.Format("{0}", i.Key.ToString())).ToArray()));

#line default
#line hidden
            WriteLiteral("\" data-dependencies=\"");
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                                                                                                                Write(string.Join(",", Model.Dependents.Select(x=>x.Key)));

#line default
#line hidden
            WriteLiteral("\" data-defaultValue=\"");
#line 126 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                                                                                                                                                    Write(Model.DefaultValue);

#line default
#line hidden
            WriteLiteral("\"");
            BeginWriteAttribute("name", " name=\"", 6644, "\"", 6662, 1);
#line 127 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 6651, Model.Name, 6651, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 6663, "\"", 6747, 3);
            WriteAttributeValue("", 6674, "CheckDependencies(this,", 6674, 23, true);
#line 127 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue(" ", 6697, ViewData["triggerOnEmpty"].ToString().ToLower(), 6698, 48, false);

#line default
#line hidden
            WriteAttributeValue("", 6746, ")", 6746, 1, true);
            EndWriteAttribute();
            WriteLiteral(">");
#line 127 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                                                                                                                                                                                                                  Write(defaultValueText);

#line default
#line hidden
            WriteLiteral(@"</textarea>
                            </div>
                        </div>
                        <div class=""row"">
                            <div class=""col-md-12"">
                                <input type=""checkbox"" class=""form-check-input chk-terms""");
            BeginWriteAttribute("id", " id=\"", 7028, "\"", 7052, 2);
            WriteAttributeValue("", 7033, "chkTerms", 7033, 8, true);
#line 131 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 7041, Model.Id, 7041, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onchange", " onchange=\"", 7053, "\"", 7088, 3);
            WriteAttributeValue("", 7064, "termsChange", 7064, 11, true);
#line 131 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 7075, Model.Id, 7075, 11, false);

#line default
#line hidden
            WriteAttributeValue("", 7086, "()", 7086, 2, true);
            EndWriteAttribute();
            WriteLiteral(" />&nbsp;<label class=\"control-label\"");
            BeginWriteAttribute("for", " for=\"", 7126, "\"", 7151, 2);
            WriteAttributeValue("", 7132, "chkTerms", 7132, 8, true);
#line 131 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
WriteAttributeValue("", 7140, Model.Id, 7140, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            WriteLiteral(">");
#line 131 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                                                                                                                                            Write(RALVIDOR.Flowster.Web.Resources.Shared.IHaveReadTheAboveAndAcceptIt);

#line default
#line hidden
            WriteLiteral(@"</label>
                            </div>
                        </div>
                    </div>
                </div>


    <script type=""text/javascript"">
        //check the current page and get the group page id
       function OnCurrentPage");
#line 139 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                          Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"() {
            var pages = $("".pgrp.current"");
            var isCurrent = false;
            for (var i = 0; i < pages.length; i++) {
                var currentPage = pages[i];
                var groupId = currentPage.attributes[""data-pgid""].value;
                var paramGroupId = """";
");
#line 145 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                 if (Model.IdWfParameterGroup != null)
                 { 

#line default
#line hidden
            WriteLiteral("\r\n                     paramGroupId = ");
#line 147 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                               Write(Model.IdWfParameterGroup);

#line default
#line hidden
            WriteLiteral(";\r\n                   ");
#line 148 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                }

#line default
#line hidden
            WriteLiteral(@"                if (groupId == paramGroupId) {
                    isCurrent = true;
                    break;
                }
            }
            return isCurrent;
    }
    function DisableButtons");
#line 154 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                            Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"(isFromButton) {
        if (isFromButton != undefined || $("".pgrp"").length == 1 || OnCurrentPage");
#line 155 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                                Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"() || $(""#resumeModal"").length>0) {
            $('#nextButton').attr(""disabled"", true);
            $('#startButton').attr(""disabled"", true);
            $('#resumeButton').attr(""disabled"", true);
            $('#nextButton').attr(""title"", """);
#line 158 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                          Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);

#line default
#line hidden
            WriteLiteral(@""");
            $('#startButton').attr(""title"", """);
#line 159 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                          Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);

#line default
#line hidden
            WriteLiteral(@""");
            $(""#resumeButton"").attr(""title"",""");
#line 160 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                            Write(RALVIDOR.Flowster.Web.Resources.Shared.PleaseAcceptTheTermsOfUse);

#line default
#line hidden
            WriteLiteral(@""");
     }
    }
    function hasPageTermsAccepted");
#line 163 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                               Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"() {
        var isAccepted = true;
        if ($("".pgrp.current"").length > 0) {
            var termsItems = $($("".pgrp.current"")).find("".chk-terms"");
            if (termsItems.length > 0) { //if we have terms on the next page
                termsItems.each(function (index) { if ($(termsItems[index]).is("":checked"") == false) { isAccepted = false; } });
            }
        } else { //no groups -> approval,resume, etc
            isAccepted = $("".chk-terms"").length == $("".chk-terms:checked"").length;
        }
        CheckDependencies($(""#textareaAgreement");
#line 171 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                           Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\")[0], ");
#line 171 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                                    Write(ViewData["triggerOnEmpty"].ToString().ToLower());

#line default
#line hidden
            WriteLiteral(@");
        return isAccepted;
    }

    $(document).ready(function () {


         if(!OnCurrentPage");
#line 177 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                        Write(Model.Id);

#line default
#line hidden
            WriteLiteral(")\r\n         {\r\n             if($(\"#paramList_");
#line 179 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@""").css(""display"")==""none"")
             {
                return;//if is not on the current page and not displayed we don't do anything
             }
         }


        $(""#nextButton"").click(function () {
            var termsAccepted = hasPageTermsAccepted");
#line 186 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
            if (!termsAccepted) {
                DisableButtons");
#line 188 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                       Write(Model.Id);

#line default
#line hidden
            WriteLiteral("(true);\r\n            }\r\n        });\r\n         $(\"#prevButton\").click(function () {\r\n            var termsAccepted = hasPageTermsAccepted");
#line 192 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                                                    Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
             if (termsAccepted) {
                 $(""#nextButton"").attr(""disabled"", false);
             }
        });
         DisableButtons");
#line 197 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                          Write(Model.Id);

#line default
#line hidden
            WriteLiteral("();\r\n         if($(\"#paramList_");
#line 198 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                            Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@""").css(""display"")==""none"")
         {
            $(""#chkTerms");
#line 200 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                             Write(Model.Id);

#line default
#line hidden
            WriteLiteral("\").prop(\"checked\",\"checked\");\r\n            termsChange");
#line 201 "/Views/Tasks/Parameters/TermsOfUse.cshtml"
                            Write(Model.Id);

#line default
#line hidden
            WriteLiteral(@"();
         }
    });

                </script>
            </li>");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
