[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCore.Views_Settings_GlobalVariables), @"mvc.1.0.view", @"/Views/Settings/GlobalVariables.cshtml")]
