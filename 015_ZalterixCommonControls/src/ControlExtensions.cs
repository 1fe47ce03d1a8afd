using System;
using System.Windows.Forms;

namespace Zalterix.CommonControls
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Register a handler to be invoked on mouse down, if the event takes place over the given control.
        /// </summary>
        /// <param name="userControl">the user control registering the handler.</param>
        /// <param name="handler">to be invoked if the mouse event takes place over the user control</param>
        public static void RegisterMouseDownHandler(this Control userControl, MouseEventHandler handler)
        {
            MouseEventMessageFilter filter = new MouseEventMessageFilter();
            // Each registration adds its own application-wide filter, so each call costs a
            // separate check on every message until the control is disposed.
            Application.AddMessageFilter(filter);
            MouseEventHandler onMouseDown = (sender, e) =>
            {
                // Bounds are relative to the parent, so they are converted to screen coordinates
                // to match the filter's screen position; a control with no parent keeps its own bounds.
                if (!(userControl.Parent != null ? userControl.Parent.RectangleToScreen(userControl.Bounds) : userControl.Bounds).Contains(e.Location))
                {
                    return;
                }

                handler?.Invoke(userControl, e);
            };
            filter.MouseDown += onMouseDown;

            // The filter outlives the control unless removed here, keeping the control reachable
            // and its handler live.
            userControl.Disposed += (sender, e) =>
            {
                filter.MouseDown -= onMouseDown;
                Application.RemoveMessageFilter(filter);
            };
        }

        /// <summary>
        /// Register a handler to be invoked on mouse up, if the event takes place over the given control.
        /// </summary>
        /// <param name="userControl">the user control registering the handler.</param>
        /// <param name="handler">to be invoked if the mouse event takes place over the user control</param>
        public static void RegisterMouseUpHandler(this Control userControl, MouseEventHandler handler)
        {
            MouseEventMessageFilter filter = new MouseEventMessageFilter();
            Application.AddMessageFilter(filter);
            MouseEventHandler onMouseUp = (sender, e) =>
            {
                // Same screen-coordinate test as for mouse down; a press elsewhere followed by a
                // release over the control still counts.
                if (!(userControl.Parent != null ? userControl.Parent.RectangleToScreen(userControl.Bounds) : userControl.Bounds).Contains(e.Location))
                {
                    return;
                }

                handler?.Invoke(userControl, e);
            };
            filter.MouseUp += onMouseUp;

            userControl.Disposed += (sender, e) =>
            {
                filter.MouseUp -= onMouseUp;
                Application.RemoveMessageFilter(filter);
            };
        }
    }
}
