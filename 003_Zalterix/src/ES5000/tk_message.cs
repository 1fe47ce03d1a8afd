/*
 * Holds one device protocol message as a header plus one field per body kind, and moves it to and
 * from a byte array. set reads the header at the given offset and splits its ID into a base
 * message id, a response flag (bit 0) and an event flag (bit 31). It then hands the buffer to the
 * one body field that matches. get does the reverse: it writes the header, then the matching body.
 * Both return the byte count handled from offset, header included, and body fields that are not
 * chosen keep whatever they held before.
 */
using System.Linq;

namespace Zalterix.ES5000
{
    /// <summary>
    /// Only the header and the single body field picked by the header ID mean anything at a time.
    /// The other fields are not touched by set or get, so a reused instance can carry old data in
    /// them until clear is called.
    /// </summary>
    public struct tk_message
    {
        // sent in place of a value to ask the device for its current one
        public const int GET_VALUE = -1;

        /// <summary>
        /// Read first by set and written first by get; its ID alone decides which body field below
        /// is used, so it must be filled in before get is called.
        /// </summary>
        public tk_header   hdr;

        //message type commands
        public tk_cmd_measure           measCmd;
        public tk_resp_measure          measRsp;
        public tk_event_measure         measEvt;
        public tk_cmd_patchDef          patchCmd;
        public tk_resp_patchDef         patchRsp;
        public tk_resp_version          versRsp;
        public tk_cmd_postfile          postFileCmd;
        public tk_resp_postfile         postFileRsp;
        public tk_cmd_getfile           getFileCmd;
        public tk_resp_getfile          getFileRsp;
        public tk_cmd_xposition         xposCmd;
        public tk_resp_xposition        xposRsp;
        public tk_cmd_xposition_array   xposArrayCmd;
        public tk_cmd_config            configCmd;
        public tk_resp_config           configRsp;
        public tk_cmd_date              dateCmd;
        public tk_resp_date             dateRsp;
        public tk_cmd_adtest            adtestCmd;
        public tk_resp_adtest           adtestRsp;
        public tk_cmd_slopeOffs         slopeOffsCmd;
        public tk_resp_slopeOffs        slopeOffsRsp;
        public tk_cmd_tempcal           tempCalCmd;
        /// <summary>
        /// Generic response body, shared by several ids below and by the default branch, so its
        /// contents depend on whichever of those messages was handled last.
        /// </summary>
        public tk_resp                  rsp;
        public tk_cmd_correct           correctCmd;
        public tk_resp_correct          correctRsp;
        public tk_cmd_vledwarmup        vledWarmupCmd;
        public tk_resp_vledwarmup       vledWarmupRsp;
        public tk_cmd_autoalign         autoAlignCmd;
        public tk_resp_autoalign        autoAlignRsp;
        public tk_resp_lamptime         lampTimeRsp;
        public tk_resp_temp             tempRsp;
        public tk_cmd_lamp              lampCmd;
        public tk_cmd_mediaSpeed        mediaSpeedCmd;
        public tk_resp_mediaSpeed       mediaSpeedRsp;
        public tk_cmd_ipAddr            ipAddrCmd;
        public tk_resp_ipAddr           ipAddrRsp;
        public tk_cmd_leds              ledsCmd;
        public tk_resp_leds             ledsRsp;
        public tk_cmd_mediaspeed_chg    mediaSpeedChgCmd;
        public tk_cmd_meas_cond         measCondCmd;
        public tk_resp_meas_cond        measCondRsp;
        public tk_cmd_vled_limit        vledLimitCmd;
        public tk_cmd_lampcomp_info     lampCompInfoCmd;
        public tk_resp_lampcomp_info    lampCompInfoRsp;
        public tk_cmd_dutycycle         dutyCycleCmd;
        public tk_resp_dutycycle        dutyCycleRsp;
        public tk_cmd_leds_all          ledsAllCmd;
        public tk_resp_leds_all         ledsAllRsp;


