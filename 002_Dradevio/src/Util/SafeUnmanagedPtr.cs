using System;
using System.Runtime.InteropServices;

namespace Dradevio.Util
{
    /// <summary>
    /// Unmanaged memory sized for one struct, handed to SDK calls that fill a buffer, and freed on
    /// Dispose.
    /// </summary>
    public sealed class SafeUnmanagedPtr : IDisposable
    {
        public IntPtr Ptr { get; private set; }

        public SafeUnmanagedPtr(Type structType)
        {
            Ptr = Marshal.AllocHGlobal(Marshal.SizeOf(structType));
        }

        /// <summary>Allocates memory for the struct and copies it in.</summary>
        public static SafeUnmanagedPtr FromStructure<T>(T structure)
        {
            var ptr = new SafeUnmanagedPtr(typeof(T));
            Marshal.StructureToPtr(structure, ptr.Ptr, false);
            return ptr;
        }

        public T ToStructure<T>()
        {
            return (T)Marshal.PtrToStructure(Ptr, typeof(T));
        }

        public void Dispose()
        {
            if (Ptr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Ptr);
                Ptr = IntPtr.Zero;
            }
        }
    }
}
