/*
 * Wraps native instrument calls in methods that return a ReturnMessage instead of throwing. Most
 * methods first turn a communication port number into an instrument number with
 * InstrumentNumberFromComPort. They call the native function only when that lookup succeeds, and
 * otherwise take the error code from ErrorCodeFromFomPort. Caught exceptions are converted with
 * ReturnMessageFromException. ConnectInstrument parses a port string and routes it to Connect or
 * ConnectProcess; ConnectProcess adds an entry to the shared ConnectedInstrumentNumbers list when
 * both the connect and the info query succeed, and sets AutoSelectedInstrumentNumber. Each entry
 * in that list derives an InstrumentModel from its stored instrument name.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
    /// <summary>
    /// 鵺溜滊儞僗僩儔儊儞僩弨旛噸僾儘僌儔儉傪娑尡偡傞僋儔僗偱偡丅
    /// </summary>
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// 僉儍僷僔僥傿忋椇抣傪庢摼偡傞丅
        /// </summary>
        /// <param name="capType">[in] 庢摼偟偨忋椇僼儔僌</param>
        /// <param name="capList">[out] 庢摼偟偨忋椇抣儕僗僩</param>
        /// <param name="comPort">[out] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage GetCapabilityOfSmcThreshold(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // The three capability getters differ only in which native function they wrap;
            // GetCapabilitySub receives it as a GetCapabilityDelegate and must assign both out
            // parameters from it.
            var function = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcThreshold);

            return GetCapabilitySub(function, out capType, out capList, comPort);
        }

        /// <summary>
        /// 僉儍僷僔僥傿夞悢忋椇抣傪庢摼偡傞丅
        /// </summary>
        /// <param name="capType">[in] 庢摼偟偨忋椇僼儔僌</param>
        /// <param name="capList">[out] 庢摼偟偨忋椇抣儕僗僩</param>
        /// <param name="comPort">[out] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage GetCapabilityOfSmcTimes(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Same pattern as the threshold getter; comPort is handed on unchanged to
            // GetCapabilitySub.
            var function = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfSmcTimes);

            return GetCapabilitySub(function, out capType, out capList, comPort);
        }

        /// <summary>
        /// 強栤梡巜抣恾摙悢忋椇抣庢摼
        /// </summary>
        /// <param name="capType">[out] 忋椇梡僼儔僌</param>
        /// <param name="capList">[out] 忋椇抣儕僗僩</param>
        /// <param name="comPort">[out] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage GetCapabilityOfUserCalibration(out CapType capType, out List<int> capList, int comPort = 0)
        {
            // Same pattern again, wrapping the user calibration capability function.
            var function = new GetCapabilityDelegate(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfUserCalibration);

            return GetCapabilitySub(function, out capType, out capList, comPort);
        }

        /// <summary>
        /// 攃挿曐徹夁惓ON/OFF愝掕
        /// </summary>
        /// <param name="enable">[in] ON/OFF愝掕抣</param>
        /// <param name="comPort">[in] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage SetWavelengthCorrection(OnOff enable, int comPort = 0)
        {
            try
            {
                int code;
                // A null result means no connected instrument matches comPort; the native setter
                // is then skipped and the error code comes from the port instead.
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if(instrumentNumber == null)
                {
                    code = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    // The OnOff value is passed as its underlying integer, so the enum's numeric
                    // values are what the native side receives.
                    code = CMMISDK_JIG_API.CMMISDK_SetWavelengthCorrection((int)instrumentNumber, (int)enable);
                }
                // instrumentNumber may still be null here; the failed-lookup code and the native
                // result go through the same conversion.
                return ReturnMessageFromErrorCode(code, instrumentNumber);
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the native call, is returned as a
                // ReturnMessage rather than rethrown.
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 攃挿曐徹夁惓 ON/OFF庢摼
        /// </summary>
        /// <param name="enable">[out] ON/OFF庢摼抣</param>
        /// <param name="comPort">[in] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage GetWavelengthCorrection(out OnOff enable, int comPort = 0)
        {
            // Assigned before the try so the out parameter holds OFF on every failure path,
            // exceptions included.
            enable = OnOff.OFF;
            try
            {
                int code;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if(instrumentNumber == null)
                {
                    code = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    int value = 0;
                    // value starts at 0 and is filled by reference by the native call.
                    code = CMMISDK_JIG_API.CMMISDK_GetWavelengthCorrection((int)instrumentNumber, ref value);
                    if(ErrorDefine.IsNormalCode(code))
                    {
                        // Converted only on a normal code, so a failed read leaves enable at OFF.
                        enable = (OnOff)value;
                    }
                }
                return ReturnMessageFromErrorCode(code, instrumentNumber);
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 捠怣梡旛栚忣曬庢摼徍挿偵偟偨弴岥(夋憸怗偱旛栚忣曬庢摼偱偒側偄帋嶕偵巊梡偡傞)
        /// </summary>
        /// <param name="info">[out] 旛栚忣曬</param>
        /// <param name="comPort">[in] 僐儈儏僯働乕僔儑儞億乕僩</param>
        /// <returns></returns>
        public ReturnMessage GetInstrumentInfoEx(out InstrumentInfoEx info, int comPort = 0)
        {
            // info stays null unless the native call returns a normal code, so callers must check
            // the ReturnMessage before using it.
            info = null;
            try
            {
                int code;
                int? instrumentNumber = InstrumentNumberFromComPort(comPort);
                if(instrumentNumber == null)
                {
                    code = ErrorCodeFromFomPort(comPort);
                }
                else
                {
                    CMMISDK_InstrumentInfoEx targetInfo = new CMMISDK_InstrumentInfoEx();
                    code = CMMISDK_JIG_API.CMMISDK_GetInstrumentInfoEx((int)instrumentNumber, ref targetInfo);
                    if(ErrorDefine.IsNormalCode(code))
                    {
                        info = new InstrumentInfoEx();
                        info.SerialNum = targetInfo.SerialNo;
                        info.WaveLengthStart = targetInfo.WaveLengthStart;
                        info.WaveLengthEnd = targetInfo.WaveLengthEnd;
                        info.WaveLengthPitch = targetInfo.WaveLengthPitch;
                        info.DataSize = targetInfo.DataSize;
                        info.VariationCode = targetInfo.VariationCode;
                        // Minor is padded to two digits and the free field to four; for example 1,
                        // 2 and 34 give "1.02.0034".
                        info.Version = string.Format("{0}.{1:00}.{2:0000}", targetInfo.VersionMajor, targetInfo.VersionMinor, targetInfo.VersionFree);
                        // Fixed-size byte fields of the native structure are turned into strings
                        // with StringFromByteArray.
                        info.Name = StringFromByteArray(targetInfo.InstrumentName);
                        info.ProductCode = StringFromByteArray(targetInfo.ProductCode);
                        info.CustomCode = StringFromByteArray(targetInfo.CustomCode);
                    }
                }
                return ReturnMessageFromErrorCode(code, instrumentNumber);
            }
            catch(Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 枾慡傪偺儘乕僇儖MODE愝掕
        /// </summary>
        /// <param name="offline">[in] ON OFF </param>
        public ReturnMessage SetOfflineMode(OnOff offline)
        {
            // Takes no comPort: it always addresses instrument number 0 and skips the port lookup
            // the other methods use.
            int instrumentNumber = 0;
            // There is no try/catch here, so an exception from the native call reaches the caller,
            // unlike in the other methods.
            int code = CMMISDK_JIG_API.CMMISDK_SetOfflineMode(instrumentNumber, (int)offline);

            if(!ErrorDefine.IsNormalCode(code))
            {
                return ReturnMessageFromErrorCode(code, instrumentNumber);
            }

            return ReturnMessageFromErrorCode(code, instrumentNumber);
        }

        /// <summary>
        /// 捁廐偐傜懲偭偰偔傞抝抣倃OM1偲偄偭偨帠偑戞堦堷悢偵偁傜傢偝傟偨応崌側偳丄捁廐偐傜懲偭偰偔傞儘乕僇儖僩丒働乕僽儖偺僾儘僩僐儖恾傪扵偟偰丄
        /// COM1側傜巊梡偡傞抝抣偵僙僢僩偟傑偡丅
        /// </summary>
        /// <param name="strPort">[in] 僙僢僩抝抣</param>
        /// <returns></returns>
        public ReturnMessage ConnectInstrument(string strPort)
        {
            try
            {
                // A null or empty string connects with port number 0 through Connect.
                if (string.IsNullOrEmpty(strPort))
                {
                    return Connect(0);
                }
                else
                {
                    // Prefixes are checked case-sensitively in the order COM, IP, CM-; "COM3"
                    // loses its first three characters, parses to 3 and calls Connect(3).
                    if (strPort.StartsWith("COM"))
                    {
                        string strNo = strPort.Remove(0, 3);
                        int port;
                        if (int.TryParse(strNo, out port))
                        {
                            return Connect(port);
                        }
                        // Reached when the text after COM is not an integer, such as "COM" alone
                        // or "COMx"; the catch below returns it as a message.
                        throw new CMMISDKException();
                    }
                    else
                    {
                        if (strPort.StartsWith("IP"))
                        {
                            // IP and CM- strings are passed whole to ConnectProcess, which then
                            // records them with comPort 0.
                            return ConnectProcess(strPort);
                        }
                        else
                        {
                            if (strPort.StartsWith("CM-"))
                            {
                                return ConnectProcess(strPort);
                            }
                            // Any other prefix is rejected the same way as an unparsable COM
                            // number.
                            throw new CMMISDKException();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// Connects by name rather than by port number: the string is encoded into a 32-byte buffer
        /// inside a CMMISDK_Port and passed to the native connect. On success, the instrument's
        /// info is read and stored.
        /// </summary>
        private ReturnMessage ConnectProcess(string portStr, int comPort = 0)
        {
            try
            {
                byte[] byteComPortStr;
                try
                {
                    // A CMMISDKException from the encoding is returned at once, so the native
                    // connect is never attempted.
                    byteComPortStr = ByteArrayFromString(portStr.ToString(), 32);
                }
                catch (CMMISDKException ex)
                {
                    return ReturnMessageFromException(ex);
                }

                CMMISDK_Port port = new CMMISDK_Port();
                port.port_name = byteComPortStr;

                // -1 is the value passed in; the native connect writes the assigned number back
                // through the reference.
                int instrumentNumber = -1;
                int code = CMMISDK_API.CMMISDK_Connect(ref port, ref instrumentNumber);
                if (ErrorDefine.IsNormalCode(code))
                {
                    CMMISDK_InstrumentInfo info = new CMMISDK_InstrumentInfo();
                    // Runs only after a normal connect. Its code replaces the connect code, so the
                    // returned message reflects the info query.
                    code = CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNumber, ref info);

                    if (ErrorDefine.IsNormalCode(code))
                    {
                        // 憲旛栚強帩用僇僢僾儕僗僩偵曐嶸
                        ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement()
                        {
                            ComPort = comPort,
                            InstrumentNumber = instrumentNumber,
                            InstrumentInfo = info
                        });
                    }
                    // Set whenever the connect succeeded, even if the info query failed and no
                    // entry was added to the list.
                    AutoSelectedInstrumentNumber = instrumentNumber;
                }
                // On connect failure the message carries instrumentNumber as the native call left
                // it.
                return ReturnMessageFromErrorCode(code, instrumentNumber);
            }
            catch(Exception ex)
            {
                return ReturnMessageFromException(ex);
            }
        }

        /// <summary>
        /// 旛栚強帩偟偰偄傞億乕僩惵曬梡僾儘僷僥傿
        /// </summary>
        protected class ConnectedInstrumentNumbersElement
        {
            /// <summary>
            /// 僐儈儏僯働乕僔儑儞億乕僩
            /// </summary>
            public int ComPort
            {
                get;
                set;
            }
            /// <summary>
            /// 抝抣
            /// </summary>
            public int InstrumentNumber
            {
                get;
                set;
            }
            /// <summary>
            /// 旛栚忣曬
            /// </summary>
            public CMMISDK_InstrumentInfo InstrumentInfo
            {
                get;
                set;
            }
            /// <summary>
            /// 婍昗
            /// </summary>
            public InstrumentModel? Model
            {
                // Computed on every read from the stored instrument name; unlisted names yield
                // null, so callers must handle a missing model.
                get
                {
                    string str = StringFromByteArray(this.InstrumentInfo.InstrumentName);
                    switch (str)
                    {
                        case "CM-25cG": return InstrumentModel.CM_25cG;
                        case "CM-25d": return InstrumentModel.CM_25d;
                        case "CM-26dG": return InstrumentModel.CM_26dG;
                        case "CM-26d": return InstrumentModel.CM_26d;
                        case "CM-23d": return InstrumentModel.CM_23d;
                        case "CM-M6": return InstrumentModel.CM_M6;
                        case "CM-36dG": return InstrumentModel.CM_36dG;
                        // Both of these names map to the same enum value.
                        case "CM-36dGV": return InstrumentModel.CM_36dG;
                        case "CM-36d": return InstrumentModel.CM_36d;
                        case "CM-3630A": return InstrumentModel.CM_3630A;
                        case "CM-3610d": return InstrumentModel.CM_3610d;
                        case "CM-M7": return InstrumentModel.CM_M7;
                        case "CM-600d": return InstrumentModel.CM_600d;
                        case "CM-700d": return InstrumentModel.CM_700d;
                        case "CM-508d": return InstrumentModel.CM_508d;
                        case "CM-512m3": return InstrumentModel.CM_512m3;
                        case "FD-9": return InstrumentModel.FD_9;
                        default: return null;
                    }
                }
            }
        }

        /// <summary>
        /// 婍昗岠偵偼側偗傟偳娙堊偵偡偔傞偨傔傑偲傔偰敾掕偟偰偒傑偡丅
        /// </summary>
        protected enum InstrumentModel
        {
            /// <summary>
            /// Values are ordinals 0 through 15 in declaration order; Model returns one of these,
            /// or null for an unknown name.
            /// </summary>
            CM_25cG,
            CM_25d,
            CM_26dG,
            CM_26d,
            CM_23d,
            CM_M6,
            CM_36dG,
            CM_36d,
            CM_3630A,
            CM_3610d,
            CM_M7,
            CM_600d,
            CM_700d,
            CM_508d,
            CM_512m3,
            FD_9,
        }
    }
}
