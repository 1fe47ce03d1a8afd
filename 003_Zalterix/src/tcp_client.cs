/*
 * Defines TCP event kinds, numbered the same as SpectroEventType, and tk_file_blk, which holds one
 * block of a file: its name, the file size, the block offset and block size, and the block bytes.
 */
using System.Net.Sockets;
using System.Security.Cryptography;


namespace Zalterix
{
    public enum TCPEventType
    {
        none        = 0,
        connect     = 1,
        send        = 2,
        receive     = 3,
        disconnect  = 4,
        error       = 5,
    }

    /*
     * all below share same values as those defined in remote_file_sync_constants.h
     */
    #region tk_file_blk
    public struct tk_file_blk
    {
        public const int FNAME_LEN  = 64;
        public const int BLK_LEN    = 4096;
        /// <summary>
        /// Being const, id belongs to the type rather than to each block.
        /// </summary>
        public const uint id        = 9999;

        public char[]   fname;      // null terminated
        public uint     fsize;
        public uint     blkOffs;    // within file
        public uint     blkSize;    // size of block < BLK_LEN
        public byte[]   blkData;    // bytes
    }
    #endregion tk_file_blk
}
