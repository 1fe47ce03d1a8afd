/*
 * Defines the binary record layouts exchanged with the device and the helpers that move them in
 * and out of byte buffers. Every numeric field is a little-endian 32-bit or 16-bit integer handled
 * by tk_util. Each record struct follows one pattern: set decodes the struct from a buffer at an
 * offset, get encodes it into one, and both return the bytes consumed, so callers chain records by
 * adding the result to a running offset. Variable-length bodies carry a count that set clamps to
 * what the remaining buffer can hold. Some layouts depend on a firmware version string, which must
 * be passed identically to set and get.
 */
using System;

namespace Zalterix.ES5000
{
    public class ErrorStrings
    {
        /// <summary>
        /// Returns the enum member's name as the message text; a value with no named member comes
        /// back as its number, as Enum.ToString does.
        /// </summary>
        public static string String(tk_error err)
        {
            return err.ToString();
        }
    }

    /// <summary>
    /// Static little-endian field codecs shared by every record below. Each returns how many bytes
    /// it moved. The fixed-width ones return 0 without touching the buffer or the out value when
    /// fewer bytes than the field's width remain, so a short buffer makes callers' running offsets
    /// stop advancing instead of throwing.
    /// </summary>
    public class tk_util
    {
        /// <summary>
        /// Assembles the int low byte first: bytes 10 27 00 00 give 0x2710 = 10000. A top byte of
        /// 0xFF shifted left 24 makes the result negative, so the full 32-bit pattern round-trips
        /// with setInt.
        /// </summary>
        public static int getInt(ref int outInt, byte[] buffer, int offset)
        {

            int index = offset;
            if ((offset + 4) > buffer.Length) return (index - offset);
            outInt = buffer[index++];
            outInt |= buffer[index++] << 8;
            outInt |= buffer[index++] << 16;
            outInt |= buffer[index++] << 24;

            return (index - offset);
        }

        /// <summary>
        /// Inverse of getInt, least significant byte first; 10000 is stored as 10 27 00 00.
        /// </summary>
        public static int setInt(int inInt, byte[] buffer, int offset)
        {
            int index = offset;
            if ((offset + 4) > buffer.Length) return (index - offset);
            buffer[index++] = (byte)((inInt >> 0) & 0xFF);
            buffer[index++] = (byte)((inInt >> 8) & 0xFF);
            buffer[index++] = (byte)((inInt >> 16) & 0xFF);
            buffer[index++] = (byte)((inInt >> 24) & 0xFF);

            return (index - offset);
        }

        /// <summary>
        /// Same scheme for two bytes; the high byte is shifted and cast back to UInt16 before the
        /// OR, because byte arithmetic in C# produces int.
        /// </summary>
        public static int getUInt16(ref UInt16 outInt, byte[] buffer, int offset)
        {

            int index = offset;
            if ((offset + 2) > buffer.Length) return (index - offset);
            outInt = buffer[index++];
            outInt |= (UInt16)(buffer[index++] << 8);

            return (index - offset);
        }

        public static int setUInt16(UInt16 inInt, byte[] buffer, int offset)
        {
            int index = offset;
            if ((offset + 2) > buffer.Length) return (index - offset);
            buffer[index++] = (byte)((inInt >> 0) & 0xFF);
            buffer[index++] = (byte)((inInt >> 8) & 0xFF);

            return (index - offset);
        }

        /// <summary>
        /// Copies one byte per char with no text decoding, so each char holds a value from 0 to
        /// 255. The count copied is the smaller of the bytes left after offset and outChars.Length,
        /// and the rest of outChars is left untouched. Offset must not exceed buffer.Length.
        /// </summary>
        public static int getChars(ref char[] outChars, byte[] buffer, int offset)
        {
            int maxRead = buffer.Length - offset;
            maxRead = maxRead > outChars.Length ? outChars.Length : maxRead;
            for (int i = 0; i < maxRead; i++)
                outChars[i] = (char)buffer[offset + i];

            return maxRead;
        }

        /// <summary>
        /// Narrows each char to its low byte, so characters above 255 lose their high bits. Writing
        /// stops at the buffer end: 252 chars at offset 10 into a 200-byte buffer write 190.
        /// </summary>
        public static int setChars(ref char[] inChars, byte[] buffer, int offset)
        {
            int maxWrite = inChars.Length;
            maxWrite = (offset + maxWrite) > buffer.Length ? (buffer.Length - offset) : maxWrite;
            for (int i = 0; i < maxWrite; i++)
                buffer[offset + i] = (byte)(inChars[i]);
            return maxWrite;
        }

        /// <summary>
        /// Byte-for-byte counterpart of getChars with the same length rule.
        /// </summary>
        public static int getBytes(ref byte[] outBytes, byte[] buffer, int offset)
        {
            int maxRead = buffer.Length - offset;
            maxRead = maxRead > outBytes.Length ? outBytes.Length : maxRead;
            for (int i = 0; i < maxRead; i++)
                outBytes[i] = buffer[offset + i];

            return maxRead;
        }

        /// <summary>
        /// Counterpart of setChars for raw bytes, truncated at the buffer end the same way.
        /// </summary>
        public static int setBytes(ref byte[] inBytes, byte[] buffer, int offset)
        {
            int maxWrite = inBytes.Length;
            maxWrite = (offset + maxWrite) > buffer.Length ? (buffer.Length - offset) : maxWrite;
            for (int i = 0; i < maxWrite; i++)
                buffer[offset + i] = inBytes[i];
            return maxWrite;
        }
    }