        /// <summary>
        /// Calls clear on the header and on each body field listed here, so a reused message starts
        /// from the state those clear methods give instead of from a previous message.
        /// </summary>
        public void clear()
        {
            //header type commands
            hdr.clear();
            //message type commands
            measCmd.clear();
            measRsp.clear();
            measEvt.clear();
            patchCmd.clear();
            patchRsp.clear();
            versRsp.clear();
            postFileCmd.clear();
            postFileRsp.clear();
            xposCmd.clear();
            xposArrayCmd.clear();
            xposRsp.clear();
            configCmd.clear();
            configRsp.clear();
            dateCmd.clear();
            dateRsp.clear();
            adtestCmd.clear();
            adtestRsp.clear();
            slopeOffsCmd.clear();
            slopeOffsRsp.clear();
            tempCalCmd.clear();
            rsp.clear();
            correctCmd.clear();
            correctRsp.clear();
            vledWarmupCmd.clear();
            vledWarmupRsp.clear();
            autoAlignCmd.clear();
            autoAlignRsp.clear();
            lampTimeRsp.clear();
            tempRsp.clear();
            lampCmd.clear();
            mediaSpeedCmd.clear();
            mediaSpeedRsp.clear();
            ipAddrCmd.clear();
            ipAddrRsp.clear();
            ledsCmd.clear();
            ledsRsp.clear();
            mediaSpeedChgCmd.clear();
            measCondCmd.clear();
            measCondRsp.clear();
            vledLimitCmd.clear();
            lampCompInfoCmd.clear();
            lampCompInfoRsp.clear();
            dutyCycleCmd.clear();
            dutyCycleRsp.clear();
            ledsAllCmd.clear();
            ledsAllRsp.clear();
        }

