/*
 * Three edit levels: not enabled, enabled but not editable, and enabled and editable.
 */
namespace telraLor
{
    public enum EditEnabledEnum
    {
        NotEnabled = 0,
        EnabledNotEditable,
        EnabledEditable
    }
}
