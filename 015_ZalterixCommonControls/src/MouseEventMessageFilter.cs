using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    /// <summary>
    /// This class filters raw mouse events from the operating system, emitting the
    /// MouseDown and MouseUp for the given mouse event messages when they are
    /// received, regardless of where they were received from. This permits
    /// control features such as the change buttons even when the mouse is not
    /// hovering over the control.
    /// </summary>
    public class MouseEventMessageFilter : IMessageFilter
    {
        // Messages for mouse button down and up. These are codified by publicly available documentation supported by
        // Microsoft Windows, thereby making them safe to use, and somewhat unlikely to change in the future.
        // See: https://learn.microsoft.com/en-us/windows/win32/inputdev/wm-lbuttondown
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONUP = 0x202;
        private const int WM_RBUTTONDOWN = 0x204;
        private const int WM_RBUTTONUP = 0x205;
        private const int WM_MBUTTONDOWN = 0x207;
        private const int WM_MBUTTONUP = 0x208;

        /// <summary>
        /// Messages that this message filter should service.
        /// </summary>
        private static System.Collections.Generic.HashSet<int> WM_LISTEN = new System.Collections.Generic.HashSet<int>()
        {
            WM_LBUTTONDOWN,
            WM_LBUTTONUP,
            WM_RBUTTONDOWN,
            WM_RBUTTONUP,
            WM_MBUTTONDOWN,
            WM_MBUTTONUP
        };

        private static System.Collections.Generic.HashSet<int> WM_DOWN = new System.Collections.Generic.HashSet<int>()
        {
            WM_LBUTTONDOWN,
            WM_RBUTTONDOWN,
            WM_MBUTTONDOWN,
        };

        /// <summary>
        /// Action to trigger on mouse down.
        /// </summary>
        public event MouseEventHandler MouseDown;

        /// <summary>
        /// Action to trigger on mouse up.
        /// </summary>
        public event MouseEventHandler MouseUp;

        /// <summary>
        /// Runs for every message before dispatch, whichever window it targets, so handlers see
        /// clicks anywhere in the application.
        /// </summary>
        public bool PreFilterMessage(ref Message message)
        {
            // Every message in the application passes through here, so anything other than the six
            // button messages is rejected by a single set lookup first.
            if (!WM_LISTEN.Contains(message.Msg))
            {
                return false;
            }

            MouseButtons button;
            switch (message.Msg)
            {
                case WM_LBUTTONDOWN:
                case WM_LBUTTONUP:
                    button = MouseButtons.Left;
                    break;
                case WM_RBUTTONDOWN:
                case WM_RBUTTONUP:
                    button = MouseButtons.Right;
                    break;
                case WM_MBUTTONDOWN:
                case WM_MBUTTONUP:
                    button = MouseButtons.Middle;
                    break;
                default:
                    // Unreachable while WM_LISTEN and the cases above list the same six messages;
                    // adding a message to one without the other reaches this throw.
                    throw new ArgumentException("Unexpected message", nameof(message));
            }

            // Down and up messages share one button mapping; only this set decides which event is
            // raised.
            MouseEventHandler mouseEventHandler = WM_DOWN.Contains(message.Msg) ? MouseDown : MouseUp;
            if (mouseEventHandler == null)
            {
                return false;
            }

            // Coordinates come from Control.MousePosition, which is in screen coordinates, not
            // from the message parameters, so receivers must compare against screen rectangles.
            mouseEventHandler(this, new MouseEventArgs(button, 1, Control.MousePosition.X, Control.MousePosition.Y, 0));

            // Always returns false so the message still reaches its target control; returning true
            // would swallow every mouse click in the application.
            return false;
        }
    }
}