        //Set the message fields, choosing data based on the content of hdr.id
        //buffer - array of bytes from which to load the message fields
        //offset - array index to start loading the message fields from
        //fwVers - firmware version for message versioning (if needed)
        public int set(byte[] buffer, int offset, string fwVers)
        {
            // index moves forward by each part's byte count; for example, with offset 10, a header
            // of 12 bytes and a body of 8 bytes, index goes 10, 22, 30 and the method returns 20.
            int index = offset;
            index += hdr.set(buffer, index);

            // The mask drops bit 31 and bit 0, so a command, its response and its event all map to
            // the same id; for example, 0x00000021 and 0x80000020 both give 0x20.
            tk_message_id id = (tk_message_id)(hdr.ID & 0x7FFFFFFE);
            // Bit 0 of the ID marks a response; with 0x00000021 this is true, with 0x00000020 it
            // is false.
            bool isRsp = ((hdr.ID & 0x00000001) != 0) ? true : false;
            // Bit 31 marks an event. Responses are tested first in the measure case, so an ID with
            // both bits set is read as a response.
            bool isEvt = ((hdr.ID & 0x80000000) != 0) ? true : false;

            // Each case reads at most one body, starting right after the header; when no body is
            // read the result is just the header's byte count.
            switch (id)
            {
                // Measure is the only id here with three forms (response, event, command), and the
                // event form also takes fwVers.
                case tk_message_id.msg_Measure:
                    if (isRsp)
                    {
                        index += measRsp.set(buffer, index);
                    }
                    else if (isEvt)
                    {
                        // The event body is read only when the header size is greater than the
                        // bytes read so far. Otherwise nothing more is read, measEvt keeps its earlier
                        // contents, and only the header bytes are counted.
                        if (hdr.size > (index - offset))
                        {
                            index += measEvt.set(buffer, index, fwVers);
                        }
                    }
                    else
                    {
                        // Neither flag set: the bytes are read as a measure command.
                        index += measCmd.set(buffer, index);
                    }
                    break;
                // From here on, each id uses bit 0 alone to choose between its response and
                // command body.
                case tk_message_id.msg_PatchDef:
                    if (isRsp)
                    {
                        index += patchRsp.set(buffer, index);
                    }
                    else
                    {
                        index += patchCmd.set(buffer, index);
                    }
                    break;
                // Version has only a response form; a version message without bit 0 reads no body.
                case tk_message_id.msg_Version:
                    if (isRsp)
                    {
                        index += versRsp.set(buffer, index);
                    }
                    break;
                // The file response, unlike the others, is given a byte length worked out from
                // hdr.size instead of finding its own size.
                case tk_message_id.msg_GetFile:
                    if (isRsp)
                    {
                        //When measuring Spot A and B, the resulting number of meas comes back uint16_t when it should be uint32.
                        //So decrement length by 8 to compensate for two extra bytes.
                        int size = hdr.size - 12 - 8; //Remove header and the two extra bytes in this message, then
                        // The length goes in before the start index, so this call's argument order
                        // differs from the other set calls; for example, an hdr.size of 100 passes
                        // 80 here.
                        index += getFileRsp.set(buffer, size, index);
                    }
                    else
                    {
                        index += getFileCmd.set(buffer, index);
                    }
                    break;
                // The post-file response takes fwVers, so its layout can differ by firmware
                // version, while the command does not.
                case tk_message_id.msg_PostFile:
                    if (isRsp)
                    {
                        index += postFileRsp.set(buffer, index, fwVers);
                    }
                    else
                    {
                        index += postFileCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_XPosition:
                    if (isRsp)
                    {
                        index += xposRsp.set(buffer, index);
                    }
                    else
                    {
                        index += xposCmd.set(buffer, index);
                    }
                    break;
                // An XPosition array command has no matching array response type; its reply is
                // read as the generic response.
                case tk_message_id.msg_XPositionArray:
                    if (isRsp)
                    {
                        // Reads into the shared rsp field, which several other ids also fill.
                        index += rsp.set(buffer, index);
                    }
                    else
                    {
                        index += xposArrayCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Config:
                    if (isRsp)
                    {
                        index += configRsp.set(buffer, index);
                    }
                    else
                    {
                        index += configCmd.set(buffer, index);
                    }
                    break;
                // Date and CalDate share the same command and response fields, so reading one
                // overwrites what the other left there.
                case tk_message_id.msg_Date:
                    if (isRsp)
                    {
                        index += dateRsp.set(buffer, index);
                    }
                    else
                    {
                        index += dateCmd.set(buffer, index);
                    }
                    break;

                // The same body types as msg_Date, so the two ids differ only in the header ID.
                case tk_message_id.msg_CalDate:
                    if (isRsp)
                    {
                        index += dateRsp.set(buffer, index);
                    }
                    else
                    {
                        index += dateCmd.set(buffer, index);
                    }
                    break;

                case tk_message_id.msg_ADTest:
                    if (isRsp)
                    {
                        index += adtestRsp.set(buffer, index);
                    }
                    else
                    {
                        index += adtestCmd.set(buffer, index);
                    }
                    break;
                // Two ids share one case label, so both read into the same slopeOffs fields.
                case tk_message_id.msg_SlopeOffs:
                case tk_message_id.msg_VLEDSlopeOffs:
                    if (isRsp)
                    {
                        index += slopeOffsRsp.set(buffer, index);
                    }
                    else
                    {
                        index += slopeOffsCmd.set(buffer, index);
                    }
                    break;
                // Only a response body is read for this id; a command with this id consumes just
                // the header.
                case tk_message_id.msg_RestorePressCal:
                    if (isRsp)
                    {
                        index += rsp.set(buffer, index);
                    }
                    break;
                // As parsed here, only a CalTemp response carries a body, and it is read as the
                // generic response.
                case tk_message_id.msg_CalTemp:
                    if (isRsp)
                    {
                        index += rsp.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Correction:
                    if (isRsp)
                    {
                        index += correctRsp.set(buffer, index);
                    }
                    else
                    {
                        index += correctCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_VLEDWhiteWarmup:
                    if (isRsp)
                    {
                        index += vledWarmupRsp.set(buffer, index);
                    }
                    else
                    {
                        index += vledWarmupCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_AutoAlign:
                    if (isRsp)
                    {
                        index += autoAlignRsp.set(buffer, index);
                    }
                    else
                    {
                        index += autoAlignCmd.set(buffer, index);
                    }
                    break;

                // LampTime and Temperature have response bodies only; their commands consume just
                // the header.
                case tk_message_id.msg_LampTime:
                    if (isRsp)
                    {
                        index += lampTimeRsp.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Temperature:
                    if (isRsp)
                    {
                        index += tempRsp.set(buffer, index);
                    }
                    break;

                // On read, only the Lamp response is parsed, into the generic rsp; a Lamp command
                // consumes just the header.
                case tk_message_id.msg_Lamp:
                    if (isRsp)
                    {
                        index += rsp.set(buffer, index);
                    }
                    break;

                case tk_message_id.msg_MediaSpeed:
                    if (isRsp)
                    {
                        index += mediaSpeedRsp.set(buffer, index);
                    }
                    else
                    {
                        index += mediaSpeedCmd.set(buffer, index);
                    }
                    break;

                case tk_message_id.msg_IPAddr:
                    if (isRsp)
                    {
                        index += ipAddrRsp.set(buffer, index);
                    }
                    else
                    {
                        index += ipAddrCmd.set(buffer, index);
                    }
                    break;

                case tk_message_id.msg_LEDSettings:
                    if (isRsp)
                    {
                        index += ledsRsp.set(buffer, index);
                    }
                    else
                    {
                        index += ledsCmd.set(buffer, index);
                    }
                    break;

                case tk_message_id.msg_MeasCondition:
                    if (isRsp)
                    {
                        index += measCondRsp.set(buffer, index);
                    }
                    else
                    {
                        index += measCondCmd.set(buffer, index);
                    }
                    break;

                // The VLEDLimit command has its own body type, but its reply uses the generic
                // response.
                case tk_message_id.msg_VLEDLimit:
                    if (isRsp)
                    {
                        index += rsp.set(buffer, index);
                    }
                    else
                    {
                        index += vledLimitCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_LampCompInfo:
                    if (isRsp)
                    {
                        index += lampCompInfoRsp.set(buffer, index);
                    }
                    else
                    {
                        index += lampCompInfoCmd.set(buffer, index);
                    }
                    break;
                case tk_message_id.msg_DutyCycle:
                    if (isRsp)
                    {
                        index += dutyCycleRsp.set(buffer, index);
                    }
                    else
                    {
                        index += dutyCycleCmd.set(buffer, index);
                    }
                    break;

                // The last named id; any id not listed above falls through to default.
                case tk_message_id.msg_LEDAllSettings:
                    if (isRsp)
                    {
                        index += ledsAllRsp.set(buffer, index);
                    }
                    else
                    {
                        index += ledsAllCmd.set(buffer, index);
                    }
                    break;

                // Covers ids with no case of their own: a response is read as the generic rsp, and
                // a command or event reads nothing past the header.
                default:
                    if (isRsp)
                    {
                        index += rsp.set(buffer, index);
                    }
                    break;

            }
            // Bytes consumed from offset, header included, so a caller can advance to the byte
            // that follows this message.
            return (index - offset);
        }

        //cast the members of struct tk_message to linear bytes
        //buffer - array of bytes on which to write the message fields
        //offset - array index to start writing the message fields to
        //fwVers - firmware version for message versioning (if needed)
        public int get(byte[] buffer, int offset, string fwVers)
        {
            // Same layout as set: the header is written at offset, and index moves past it before
            // the body is written.
            int index = offset;
            index += hdr.get(buffer, index);

            // The same masks as in set, applied to the ID already in hdr, so the header the caller
            // filled in decides which body is written.
            tk_message_id id = (tk_message_id)(hdr.ID & 0x7FFFFFFE);
            bool isRsp = ((hdr.ID & 0x00000001) != 0) ? true : false;
            bool isEvt = ((hdr.ID & 0x80000000) != 0) ? true : false;

            switch (id)
            {
                // Measure again has three forms; response wins over event when both flag bits are
                // set, as in set.
                case tk_message_id.msg_Measure:
                    if (isRsp)
                    {
                        index += measRsp.get(buffer, index);
                    }
                    else if (isEvt)
                    {
                        // The event body is written with fwVers, with no check against hdr.size of
                        // the kind set makes before reading it.
                        index += measEvt.get(buffer, index, fwVers);
                    }
                    else
                    {
                        index += measCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_PatchDef:
                    if (isRsp)
                    {
                        index += patchRsp.get(buffer, index);
                    }
                    else
                    {
                        index += patchCmd.get(buffer, index);
                    }
                    break;
                 // The file response is written without a length argument, unlike set, which
                 // passes one worked out from hdr.size.
                 case tk_message_id.msg_GetFile:
                    if (isRsp)
                    {
                        // Writes the file response with the same (buffer, index) form as the other
                        // bodies.
                        index += getFileRsp.get(buffer, index);
                    }
                    else
                    {
                        index += getFileCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_PostFile:
                    if (isRsp)
                    {
                        // fwVers is passed so the post-file response is written in the layout for
                        // that firmware.
                        index += postFileRsp.get(buffer, index, fwVers);
                    }
                    else
                    {
                        index += postFileCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_XPosition:
                    if (isRsp)
                    {
                        index += xposRsp.get(buffer, index);
                    }
                    else
                    {
                        index += xposCmd.get(buffer, index);
                    }
                    break;
                // As in set, an array command's reply goes through the generic response.
                case tk_message_id.msg_XPositionArray:
                     if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    else
                    {
                        index += xposArrayCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Config:
                    if (isRsp)
                    {
                        index += configRsp.get(buffer, index);
                    }
                    else
                    {
                        index += configCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Date:
                    if (isRsp)
                    {
                        index += dateRsp.get(buffer, index);
                    }
                    else
                    {
                        index += dateCmd.get(buffer, index);
                    }
                    break;
                // Shares the Date fields, so whichever of the two ids is in hdr, the same dateCmd
                // or dateRsp data is written.
                case tk_message_id.msg_CalDate:
                    if (isRsp)
                    {
                        index += dateRsp.get(buffer, index);
                    }
                    else
                    {
                        index += dateCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_ADTest:
                    if (isRsp)
                    {
                        index += adtestRsp.get(buffer, index);
                    }
                    else
                    {
                        index += adtestCmd.get(buffer, index);
                    }
                    break;
                // Both slope-offset ids write from the same fields; only the header ID tells them
                // apart on the wire.
                case tk_message_id.msg_SlopeOffs:
                case tk_message_id.msg_VLEDSlopeOffs:
                    if (isRsp)
                    {
                        index += slopeOffsRsp.get(buffer, index);
                    }
                    else
                    {
                        index += slopeOffsCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_RestorePressCal:
                    if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    break;
                // Here a CalTemp command writes the tempCalCmd body, while a response uses the
                // generic rsp.
                case tk_message_id.msg_CalTemp:
                    if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    else
                    {
                        index += tempCalCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Correction:
                    if (isRsp)
                    {
                        index += correctRsp.get(buffer, index);
                    }
                    else
                    {
                        index += correctCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_VLEDWhiteWarmup:
                    if (isRsp)
                    {
                        index += vledWarmupRsp.get(buffer, index);
                    }
                    else
                    {
                        index += vledWarmupCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_AutoAlign:
                    if (isRsp)
                    {
                        index += autoAlignRsp.get(buffer, index);
                    }
                    else
                    {
                        index += autoAlignCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_LampTime:
                    if (isRsp)
                    {
                        index += lampTimeRsp.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_Temperature:
                    if (isRsp)
                    {
                        index += tempRsp.get(buffer, index);
                    }
                    break;
                // Here a Lamp command writes the lampCmd body, while a Lamp response uses the
                // generic rsp.
                case tk_message_id.msg_Lamp:
                    if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    else
                    {
                        index += lampCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_MediaSpeed:
                    if (isRsp)
                    {
                        index += mediaSpeedRsp.get(buffer, index);
                    }
                    else
                    {
                        index += mediaSpeedCmd.get(buffer, index);
                    }
                    break;

                case tk_message_id.msg_IPAddr:
                    if (isRsp)
                    {
                        index += ipAddrRsp.get(buffer, index);
                    }
                    else
                    {
                        index += ipAddrCmd.get(buffer, index);
                    }
                    break;

                case tk_message_id.msg_LEDSettings:
                    if (isRsp)
                    {
                        index += ledsRsp.get(buffer, index);
                    }
                    else
                    {
                        index += ledsCmd.get(buffer, index);
                    }
                    break;

                case tk_message_id.msg_MeasCondition:
                    if (isRsp)
                    {
                        index += measCondRsp.get(buffer, index);
                    }
                    else
                    {
                        index += measCondCmd.get(buffer, index);
                    }
                    break;

                // The VLEDLimit command has its own body, and its response is written from the
                // shared rsp.
                case tk_message_id.msg_VLEDLimit:
                    if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    else
                    {
                        index += vledLimitCmd.get(buffer, index);
                    }
                    break;
                case tk_message_id.msg_LampCompInfo:
                    if (isRsp)
                    {
                        index += lampCompInfoRsp.get(buffer, index);
                    }
                    else
                    {
                        index += lampCompInfoCmd.get(buffer, index);
                    }
                    break;

                case tk_message_id.msg_DutyCycle:
                    if (isRsp)
                    {
                        index += dutyCycleRsp.get(buffer, index);
                    }
                    else
                    {
                        index += dutyCycleCmd.get(buffer, index);
                    }
                    break;

                case tk_message_id.msg_LEDAllSettings:
                    if (isRsp)
                    {
                        index += ledsAllRsp.get(buffer, index);
                    }
                    else
                    {
                        index += ledsAllCmd.get(buffer, index);
                    }
                    break;

                // Ids with no case of their own write the generic response when bit 0 is set;
                // otherwise only the header is written.
                default:
                    if (isRsp)
                    {
                        index += rsp.get(buffer, index);
                    }
                    break;
            }
            // Bytes written from offset, header included; the caller's buffer must have room for
            // all of them past offset.
            return (index - offset);
        }
    }
}
