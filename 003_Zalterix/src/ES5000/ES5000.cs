/*
 * Builds, serializes and decodes messages exchanged with an ES5000 spectro, and cuts such messages
 * out of a byte stream. SpectroMessage wraps one tk_message. Each command constructor fills the
 * header (ID, total byte size, and a sequence number from a counter shared by all instances) plus
 * the one command record that the ID selects. getByteArray then writes the message out for a given
 * firmware version. Received bytes are fed to SpectroMessageQueue.appendBytes, and repeated calls
 * to next return one SpectroMessage per complete message until too few bytes remain. Static
 * helpers turn the integer fields of received records into scaled doubles, and
 * writeRawExtraDataToFile dumps one debug measurement event as comma-separated text.
 */
using System;
using Zalterix;
using Zalterix.Log;
using Zalterix.Transport;

namespace Zalterix.ES5000
{
    /// <summary>
    /// Summary description for Spectro.
    /// </summary>
    /// 
    public class SpectroMessage
    {
        #region private data members
        
        /// <summary>
        /// The wrapped message. Constructors allocate it and then write header and record fields
        /// into it in place. getByteArray, the static decoders' callers and the file writer all
        /// read from it.
        /// </summary>
        private tk_message m_message;

        /// <summary>
        /// Shared by every SpectroMessage in the process. Each command constructor and
        /// SetAutoAlignParams stamps the current value into hdr.seqNumber and then advances it, so
        /// the first command built gets 0, the next gets 1, and so on. The TransportInfo
        /// constructor reads the value without advancing it.
        /// </summary>
        private static int s_sequenceCounter = 0;

        #endregion

        #region properties

        public tk_message Message
        {
            get { return this.m_message; }
            set { this.m_message = value; }
        }


        #endregion

        #region public methods

        /// <summary>
        /// Leaves the header and records as a new tk_message holds them. The caller fills the
        /// message later, for example through setByteArray or SetAutoAlignParams.
        /// </summary>
        public SpectroMessage()
        {
            m_message = new tk_message();
        }

        /// <summary>
        /// Decodes a received message from offset 0 of buffer. fwVers is passed to tk_message.set
        /// so that the record layout for that firmware version is used. NextMessage in
        /// SpectroMessageQueue builds messages this way.
        /// </summary>
        public SpectroMessage(byte[] buffer, string fwVers)
        {
            this.m_message = new tk_message();
            this.m_message.set(buffer, 0, fwVers);
        }

        /// <summary>
        /// A header-only command: the size covers the header alone, so no command record follows it
        /// when the message is serialized.
        /// </summary>
        public SpectroMessage(tk_message_id msgID)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE;
            m_message.hdr.ID = (int)msgID;
            m_message.hdr.seqNumber = s_sequenceCounter++;
        }

        /// <summary>
        /// Configuration command message. Get or set flags.
        /// </summary>
        /// <param name="flags">Pass tk_cfg_get_flags to retrieve flags.</param>
        public SpectroMessage(tk_cfg_flags flags)
        {
            m_message = new tk_message();

            // As in every command constructor, the size is header plus the one record.
            // getByteArray allocates exactly hdr.size bytes from this value.
            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_config.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_Config;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // The enum value is stored as a plain int. cfg_get_flags is -1, so every bit is set;
            // cfg_none is 0.
            m_message.configCmd.flags = (int)flags;
        }

