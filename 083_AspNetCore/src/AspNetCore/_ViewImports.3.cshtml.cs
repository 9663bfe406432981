#pragma checksum "Views/_ViewImports.cshtml" "{ff1816ec-aa5e-4d10-87f7-6f4963833460}" "bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e"
namespace AspNetCore
{
    #line hidden
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    #nullable restore
    using RALVIDOR.Flowster.Web;
    
    #line default
    #line hidden
    using Microsoft.AspNetCore.Razor.Hosting;
    using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using RALVIDOR.Flowster.Web.Resources;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using RALVIDOR.Flowster.RestApi.Infrastructure;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using RALVIDOR.Flowster.RestApi.Infrastructure.Models.Workflow;
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    
    #line default
    #line hidden
    #nullable disable
    #nullable restore
    using RALVIDOR.Flowster.Web.Models;
    
    #line default
    #line hidden
    #nullable disable
}
