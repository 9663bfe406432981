// Stand-in for murrayju ProcessExtensions (starts a process in a logged-on user's Windows desktop
// session through the WTS and CreateProcessAsUser APIs; not served). There is no Windows desktop
// session here, so the start is refused with PlatformNotSupportedException. Only the member the
// interactive agent (030) calls.
using System;

namespace murrayju.ProcessExtensions
{
    public static class ProcessExtensions
    {
        public static bool StartProcessAsUser(string appPath, string cmdLine = null, bool visible = true, uint? desiredSessionId = null)
        {
            throw new PlatformNotSupportedException("Starting " + appPath + " in a user's desktop session needs Windows (WTS sessions); none exists here.");
        }
    }
}
