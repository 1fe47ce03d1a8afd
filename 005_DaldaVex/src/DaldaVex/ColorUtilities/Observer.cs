/*
 * Keeps named observer values in Registrar<Observer>. The static fields create Unknown, O2 and O10
 * with their names as keys, Name reads back the Key kept by the base class, and Create makes
 * further instances through the private constructor.
 */
using System.Runtime.CompilerServices;

namespace DaldaVex.ColorUtilities
{
    public sealed class Observer : Registrar<Observer>
    {
        public static readonly Observer Unknown = new Observer("Unknown");
        public static readonly Observer O2 = new Observer("O2");
        public static readonly Observer O10 = new Observer("O10");

        static Observer()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Observer).TypeHandle);
        }

        public string Name => this.Key;

        private Observer(string name) : base(name) { }

        public static Observer Create(string name) => new Observer(name);
    }
}
