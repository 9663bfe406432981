#pragma checksum "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "072dfd7412ce80bea0be765ab443679eb71b12d0f230111d483b519c7ed53515"
#pragma warning disable 1591
namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Razor;
    
    #line 1 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
    using System.Web;
    
    #line default
    #line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"072dfd7412ce80bea0be765ab443679eb71b12d0f230111d483b519c7ed53515", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromADDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 13 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
  
    var isRequired = false;
    var textLengthIndex = 0;
    var textLengthConfig = Model.Config.Where(o => o.Name == "TextLength").FirstOrDefault();
    if(textLengthConfig != null && !string.IsNullOrEmpty(textLengthConfig.Value)) {
        isRequired = true;
        textLengthIndex = int.Parse(textLengthConfig.Value);
    }    

    var theValue = "";
    var firstValue = Model.DisplaySentValues.Select(x => x.Value).FirstOrDefault();
    if(firstValue != null) {
        theValue = firstValue;
    }

    if(Model.Config.Any(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true") ) {
        
#line default
#line hidden
            BeginContext(667, 26, true);
            WriteLiteral("        <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 693, "\"", 740, 4);
            WriteAttributeValue("", 701, "form-control", 701, 12, true);
            WriteAttributeValue(" ", 713, "thevalue", 714, 9, true);
            WriteAttributeValue(" ", 722, "regex_", 723, 7, true);
#line 46 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 729, Model.Name, 729, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(741, 21, true);
            WriteLiteral(" readonly=\"readonly\" ");
            EndContext();
#line 46 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                         if(isRequired) {

#line default
#line hidden
            BeginContext(790, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(805, 10, false);
#line 46 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                             Write(textLengthIndex);

#line default
#line hidden
            EndContext();
            BeginContext(815, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 46 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                           }

#line default
#line hidden
            BeginContext(825, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(836, 8, false);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(844, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(858, 24, false);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                              Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(882, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(904, 53, false);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(957, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(976, 102, false);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                                                                Write(string.Join(" ,", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1078, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 1079, "\"", 1097, 1);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 1086, Model.Name, 1086, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 1098, "\"", 1112, 1);
#line 47 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 1106, theValue, 1106, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 1113, "\"", 1195, 3);
            WriteAttributeValue("", 1122, "CheckDependencies(this,", 1122, 23, true);
            WriteAttributeValue(" ", 1145, ViewData["triggerOnEmpty"].ToString().ToLower(), 1146, 48, false);
            WriteAttributeValue("", 1194, ")", 1194, 1, true);
            EndWriteAttribute();
            BeginContext(1196, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 48 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
    }
    else
    {
        bool isMultiline = false;
        var lineConfig = Model.Config.Where(a => a.Name == "ADRows").FirstOrDefault();
        var multipleValues = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "ADMultipleValues", false).ToLower() == "true";

        if(lineConfig != null) {
            if(lineConfig.Value != "") {
                var lines = int.Parse(lineConfig.Value);
                if(lines > 1) {
                    isMultiline = true;
#line default
#line hidden
            BeginContext(1710, 35, true);
            WriteLiteral("\r\n                        <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1745, "\"", 1765, 1);
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 1752, lines, 1752, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 1766, "\"", 1894, 5);
            WriteAttributeValue("", 1774, "form-control", 1774, 12, true);
            WriteAttributeValue(" ", 1786, "thevalue", 1787, 9, true);
            WriteAttributeValue(" ", 1795, "regex_", 1796, 7, true);
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 1802, Model.Name, 1802, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 1813, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                  if(!Model.IsOptional) {
#line default
#line hidden
                BeginContext(1878, 8, true);
                WriteLiteral("required");
                EndContext();
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                       }
#line default
#line hidden
                PopWriter();
            }
            ), 1814, 80, false);
            EndWriteAttribute();
            BeginContext(1895, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                       if(isRequired) {

#line default
#line hidden
            BeginContext(1924, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(1939, 10, false);
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                         Write(textLengthIndex);

#line default
#line hidden
            EndContext();
            BeginContext(1949, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 59 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                       }

#line default
#line hidden
            BeginContext(1959, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1970, 8, false);
#line 60 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                 Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1978, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(1992, 24, false);
#line 60 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                          Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2016, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2038, 53, false);
#line 60 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                   Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2091, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2110, 101, false);
#line 60 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                                                                Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2211, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 2212, "\"", 2230, 1);
#line 60 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 2219, Model.Name, 2219, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 2231, "\"", 2313, 3);
            WriteAttributeValue("", 2240, "CheckDependencies(this,", 2240, 23, true);
            WriteAttributeValue(" ", 2263, ViewData["triggerOnEmpty"].ToString().ToLower(), 2264, 48, false);
            WriteAttributeValue("", 2312, ")", 2312, 1, true);
            EndWriteAttribute();
            BeginContext(2314, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2316, 5, false);
#line 61 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                            Write(theValue);

#line default
#line hidden
            EndContext();
            BeginContext(2321, 37, true);
            WriteLiteral("</textarea>\r\n                        ");
            EndContext();
#line 62 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                    }
                }
            }

        if(!isMultiline && !multipleValues) {
#line default
#line hidden
            BeginContext(2510, 34, true);
            WriteLiteral("                <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2544, "\"", 2664, 5);
            WriteAttributeValue("", 2552, "form-control", 2552, 12, true);
            WriteAttributeValue(" ", 2564, "thevalue", 2565, 9, true);
            WriteAttributeValue(" ", 2573, "regex_", 2574, 7, true);
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 2580, Model.Name, 2580, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 2591, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                 if(!Model.IsOptional) {
#line default
#line hidden
                BeginContext(2648, 8, true);
                WriteLiteral("required");
                EndContext();
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                     }
#line default
#line hidden
                PopWriter();
            }
            ), 2592, 72, false);
            EndWriteAttribute();
            BeginContext(2665, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                     if(isRequired) {

#line default
#line hidden
            BeginContext(2694, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(2709, 10, false);
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                       Write(textLengthIndex);

#line default
#line hidden
            EndContext();
            BeginContext(2719, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 69 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                     }

#line default
#line hidden
            BeginContext(2729, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2740, 8, false);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2748, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2762, 24, false);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                              Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2786, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2808, 53, false);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2861, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2880, 101, false);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                                                                Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2981, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 2982, "\"", 3000, 1);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 2989, Model.Name, 2989, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 3001, "\"", 3015, 1);
#line 70 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 3009, theValue, 3009, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3016, "\"", 3098, 3);
            WriteAttributeValue("", 3025, "CheckDependencies(this,", 3025, 23, true);
            WriteAttributeValue(" ", 3048, ViewData["triggerOnEmpty"].ToString().ToLower(), 3049, 48, false);
            WriteAttributeValue("", 3097, ")", 3097, 1, true);
            EndWriteAttribute();
            BeginContext(3099, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 71 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
        }
        else if(multipleValues && !isMultiline) {
#line default
#line hidden
            BeginContext(3221, 69, true);
            WriteLiteral("\r\n                    <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3290, "\"", 3465, 6);
            WriteAttributeValue("", 3298, "form-control", 3298, 12, true);
            WriteAttributeValue(" ", 3310, "autoheight", 3311, 11, true);
            WriteAttributeValue(" ", 3321, "thevalue", 3322, 9, true);
            WriteAttributeValue(" ", 3330, "regex_", 3331, 7, true);
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 3337, Model.Name, 3337, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 3348, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                        if(!Model.IsOptional) {
#line default
#line hidden
                BeginContext(3449, 8, true);
                WriteLiteral("required");
                EndContext();
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                               }
#line default
#line hidden
                PopWriter();
            }
            ), 3349, 116, false);
            EndWriteAttribute();
            BeginContext(3466, 1, true);
            WriteLiteral(" ");
            EndContext();
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                             if(isRequired) {

#line default
#line hidden
            BeginContext(3495, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(3510, 10, false);
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                               Write(textLengthIndex);

#line default
#line hidden
            EndContext();
            BeginContext(3520, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 73 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                             }

#line default
#line hidden
            BeginContext(3530, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(3541, 8, false);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3549, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3563, 24, false);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                              Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3587, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3606, 101, false);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                                                                Write(string.Join(",", Model.DependsOn.Select(pair => String.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(3707, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3729, 53, false);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(3782, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3783, "\"", 3801, 1);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 3790, Model.Name, 3790, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 3802, "\"", 3816, 1);
#line 74 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
WriteAttributeValue("", 3810, theValue, 3810, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3817, "\"", 3899, 3);
            WriteAttributeValue("", 3826, "CheckDependencies(this,", 3826, 23, true);
            WriteAttributeValue(" ", 3849, ViewData["triggerOnEmpty"].ToString().ToLower(), 3850, 48, false);
            WriteAttributeValue("", 3898, ")", 3898, 1, true);
            EndWriteAttribute();
            BeginContext(3900, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(3902, 5, false);
#line 75 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
                                                                                                                                          Write(theValue);

#line default
#line hidden
            EndContext();
            BeginContext(3907, 33, true);
            WriteLiteral("</textarea>\r\n                    ");
            EndContext();
#line 76 "/Users/builder/Data/Repo/FlowsterWeb/Website/Views/Tasks/Dependencies/TextBox/TextBoxFromADDependency.cshtml"
        }
    }
    
#line default
#line hidden
        }
        #pragma warning restore 1998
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
