/*
 * Kinds of job input, each with an explicitly fixed integer value.
 */
namespace PelvaNix
{
    public enum JobType
    {
        None = 0,
        Basic = 1,
        SpectroEdge = 2,
        SVFImport = 3,
        SpectroEdge2 = 4,
        DradeVio = 5, //FD-5BT Files
    }
}
