#pragma checksum "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "83f9d6551f04318e79ae559b72e50e4409bfe1536835c4520d9935892fc2c1e0"
namespace AspNetCore
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#line 1 "/Views/_ViewImports.cshtml"
    using System.Security.Claims;

#line default
#line hidden
#line 2 "/Views/_ViewImports.cshtml"
    using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#line 9 "/Views/_ViewImports.cshtml"
    using RALVIDOR.Flowster.Web.Infrastructure;

#line default
#line hidden
#line 10 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 11 "/Views/_ViewImports.cshtml"
    using static System.Web.HttpUtility;

#line default
#line hidden
#line 12 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 13 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 14 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 15 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 16 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 17 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 18 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#line 2 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
    using System.Threading.Tasks;

#line default
#line hidden
#line 3 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"

#line default
#line hidden
#line 4 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
    using RALVIDOR.Flowster.DAL.DtoLibrary;

#line default
#line hidden
#line 5 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
    using System.Linq;

#line default
#line hidden
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"83f9d6551f04318e79ae559b72e50e4409bfe1536835c4520d9935892fc2c1e0", @"/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml")]
    [Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public class Views_Tasks_Dependencies_TextBox_TextBoxFromSQLDependency : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
        #pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            BeginContext(114, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 3 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
  

#line default
#line hidden
            BeginContext(146, 2, true);
            WriteLiteral("\r\n");
            EndContext();
#line 7 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
  
    bool hasMaxLenght = false;
    int MaxTextLength=0;
    var MaxTextLengthParam = Model.Config.Where(o => o.Name == "TextLength").FirstOrDefault();
    if (MaxTextLengthParam != null)
    {
        if (!string.IsNullOrEmpty(MaxTextLengthParam.Value))
        {
            hasMaxLenght = true;
            MaxTextLength = int.Parse(MaxTextLengthParam.Value);
        }
    }
    var theValue = Model.DisplaySentValues.Select(x => x.Value).FirstOrDefault()??"";

#line default
#line hidden
#line 18 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
     if (Model.Config.Any(o => o.Name.Equals("ReadOnly") && o.Value?.ToLower() == "true"))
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
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 749, Model.Name, 749, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginContext(761, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                             if (hasMaxLenght)
            {

#line default
#line hidden
            BeginContext(791, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(806, 10, false);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                      Write(MaxTextLength);

#line default
#line hidden
            EndContext();
            BeginContext(816, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                     }

#line default
#line hidden
            BeginContext(826, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(837, 8, false);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(845, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(859, 24, false);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                            Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(883, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(905, 53, false);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                    Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(958, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(977, 102, false);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                  Write(string.Join(" ,",Model.DependsOn.Select(pair=> string.Format("{0}",pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(1079, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 1080, "\"", 1098, 1);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 1087, Model.Name, 1087, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 1099, "\"", 1113, 1);
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 1107, theValue, 1107, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 1114, "\"", 1196, 3);
            WriteAttributeValue("", 1123, "CheckDependencies(this,", 1123, 23, true);
            WriteAttributeValue(" ", 1146, 
#line 20 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                   ViewData["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
, 1147, 48, false);
            WriteAttributeValue("", 1195, ")", 1195, 1, true);
            EndWriteAttribute();
            BeginContext(1197, 5, true);
            WriteLiteral(" />\r\n");
            EndContext();
#line 21 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
    }
    else
    {
        var SQLRows = Model.Config.Where(a => a.Name == "DBRows" || a.Name == "SQLRows").FirstOrDefault();      
        var isSQLMultipleValues = (RALVIDOR.Flowster.RestApi.Infrastructure.Helpers.ParameterHelper.GetValueFromConfig(Model, "SQLMultipleValues", false).ToLower() == "true");
        var hasRowsConfigured = false;
        if (SQLRows != null)
        {
            if (SQLRows.Value != "")
            {
                int Rows = int.Parse(SQLRows.Value);
                if (Rows > 1)
                {
                    hasRowsConfigured = true;

#line default
#line hidden
            BeginContext(1866, 35, true);
            WriteLiteral("\r\n                        <textarea");
            EndContext();
            BeginWriteAttribute("rows", " rows=\"", 1901, "\"", 1921, 1);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 1908, Rows, 1908, 13, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("class", " class=\"", 1922, "\"", 2046, 5);
            WriteAttributeValue("", 1930, "form-control", 1930, 12, true);
            WriteAttributeValue(" ", 1942, "thevalue", 1943, 9, true);
            WriteAttributeValue(" ", 1951, "regex_", 1952, 7, true);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 1958, Model.Name, 1958, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 1969, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                       if (!Model.IsOptional) {

#line default
#line hidden
                BeginContext(2030, 8, true);
                WriteLiteral("required");
                EndContext();
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                               }

#line default
#line hidden
                PopWriter();
            }
            ), 1970, 76, false);
            EndWriteAttribute();
            BeginContext(2047, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                  if (hasMaxLenght)
                            {

#line default
#line hidden
            BeginContext(2077, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(2092, 10, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                  Write(MaxTextLength);

#line default
#line hidden
            EndContext();
            BeginContext(2102, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                 }

#line default
#line hidden
            BeginContext(2112, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(2123, 8, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                         Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(2131, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(2145, 24, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                        Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(2169, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(2191, 53, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(2244, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(2263, 101, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                              Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(2364, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 2365, "\"", 2383, 1);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 2372, Model.Name, 2372, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 2384, "\"", 2466, 3);
            WriteAttributeValue("", 2393, "CheckDependencies(this,", 2393, 23, true);
            WriteAttributeValue(" ", 2416, 
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                       ViewData["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
, 2417, 48, false);
            WriteAttributeValue("", 2465, ")", 2465, 1, true);
            EndWriteAttribute();
            BeginContext(2467, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(2469, 5, false);
#line 37 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                                                                             Write(theValue);

#line default
#line hidden
            EndContext();
            BeginContext(2474, 37, true);
            WriteLiteral("</textarea>\r\n                        ");
            EndContext();
#line 38 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                }
            }
        }
        if (!hasRowsConfigured && !isSQLMultipleValues)
        {

#line default
#line hidden
            BeginContext(2662, 34, true);
            WriteLiteral("                <input type=\"text\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 2696, "\"", 2812, 5);
            WriteAttributeValue("", 2704, "form-control", 2704, 12, true);
            WriteAttributeValue(" ", 2716, "thevalue", 2717, 9, true);
            WriteAttributeValue(" ", 2725, "regex_", 2726, 7, true);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 2732, Model.Name, 2732, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 2743, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                       if (!Model.IsOptional) {

#line default
#line hidden
                BeginContext(2796, 8, true);
                WriteLiteral("required");
                EndContext();
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                               }

#line default
#line hidden
                PopWriter();
            }
            ), 2744, 68, false);
            EndWriteAttribute();
            BeginContext(2813, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                  if (hasMaxLenght)
                {

#line default
#line hidden
                BeginContext(2843, 14, true);
                WriteLiteral(" maxlength = \"");
                EndContext();
                BeginContext(2858, 10, false);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                      Write(MaxTextLength);

#line default
#line hidden
                EndContext();
                BeginContext(2868, 1, true);
                WriteLiteral("\"");
                EndContext();
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                     }

#line default
#line hidden
                BeginContext(2878, 10, true);
                WriteLiteral(" data-id=\"");
                EndContext();
                BeginContext(2889, 8, false);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                             Write(Model.Id);

#line default
#line hidden
                EndContext();
                BeginContext(2897, 13, true);
                WriteLiteral("\" data-pgid=\"");
                EndContext();
                BeginContext(2911, 24, false);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                            Write(Model.IdWfParameterGroup);

#line default
#line hidden
                EndContext();
                BeginContext(2935, 21, true);
                WriteLiteral("\" data-dependencies=\"");
                EndContext();
                BeginContext(2957, 53, false);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                    Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
                EndContext();
                BeginContext(3010, 18, true);
                WriteLiteral("\" data-dependson=\"");
                EndContext();
                BeginContext(3029, 101, false);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                              Write(string.Join(",",Model.DependsOn.Select(pair=> string.Format("{0}",pair.Key.ToString())).ToArray()));

#line default
#line hidden
                EndContext();
                BeginContext(3130, 1, true);
                WriteLiteral("\"");
                EndContext();
                BeginWriteAttribute("name", " name=\"", 3131, "\"", 3149, 1);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 3138, Model.Name, 3138, 11, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("value", " value=\"", 3150, "\"", 3164, 1);
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 3158, theValue, 3158, 6, false);

#line default
#line hidden
                EndWriteAttribute();
                BeginWriteAttribute("onblur", " onblur=\"", 3165, "\"", 3247, 3);
                WriteAttributeValue("", 3174, "CheckDependencies(this,", 3174, 23, true);
                WriteAttributeValue(" ", 3197, 
#line 42 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                       ViewData["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
, 3198, 48, false);
                WriteAttributeValue("", 3246, ")", 3246, 1, true);
                EndWriteAttribute();
                BeginContext(3248, 5, true);
                WriteLiteral(" />\r\n");
                EndContext();
#line 43 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
        }
        else if (isSQLMultipleValues && !hasRowsConfigured)
        {

#line default
#line hidden
            BeginContext(3371, 69, true);
            WriteLiteral("\r\n                    <textarea onchange=\"resizeTextAreaHeight(this)\"");
            EndContext();
            BeginWriteAttribute("class", " class=\"", 3440, "\"", 3615, 6);
            WriteAttributeValue("", 3448, "form-control", 3448, 12, true);
            WriteAttributeValue(" ", 3460, "autoheight", 3461, 11, true);
            WriteAttributeValue(" ", 3471, "thevalue", 3472, 9, true);
            WriteAttributeValue(" ", 3480, "regex_", 3481, 7, true);
#line 48 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 3487, Model.Name, 3487, 11, false);

#line default
#line hidden
            WriteAttributeValue(" ", 3498, new Microsoft.AspNetCore.Mvc.Razor.HelperResult(async(__razor_attribute_value_writer) => {
                PushWriter(__razor_attribute_value_writer);
#line 48 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                     if (!Model.IsOptional) {

#line default
#line hidden
                BeginContext(3599, 8, true);
                WriteLiteral("required");
                EndContext();
#line 48 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                       }

#line default
#line hidden
                PopWriter();
            }
            ), 3499, 116, false);
            EndWriteAttribute();
            BeginContext(3616, 2, true);
            WriteLiteral("  ");
            EndContext();
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                              if (hasMaxLenght)
                    {

#line default
#line hidden
            BeginContext(3646, 14, true);
            WriteLiteral(" maxlength = \"");
            EndContext();
            BeginContext(3661, 10, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                          Write(MaxTextLength);

#line default
#line hidden
            EndContext();
            BeginContext(3671, 1, true);
            WriteLiteral("\"");
            EndContext();
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                             }

#line default
#line hidden
            BeginContext(3681, 10, true);
            WriteLiteral(" data-id=\"");
            EndContext();
            BeginContext(3692, 8, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                     Write(Model.Id);

#line default
#line hidden
            EndContext();
            BeginContext(3700, 13, true);
            WriteLiteral("\" data-pgid=\"");
            EndContext();
            BeginContext(3714, 24, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                Write(Model.IdWfParameterGroup);

#line default
#line hidden
            EndContext();
            BeginContext(3738, 18, true);
            WriteLiteral("\" data-dependson=\"");
            EndContext();
            BeginContext(3757, 101, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                              Write(string.Join(",", Model.DependsOn.Select(pair => string.Format("{0}", pair.Key.ToString())).ToArray()));

#line default
#line hidden
            EndContext();
            BeginContext(3858, 21, true);
            WriteLiteral("\" data-dependencies=\"");
            EndContext();
            BeginContext(3880, 53, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                             Write(string.Join(",", Model.Dependents.Select(x => x.Key)));

#line default
#line hidden
            EndContext();
            BeginContext(3933, 1, true);
            WriteLiteral("\"");
            EndContext();
            BeginWriteAttribute("name", " name=\"", 3934, "\"", 3952, 1);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 3941, Model.Name, 3941, 11, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("value", " value=\"", 3953, "\"", 3967, 1);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
WriteAttributeValue("", 3961, theValue, 3961, 6, false);

#line default
#line hidden
            EndWriteAttribute();
            BeginWriteAttribute("onblur", " onblur=\"", 3968, "\"", 4050, 3);
            WriteAttributeValue("", 3977, "CheckDependencies(this,", 3977, 23, true);
            WriteAttributeValue(" ", 4000, 
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                              ViewData["triggerOnEmpty"].ToString().ToLower()

#line default
#line hidden
, 4001, 48, false);
            WriteAttributeValue("", 4049, ")", 4049, 1, true);
            EndWriteAttribute();
            BeginContext(4051, 1, true);
            WriteLiteral(">");
            EndContext();
            BeginContext(4053, 5, false);
#line 49 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
                                                                                                                                                                                                                                                                    Write(theValue);

#line default
#line hidden
            EndContext();
            BeginContext(4058, 33, true);
            WriteLiteral("</textarea>\r\n                    ");
            EndContext();
#line 50 "/Views/Tasks/Dependencies/TextBox/TextBoxFromSQLDependency.cshtml"
        }
    }

#line default
#line hidden
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto> Html { get; private set; }
    }
}
#pragma warning restore 1591
