/*
 * Two handling options for processed files: automatic deletion (0) or manual deletion.
 */
namespace telraLor
{
    public enum SVFProcessedFileOptionType
    {
        AutoDelete = 0,
        ManualDelete
    }
}
