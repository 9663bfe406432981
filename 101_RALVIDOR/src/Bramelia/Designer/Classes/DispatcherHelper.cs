/*
 * Runs pending dispatcher work on the calling thread before returning, letting the UI repaint or
 * handle input mid-operation.
 */
using System;
using System.Security.Permissions;
using System.Windows.Threading;

namespace RALVIDOR.Flowster.Designer.Classes
{
    public static class DispatcherHelper
    {
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            // Background priority sits below rendering and input, so ExitFrames runs only after
            // that work drains, which ends the nested loop.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                                     new DispatcherOperationCallback(ExitFrames), frame);
            try
            {
                Dispatcher.PushFrame(frame);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Clearing Continue is what makes PushFrame return.
        /// </summary>
        private static object ExitFrames(object frame)
        {
            ((DispatcherFrame)frame).Continue = false;
            return null;
        }
    }
}
