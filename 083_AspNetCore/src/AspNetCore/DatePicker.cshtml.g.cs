#pragma warning disable 1591
#pragma warning disable 618
namespace AspNetCore
{
    #line hidden
#nullable restore

#nullable restore
#line 2 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 8 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 9 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 10 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Newtonsoft.Json;

#line default
#line hidden
#nullable disable

#nullable restore
#line 11 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Newtonsoft.Json.Linq;

#line default
#line hidden
#nullable disable

#nullable restore
#line 12 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Web.Services

#line default
#line hidden
#nullable disable

#nullable restore
#line 13 "/Views/Tasks/Parameters/DatePicker.cshtml"
              ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 14 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 15 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 16 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 17 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 18 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 19 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 20 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 21 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 22 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 23 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 24 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Microsoft.AspNetCore.Html

#line default
#line hidden
#nullable disable

#nullable restore
#line 25 "/Views/Tasks/Parameters/DatePicker.cshtml"
                               ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 26 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Microsoft.AspNetCore.Mvc.TagHelpers

#line default
#line hidden
#nullable disable

#nullable restore
#line 27 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                         ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 28 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Microsoft.AspNetCore.Http

#line default
#line hidden
#nullable disable

#nullable restore
#line 29 "/Views/Tasks/Parameters/DatePicker.cshtml"
                              ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 30 "/Views/Tasks/Parameters/DatePicker.cshtml"
using System.Web

#line default
#line hidden
#nullable disable

#nullable restore
#line 31 "/Views/Tasks/Parameters/DatePicker.cshtml"
                  ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 32 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 33 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 34 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 35 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 36 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 37 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 38 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 39 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 40 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 41 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 42 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 43 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 44 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 45 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 46 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 47 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 48 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 49 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 50 "/Views/Tasks/Parameters/DatePicker.cshtml"
using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow

#line default
#line hidden
#nullable disable

#nullable restore
#line 51 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                                      ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 52 "/Views/Tasks/Parameters/DatePicker.cshtml"
using Microsoft.Extensions.Options

#line default
#line hidden
#nullable disable

#nullable restore
#line 53 "/Views/Tasks/Parameters/DatePicker.cshtml"
                                  ;

#line default
#line hidden
#nullable disable

#nullable restore
#line 54 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 55 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 56 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 57 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 58 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable

#nullable restore
#line 59 "/Views/Tasks/Parameters/DatePicker.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "/Views/_ViewImports.cshtml"
using RALVIDOR.Flowster.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "/Views/_ViewImports.cshtml"
using Microsoft.AspNetCore.Identity;

#line default
#line hidden
#nullable disable
#nullable restore
#line 11 "/Views/_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
    public partial class Views_Tasks_Parameters_DatePicker : Microsoft.AspNetCore.Mvc.Razor.RazorPage<RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow.WorkflowParameterDto>
    {
    }
}
#pragma warning restore 1591
