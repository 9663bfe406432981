// Views/_ViewStart.cshtml in its plainest working form, written as the Razor generator writes a
// compiled view: every full page (View()) is laid out by Shared/_Layout.
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views__ViewStart), @"mvc.1.0.view", @"/Views/_ViewStart.cshtml")]
#pragma warning disable 1591
namespace AspNetCore
{
    public class Views__ViewStart : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = "_Layout";
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
