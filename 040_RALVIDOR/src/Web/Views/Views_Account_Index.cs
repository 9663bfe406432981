// The sign-in page (Views/Account/Index.cshtml), written as the Razor generator writes a
// compiled view: the user name and password posted to Account/Index, and why a sign-in failed.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Razor.Internal;
using Microsoft.AspNetCore.Mvc.Rendering;
using RALVIDOR.Flowster.Web.Infrastructure.ViewModels;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Account_Index), @"mvc.1.0.view", @"/Views/Account/Index.cshtml")]
namespace AspNetCore
{
    public class Views_Account_Index : Microsoft.AspNetCore.Mvc.Razor.RazorPage<CredentialsVM>
    {
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "Sign in";
            Layout = "_Layout";
            WriteLiteral("<h1>Sign in</h1>\r\n<div class=\"validation\">");
            Write(Html.ValidationSummary());
            WriteLiteral("</div>\r\n<form method=\"post\" action=\"/Account\">\r\n    <label>User name <input type=\"text\" name=\"Username\" value=\"");
            Write(Model?.Username);
            WriteLiteral("\" /></label>\r\n    <label>Password <input type=\"password\" name=\"Password\" /></label>\r\n    <button type=\"submit\">Sign in</button>\r\n</form>\r\n");
        }
#pragma warning restore 1998

        [RazorInject]
        public IHtmlHelper<CredentialsVM> Html { get; private set; }
    }
}
