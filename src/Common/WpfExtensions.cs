/*
 * Small bridges between WPF and System.Drawing: a synchronous dispatcher call at a chosen
 * priority, and colour conversions that copy alpha, red, green and blue unchanged in both
 * directions.
 */
using System;
using System.Windows.Threading;

namespace Elvelor.Terminal.Common
{
    public static class WpfExtensions
    {
        public static void RunInGuiThread(this Dispatcher dispatcher, Action action, DispatcherPriority priority)
        {
            // Invoke blocks the caller until the action has run on the dispatcher's thread.
            dispatcher.Invoke(action, priority);
        }

        public static System.Windows.Media.Color ToWPFColor(this System.Drawing.Color color)
        {
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
