/*
 * Writes short fixed text fragments for a Razor page: the labels "Link" and "IFrame" and the
 * iframe sandbox tokens allow-forms, allow-pointer-lock and allow-popups. Each fragment is written
 * as a literal between BeginContext and EndContext so that its source position and length are
 * recorded.
 */
#pragma warning disable 1591

namespace AspNetCore
{
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"af5381b9e3e2da294830ac1bd5f5eed197f114f60e94fb06bfcac43d7e1a0de5", @"/Views/AdminHome/Overview.cshtml")]
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorSourceChecksumAttribute(@"Sha256", @"bfe644860a5938836acf617a2ec23d8e184d3413d439bb2e49accb48deec538e", @"/Views/_ViewImports.cshtml")]
    public partial class Views_AdminHome_Overview : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// The body has no await, which would raise warning 1998 (silenced above), and it completes
        /// as soon as the write returns.
        /// </summary>
        private async System.Threading.Tasks.Task WriteLinkContentAsync()
        {
            // The arguments are the source offset, the character count and the literal flag. Each
            // count matches its text, here 4 for "Link".
            BeginContext(25480, 4, true);
            WriteLiteral("Link");
            EndContext();
        }

        private async System.Threading.Tasks.Task WriteIFrameContentAsync()
        {
            BeginContext(25549, 6, true);
            WriteLiteral("IFrame");
            EndContext();
        }

        private async System.Threading.Tasks.Task WriteAllowFormsContentAsync()
        {
            BeginContext(27131, 11, true);
            WriteLiteral("allow-forms");
            EndContext();
        }

        private async System.Threading.Tasks.Task WriteAllowPointerLockContentAsync()
        {
            BeginContext(27224, 18, true);
            WriteLiteral("allow-pointer-lock");
            EndContext();
        }

        private async System.Threading.Tasks.Task WriteAllowPopupsContentAsync()
        {
            BeginContext(27318, 12, true);
            WriteLiteral("allow-popups");
            EndContext();
        }

        /// <summary>
        /// Completes without writing anything.
        /// </summary>
        private static async System.Threading.Tasks.Task EmptyContentAsync()
        {
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
