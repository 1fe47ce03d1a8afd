// Stand-in for Zalterix.USBIOComLight: the command codes of the instrument's USB protocol that
// 029 sends. No instrument is attached, so nothing answers them.
namespace Zalterix.USBIOComLight
{
    /// <summary>Vendor request codes.</summary>
    public enum Commands : byte
    {
        ECO_SYSTEM_IPC = 0x40,
    }

    /// <summary>Sub-commands of ECO_SYSTEM_IPC.</summary>
    public enum ECO_SYSTEM_SUBCOMMANDS_IPC : byte
    {
        ECO_System_IPC_SendCommand = 0x01,
    }

    /// <summary>Commands for the instrument's firmware update.</summary>
    public enum IPC_Commands : uint
    {
        IPC_FlashErase = 0xF002,
    }
}