        public SpectroMessage(string ipAddress, int option)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_ipAddr.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_IPAddr;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // Only option 0 writes the address. With any other option, the ipAddrCmd record is
            // left as the new message holds it, while the header still counts the record's full
            // size.
            if (option == 0)
            {
                m_message.ipAddrCmd.setIPAddr(ipAddress);
            }
        }

        /// <summary>
        /// Configuration command message. Set date and time.
        /// </summary>
        /// <param name="dt">Date and time to set. Use DateTime.MinValue for clear.</param>
        public SpectroMessage(DateTime dt)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_date.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_Date;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // A DateTime.MinValue argument is the clear request: all six fields are set to -1
            // instead of a date.
            if (dt.Equals(DateTime.MinValue))
            {
                m_message.dateCmd.year = -1;
                m_message.dateCmd.month = -1;
                m_message.dateCmd.day = -1;
                m_message.dateCmd.hour = -1;
                m_message.dateCmd.min = -1;
                m_message.dateCmd.sec = -1;
            }
            else
            {
                // Only whole seconds are sent, so the time is rounded to the nearest second before
                // it is split up. For example, 12:00:59.600 becomes 12:01:00, while 12:00:59.400
                // stays 12:00:59. AddSeconds carries into minutes, hours and the date as needed,
                // so 23:59:59.700 on one day becomes 00:00:00 on the next.
                if (dt.Millisecond >= 500)
                    dt = dt.AddSeconds(1.0d);
                m_message.dateCmd.year = dt.Year;
                m_message.dateCmd.month = dt.Month;
                m_message.dateCmd.day = dt.Day;
                m_message.dateCmd.hour = dt.Hour;
                m_message.dateCmd.min = dt.Minute;
                m_message.dateCmd.sec = dt.Second;
            }

        }

        // length of buffer to read
        public SpectroMessage(int samples)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_adtest.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_ADTest;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.adtestCmd.samples = samples;
        }

        /// <summary>
        /// Two ints select the x-position command; a single int selects the A/D test constructor
        /// above.
        /// </summary>
        public SpectroMessage(int position, int speed)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_xposition.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_XPosition;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.xposCmd.position = position;
            m_message.xposCmd.speed = speed;

        }

        /// <summary>
        /// The positions are copied element by element into a new array, so later changes to the
        /// caller's array do not reach the message. index starts at 0 and num is the array length;
        /// an empty array gives num 0.
        /// </summary>
        public SpectroMessage(int[] positions_tenth_mm)
        {
            m_message = new tk_message();
            m_message.hdr.ID = (int)tk_message_id.msg_XPositionArray;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.xposArrayCmd.index = 0;
            m_message.xposArrayCmd.num = positions_tenth_mm.Length;
            m_message.xposArrayCmd.pos_tenth_mm = new int[positions_tenth_mm.Length];
            for (int i = 0; i < positions_tenth_mm.Length; i++)
                m_message.xposArrayCmd.pos_tenth_mm[i] = positions_tenth_mm[i];

            // The size is taken from the record's RecSize rather than a REC_SIZE constant, and it
            // is read only after num and pos_tenth_mm have been filled.
            m_message.hdr.size = tk_header.REC_SIZE +
                                 m_message.xposArrayCmd.RecSize;
        }

        /// <summary>
        /// Builds an x-position event rather than a command, filling a response record from
        /// transport state. Its sequence number is the counter's current value, and the counter is
        /// not advanced.
        /// </summary>
        public SpectroMessage(Zalterix.Transport.TransportInfo info)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_resp_xposition.REC_SIZE;
            // The event bit is ORed into the command ID. unchecked lets the uint-to-int conversion
            // keep the bits when the combined value exceeds int.MaxValue, giving a negative int
            // instead of an overflow error.
            m_message.hdr.ID = unchecked((int)((uint)tk_message_id.msg_XPosition | tk_header.ID_MASK_EVENT));
            m_message.hdr.seqNumber = s_sequenceCounter;

            // Any TransportError other than none is reported as tkerr_badposition; which error
            // occurred is not passed on.
            m_message.xposRsp.errorCode = info.error == TransportError.none ? (int)tk_error.tkerr_none : (int)tk_error.tkerr_badposition;
            m_message.xposRsp.position = info.position;
            m_message.xposRsp.speed = info.speed;
        }

        /// <summary>
        /// The header size counts the header, a 256-byte destination path record, srcFileSize bytes
        /// of file data and 4 more bytes. For example, srcFileSize 1000 gives REC_SIZE + 1260.
        /// getByteArray serializes only the header and the post-file record, so the file bytes are
        /// not part of that array.
        /// </summary>
        public SpectroMessage(string srcFilePath, int srcFileSize, string destFilePath, int flags)
        {
            int sizeDestFilePath = 256; // tk_cmd_postfile.REC_SIZE == 256

            m_message.hdr.size = tk_header.REC_SIZE + sizeDestFilePath + srcFileSize + 4;

            m_message.hdr.ID = (int)tk_message_id.msg_PostFile;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            if (sizeDestFilePath > 0)
            {
                m_message.postFileCmd.setFileName(destFilePath);
                m_message.postFileCmd.flags = flags;
            }
        }

        public SpectroMessage(string srcFilePath)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_getfile.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_GetFile;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // Only the path travels in the command. For the response to this message,
            // setGetFileError can set an error code.
            m_message.getFileCmd.setFilePath(srcFilePath);
        }

        public SpectroMessage(tk_meas_mode mode, int duration, int data_types, tk_illum_obs illobs,
                              tk_dens_status ds, tk_meas_direction dir, int tachcue_timeout_msecs,
                              int num_groups, int group_interval, int group_len_mm)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_measure.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_Measure;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.measCmd.mode = (int)mode;
            m_message.measCmd.duration = duration;
            m_message.measCmd.dataTypes = data_types;
            m_message.measCmd.illumobs = illobs;
            m_message.measCmd.densityStatus = ds;
            m_message.measCmd.direction = dir;
            m_message.measCmd.tachCueTimeOut = tachcue_timeout_msecs;
            m_message.measCmd.groupCnt = num_groups;
            m_message.measCmd.groupInterval = group_interval;
            m_message.measCmd.groupLen = group_len_mm;

            // useEventV2 is fixed at 1 for every measure command built here; no parameter controls
            // it.
            m_message.measCmd.useEventV2 = 1;
        }

        public SpectroMessage(int numPatches, float patchSize_mm, int mediaSpeed, bool multiTarget, bool useTOF)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_patchDef.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_PatchDef;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.patchCmd.numPatches = numPatches;
            // Converts millimetres to hundredths. Adding 0.5 before the truncating cast rounds to
            // the nearest value for positive sizes: 2.857 mm gives 285.7 + 0.5 = 286.2, which
            // becomes 286. patchSize_is_01mm = 1 marks this unit. The int overload below passes
            // the value unchanged with the flag at 0, and overload resolution picks that overload
            // whenever the argument is an int.
            m_message.patchCmd.patchSize = (int)(patchSize_mm * 100f + 0.5);
            m_message.patchCmd.mediaSpeed = mediaSpeed;
            m_message.patchCmd.multiTarget = multiTarget ? 1 : 0;
            m_message.patchCmd.useTOF = useTOF ? 1 : 0;
            m_message.patchCmd.patchSize_is_01mm = 1;
        }

        public SpectroMessage(int numPatches, int patchSize_mm, int mediaSpeed, bool multiTarget, bool useTOF)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_patchDef.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_PatchDef;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.patchCmd.numPatches = numPatches;
            m_message.patchCmd.patchSize = patchSize_mm;
            m_message.patchCmd.mediaSpeed = mediaSpeed;
            m_message.patchCmd.multiTarget = multiTarget ? 1 : 0;
            m_message.patchCmd.useTOF = useTOF ? 1 : 0;
            m_message.patchCmd.patchSize_is_01mm = 0;
        }

        public SpectroMessage(tk_message_id msgID, double[] slopeOffs)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_slopeOffs.REC_SIZE;
            m_message.hdr.ID = (int)msgID;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // The same record layout serves every ID passed in, and msgID is handed to
            // setSlopeOffs as well, so the record can depend on which ID is sent.
            m_message.slopeOffsCmd.setSlopeOffs(msgID, slopeOffs);
        }

        public SpectroMessage(tk_temp_cal_state state, double tempC)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_tempcal.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_CalTemp;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.tempCalCmd.state = (int)state;
            m_message.tempCalCmd.setTemperature(tempC);
        }

        /// <summary>
        /// To get current correctionMatrix on spectro, call with isGet = true, matrix = null, wavelengths = null.
        /// To set correctionMatrix, call with isGet = false, and other parameters as needed.
        /// </summary>
        /// <param name="isGet">If true, get values from spectro.</param>
        /// <param name="matrix">17 element array, used only on set.</param>
        /// <param name="wavelengths">17 element array, used only on set.</param>
        public SpectroMessage(bool isGet, double[] matrix, double[] wavelengths)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_correct.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_Correction;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.correctCmd.isGet = isGet ? 1 : 0;
            // Both arrays go to the record whether or not isGet is set. The summary above allows
            // null for a get.
            m_message.correctCmd.setMatrix(matrix);
            m_message.correctCmd.setWavelengths(wavelengths);
        }

        public SpectroMessage(bool isGet, int vledWarmup)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_vledwarmup.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_VLEDWhiteWarmup;
            m_message.hdr.seqNumber = s_sequenceCounter++;
            // For a get, the threshold carries tk_message.GET_VALUE and the vledWarmup argument is
            // ignored.
            m_message.vledWarmupCmd.threshold = isGet ? tk_message.GET_VALUE : vledWarmup;
        }

        public SpectroMessage(tk_cmd_lamp cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_lamp.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_Lamp;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            // Copies the needed fields of cmd into the message's own record rather than storing
            // cmd. The ID and size come from the record type. The following record-based
            // constructors work the same way.
            m_message.lampCmd.timeout_msecs = cmd.timeout_msecs;
        }

        public SpectroMessage(tk_cmd_mediaSpeed cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_mediaSpeed.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_MediaSpeed;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.mediaSpeedCmd.pageLen_mm = cmd.pageLen_mm;
            m_message.mediaSpeedCmd.timeout_msecs = cmd.timeout_msecs;
            m_message.mediaSpeedCmd.use_np = cmd.use_np;
            m_message.mediaSpeedCmd.speed_mmPerSec = cmd.speed_mmPerSec;
        }

        public SpectroMessage(tk_cmd_leds cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_leds.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_LEDSettings;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.ledsCmd.isGet = cmd.isGet;
            // Currents go through setmAmps rather than a direct assignment; the all-LED variant
            // below passes three sets, one per index 0 to 2.
            m_message.ledsCmd.setmAmps(cmd.mAmps);
        }

        public SpectroMessage(tk_cmd_leds_all cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_leds_all.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_LEDAllSettings;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.ledsAllCmd.isGet = cmd.isGet;
            m_message.ledsAllCmd.setmAmps(cmd.mAmps_mc0, cmd.mAmps_mc1, cmd.mAmps_mc2);
        }

        public SpectroMessage(tk_cmd_meas_cond cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_meas_cond.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_MeasCondition;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.measCondCmd.measCond = cmd.measCond;
        }

        public SpectroMessage(tk_cmd_vled_limit cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_vled_limit.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_VLEDLimit;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.vledLimitCmd.limit = cmd.limit;
        }

        public SpectroMessage(tk_cmd_lampcomp_info cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_lampcomp_info.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_LampCompInfo;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.lampCompInfoCmd.stepSamples = cmd.stepSamples;
            m_message.lampCompInfoCmd.lampOn_msecs = cmd.lampOn_msecs;
            m_message.lampCompInfoCmd.lampOff_msecs = cmd.lampOff_msecs;
            m_message.lampCompInfoCmd.vledIndexes = cmd.vledIndexes;
        }
        
        public SpectroMessage(tk_cmd_dutycycle cmd)
        {
            m_message = new tk_message();

            m_message.hdr.size = tk_header.REC_SIZE + tk_cmd_dutycycle.REC_SIZE;
            m_message.hdr.ID = (int)tk_message_id.msg_DutyCycle;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.dutyCycleCmd.on_msecs = cmd.on_msecs ;
            m_message.dutyCycleCmd.off_msecs = cmd.off_msecs;

        }



        #region pc only messages

        /// <summary>
        /// Reuses the existing m_message instead of allocating one, so the message must already
        /// have one, as any constructor provides. The header size is the literal 24, and the shared
        /// counter advances as it does in the constructors.
        /// </summary>
        public void SetAutoAlignParams(int pageLen_tenth_mm, int pageSpeed_mmPerSec, int patchWidth_tenth_mm)
        {
            m_message.hdr.size = 24;
            m_message.hdr.ID = (int)ES5000.tk_message_id.msg_AutoAlign;
            m_message.hdr.seqNumber = s_sequenceCounter++;

            m_message.autoAlignCmd.pageLen_mm = pageLen_tenth_mm;
            m_message.autoAlignCmd.pageSpeed_mmPerSec = pageSpeed_mmPerSec;
            m_message.autoAlignCmd.patchWidth_tenth_mm = patchWidth_tenth_mm;
        }

        #endregion pc only messages

        #endregion public methods

        #region TK_MESSAGE public methods

        public void clear()
        {
            m_message.clear();
        }

        public tk_header getHeader()
        {
            return m_message.hdr;
        }

        public byte[] getByteArray(string fwVers)
        {
            // Normally the output length is the header's size field.
            int nBytes = m_message.hdr.size;

            // ID_MASK_CMD strips the response and event bits, so commands, responses and events of
            // PostFile all match here.
            int msgID = (int)(m_message.hdr.ID & tk_header.ID_MASK_CMD);
            if (msgID == (int)tk_message_id.msg_PostFile)
            {
                int postFileMsgSize = tk_cmd_postfile.REC_SIZE;
                // PostFile's hdr.size also counts the file bytes, so only the header and the
                // post-file record are serialized.
                nBytes = tk_header.REC_SIZE + postFileMsgSize;
            }

            byte[] outBuf = new byte[nBytes];
            // The message is written from offset 0 using the layout for fwVers.
            m_message.get(outBuf, 0, fwVers);
            return outBuf;
        }

        public void setByteArray(byte[] buffer, int size, string fwVers)
        {
            m_message.set(buffer, 0, fwVers);
        }

        public void setGetFileError(tk_error err)
        {
            int msgid = (int)(m_message.hdr.ID & tk_header.ID_MASK_CMD);
            // The RESP bit marks a response. Only a GetFile response takes the error code; for any
            // other message nothing changes.
            bool isGet = (m_message.hdr.ID & tk_header.ID_MASK_RESP) != 0;
            if (msgid == (int)(tk_message_id.msg_GetFile) && isGet == true)
                m_message.getFileRsp.errorCode = (int)err;
        }

        public bool pendingMessage()
        {
            // Returns true for a Measure response, and for a Measure event holding at least one
            // record. Every other message, including a Measure event with numRecs 0, gives false.
            int msgid = (int)(m_message.hdr.ID & tk_header.ID_MASK_CMD);
            if (msgid == (int)tk_message_id.msg_Measure)
            {
                bool isGetID = (m_message.hdr.ID & tk_header.ID_MASK_RESP) != 0;
                bool isEvtID = (m_message.hdr.ID & tk_header.ID_MASK_EVENT) != 0;
                if (isGetID)
                    return true;
                else if ((isEvtID) && (m_message.measEvt.numRecs > 0))
                    return true;
            }

            return false;
        }

        #endregion TK_MESSAGE public methods

        #region public static methods

        public tk_message getMessage()
        {
            return m_message;
        }

        public static int syncFlagFromTk_data(tk_data inData)
        {
            // The sync flag sits in the upper bits of time; shifting right by DATA_SYNC_TIME_SHIFT
            // drops the timestamp bits below it.
            return (int)(inData.time >> tk_measdata_hdr.DATA_SYNC_TIME_SHIFT);
        }

        public static double timeStampFromTk_data(tk_data inData)
        {
            double USEC_TO_SEC = 0.000001;
            // Keeps the bits selected by DATA_SYNC_TIME_MASK, read as microseconds and converted
            // to seconds. For example, a masked value of 2,500,000 gives 2.5.
            return (double)((inData.time & tk_measdata_hdr.DATA_SYNC_TIME_MASK) * USEC_TO_SEC);
        }

        /// <summary>
        /// Decodes one data record according to the data-type flags in inTypes. Each flag block
        /// below allocates a new array, so when several flags are set, the last matching block's
        /// result is returned. The four lab and density blocks at the end form an else-if chain, so
        /// only the first of them that matches applies. If no recognised flag is set, the method
        /// returns null.
        /// </summary>
        public static double[] doublesFromTk_data(int inTypes, tk_data inData, bool hasLED, bool canDoRef16LED)
        {
            double scale = 1.0d;
            double[] outDoubles = null;

            if ((inTypes & (int)tk_data_type.tk_darkAvg) != 0)
            {
                // Dark averages are 16 values returned unscaled.
                outDoubles = new double[16];
                for (int i = 0; i < 16; i++)
                {
                    outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                }
            }

            if ((inTypes & (int)tk_data_type.tk_raw16) != 0)
            {
                // Starts from RAW16_LEN, adds 4 for tk_taos4 and 1 for tk_lampVolts, then caps the
                // result at val.Length so that no read passes the end of the record.
                int dataLen = tk_measdata_hdr.RAW16_LEN;
                if ((inTypes & (int)tk_data_type.tk_taos4) != 0)
                    dataLen += 4;
                if ((inTypes & (int)tk_data_type.tk_lampVolts) != 0)
                    dataLen++;

                dataLen = Math.Min(dataLen, inData.val.Length);
                outDoubles = new double[dataLen];

                // Each band is filled only if the array holds the whole band: indexes 0 to 15,
                // then 16 to 19, then 20. A length between bands leaves the extra slots at 0. For
                // example, a length of 18 fills only 0 to 15.
                if (outDoubles.Length >= 16)
                {
                    for (int i = 0; i < 16; i++)
                    {
                        outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                    }
                }

                if (outDoubles.Length >= 20)
                {
                    for (int i = 16; i < 20; i++)
                    {
                        outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                    }

                    if (hasLED)
                    {
                        outDoubles[19] /= 100.0d;   // LED value return from spectro as scaled by 100
                    }
                }

                if (outDoubles.Length >= 21)
                {
                    // val[20] is reinterpreted as UInt32 and passed to lampVoltsFromStatus, which
                    // uses its top byte.
                    outDoubles[20] = lampVoltsFromStatus((UInt32)inData.val[20]);
                }
            }

            if ((inTypes & (int)tk_data_type.tk_ref16) != 0)
            {
                // Only canDoRef16LED adds the four extra slots. The 16 reflectance values share
                // one scale, while slots 16 to 19 stay unscaled, except slot 19, which is divided
                // by 100 when hasLED is set: a raw 2500 becomes 25.0.
                outDoubles = new double[canDoRef16LED ? 20 : 16];

                scale = 6.984919312868695E-10;
                for (int i = 0; i < 16; i++)
                {
                    outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                }
                if (canDoRef16LED)
                {
                    scale = 1.0d;
                    for (int i = 16; i < 20; i++)
                    {
                        outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                    }

                    if (hasLED)
                    {
                        outDoubles[19] /= 100.0d;   // LED value return from spectro as scaled by 100
                    }
                }
            }

            if ((inTypes & (int)tk_data_type.tk_ref31) != 0)
            {
                // 31 values, using the same scale as the 16 ref16 values.
                outDoubles = new double[31];
                scale = 6.984919312868695E-10;
                for (int i = 0; i < 31; i++)
                {
                    outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                }
            }

            if ((inTypes & (int)tk_data_type.tk_labFast) != 0)
            {
                // Three values, each with its own scale. The second and third are shifted by -128
                // after scaling, so a raw 0 gives -128.
                outDoubles = new double[3];

                scale = 6.984919312868695E-08;
                outDoubles[0] = (double)((Int32)(inData.val[0])) * scale;

                scale = 1.192092896062924E-07;
                outDoubles[1] = (double)((Int32)(inData.val[1])) * scale - 128.0d;

                scale = 1.192092896062924E-07;
                outDoubles[2] = (double)((Int32)(inData.val[2])) * scale - 128.0d;
            }

            // Uses different scales from tk_labFast. If both flags are set, this block's array
            // replaces that one.
            if ((inTypes & (int)tk_data_type.tk_lab) != 0)
            {
                outDoubles = new double[3];

                scale = 0.0022888532845044634;
                outDoubles[0] = (double)((Int32)(inData.val[0])) * scale;

                scale = 0.003906309605554284;
                outDoubles[1] = (double)((Int32)(inData.val[1])) * scale - 128.0d;

                scale = 0.003906309605554284;
                outDoubles[2] = (double)((Int32)(inData.val[2])) * scale - 128.0d;
            }

            // Either labch bit selects this five-value layout: the first three are scaled as in
            // tk_labFast, and the last two have scales of their own.
            const int LAB_CH_ALL = (int)(tk_data_type.tk_labch | tk_data_type.tk_labchAll);
            if ((inTypes & LAB_CH_ALL) != 0)
            {
                outDoubles = new double[5];

                scale = 6.984919312868695E-08;
                outDoubles[0] = (double)((Int32)(inData.val[0])) * scale;

                scale = 1.192092896062924E-07;
                outDoubles[1] = (double)((Int32)(inData.val[1])) * scale - 128.0d;

                scale = 1.192092896062924E-07;
                outDoubles[2] = (double)((Int32)(inData.val[2])) * scale - 128.0d;

                scale = 5.96046448031462E-08;
                outDoubles[3] = (double)((Int32)(inData.val[3])) * scale;

                scale = 1.676380635088487E-07;
                outDoubles[4] = (double)((Int32)(inData.val[4])) * scale;
            }
            else if ((inTypes & (int)tk_data_type.tk_density) != 0)
            {
                // Four values sharing one scale. The fifth is not read from the record; it is
                // computed from those four by Color.CMYKToMainDensity.
                outDoubles = new double[5];

                scale = 2.3283064376228985E-09;

                for (int i = 0; i < 4; i++)
                {
                    outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
                }

                outDoubles[4] = Color.CMYKToMainDensity(outDoubles[0], outDoubles[1],
                                                        outDoubles[2], outDoubles[3]);
            }
            else if ((inTypes & (int)tk_data_type.tk_labdensity) != 0)
            {
                // Seven values: three lab values scaled as in tk_labFast, then four density values
                // using the tk_density scale.
                outDoubles = new double[7];

                scale = 6.984919312868695E-08;
                outDoubles[0] = (double)((Int32)(inData.val[0])) * scale;

                scale = 1.192092896062924E-07;
                outDoubles[1] = (double)((Int32)(inData.val[1])) * scale - 128.0d;

                scale = 1.192092896062924E-07;
                outDoubles[2] = (double)((Int32)(inData.val[2])) * scale - 128.0d;

                scale = 2.3283064376228985E-09;

                for (int i = 0; i < 4; i++)
                {
                    outDoubles[3 + i] = (double)((Int32)(inData.val[3 + i])) * scale;
                }
            }
            else if ((inTypes & (int)tk_data_type.tk_labMainDSpecD) != 0)
            {
                // Five values: three lab values, then two values on the density scale.
                outDoubles = new double[5];

                scale = 6.984919312868695E-08;
                outDoubles[0] = (double)((Int32)(inData.val[0])) * scale;

                scale = 1.192092896062924E-07;
                outDoubles[1] = (double)((Int32)(inData.val[1])) * scale - 128.0d;

                scale = 1.192092896062924E-07;
                outDoubles[2] = (double)((Int32)(inData.val[2])) * scale - 128.0d;

                scale = 2.3283064376228985E-09;
                outDoubles[3] = (double)((Int32)(inData.val[3])) * scale;
                outDoubles[4] = (double)((Int32)(inData.val[4])) * scale;
            }

            return outDoubles;
        }

        /// <summary>
        /// Same 16-value scale as tk_ref16 in doublesFromTk_data, with no LED slots.
        /// </summary>
        public static double[] doublesFromTk_ref16(tk_ref16_data inData)
        {
            double scale = 1.0d;
            double[] outDoubles = null;

            outDoubles = new double[16];
            scale = 6.984919312868695E-10;
            for (int i = 0; i < 16; i++)
            {
                outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
            }

            return outDoubles;
        }

        public static double[] doublesFromTk_ref16Short(tk_ref16_short_data inData)
        {
            double scale = 1.0d;
            double[] outDoubles = null;

            outDoubles = new double[16];

            // The short form has its own scale, different from the tk_ref16 one.
            scale = 2.2888532845044633E-5;

            for (int i = 0; i < 16; i++)
            {
                outDoubles[i] = (double)((Int32)(inData.val[i])) * scale;
            }
            return outDoubles;
        }

        public static double[] doublesFromTk_lab(tk_lab_data inData)
        {
            double scale = 1.0d;
            // Same scales and -128 offsets as the tk_lab case in doublesFromTk_data, read from the
            // named L, a and b fields.
            double[] outDoubles = new double[3];

            scale = 0.0022888532845044634;
            outDoubles[0] = (double)((Int32)(inData.L)) * scale;
            scale = 0.003906309605554284;
            outDoubles[1] = (double)((Int32)(inData.a)) * scale - 128.0d;
            scale = 0.003906309605554284;
            outDoubles[2] = (double)((Int32)(inData.b)) * scale - 128.0d;

            return outDoubles;
        }

        public static double[] doublesFromSlopeOffsetResponse(tk_resp_slopeOffs rsp)
        {
            // The result holds WLS_N slopes followed by WLS_N offsets, each multiplied by 1e-6; a
            // raw 1,000,000 gives 1.0.
            double[] returnVals = new double[tk_meas_constants.WLS_N * 2];

            for (int i = 0; i < tk_meas_constants.WLS_N; i++)
            {
                returnVals[i] = (double)((Int32)(rsp.slope[i])) * 1e-6;
                returnVals[tk_meas_constants.WLS_N + i] = (double)((Int32)(rsp.offs[i])) * 1e-6;
            }

            return returnVals;
        }

        public static double[] internalRegistersFromInts(Int32[] inData)
        {
            // The output is indexed by tk_ad_reg, whose ten members (0 to 9) address both inData
            // and the result, so inData needs at least 10 entries. Gain, Ref and Vcc values are
            // divided by products of AD_GAIESN, and offsets by a fixed divisor.
            double[] outDoubles = new double[10];
            const int AD_GAIESN = 48; //already 12-bit left shifted

            int i = (int)tk_ad_reg.tkreg_Gain1;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 163840);
            i = (int)tk_ad_reg.tkreg_Gain2;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 163840);

            i = (int)tk_ad_reg.tkreg_Offs1;
            outDoubles[i] = (double)inData[i] / 16777216.0;
            i = (int)tk_ad_reg.tkreg_Offs2;
            outDoubles[i] = (double)inData[i] / 16777216.0;

            i = (int)tk_ad_reg.tkreg_Ref1;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 16384);
            i = (int)tk_ad_reg.tkreg_Ref2;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 16384);

            i = (int)tk_ad_reg.tkreg_Temp1;
            // Temperature is computed as the raw value times 0.52007, minus 168000, divided by
            // 394, plus 25. A raw value whose product with 0.52007 is exactly 168000 yields 25.0,
            // and every further 394 in that product adds 1.0.
            outDoubles[i] = (((double)inData[i] * 0.52007 - 168000.0) / 394.0) + 25.0;
            i = (int)tk_ad_reg.tkreg_Temp2;
            outDoubles[i] = (((double)inData[i] * 0.52007 - 168000.0) / 394.0) + 25.0;

            i = (int)tk_ad_reg.tkreg_Vcc1;
            outDoubles[i] = ((double)inData[i]) / (double)(AD_GAIESN * 16384);
            i = (int)tk_ad_reg.tkreg_Vcc2;
            outDoubles[i] = ((double)inData[i]) / (double)(AD_GAIESN * 16384);

            return outDoubles;
        }

        public static double[] internalRegisterStdsFromInts(Int32[] inData, double vRef1, double vRef2)
        {
            // Gains, offsets, refs and Vcc use the same conversions as internalRegistersFromInts;
            // only the temperatures differ.
            double[] outDoubles = new double[10];
            const int AD_GAIESN = 48; //already 12-bit left shifted

            int i = (int)tk_ad_reg.tkreg_Gain1;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 163840);
            i = (int)tk_ad_reg.tkreg_Gain2;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 163840);

            i = (int)tk_ad_reg.tkreg_Offs1;
            outDoubles[i] = (double)inData[i] / 16777216.0;
            i = (int)tk_ad_reg.tkreg_Offs2;
            outDoubles[i] = (double)inData[i] / 16777216.0;

            i = (int)tk_ad_reg.tkreg_Ref1;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 16384);
            i = (int)tk_ad_reg.tkreg_Ref2;
            outDoubles[i] = (double)inData[i] / (double)(AD_GAIESN * 16384);

            i = (int)tk_ad_reg.tkreg_Temp1;
            // Temperature here is 4.09 times raw, divided by 7864320 and then by 0.000394, with no
            // offset, so a raw 0 gives 0.
            outDoubles[i] = ((4.09 * inData[i]) / 7864320) / 0.000394;
            i = (int)tk_ad_reg.tkreg_Temp2;
            outDoubles[i] = ((4.09 * inData[i]) / 7864320) / 0.000394;

            i = (int)tk_ad_reg.tkreg_Vcc1;
            outDoubles[i] = ((double)inData[i]) / (double)(AD_GAIESN * 16384);
            i = (int)tk_ad_reg.tkreg_Vcc2;
            outDoubles[i] = ((double)inData[i]) / (double)(AD_GAIESN * 16384);

            return outDoubles;
        }

        #endregion public static methods

        #region Extra data file I/O

        /// <summary>
        /// Creates or overwrites filePath. Line one holds the ten register values from record 0
        /// (F8) followed by record 1 decoded as raw16 (F3). Line two is written only when the event
        /// has more than two records; it holds record 2 decoded with raw16, taos4 and lamp volts,
        /// plus the status word val[21]. hasLED and canDoRef16LED stay false, so no LED division
        /// happens.
        /// </summary>
        public void writeRawExtraDataToFile(string filePath)
        {
            bool hasLED = false;
            bool canDoRef16LED = false;
            tk_message msg = this.getMessage();

            //write first line
            //dataIn, temp, temp2, volt, volt2, offset, offset2, gain, gain2, ref, ref2, 00?00?, 1, 1, 000000000000005f
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath);
            double[] vals = SpectroMessage.internalRegistersFromInts(msg.measEvt.data[0].val);
            // Starts with tkreg_Offs1, which is index 0, and the loop continues from 1. All
            // registers are therefore written in enum order, with a comma before each value except
            // the first.
            string regVals = vals[(int)tk_ad_reg.tkreg_Offs1].ToString("F8", Utility.USCultInfo);
            for (int i = 1; i < vals.Length; i++)
            {
                regVals += ",";
                regVals += vals[i].ToString("F8", Utility.USCultInfo);
            }

            // Record 1 is decoded as raw16 only, so its length is RAW16_LEN capped at that
            // record's val length.
            vals = SpectroMessage.doublesFromTk_data((int)tk_data_type.tk_raw16,
                                                     msg.measEvt.data[1], hasLED, canDoRef16LED);
            for (int i = 0; i < vals.Length; i++)
            {
                regVals += ",";
                regVals += vals[i].ToString("F3", Utility.USCultInfo);
            }
            sw.WriteLine(regVals);

            //write second line
            //2222,33333,0.33843,0.40370,0.21180,1,2,3,4,5,6,B00389f5
            if (msg.measEvt.numRecs > 2)
            {
                regVals = "";
                const int MASK_INC_RAW16_TAOS4_LIGHTVOLT = ((int)tk_data_type.tk_lampVolts | (int)tk_data_type.tk_raw16 | (int)tk_data_type.tk_taos4);

                vals = SpectroMessage.doublesFromTk_data(MASK_INC_RAW16_TAOS4_LIGHTVOLT,
                                                         msg.measEvt.data[2], hasLED, canDoRef16LED);

                for (int i = 0; i < vals.Length; i++)
                {
                    // Index 20 holds lamp volts and is written with four decimals; every other
                    // value is written as a whole number.
                    if (i == 20)
                        regVals += vals[i].ToString("F4", Utility.USCultInfo);
                    else
                        regVals += vals[i].ToString("F0", Utility.USCultInfo);

                    if (i < vals.Length - 1)
                        regVals += ",";
                }

                // The status is taken straight from val[21], outside the decoded array, and
                // appended as an integer.
                int status = msg.measEvt.data[2].val[21];
                regVals += ",";
                regVals += status.ToString(Utility.USCultInfo);

                sw.WriteLine(regVals);
            }
            sw.Close();
        }

        #endregion Extra data file I/O

        #region Lamp volts calc

        /// <summary>
        /// Lamp volts from status DWORD (val[21]).
        /// </summary>
        /// <param name="status">status reported by ES5000, called it val[21].</param>
        /// <returns></returns>
        public static double lampVoltsFromStatus(UInt32 status)
        {
            return ((double)((status >> 24) & 0xff) / 255.0) * 2.0625 * 3.0;
        }

        #endregion Lamp volts calc

        /// <summary>
        /// Tells whether a Measure event carries raw extra data, using a test that depends on the
        /// firmware version. Any other ID, or a message without the event bit, gives false.
        /// </summary>
        public bool hasRawExtraData(string fwVers)
        {
            bool returnVal = false;
            int msgID = (int)(m_message.hdr.ID & tk_header.ID_MASK_CMD);
            bool isEvtID = (m_message.hdr.ID & tk_header.ID_MASK_EVENT) != 0;

            if (msgID != (int)tk_message_id.msg_Measure)
                return returnVal;

            if (!isEvtID)
                return returnVal;

            if (Utility.CompareVersions(fwVers, "0.0.74.2") >= 0)
            {
                returnVal = (m_message.measEvt.dataTypes == (int)tk_data_type.tk_rawExtra);
            }
            else
            {
                const int MASK_RAW16_LABCH_LABD = ((int)tk_data_type.tk_raw16 | (int)tk_data_type.tk_labch | (int)tk_data_type.tk_labchAll);

                // For older firmware, the record count must be 3 for 0.0.72 or newer and 2 before
                // that. dataTypes must also include raw16, labch or labchAll, and record 1's time
                // must be 0. For example, firmware 0.0.73 with 3 records, raw16 set and
                // data[1].time 0 gives true.
                int raw16labchIndex = (Utility.CompareVersions(fwVers, "0.0.72") >= 0) ? 3 : 2;

                if (m_message.measEvt.numRecs == raw16labchIndex)
                {
                    if (((m_message.measEvt.dataTypes & MASK_RAW16_LABCH_LABD) != 0) &&
                        (m_message.measEvt.data[1].time == 0))
                    {
                        returnVal = true;
                    }
                }
            }

            return returnVal;
        }
    }

    /// <summary>
    /// Accumulates received bytes and cuts complete messages off the front. Call appendBytes as
    /// data arrives, then call next until it returns null.
    /// </summary>
    public class SpectroMessageQueue
    {
        #region private data members

        /// <summary>
        /// Initial capacity. After each message is taken, it is passed to resizeBuffer as the
        /// minimum size.
        /// </summary>
        private int m_defaultBufferSize;
        private byte[] m_buffer;
        /// <summary>
        /// Number of valid bytes at the start of m_buffer. Bytes past it are left over from earlier
        /// messages.
        /// </summary>
        private int m_byteCnt;
        #endregion private data members

        #region public methods

        public SpectroMessageQueue(int bufferSize)
        {
            m_buffer = new byte[bufferSize];

            this.m_byteCnt = 0;
            this.m_defaultBufferSize = bufferSize;
        }

        public void appendBytes(byte[] buffer, int numBytes)
        {
            // Grows to exactly the size needed: a 1024-byte buffer holding 1000 bytes, plus 100
            // new ones, becomes 1100 bytes.
            int byteCntPlus = this.m_byteCnt + numBytes;
            if (byteCntPlus > m_buffer.Length)
                this.resizeBuffer(byteCntPlus);

            for (int n = 0; n < numBytes; n++)
                m_buffer[m_byteCnt++] = buffer[n];
        }

        /// <summary>
        /// Only grows the buffer. A newSize smaller than the current length leaves it untouched;
        /// otherwise, a new array of newSize receives the old bytes. Always returns true.
        /// </summary>
        private bool resizeBuffer(int newSize)
        {
            if (newSize < m_buffer.Length)
                return true;

            byte[] tempBuffer = new byte[newSize];
            int maxCnt = Math.Min(newSize, this.m_buffer.Length);
            for (int n = 0; n < maxCnt; n++)
                tempBuffer[n] = this.m_buffer[n];

            this.m_buffer = tempBuffer;
            return true;
        }

        public SpectroMessage next(string fwVers)
        {
            SpectroMessage returnVal = null;

            // With fewer bytes than a header, nothing can be parsed yet, so null is returned and
            // the bytes are kept.
            if (this.m_byteCnt < tk_header.REC_SIZE)
                return returnVal;

            tk_header hdr = new tk_header();
            hdr.set(this.m_buffer, 0);

            if (hdr.size < tk_header.REC_SIZE)
            {
                // header cannot describe a whole message; drop the buffered bytes
                this.m_byteCnt = 0;
                return returnVal;
            }

            // the buffer grows in appendBytes as the message bytes arrive
            if (m_byteCnt < hdr.size)
                return returnVal;

            // we have a (potential) message
            returnVal = new SpectroMessage(this.m_buffer, fwVers);

            // strip message from buffer
            for (int n = hdr.size; n < m_buffer.Length; n++)
                this.m_buffer[n - hdr.size] = this.m_buffer[n];
            // The strip loop shifts every byte after the message to the front. For example, with
            // 100 bytes buffered and a 40-byte message, bytes from offset 40 move to offset 0 and
            // the count becomes 60, so the next call can return the following message.
            this.m_byteCnt -= hdr.size;
            this.m_byteCnt = Math.Max(0, this.m_byteCnt);
            // Neither m_byteCnt nor the default exceeds the current length. This call therefore
            // keeps or re-copies an array of the same size, and the buffer is never shrunk.
            resizeBuffer(Math.Max(m_byteCnt, m_defaultBufferSize));

            return returnVal;
        }

        #endregion public methods
    }
}
