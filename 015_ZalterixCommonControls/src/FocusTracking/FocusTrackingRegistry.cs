using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalterix.CommonControls.FocusTracking
{
    /// <summary>
    /// Remembers which tracking form or panel the user worked in last, so that a reading from a
    /// shared device goes to one window only. Entries are kept in focus order; a closed or
    /// disposed entry drops out, and the one focused before it becomes the last again.
    /// </summary>
    public static class FocusTrackingRegistry
    {
        private static readonly object s_lock = new object();
        private static readonly List<WeakReference<Control>> s_focusOrder = new List<WeakReference<Control>>();

        /// <summary>
        /// True when the control is the most recently focused tracking control that is still
        /// open. Safe to call from a device thread.
        /// </summary>
        public static bool IsLastFocused(Control control)
        {
            if (control == null)
                return false;
            lock (s_lock)
            {
                prune();
                if (s_focusOrder.Count == 0)
                    return false;
                Control last;
                return s_focusOrder[s_focusOrder.Count - 1].TryGetTarget(out last) && ReferenceEquals(last, control);
            }
        }

        internal static void SetFocused(Control control)
        {
            lock (s_lock)
            {
                removeEntry(control);
                s_focusOrder.Add(new WeakReference<Control>(control));
            }
        }

        internal static void Remove(Control control)
        {
            lock (s_lock)
            {
                removeEntry(control);
            }
        }

        private static void removeEntry(Control control)
        {
            s_focusOrder.RemoveAll(r =>
            {
                Control c;
                return !r.TryGetTarget(out c) || ReferenceEquals(c, control);
            });
        }

        private static void prune()
        {
            s_focusOrder.RemoveAll(r =>
            {
                Control c;
                return !r.TryGetTarget(out c) || c.IsDisposed;
            });
        }
    }
}
