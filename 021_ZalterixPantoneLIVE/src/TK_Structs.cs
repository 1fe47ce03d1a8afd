using System;
using System.Runtime.InteropServices;

namespace Zalterix.PantoneLIVE
{
    // ==================================================================
    // TK_error_struct
    // layout: int value, ushort origin, ushort blame,
    // char*x6, void*x2
    // ==================================================================
    [StructLayout(LayoutKind.Sequential)]
    public struct TK_error_struct
    {
        /// <summary>
        /// Order and types must match the native record; these three fields fill 8 bytes, so the
        /// pointers start at offset 8.
        /// </summary>
        public int value;
        public ushort origin;
        public ushort blame;

        // Pointers to the text strings
        public IntPtr origin_text;
        public IntPtr blame_text;
        public IntPtr error_symbol;
        public IntPtr error_text;
        public IntPtr by_text;
        public IntPtr subsys_text;

        // Pointers to custom objects
        public IntPtr myobject;
        public IntPtr action_text;
    };

    // ==================================================================
    // TK_status_struct
    // ==================================================================
    [StructLayout(LayoutKind.Sequential)]
    public struct TK_status_struct
    {
        /// <summary>
        /// Marshals as one byte under the default Ansi character set, which keeps items_completed
        /// at offset 4.
        /// </summary>
        public char throbber;
        public byte state_flags;
        public byte percent;         // Percent complete: includes Items
        public byte percent_items;   // Percent complete: Items
        public uint items_completed; // Number of items completed
        public uint items_total;     // Total Items to complete
        public ushort info_type;
        public short info_level;
        /// <summary>
        /// Embedded by value at offset 16; its pointer fields make the record's size differ between
        /// 32-bit and 64-bit processes.
        /// </summary>
        public TK_error_struct msg;
    };
}
