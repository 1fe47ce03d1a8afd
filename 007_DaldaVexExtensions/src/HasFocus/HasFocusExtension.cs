/*
 * Returns true only if a container control has a handle, is not disposed, is visible, and its
 * top-level Form is the active form; any failed check returns false at once.
 */
using System.Windows.Forms;

namespace DaldaVex.Extensions.HasFocus
{
    public static class HasFocusExtension
    {
        public static bool HasFocus<T>(this T containerControl)
            where T : ContainerControl
        {
            if (!(containerControl.IsHandleCreated))
            {
                return false;
            }

            if (containerControl.IsDisposed)
            {
                return false;
            }

            if (!(containerControl.Visible))
            {
                return false;
            }

            if (!(containerControl.TopLevelControl is Form))
            {
                return false;
            }

            // If another form is active, or none is, this returns false.
            if (!(Form.ActiveForm == containerControl.TopLevelControl))
            {
                return false;
            }

            return true;
        }
    }
}
