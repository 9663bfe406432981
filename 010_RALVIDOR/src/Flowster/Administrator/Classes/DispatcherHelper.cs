/*
 * Lets code pump pending dispatcher work synchronously: DoEvents queues ExitFrames at Background
 * priority and pushes a nested frame, which runs queued work of higher priority first and returns
 * once ExitFrames clears the frame's Continue flag.
 */
namespace RALVIDOR.Flowster.Administrator.Classes
{
    using System;
    using System.Security.Permissions;
    using System.Windows.Threading;

    //Helper class to allow the viewmodel to do fun stuff like updata the UI thread
    public static class DispatcherHelper
    {
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke
               (DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrames), frame);

            // An InvalidOperationException from pushing the frame is swallowed, so DoEvents simply
            // returns.
            try
            {
                Dispatcher.PushFrame(frame);
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static object ExitFrames(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }
    }
}