    /// <summary>
    /// Fixed 12-byte record of three ints in the order size, ID, seqNumber. The ID masks split the
    /// 32 bits into bit 0 (response), bit 31 (event) and bits 1 to 30 (command).
    /// </summary>
    public struct tk_header
    {
        public const UInt16 REC_SIZE = 12;
        public const UInt32 ID_MASK_CMD = 0x7FFFFFFE;
        public const UInt32 ID_MASK_RESP = 0x00000001;
        public const UInt32 ID_MASK_EVENT = 0x80000000;

        /// <summary>
        /// Stored as signed ints even though the ID masks are unsigned constants.
        /// </summary>
        public int size;
        public int ID;
        public int seqNumber;

        public void clear()
        {
            size = 0;
            ID = 0;
            seqNumber = 0;
        }

        public void setSize(int sz)
        {
            size = sz;
        }
        /// <summary>
        /// Returns 12 when all three fields fit; if the buffer ends early it returns less and the
        /// unread fields keep their old values.
        /// </summary>
        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref size, buffer, inc);
            inc += tk_util.getInt(ref ID, buffer, inc);
            inc += tk_util.getInt(ref seqNumber, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(size, buffer, inc);
            inc += tk_util.setInt(ID, buffer, inc);
            inc += tk_util.setInt(seqNumber, buffer, inc);
            return inc - offset;
        }
    }

    /// <summary>
    /// One timed sample: a 4-byte time followed by an int array whose length the caller picks
    /// through recSize. With the default 124-byte payload that is 31 values and 128 bytes in all,
    /// matching REC_SIZE.
    /// </summary>
    public struct tk_data
    {
        public const UInt16 REC_SIZE = 128;

        public UInt32 time;
        public int[] val;

        public void clear()
        {
            time = 0;
            // The array is kept rather than dropped, so val keeps its length for a later get.
            if (val != null) val.Initialize();
        }

        /// <summary>
        /// recSize is divided by 4 with truncation, so a size that is not a multiple of 4 loses the
        /// remainder; recSize 12 gives 3 values and consumes 16 bytes. A new array is allocated on
        /// every call.
        /// </summary>
        public int set(byte[] buffer, int offset, int recSize)
        {
            int tmp = 0;
            int inc = offset;
            inc += tk_util.getInt(ref tmp, buffer, inc);
            // The raw 32 bits are reinterpreted as unsigned, so a time with the top bit set comes
            // out above 2^31 rather than negative.
            time = (UInt32)tmp;
            val = new int[(recSize / 4)];
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.getInt(ref val[i], buffer, inc);
            return inc - offset;
        }

        /// <summary>
        /// Requires val to have been filled by set or assigned; writes 4 + 4 × val.Length bytes.
        /// </summary>
        public int get(byte[] buffer, int offset)
        {
            int tmp = (int)time;
            int inc = offset;
            inc += tk_util.setInt(tmp, buffer, inc);
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.setInt(val[i], buffer, inc);
            return inc - offset;
        }
    }

    /// <summary>
    /// Sixteen 32-bit values, 64 bytes; set always allocates exactly 16 regardless of how much
    /// buffer remains.
    /// </summary>
    public struct tk_ref16_data
    {
        public int[] val;

        public void clear()
        {
            if (val != null) val.Initialize();
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            val = new int[16];
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.getInt(ref val[i], buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.setInt(val[i], buffer, inc);
            return inc - offset;
        }
    }

    /// <summary>
    /// Sixteen 16-bit values, 32 bytes, which is the per-record size tk_event_measure assumes for
    /// its 0x20000 and 0x80000 data types.
    /// </summary>
    public struct tk_ref16_short_data
    {
        public UInt16[] val;

        public void clear()
        {
            if (val != null) val.Initialize();
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            val = new UInt16[16];
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.getUInt16(ref val[i], buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            for (int i = 0; i < val.Length; i++)
                inc += tk_util.setUInt16(val[i], buffer, inc);
            return inc - offset;
        }
    }

    /// <summary>
    /// Three 16-bit values in the order L, a, b, giving 6 bytes per record, the size
    /// tk_event_measure uses for the 0x40000 data type.
    /// </summary>
    public struct tk_lab_data
    {
        public UInt16 L;
        public UInt16 a;
        public UInt16 b;

        public void clear()
        {
            L = 0;
            a = 0;
            b = 0;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getUInt16(ref L, buffer, inc);
            inc += tk_util.getUInt16(ref a, buffer, inc);
            inc += tk_util.getUInt16(ref b, buffer, inc);

            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setUInt16(L, buffer, inc);
            inc += tk_util.setUInt16(a, buffer, inc);
            inc += tk_util.setUInt16(b, buffer, inc);

            return inc - offset;
        }
    }

    /// <summary>
    /// Measurement request body of eleven ints, 44 bytes; the three enum fields travel as their
    /// underlying int values.
    /// </summary>
    public struct tk_cmd_measure
    {
        public const UInt16 REC_SIZE = 44;

        public int mode;
        public int duration;
        public int dataTypes;
        public tk_illum_obs illumobs;
        public tk_dens_status densityStatus;
        public tk_meas_direction direction;
        public int tachCueTimeOut;
        public int groupCnt;
        public int groupInterval;
        public int groupLen;
        public int useEventV2;

        /// <summary>
        /// Resets to the defaults this code picks for a new request rather than to all zeros:
        /// tk_D50_2, tk_ISO_T, tkdir_y, tachCueTimeOut 30000, one group with interval 1, groupLen 0
        /// and useEventV2 on.
        /// </summary>
        public void clear()
        {
            mode = 0;
            duration = 0;
            dataTypes = 0;
            illumobs = tk_illum_obs.tk_D50_2;
            densityStatus = tk_dens_status.tk_ISO_T;
            direction = tk_meas_direction.tkdir_y;
            tachCueTimeOut = 30000;
            groupCnt = 1;
            groupInterval = 1;
            groupLen = 0;
            useEventV2 = 1;
        }

        /// <summary>
        /// The three enum fields are cast from whatever int arrives, so a value with no named
        /// member is kept as is.
        /// </summary>
        public int set(byte[] buffer, int offset)
        {
            int tmp = 0;
            int inc = offset;
            inc += tk_util.getInt(ref mode, buffer, inc);                     // 0
            inc += tk_util.getInt(ref duration, buffer, inc);                 // 4
            inc += tk_util.getInt(ref dataTypes, buffer, inc);                // 8
            inc += tk_util.getInt(ref tmp, buffer, inc);               // 12
            illumobs = (tk_illum_obs)tmp;
            inc += tk_util.getInt(ref tmp, buffer, inc);               // 16
            densityStatus = (tk_dens_status)tmp;
            inc += tk_util.getInt(ref tmp, buffer, inc);               // 20
            direction = (tk_meas_direction)tmp;
            inc += tk_util.getInt(ref tachCueTimeOut, buffer, inc);           // 24
            inc += tk_util.getInt(ref groupCnt, buffer, inc);                 // 28
            inc += tk_util.getInt(ref groupInterval, buffer, inc);            // 32
            inc += tk_util.getInt(ref groupLen, buffer, inc);                 // 36
            inc += tk_util.getInt(ref useEventV2, buffer, inc);               // 40
            inc += tk_util.getInt(ref tmp, buffer, inc);                      // 44

            return inc - offset;
        }

        /// <summary>
        /// Writes the fields in the order and at the offsets noted beside each line, ending at byte
        /// 44 = REC_SIZE.
        /// </summary>
        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(mode, buffer, inc);                     // 0
            inc += tk_util.setInt(duration, buffer, inc);                 // 4
            inc += tk_util.setInt(dataTypes, buffer, inc);                // 8
            inc += tk_util.setInt((int)illumobs, buffer, inc);            // 12
            inc += tk_util.setInt((int)densityStatus, buffer, inc);       // 16
            inc += tk_util.setInt((int)direction, buffer, inc);           // 20
            inc += tk_util.setInt(tachCueTimeOut, buffer, inc);           // 24
            inc += tk_util.setInt(groupCnt, buffer, inc);                 // 28
            inc += tk_util.setInt(groupInterval, buffer, inc);            // 32
            inc += tk_util.setInt(groupLen, buffer, inc);                 // 36
            inc += tk_util.setInt(useEventV2, buffer, inc);               // 40

            return inc - offset;
        }
    }

    // Measurement request response
    public struct tk_resp_measure
    {
        /// <summary>
        /// Four-byte reply carrying only the error code.
        /// </summary>
        public const UInt16 REC_SIZE = 4;

        public int errorCode;

        public void clear()
        {
            errorCode = 0;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            return inc - offset;
        }
    };

    // Measurement event
    public struct tk_event_measure
    {
        public const int ADC_CHANNELS = 16;
        public const int TAOS_CHANNELS = 4;
        public const int REF16_CHANNELS = 16;
        public const int REF31_CHANNELS = 31;
        public const int LABCH_CHANNELS = 5;
        public const int LAB_CHANNELS = 3;
        public const int DENSITY_CHANNELS = 4;
        public const int MAX_DATA_ELEMENTS = REF31_CHANNELS;

        /// <summary>
        /// errorCode is read first because its value decides whether missedTgts is on the wire.
        /// </summary>
        public int errorCode;
        public int dataTypes;
        public int numRecs;
        public int trigCnt;
        public int trigDist_um;
        public int trigStat;
        /// <summary>
        /// set fills only one of data, lab and ref16Short, chosen by the dataTypes bits; the others
        /// keep whatever they held before.
        /// </summary>
        public tk_data[] data;
        public int missedTgts;
        public tk_ref16_data[] ref16;   // 16 channel data 
        public tk_lab_data[] lab;
        public tk_ref16_short_data[] ref16Short;

        /// <summary>
        /// Zeroes the scalar fields but leaves the record arrays allocated.
        /// </summary>
        public void clear()
        {
            errorCode = 0;
            dataTypes = 0;
            numRecs = 0;
            missedTgts = 0;
            trigCnt = 0;
            trigDist_um = 0;
            trigStat = 0;
            if (data != null) data.Initialize();
            if (ref16 != null) ref16.Initialize();
            if (ref16Short != null) ref16Short.Initialize();
            if (lab != null) lab.Initialize();
        }

        /// <summary>
        /// Maps dataTypes to the payload size of one tk_data record, testing bits in a fixed order
        /// so the first match wins. set only calls it once bits 0x40000, 0x20000 and 0x80000 are
        /// all clear, so there it yields 12 when 0x10000 is set and 124 otherwise.
        /// </summary>
        private int calcRecSize(int dataTypes)
        {
            if ((dataTypes & 0x10000) != 0)
                return 12;
            if ((dataTypes & 0x40000) != 0)
                return 6;
            if ((dataTypes & 0x20000) != 0)
                return 32;
            if ((dataTypes & 0x80000) != 0)
                return 32;
            else
                return 124;

        }

        /// <summary>
        /// Fixed part: errorCode, dataTypes and numRecs (12 bytes), then trigCnt, trigDist_um and
        /// trigStat (12 more) when the version test on fwVers passes, then missedTgts (4) only for
        /// tkerr_allTargetsNotFound. The record block follows; its layout comes from dataTypes,
        /// with 0x40000 taking precedence over 0x20000, then 0x80000, then the tk_data fallback.
        /// </summary>
        public int set(byte[] buffer, int offset, string fwVers)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            inc += tk_util.getInt(ref dataTypes, buffer, inc);
            inc += tk_util.getInt(ref numRecs, buffer, inc);
            // The three trigger fields exist only when fwVers passes this comparison; with an
            // older version string every following field sits 12 bytes earlier.
            if (Utility.CompareVersions(fwVers,"2.0.24") >= 0)
            {
                inc += tk_util.getInt(ref trigCnt, buffer, inc);
                inc += tk_util.getInt(ref trigDist_um, buffer, inc);
                inc += tk_util.getInt(ref trigStat, buffer, inc);
            }

            // missedTgts appears only for this one error code, so it shifts the start of the
            // records by 4 bytes.
            if (errorCode == (int)tk_error.tkerr_allTargetsNotFound)
            {
                inc += tk_util.getInt(ref missedTgts, buffer, inc);
            }

            if ((dataTypes & 0x40000) != 0) 
            {
                // numRecs is overwritten with the count that actually fits: never negative and no
                // more than the whole 6-byte records left. With 100 bytes and records starting at
                // 24, 76 / 6 = 12 records are decoded even if the device reported 20.
                numRecs = Math.Max(0, Math.Min(numRecs, (buffer.Length - inc) / 6));
                lab = new tk_lab_data[numRecs];
                for (int i = 0; i < numRecs; ++i )
                {
                   inc +=  lab[i].set(buffer, inc);
                }
                
            }
            else if ((dataTypes & 0x20000) != 0)
            {
                // Same clamp using the 32-byte ref16 short record size.
                numRecs = Math.Max(0, Math.Min(numRecs, (buffer.Length - inc) / 32));
                ref16Short = new tk_ref16_short_data[numRecs];
                for (int i = 0; i < numRecs; ++i)
                {
                    inc += ref16Short[i].set(buffer, inc);
                }
            }
            else if ((dataTypes & 0x80000) != 0)
            {
                // 0x80000 decodes exactly like 0x20000, into the same ref16Short array.
                numRecs = Math.Max(0, Math.Min(numRecs, (buffer.Length - inc) / 32));
                ref16Short = new tk_ref16_short_data[numRecs];
                for (int i = 0; i < numRecs; ++i)
                {
                    inc += ref16Short[i].set(buffer, inc);
                }
            }
            else
            {
                int recSize = calcRecSize(dataTypes);
                // Each tk_data record is its 4-byte time plus recSize rounded down to whole ints:
                // 128 bytes for recSize 124, 16 bytes for 12. If 520 bytes remain after inc, 4
                // full 128-byte records fit.
                numRecs = Math.Max(0, Math.Min(numRecs, (buffer.Length - inc) / (4 + (recSize / 4) * 4)));
                // Copy data records
                data = new tk_data[numRecs];
                for (int i = 0; i < numRecs; ++i)
                {
                    // Each call allocates the record's own value array of recSize / 4 ints.
                    inc += data[i].set(buffer, inc, recSize);
                }
            } 

            // Covers the header plus the records actually decoded, which may be fewer than the
            // count the device reported.
            return inc - offset;
        }

        /// <summary>
        /// Encodes in the same order as set, so fwVers and errorCode must be the ones the data was
        /// decoded with, or every later field moves by 12 or 4 bytes. The record loops run over the
        /// array lengths, not numRecs, and the array matching dataTypes must be non-null.
        /// </summary>
        public int get(byte[] buffer, int offset, string fwVers)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            inc += tk_util.setInt(dataTypes, buffer, inc);
            inc += tk_util.setInt(numRecs, buffer, inc);
            if (Utility.CompareVersions(fwVers, "2.0.24") >= 0)
            {
                inc += tk_util.setInt(trigCnt, buffer, inc);
                inc += tk_util.setInt(trigDist_um, buffer, inc);
                inc += tk_util.setInt(trigStat, buffer, inc);
            }

            if (errorCode == (int)tk_error.tkerr_allTargetsNotFound)
            {
                inc += tk_util.setInt(missedTgts, buffer, inc);
            }

            if ((dataTypes & 0x40000) != 0)
            {
                for (int i = 0; i < lab.Length; ++i)
                {
                    inc += lab[i].get(buffer, inc);
                }

            }
            else if ((dataTypes & 0x20000) != 0)
            {
                for (int i = 0; i < ref16Short.Length; ++i)
                {
                    inc += ref16Short[i].get(buffer, inc);
                }
            }
            else if ((dataTypes & 0x80000) != 0)
            {
                for (int i = 0; i < ref16Short.Length; ++i)
                {
                    inc += ref16Short[i].get(buffer, inc);
                }
            }
            else
            {
                for (int i = 0; i < data.Length; ++i)
                {
                    inc += data[i].get(buffer, inc);
                }
            }

            return inc - offset;
        }
    };

    // Patch processing structs
    public struct tk_cmd_patchDef
    {
        /// <summary>
        /// Fixed 24-byte body: six ints in declaration order.
        /// </summary>
        public const UInt16 REC_SIZE = 24;
        /// <summary>
        /// Sentinel value for mediaSpeed; on the wire it is the four bytes FF FF FF FF.
        /// </summary>
        public const int AUTO_DETECT_MEDIA_SPEED = -1;
        /**
        * The number of patches to measure
        * Valid in TKMD_SINGLE_PATCH & TKMD_MULTI_PATCH modes
        */
        public int numPatches;
        /**
         * The size of the patch
         * @see patchSize_is_01mm to determin if use length in mm (patchSize_is_01mm = 0) vs 0.1mm (patchSize_is_01mm = 1)
         */
        public int patchSize;
        /**
         * The speed of the media in mm per second (patchSize_is_01mm = 0) or 0.1 mm per second (patchSize_is_01mm = 1)
         * If set to -1 then the ES5000 will attempt to auto-detect the media speed. Auto-detection will not work at
         * speeds higher than 700 mm/sec.
         * @see patchSize_is_01mm to determin if use length in mm (patchSize_is_01mm = 0) vs 0.1mm (patchSize_is_01mm = 1)
         */
        public int mediaSpeed;
        /**
         * The number of target changes to ignore when looking for a Patch Change Out in @see TKMD_MULTI_PATCH mode.
         * For example if your pattern is multiple columns of known size patches in the swim direction you would
         * want this value to be (number of target changes between columns) - 1 since there should be a patch change out
         * event between the columns.
         */
        public int multiTarget;
        /**
         * If non-zero use Time of Flight measurements to detect changes in @see direction. This parameter is 
         * obsoleted by @see tk_cmd_measure::tachCueTimeOut
         */
        public int useTOF;
        /**
         * @see field patchSize
         */
        public int patchSize_is_01mm;

        public void clear()
        {
            numPatches = 0;
            patchSize = 0;
            mediaSpeed = 0;
            multiTarget = 0;
            useTOF = 0;
            patchSize_is_01mm = 0;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref numPatches, buffer, inc);
            inc += tk_util.getInt(ref patchSize, buffer, inc);
            inc += tk_util.getInt(ref mediaSpeed, buffer, inc);
            inc += tk_util.getInt(ref multiTarget, buffer, inc);
            inc += tk_util.getInt(ref useTOF, buffer, inc);
            inc += tk_util.getInt(ref patchSize_is_01mm, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(numPatches, buffer, inc);
            inc += tk_util.setInt(patchSize, buffer, inc);
            inc += tk_util.setInt(mediaSpeed, buffer, inc);
            inc += tk_util.setInt(multiTarget, buffer, inc);
            inc += tk_util.setInt(useTOF, buffer, inc);
            inc += tk_util.setInt(patchSize_is_01mm, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_patchDef
    {
        public const UInt16 REC_SIZE = 4;

        public int errorCode;

        public void clear()
        {
            errorCode = 0;            
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            return inc - offset;
        }
    };

    public struct tk_pattern_def
    {
        /// <summary>
        /// Two ints, 8 bytes; tk_cmd_patchDef2 uses this size to bound its entry count.
        /// </summary>
        public const UInt16 REC_SIZE = 8;

        public int patchSize_01mm;
        public int patchCnt;

        public void clear()
        {
            patchSize_01mm = 0;
            patchCnt = 0;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref patchSize_01mm, buffer, inc);
            inc += tk_util.getInt(ref patchCnt, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(patchSize_01mm, buffer, inc);
            inc += tk_util.setInt(patchCnt, buffer, inc);
            return inc - offset;
        }
    };

    /// <summary>
    /// Variable-length body: speed, a count, then that many 8-byte tk_pattern_def entries, so it
    /// takes 8 + 8 × patCnt bytes; three patterns take 32.
    /// </summary>
    public struct tk_cmd_patchDef2
    {
        public int speed_mmpsec;
        public int patCnt;
        public tk_pattern_def[] patDefs;

        public void clear()
        {
            speed_mmpsec = 0;
            patCnt = 0;
            if (patDefs != null) patDefs.Initialize();
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref speed_mmpsec, buffer, inc);
            inc += tk_util.getInt(ref patCnt, buffer, inc);
            // Clamps a negative or oversized count to the whole entries remaining; 40 bytes left
            // allow at most 5.
            patCnt = Math.Max(0, Math.Min(patCnt, (buffer.Length - inc) / tk_pattern_def.REC_SIZE));
            patDefs = new tk_pattern_def[patCnt];
            for (int i = 0; i < patDefs.Length; i++)
            {
                inc += patDefs[i].set(buffer, inc);
            }
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(speed_mmpsec, buffer, inc);
            inc += tk_util.setInt(patCnt, buffer, inc);
            // Loops on patCnt rather than patDefs.Length, so patDefs must hold at least patCnt
            // entries before encoding.
            for (int i = 0; i < patCnt; i++)
            {
                inc += patDefs[i].get(buffer, inc);
            }
            return inc - offset;
        }
    };

    /// <summary>
    /// 252 bytes of file path followed by a 4-byte flags int, 256 in all.
    /// </summary>
    public struct tk_cmd_postfile
    {
        public const UInt16 REC_SIZE = 256;
        public const UInt16 FILEPATH_SIZE = 252;

        public char[] fileName;
        public int flags;

        public void clear()
        {
            if (fileName != null) fileName.Initialize();
            flags = 0;
        }

        /// <summary>
        /// Allocates a fresh zero-filled 252-char array and copies at most 252 chars of name. A
        /// shorter name leaves '\0' padding; a name of 252 or more fills the array with no
        /// terminator. Returns the number of chars copied.
        /// </summary>
        public int setFileName(string name)
        {
            fileName = new char[FILEPATH_SIZE];
            int len = fileName.Length;
            if (len > name.Length) len = name.Length;
            name.CopyTo(0, fileName, 0, len);
            return len;
        }

        /// <summary>
        /// Reads up to 252 path bytes and then flags; if fewer than 252 bytes remain, fewer are
        /// copied and flags is read from right after them.
        /// </summary>
        public int set(byte[] buffer, int offset)
        {
            fileName = new char[FILEPATH_SIZE];
            int inc = offset;
            inc += tk_util.getChars(ref fileName, buffer, inc);
            inc += tk_util.getInt(ref flags, buffer, inc);
            return inc - offset;
        }

        /// <summary>
        /// fileName must already be assigned, through setFileName or set; all of its chars are
        /// written, each narrowed to one byte.
        /// </summary>
        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            
            inc += tk_util.setChars(ref fileName, buffer, inc);
            inc += tk_util.setInt(flags, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_postfile
    {
        public const UInt16 REC_SIZE = 4;

        public int errorCode;

        public void clear()
        {
            errorCode = 0;
        }

        /// <summary>
        /// fwVers is accepted for a uniform call shape but does not affect the 4-byte layout.
        /// </summary>
        public int set(byte[] buffer, int offset, string fwVers)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset, string fwVers)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            return inc - offset;
        }
    };

    public struct tk_cmd_getfile
    {
        /// <summary>
        /// The path fills the whole 256-byte record; unlike tk_cmd_postfile there is no trailing
        /// field.
        /// </summary>
        public const UInt16 REC_SIZE = 256;

        public char[] filePath;

        public void clear()
        {
            if (filePath != null) filePath.Initialize();
        }

        /// <summary>
        /// Same truncate-and-pad rule as setFileName, but at 256 chars.
        /// </summary>
        public int setFilePath(string name)
        {
            filePath = new char[REC_SIZE];
            int len = filePath.Length;
            if (len > name.Length) len = name.Length;
            name.CopyTo(0, filePath, 0, len);
            return len;
        }
        public int set(byte[] buffer, int offset)
        {
            filePath = new char[REC_SIZE];
            int inc = offset;
            inc += tk_util.getChars(ref filePath, buffer, inc);
            return inc - offset;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setChars(ref filePath, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_getfile
    {
        /// <summary>
        /// 8-byte fixed part of errorCode and checkSum; on decode, fileBytes bytes of raw file
        /// content follow it.
        /// </summary>
        public const UInt16 REC_SIZE = 8;

        public int errorCode;
        public int checkSum;
        public byte[] fileBuffer;

        /// <summary>
        /// Unlike most clear methods here, this drops fileBuffer to null.
        /// </summary>
        public void clear()
        {
            errorCode = 0;
            checkSum = 0;
            fileBuffer = null;
        }

        /// <summary>
        /// The byte count comes before the offset in this signature. The copy indexes buffer
        /// directly, so buffer must hold offset + 8 + fileBytes bytes or an
        /// IndexOutOfRangeException is thrown; fileBytes 0 gives an empty fileBuffer.
        /// </summary>
        public int set(byte[] buffer, int fileBytes, int offset)
        {
            int inc = offset;

            inc += tk_util.getInt(ref errorCode, buffer, inc);
            inc += tk_util.getInt(ref checkSum, buffer, inc);
            int i = 0;
            fileBuffer = new byte[fileBytes];
            while (i < fileBytes)
            {
                fileBuffer[i++] = buffer[inc++];
            }
            return inc - offset;
        }

        /// <summary>
        /// Encodes only the 8-byte fixed part; fileBuffer is not written.
        /// </summary>
        public int get(byte[] buffer, int offset)
        {
            int inc = offset;

            inc += tk_util.setInt(errorCode, buffer, inc);
            inc += tk_util.setInt(checkSum, buffer, inc);
            return inc - offset;
        }
    };
    
    public struct tk_resp_version
    {
        // Struct representation with fixed byte array is not reliable on windows os. It will
        // always say txt in firmware and driver is variable dependent on the device being used.
        // Padding values always default to 0 when hitting the array space. Char[] is a better 
        // option. All functions accessing must be smart enough to check for a \0. Don't call 
        // sub string operations without checking \0 first.
        private const int MAX_VERS_LEN = 12;
        public int errorCode;
        public char[] fwVersion;
        public char[] drVersion;
        public char[] serNum;
        public char[] mcVersion;

        public void clear()
        {
            errorCode = 0;
            if(fwVersion != null) fwVersion.Initialize();
            if (drVersion != null) drVersion.Initialize();
            if (serNum != null) serNum.Initialize();
            if (mcVersion != null) mcVersion.Initialize();
        }

        /// <summary>
        /// Layout: errorCode (4), firmware version (12) and serial number (12), then 12 bytes of
        /// drVersion and 12 of mcVersion, each only when the firmware string passes the checks
        /// below. The record is therefore 28, 40 or 52 bytes.
        /// </summary>
        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            string result;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            // Arrays are allocated only when null, so a reused struct overwrites its existing
            // arrays in place.
            if(fwVersion == null)
                fwVersion = new char[MAX_VERS_LEN];
            // Copies 12 bytes without the tk_util bounds check, so the buffer must hold all of
            // them.
            for(int i = inc; i < inc + MAX_VERS_LEN; i++ )
                fwVersion[i - inc] = (char)buffer[i];
            inc += MAX_VERS_LEN;

            if(serNum == null)
                serNum = new char[MAX_VERS_LEN];
            for(int i = inc; i < inc + MAX_VERS_LEN; i++ )
                serNum[i - inc] = (char)buffer[i];
            inc += MAX_VERS_LEN;

            if(drVersion == null)
                drVersion = new char[MAX_VERS_LEN];

            // Signed off at Mezzo version 0.0.30 to include driver version
            result = new string(fwVersion);
            // Trims at the first '\0'. The 12 firmware bytes must contain a zero byte; otherwise
            // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
            result = result.Substring(0, result.IndexOf('\0'));
            // The trimmed firmware string decides whether the driver field is present, so
            // fwVersion has to be decoded before this test.
            if (Utility.CompareVersions(result, "0.0.30") >= 0)
            {
                for (int i = inc; i < inc + MAX_VERS_LEN; i++)
                    drVersion[i - inc] = (char)buffer[i];
                inc += MAX_VERS_LEN;
            }

            if(mcVersion == null)
                mcVersion = new char[MAX_VERS_LEN];

            // Signed off at Mezzo version 0.0.65 to include mc version
            if (Utility.CompareVersions(result, "0.0.65") >= 0)
            {
                // Read only when the firmware passes the second check; otherwise mcVersion keeps
                // its existing contents and inc does not move.
                for (int i = inc; i < inc + MAX_VERS_LEN; i++)
                    mcVersion[i - inc] = (char)buffer[i];
                inc += MAX_VERS_LEN;
            }

            return inc - offset;
        }
    };

    public struct tk_cmd_xposition
    {
        /// <summary>
        /// Position then speed, 8 bytes. get and set are declared in the opposite order from the
        /// other structs but keep the same meanings.
        /// </summary>
        public const UInt16 REC_SIZE = 8;

        public int position;
        public int speed;

        public void clear()
        {
            position = 0;
            speed = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(position, buffer, inc);
            inc += tk_util.setInt(speed, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref position, buffer, inc);
            inc += tk_util.getInt(ref speed, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_xposition
    {
        /// <summary>
        /// errorCode, position, speed and alarm as four ints, 16 bytes.
        /// </summary>
        public const UInt16 REC_SIZE = 16;
        public int errorCode;
        public int position;
        public int speed;
        public int alarm;

        public void clear()
        {
            errorCode = 0;
            position = 0;
            speed = 0;
            alarm = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            inc += tk_util.setInt(position, buffer, inc);
            inc += tk_util.setInt(speed, buffer, inc);
            inc += tk_util.setInt(alarm, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            inc += tk_util.getInt(ref position, buffer, inc);
            inc += tk_util.getInt(ref speed, buffer, inc);
            inc += tk_util.getInt(ref alarm, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_cmd_xposition_array
    {
        public int index;
        public int num;
        public int[] pos_tenth_mm;

        /// <summary>
        /// Size of the encoded body: 8 bytes for index and num plus 4 per position, so 3 positions
        /// give 20. Throws if pos_tenth_mm is null.
        /// </summary>
        public int RecSize
        {
            get { return (8 + pos_tenth_mm.Length * 4); }
        }

        /// <summary>
        /// An empty array rather than null keeps RecSize and get usable right after clear.
        /// </summary>
        public void clear()
        {
            index = 0;
            num = 0;
            pos_tenth_mm = new int[0];
        }

        /// <summary>
        /// Writes num as stored but loops over the array length, so num must equal
        /// pos_tenth_mm.Length for a decoder to find the positions.
        /// </summary>
        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(index, buffer, inc);
            inc += tk_util.setInt(num, buffer, inc);
            for (int i = 0; i < pos_tenth_mm.Length; i++)
                inc += tk_util.setInt(pos_tenth_mm[i], buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref index, buffer, inc);
            inc += tk_util.getInt(ref num, buffer, inc);
            // Clamps num to zero or more and to the whole ints left in the buffer, and sizes the
            // array from it; 12 bytes left allow 3 positions.
            num = Math.Max(0, Math.Min(num, (buffer.Length - inc) / 4));
            pos_tenth_mm = new int[num];
            for (int i = 0; i < pos_tenth_mm.Length; i++)
                inc += tk_util.getInt(ref pos_tenth_mm[i], buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_cmd_config
    {
        /// <summary>
        /// One flags int, 4 bytes.
        /// </summary>
        public const UInt16 REC_SIZE = 4;

        public int flags;
   
        public void clear()
        {
            flags = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(flags, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref flags, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_config
    {
        /// <summary>
        /// errorCode then flags, 8 bytes.
        /// </summary>
        public const UInt16 REC_SIZE = 8;
        
        public int errorCode;
        public int flags;

        public void clear()
        {
            errorCode = 0;
            flags = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            inc += tk_util.setInt(flags, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            inc += tk_util.getInt(ref flags, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_cmd_date
    {
        /// <summary>
        /// Six ints from year to sec, 24 bytes; the values pass through with no range checks.
        /// </summary>
        public const UInt16 REC_SIZE = 24;

        public int year;
        public int month;
        public int day;
        public int hour;
        public int min;
        public int sec;

        public void clear()
        {
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            min = 0;
            sec = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(year, buffer, inc);
            inc += tk_util.setInt(month, buffer, inc);
            inc += tk_util.setInt(day, buffer, inc);
            inc += tk_util.setInt(hour, buffer, inc);
            inc += tk_util.setInt(min, buffer, inc);
            inc += tk_util.setInt(sec, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref year, buffer, inc);
            inc += tk_util.getInt(ref month, buffer, inc);
            inc += tk_util.getInt(ref day, buffer, inc);
            inc += tk_util.getInt(ref hour, buffer, inc);
            inc += tk_util.getInt(ref min, buffer, inc);
            inc += tk_util.getInt(ref sec, buffer, inc);
            return inc - offset;
        }
    }

    public struct tk_resp_date
    {
        /// <summary>
        /// errorCode followed by the same six date fields, 28 bytes.
        /// </summary>
        public const UInt16 REC_SIZE = 28;

        public int errorCode;
        public int year;
        public int month;
        public int day;
        public int hour;
        public int min;
        public int sec;

        public void clear()
        {
            errorCode = 0;
            year = 0;
            month = 0;
            day = 0;
            hour = 0;
            min = 0;
            sec = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(errorCode, buffer, inc);
            inc += tk_util.setInt(year, buffer, inc);
            inc += tk_util.setInt(month, buffer, inc);
            inc += tk_util.setInt(day, buffer, inc);
            inc += tk_util.setInt(hour, buffer, inc);
            inc += tk_util.setInt(min, buffer, inc);
            inc += tk_util.setInt(sec, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref errorCode, buffer, inc);
            inc += tk_util.getInt(ref year, buffer, inc);
            inc += tk_util.getInt(ref month, buffer, inc);
            inc += tk_util.getInt(ref day, buffer, inc);
            inc += tk_util.getInt(ref hour, buffer, inc);
            inc += tk_util.getInt(ref min, buffer, inc);
            inc += tk_util.getInt(ref sec, buffer, inc);
            return inc - offset;
        }
    }

    // ADT test commands and response
    public struct tk_cmd_adtest
    {
        /// <summary>
        /// Sample count only, 4 bytes.
        /// </summary>
        public const UInt16 REC_SIZE = 4;

        public int samples;

        public void clear()
        {
            samples = 0;
        }

        public int get(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.setInt(samples, buffer, inc);
            return inc - offset;
        }

        public int set(byte[] buffer, int offset)
        {
            int inc = offset;
            inc += tk_util.getInt(ref samples, buffer, inc);
            return inc - offset;
        }
   }

   public struct tk_resp_adtest
   {
       /// <summary>
       /// errorCode and samples (8 bytes) plus ten avg and ten std ints (80 bytes) make 88.
       /// </summary>
       public const UInt16 REC_SIZE = 88;

       public int errorCode;
       public int samples;
       public int[] avg;
       public int[] std;

       public void clear()
       {
           errorCode = 0;
           samples = 0;
           if (avg != null) avg.Initialize();
           if (std != null) std.Initialize();
       }

       /// <summary>
       /// Writes the arrays' current lengths, so avg and std must be non-null and hold 10 entries
       /// each to produce the 88-byte layout that set reads.
       /// </summary>
       public int get(byte[] buffer, int offset)
       {
           int inc = offset;
           inc += tk_util.setInt(errorCode, buffer, inc);
           inc += tk_util.setInt(samples, buffer, inc);
           for (int i = 0; i < avg.Length; i++)
               inc += tk_util.setInt(avg[i], buffer, inc);
           for (int i = 0; i < std.Length; i++)
               inc += tk_util.setInt(std[i], buffer, inc);

           return inc - offset;
       }

       /// <summary>
       /// Always allocates ten entries per array; with a short buffer the unread entries stay 0,
       /// because getInt leaves them untouched.
       /// </summary>
       public int set(byte[] buffer, int offset)
       {
           int inc = offset;
           inc += tk_util.getInt(ref errorCode, buffer, inc);
           inc += tk_util.getInt(ref samples, buffer, inc);
           avg = new int[10];
           for (int i = 0; i < avg.Length; i++)
               inc += tk_util.getInt(ref avg[i], buffer, inc);
           std = new int[10];
           for (int i = 0; i < std.Length; i++)
               inc += tk_util.getInt(ref std[i], buffer, inc);
           return inc - offset;
       }
   }
}
