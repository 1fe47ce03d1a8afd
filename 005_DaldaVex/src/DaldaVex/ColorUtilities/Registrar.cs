using System.Collections.Generic;

namespace DaldaVex.ColorUtilities
{
    /// <summary>
    /// Base of the named instances (illuminants, observers, weighting tables): every instance
    /// built registers itself under its key; a later instance with the same key replaces the
    /// earlier one.
    /// </summary>
    public abstract class Registrar<T> where T : Registrar<T>
    {
        private static readonly Dictionary<string, T> registered = new Dictionary<string, T>();

        protected static IReadOnlyDictionary<string, T> Registered => registered;

        public string Key { get; }

        protected Registrar(string key)
        {
            Key = key;
            lock (registered)
            {
                registered[key] = (T)this;
            }
        }

        public override string ToString() => Key;
    }
}
