/*
 * Defines a fixed set of named illuminants as static fields, each built through the private
 * constructor that hands its name to the Registrar base as its key; Create builds further
 * instances from any name.
 */
using System.Runtime.CompilerServices;

namespace DaldaVex.ColorUtilities;

public sealed class Illuminant : Registrar<Illuminant>
{
    #region Static Members
    public static readonly Illuminant Unknown = new Illuminant("Unknown");
    public static readonly Illuminant D50 = new Illuminant("D50");
    public static readonly Illuminant D65 = new Illuminant("D65");
    public static readonly Illuminant A = new Illuminant("A");
    public static readonly Illuminant C = new Illuminant("C");
    public static readonly Illuminant F2 = new Illuminant("F2");
    public static readonly Illuminant F7 = new Illuminant("F7");
    public static readonly Illuminant F11 = new Illuminant("F11");

    static Illuminant()
    {
        RuntimeHelpers.RunClassConstructor(typeof(Illuminant).TypeHandle);
    }
    #endregion
    /// <summary>
    /// Name reads back the key passed to the base constructor.
    /// </summary>
    public string Name => Key;
    private Illuminant(string name) : base(name)
    {
    }

    public static Illuminant Create(string name) => new Illuminant(name);
}
