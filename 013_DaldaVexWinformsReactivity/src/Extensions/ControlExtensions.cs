using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace DaldaVex.WinformsReactivity.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Attaches the handler to the control and every descendant, including controls added
        /// later, until the returned object is disposed.
        /// </summary>
        public static IDisposable RegisterNested<THandler>(this Control control, string eventName, THandler handler) where THandler : Delegate
        {
            return new NestedEventManager(control, eventName, handler);
        }
        
        /// <summary>
        /// Returns true if the current control is a direct or indirect ancestor of the specified control.
        /// </summary>
        /// <param name="ancestor">The control to evaluate as an ancestor.</param>
        /// <param name="descendant">The control to check against as a potential descendant.</param>
        /// <returns>True if the specified control is a descendant; false otherwise.</returns>
        public static bool IsAncestorOf(this Control ancestor, Control descendant)
        {
            var parent = descendant.Parent;
            while (parent != null)
            {
                if (parent == ancestor) return true;
                parent = parent.Parent;
            }
            return false;
        }
        
        /// <summary>
        /// Returns true if the current control is a direct or indirect descendant of the specified control.
        /// </summary>
        /// <param name="descendant">The control to evaluate as a descendant.</param>
        /// <param name="ancestor">The control to check against as a potential ancestor.</param>
        /// <returns>True if the specified control is a descendant; false otherwise.</returns>
        public static bool IsDescendantOf(this Control descendant, Control ancestor)
        {
            // Walks only the descendant's Parent chain; a control is not its own descendant.
            return IsAncestorOf(ancestor, descendant);
        }
        
        
        /// <summary>
        /// Returns true if the current control is a sibling of the specified control.
        /// </summary>
        /// <param name="sibling1">The control to evaluate as a sibling.</param>
        /// <param name="sibling2">The control to check against as a potential sibling.</param>
        /// <returns>True if the specified control is a sibling; false otherwise.</returns>
        public static bool IsSiblingOf(this Control sibling1, Control sibling2)
        {
            // Throws NullReferenceException when sibling1 has no parent; a control counts as its
            // own sibling.
            return sibling1.Parent.Controls.Contains(sibling2);
        }

        /// <summary>
        /// Keeps one handler attached across a control subtree as children come and go.
        /// </summary>
        private sealed class NestedEventManager : IDisposable
        {
            private readonly Control _root;
            private readonly string _eventName;
            private readonly Delegate _handler;
            private readonly EventInfo _eventInfo;
            private readonly HashSet<Control> _attached;

            /// <summary>
            /// The event is looked up on the root type; descendants lacking an event with the same
            /// name and handler type are skipped.
            /// </summary>
            public NestedEventManager(Control root, string eventName, Delegate handler)
            {
                _root = root ?? throw new ArgumentNullException(nameof(root));
                _eventName = eventName ?? throw new ArgumentNullException(nameof(eventName));
                _handler = handler ?? throw new ArgumentNullException(nameof(handler));

                // Track attached controls so we can do proper Dispose
                _attached = new HashSet<Control>();

                // Fetch the event info from the control type once
                _eventInfo = root.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance) ??
                             throw new ArgumentException($"Event '{eventName}' not found on type '{root.GetType().Name}'.");

                // Attaching first and hooking ControlAdded second means children added during
                // construction are not missed.
                AttachRecursive(_root);
                HookChildEventsRecursive(_root);
            }

            public void Dispose()
            {
                // Unhooking first stops add and remove notifications from changing the set while
                // it is being emptied.
                UnhookChildEventsRecursive(_root);
                DetachRecursive(_root);
            }

            private void AttachRecursive(Control control)
            {
                // A control already in the set means its subtree is attached, so it returns early.
                if (!_attached.Add(control))
                    return;

                var evt = control.GetType().GetEvent(_eventName, BindingFlags.Public | BindingFlags.Instance);
                if (evt?.EventHandlerType == _eventInfo.EventHandlerType)
                {
                    evt.AddEventHandler(control, _handler);
                }

                // A control whose event type does not match is still walked, so its matching
                // children get the handler.
                foreach (Control child in control.Controls)
                {
                    AttachRecursive(child);
                }
            }

            private void DetachRecursive(Control control)
            {
                // Controls never attached are ignored, so removing an unknown subtree does
                // nothing.
                if (!_attached.Remove(control))
                    return;

                var evt = control.GetType().GetEvent(_eventName, BindingFlags.Public | BindingFlags.Instance);
                if (evt?.EventHandlerType == _eventInfo.EventHandlerType)
                {
                    evt.RemoveEventHandler(control, _handler);
                }

                foreach (Control child in control.Controls)
                {
                    DetachRecursive(child);
                }
            }

            /// <summary>
            /// Every node in the subtree watches its own children, since ControlAdded fires only on
            /// the direct parent.
            /// </summary>
            private void HookChildEventsRecursive(Control parent)
            {
                parent.ControlAdded += OnControlAdded;
                parent.ControlRemoved += OnControlRemoved;

                foreach (Control child in parent.Controls)
                {
                    HookChildEventsRecursive(child);
                }
            }

            private void UnhookChildEventsRecursive(Control parent)
            {
                parent.ControlAdded -= OnControlAdded;
                parent.ControlRemoved -= OnControlRemoved;

                foreach (Control child in parent.Controls)
                {
                    UnhookChildEventsRecursive(child);
                }
            }

            private void OnControlAdded(object sender, ControlEventArgs e)
            {
                AttachRecursive(e.Control);
                HookChildEventsRecursive(e.Control);
            }

            /// <summary>
            /// Detaching on removal keeps the handler from running on controls moved outside the
            /// root.
            /// </summary>
            private void OnControlRemoved(object sender, ControlEventArgs e)
            {
                DetachRecursive(e.Control);
                UnhookChildEventsRecursive(e.Control);
            }
        }
    }
}
