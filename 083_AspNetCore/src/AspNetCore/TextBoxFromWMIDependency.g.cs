#pragma warning disable 1591

namespace AspNetCore
{
    #line hidden
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"9b74fa4e02108ec18420db07cb799030a20d1694d3c67bb24da29023bb22edfd", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromWMIDependency : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #line hidden
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        public Views_Tasks_Dependencies_TextBox_TextBoxFromWMIDependency()
        {
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 3 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
  
    var isOptional = false;
    var maxlength = 0;
    var lenconfig = Model.Config.Where(o => o.Name == "TextLength").FirstOrDefault();
    if (lenconfig != null && !string.IsNullOrEmpty(lenconfig.Value))
    {
        isOptional = true;
        maxlength = int.Parse(lenconfig.Value);
    } 
    var value = Model.DisplaySentValues.Select(x => x.Value).FirstOrDefault()??"";

    if (Model.Config.Any(x => x.Name.Equals("ReadOnly") && x.Value?.ToLower() == "true"))
    {

#line default
#line hidden
            BeginContext(667, 46, true);
            WriteLiteral("        <input type=\"text\" readonly=\"readonly\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 713, "\"", 760, 4);
            WriteAttributeValue("", 721, "form-control", 721, 12, true);
            WriteAttributeValue(" ", 733, "thevalue", 734, 9, true);
            WriteAttributeValue(" ", 742, "regex_", 743, 7, true);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 749, Model.Name, 749, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 761, "\"", 779, 1);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 768, Model.Name, 768, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 780, "\"", 794, 1);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 788, value, 788, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(795, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                   if (isOptional) {

#line default
#line hidden
            BeginContext(825, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(840, 10, false);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                               Write(maxlength);

#line default
#line hidden
            EndContext();
            BeginContext(850, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                             }

#line default
#line hidden
            BeginContext(860, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(871, 8, false);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                           Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(879, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(893, 24, false);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                   Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(917, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(939, 53, false);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                       Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(992, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(1011, 102, false);
#line 15 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                                                                                        Write(string.Join(" ,", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1113, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 1114, "\"", 1196, 3);
            WriteAttributeValue("", 1123, "CheckDependencies(this,", 1123, 23, true);
            WriteAttributeValue(" ", 1146, ViewData["triggerOnEmpty"].ToString().ToLower(), 1147, 48, false);
            WriteAttributeValue("", 1195, ")", 1195, 1, true);
            EndWriteAttribute();
            BeginContext(1197, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 17 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
    }
    else
    {
        bool createsTextarea = false;
var wmiRows = Model.Config.Where(a => a.Name == "WMIRows").FirstOrDefault();
var wmiMultipleValue = RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "WMIMultipleValues", false).ToLower() == "true";



        if (wmiRows != null)
        {
            if (wmiRows.Value != "")
            {
                int rowCount = int.Parse(wmiRows.Value);
                if (rowCount > 1)
                {
                    createsTextarea = true;

#line default
#line hidden
            BeginContext(1696, 29, true);
            WriteLiteral("                    <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1725, "\"", 1745, 1);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 1732, rowCount, 1732, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 1746, "\"", 1882, 5);
            WriteAttributeValue("", 1754, "form-control", 1754, 12, true);
            WriteAttributeValue(" ", 1766, "thevalue", 1767, 9, true);
            WriteAttributeValue(" ", 1775, "regex_", 1776, 7, true);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 1782, Model.Name, 1782, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 1793, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
            {

#line default
#line hidden
                    BeginContext(1866, 8, true);
                    WriteLiteral("required");
                    EndContext();
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                    }

#line default
#line hidden
                    PopWriter();
                }
            ), 1794, 88, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 1883, "\"", 1901, 1);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 1890, Model.Name, 1890, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(1902, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                       if (isOptional) {

#line default
#line hidden
            BeginContext(1932, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(1947, 10, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                    Write(maxlength);

#line default
#line hidden
            EndContext();
            BeginContext(1957, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                  }

#line default
#line hidden
            BeginContext(1967, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(1978, 8, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(1986, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2000, 24, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2024, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2046, 53, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                            Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2099, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2118, 101, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                                                                                  Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2219, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2220, "\"", 2302, 3);
            WriteAttributeValue("", 2229, "CheckDependencies(this,", 2229, 23, true);
            WriteAttributeValue(" ", 2252, ViewData["triggerOnEmpty"].ToString().ToLower(), 2253, 48, false);
            WriteAttributeValue("", 2301, ")", 2301, 1, true);
            EndWriteAttribute();
            BeginContext(2303, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2305, 5, false);
#line 33 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                                                                                                                              Write(value);

#line default
#line hidden
            EndContext();
            BeginContext(2310, 13, true);
            WriteLiteral("</textarea>\r\n");
            EndContext();
#line 35 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                }
            }
        }
                if (!createsTextarea && !wmiMultipleValue)
        {

#line default
#line hidden
            BeginContext(2448, 30, true);
            WriteLiteral("            <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2478, "\"", 2606, 5);
            WriteAttributeValue("", 2486, "form-control", 2486, 12, true);
            WriteAttributeValue(" ", 2498, "thevalue", 2499, 9, true);
            WriteAttributeValue(" ", 2507, "regex_", 2508, 7, true);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 2514, Model.Name, 2514, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 2525, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
            {

#line default
#line hidden
                    BeginContext(2590, 8, true);
                    WriteLiteral("required");
                    EndContext();
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                    }

#line default
#line hidden
                    PopWriter();
                }
            ), 2526, 80, false);
            EndWriteAttribute();
            BeginWriteAttribute("name", " name=\"", 2607, "\"", 2625, 1);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 2614, Model.Name, 2614, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 2626, "\"", 2640, 1);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 2634, value, 2634, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(2641, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                  if (isOptional) {

#line default
#line hidden
            BeginContext(2671, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(2686, 10, false);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                  Write(maxlength);

#line default
#line hidden
            EndContext();
            BeginContext(2696, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                }

#line default
#line hidden
            BeginContext(2706, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2717, 8, false);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                              Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2725, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2739, 24, false);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                      Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2763, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2785, 53, false);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                          Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2838, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2857, 101, false);
#line 39 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                                   Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2958, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("onblur", " onblur=\"", 2959, "\"", 3041, 3);
            WriteAttributeValue("", 2968, "CheckDependencies(this,", 2968, 23, true);
            WriteAttributeValue(" ", 2991, ViewData["triggerOnEmpty"].ToString().ToLower(), 2992, 48, false);
            WriteAttributeValue("", 3040, ")", 3040, 1, true);
            EndWriteAttribute();
            BeginContext(3042, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 41 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
        }
        else if(wmiMultipleValue && !createsTextarea)
        {

#line default
#line hidden
            BeginContext(3150, 65, true);
            WriteLiteral("\r\n                <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3215, "\"", 3390, 6);
            WriteAttributeValue("", 3223, "form-control", 3223, 12, true);
            WriteAttributeValue(" ", 3235, "autoheight", 3236, 11, true);
            WriteAttributeValue(" ", 3246, "thevalue", 3247, 9, true);
            WriteAttributeValue(" ", 3255, "regex_", 3256, 7, true);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 3262, Model.Name, 3262, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 3273, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                    PushWriter(__razor_attribute_value_writer);
                    if (!Model.IsOptional)
            {

#line default
#line hidden
                    BeginContext(3374, 8, true);
                    WriteLiteral("required");
                    EndContext();
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                    }

#line default
#line hidden
                    PopWriter();
                }
            ), 3274, 116, false);
            EndWriteAttribute();
            BeginContext(3391, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                       if (isOptional) {

#line default
#line hidden
            BeginContext(3421, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(3436, 10, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                              Write(maxlength);

#line default
#line hidden
            EndContext();
            BeginContext(3446, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                            }

#line default
#line hidden
            BeginContext(3456, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(3467, 8, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                          Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3475, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3489, 24, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                  Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3513, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3532, 101, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                              Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(3633, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3655, 53, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                               Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(3708, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3709, "\"", 3727, 1);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 3716, Model.Name, 3716, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 3728, "\"", 3742, 1);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
WriteAttributeValue("", 3736, value, 3736, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3743, "\"", 3825, 3);
            WriteAttributeValue("", 3752, "CheckDependencies(this,", 3752, 23, true);
            WriteAttributeValue(" ", 3775, ViewData["triggerOnEmpty"].ToString().ToLower(), 3776, 48, false);
            WriteAttributeValue("", 3824, ")", 3824, 1, true);
            EndWriteAttribute();
            BeginContext(3826, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(3828, 5, false);
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
                                                                                                                                                                                                                                                                                         Write(value);

#line default
#line hidden
            EndContext();
            BeginContext(3833, 29, true);
            WriteLiteral("</textarea>\r\n                ");
            EndContext();
#line 44 "/Views/Tasks/Dependencies/TextBox/TextBoxFromWMIDependency.cshtml"
        }

        wmiRows = null;
    }

#line default
#line hidden
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
