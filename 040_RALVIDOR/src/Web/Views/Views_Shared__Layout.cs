// The portal's plain layout (Views/Shared/_Layout.cshtml), written as the Razor generator writes
// a compiled view: the signed-in user's navigation and the page's body.
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;

[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Shared__Layout), @"mvc.1.0.view", @"/Views/Shared/_Layout.cshtml")]
namespace AspNetCore
{
    public class Views_Shared__Layout : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
#pragma warning disable 1998
        public override async Task ExecuteAsync()
        {
            WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta charset=\"utf-8\" />\r\n    <title>");
            Write(ViewData["Title"]);
            WriteLiteral(" - Flowster</title>\r\n    <style>body{font-family:sans-serif;margin:0}header{background:#2d5f8b;color:#fff;padding:.6em 1em}header a{color:#fff}main{padding:1em}table{border-collapse:collapse}td,th{border:1px solid #ccc;padding:.3em .6em}label{display:block;margin:.4em 0}.validation{color:#b00}</style>\r\n    <script src=\"/lib/jquery/jquery.min.js\"></script>\r\n</head>\r\n<body>\r\n<header><strong>Flowster</strong>");
            if (Context.Session.GetString("UserHeader") != null)
            {
                WriteLiteral(" | <a href=\"/Tasks\">Workflows</a> | <a href=\"/Inbox\">Inbox</a> | <a href=\"/Reporting/ExecutionLogs\">Execution log</a> | ");
                Write(Context.Session.GetString("UserHeader"));
                WriteLiteral(" | <a href=\"/Account/Logout\">Sign out</a>");
            }
            WriteLiteral("</header>\r\n<main>\r\n");
            Write(RenderBody());
            WriteLiteral("\r\n</main>\r\n</body>\r\n</html>\r\n");
        }
#pragma warning restore 1998
    }
}
