/*
 * Writes a firmware image held as Intel HEX text into the device's flash over a USBConnection.
 * FlashUpdate drives the whole sequence: it converts the text set through FlashHexString into a 4
 * MiB byte image, switches the connection into program mode, asks the device to erase, sends the
 * image in two halves as bulk packets, and then leaves program mode. The erase and program steps
 * are confirmed asynchronously: the connection's update event sets one of two flags, which the
 * sending methods clear before sending and then poll with a timeout. Progress and status text go
 * out through the delegates given to the constructor.
 */
using System;
using Zalterix.USBIOComLight;
using Zalterix;
using IFormatProvider_ = System.IFormatProvider;
using Zalterix.ZalterixDevices;

namespace Zalterix.ZalterixDevices
{
    public class FlashSettings4
    {
        public delegate void FlashMessage(String s);
        public delegate void FlashProgress(double d);

        private int hardwareversion_ = 0;
        private int firmwareversion_ = 0;

        private const int bytesCheckSum_ = 4;

        private const int EP1_Header_Size_ = 10;

        /// <summary>
        /// 4 * 1024 * 1024 = 0x400000 bytes. With the start address below, this covers 0xFFC00000
        /// through 0xFFFFFFFF, the top of the 32-bit address space.
        /// </summary>
        private uint flashIntMemorySize_ = (uint) (4 * 1024 * 1024);
        /// <summary>
        /// HEX addresses are stored at offset address minus 0xFFC00000, so 0xFFC00100 lands at
        /// image index 0x100.
        /// </summary>
        private uint flashIntStartAddress_ = 0xFFC00000u;

        private string flashHexString_ = "";

        /// <summary>
        /// One int per flash byte, holding 0..255. Entries the HEX data does not write stay 0xFF
        /// and are sent as 0xFF.
        /// </summary>
        private int[] flashIntMemory_;
        private int[] flashIntReceiveMemory_;

        private uint[] flashIntBlockStart_;
        private uint[] flashIntBlockEnd_;

        private USBConnection usbConnection_;

        private FlashMessage flashMessageHandler = null;
        /// <summary>
        /// Starts as an empty delegate so progress can be raised when no handler was given; the
        /// message handler has no such default.
        /// </summary>
        private FlashProgress flashProgressHandler = delegate { };

        private double flashProgress_ = 0;


        /// <summary>
        /// Set by the update event handler and polled by FlashEraseBlocks and FlashProgramBlocks.
        /// Each method clears its flag before sending, so an earlier acknowledgement is not taken
        /// for the new one.
        /// </summary>
        bool m_waitForEraseUpdateBuffer = false;
        bool m_waitForProgramBuffer = false;

        #region Flash Constructor
        /// <summary>
        /// Shared body of both constructors: stores the connection and versions, attaches the
        /// handlers, fills both images with 0xFF and subscribes to the connection's update event.
        /// Messages are raised without a null check, so flashMessage must be supplied.
        /// </summary>
        private void FlashSettingsConstructor(int hardwareversion, int firmwareversion, USBConnection usbConn, FlashMessage flashMessage, FlashProgress flashProgress)
        {
            usbConnection_ = usbConn;
            hardwareversion_ = hardwareversion;
            firmwareversion_ = firmwareversion;

            if (flashMessage != null)
                flashMessageHandler += flashMessage;

            if (flashProgress != null)
                flashProgressHandler += flashProgress;

            flashIntMemory_ = new int[flashIntMemorySize_];
            flashIntReceiveMemory_ = new int[flashIntMemorySize_];

            for (int i = 0; i < flashIntMemorySize_; i++)
            {
                flashIntMemory_[i] = 0xFF;
                flashIntReceiveMemory_[i] = 0xFF;
            }

            usbConnection_.OnUpdateEventHandler += new USBConnection.UpdateEventHandler(usbConnection__OnUpdateEventHandler);
        }

        public FlashSettings4(int hardwareversion, int firmwareversion, USBConnection usbConn, FlashMessage flashMessage, FlashProgress flashProgress)
        {
            FlashSettingsConstructor(hardwareversion, firmwareversion, usbConn, flashMessage, flashProgress);
        }

        public FlashSettings4(int hardwareversion, int firmwareversion, USBConnection usbConn, FlashMessage flashMessage)
        {
            FlashSettingsConstructor(hardwareversion, firmwareversion, usbConn, flashMessage, null);
        }

        /// <summary>
        /// Event ID 0xF002 marks the erase as done and 0x0002 marks a programmed half as received;
        /// other IDs are ignored.
        /// </summary>
        void usbConnection__OnUpdateEventHandler(object sender, Types.UpdateEventArgs e)
        {
            if (e.ID == (0xF002))
            {
                m_waitForEraseUpdateBuffer = true;
            }
            else if (e.ID == (0x0002))
            {
                m_waitForProgramBuffer = true;
            }
        }

        #endregion

        public String FlashHexString
        {
            get
            {
                return this.flashHexString_;
            }
            set
            {
                this.flashHexString_ = value;
            }
        }

        /// <summary>
        /// Converts one hex digit. Characters below ':' are treated as '0'..'9'; others have 0x37
        /// ('7') subtracted, so 'A' gives 10 and 'F' gives 15. Only upper-case digits decode as
        /// hex, and no validation is done.
        /// </summary>
        private int Ascii2Hex(char val)
        {
            if ((int)val < (int)':')
            {
                return ((int)val - (int)'0');
            }
            else
            {
                return ((int)val - (int)'7');
            }
        }

        /// <summary>
        /// Forwards the mode to the connection only while IsConnected() returns 1 or 2; otherwise a
        /// set is ignored and a get returns 0.
        /// </summary>
        private int FlashProgMode
        {
            set
            {
                if (usbConnection_.IsConnected() == 1 || usbConnection_.IsConnected() == 2)
                {
                   flashMessageHandler("FLASH Set Program Mode: " + value);

                    usbConnection_.FlashProgMode = (short)value;              
                }
            }
            get
            {
                if (usbConnection_.IsConnected() == 1 || usbConnection_.IsConnected() == 2)
                {
                    return usbConnection_.FlashProgMode;
                }
                return 0;
            }
        }


        /// <summary>
        /// Parses Intel HEX records of the form :LLAAAATT plus data and copies the data bytes into
        /// flashIntMemory_. The upper 16 address bits come from the latest type-4 record, so data
        /// is stored only after an address at or above 0xFFC00000 has been set; lower data records
        /// are skipped. Returns 0 on an end-of-file record and 1 if the text ends without one.
        /// Format errors throw HexFileFormatException carrying the 1-based line number.
        /// </summary>
        private int ConvertHexStringToBin(string hexstring)
        {
            int index = 0;
            UInt32 _dataNum = 0x00000000;
            int _dataType = 0;
            UInt32 upperAdress = 0x00000000;
            UInt32 lowerAdress = 0x00000000;
            UInt32 actualPosition = 0x00000000;

            int counter = 0;

            string line;
            string fileconverter = "";

            try
            {
                System.IO.StringReader hextext = new System.IO.StringReader(hexstring);

                flashMessageHandler("FLASH Hex To Bin: Start");
                while ((line = hextext.ReadLine()) != null)
                {
                    index = 0;
                    counter++;

                    if (line.Length < 5)
                    {
                        HexFileFormatException ex = new HexFileFormatException(string.Format("Line #{0} to short!", counter));
                        ex.FileName = "";
                        ex.LineNumber = counter;
                        throw ex;
                    }
                    else if (line[index++] != ':')
                    {
                        HexFileFormatException ex = new HexFileFormatException(string.Format("Wrong first character: Not starting with ':' at line #{0}!", counter));
                        ex.FileName = "";
                        ex.LineNumber = counter;
                        throw ex;
                    }

                    // Header fields: two digits of byte count, four of 16-bit address, then two of
                    // record type.
                    _dataNum = (UInt32)(16 * Ascii2Hex(line[index++]) + Ascii2Hex(line[index++]));
                    lowerAdress = (UInt32)(4096 * Ascii2Hex(line[index++]));
                    lowerAdress += (UInt32)(256 * Ascii2Hex(line[index++]));
                    lowerAdress += (UInt32)(16 * Ascii2Hex(line[index++]));
                    lowerAdress += (UInt32)(Ascii2Hex(line[index++]));

                    _dataType = 16 * Ascii2Hex(line[index++]) + Ascii2Hex(line[index++]);

                    switch (_dataType)
                    {
                        case 0:

                            // Example: after a type-4 record with FFC0 the upper address is
                            // 0xFFC00000, so a data record at 0x0100 writes image indices 0x100
                            // upward.
                            if ( (upperAdress >= flashIntStartAddress_ ) )
                            {
                                actualPosition = 0;
                                uint adress = upperAdress - flashIntStartAddress_ + lowerAdress + actualPosition;
                                // Only the first byte's offset is checked here. A record running
                                // past the end of the image raises IndexOutOfRangeException, which
                                // the catch below handles.
                                if (!FlashAddressInDeviceBlock(adress))
                                {
                                    HexFileFormatException ex = new HexFileFormatException("Memory address not available in device memory!");
                                    ex.FileName = "";
                                    ex.LineNumber = counter;
                                    throw ex;
                                }

                                while (_dataNum > actualPosition)
                                {
                                    adress = upperAdress - flashIntStartAddress_ + lowerAdress + actualPosition;
                                    flashIntMemory_[adress] = 16 * Ascii2Hex(line[index++]) + Ascii2Hex(line[index++]);
                                    actualPosition++;
                                }
                            }
                            break;
                        case 1:
                            fileconverter = "";
                            flashMessageHandler(fileconverter);
                            hextext.Close();
                            flashMessageHandler("FLASH Hex To Bin: End");
                            return (int)0;
                        case 4:
                            upperAdress = 0;
                            upperAdress = (UInt32)(4096 * Ascii2Hex(line[index++]));
                            upperAdress += (UInt32)(256 * Ascii2Hex(line[index++]));
                            upperAdress += (UInt32)(16 * Ascii2Hex(line[index++]));
                            upperAdress += (UInt32)(Ascii2Hex(line[index++]));
                            // Type 4 gives address bits 31..16, so FFC0 becomes 0xFFC0 * 65536 =
                            // 0xFFC00000.
                            upperAdress *= 65536;
                            flashMessageHandler("READ HEX:\t" + String.Format("{0:X}", upperAdress));
                            break;
                        case 5:
                            // Type 5 carries a 32-bit start address; its eight digits are read and
                            // discarded.
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            Ascii2Hex(line[index++]);
                            break;
                        // Any other record type, including types 2 and 3, is rejected.
                        default:
                            hextext.Close();
                            HexFileFormatException ex1 = new HexFileFormatException("Uncoded data type!");
                            ex1.FileName = "";
                            ex1.LineNumber = counter;
                            throw ex1;
                    }
                }
                flashMessageHandler("FLASH Hex To Bin: End");
            }
            catch(IndexOutOfRangeException exc)
            {
                // Turns an index error into an address error when the failing record's span lies
                // outside the image; otherwise the original exception is thrown again.
                if (!FlashAddressInDeviceBlock(upperAdress + lowerAdress, upperAdress + lowerAdress + _dataNum -1))
                {
                    HexFileFormatException ex = new HexFileFormatException("Memory address not available in device memory!");
                    ex.FileName = "";
                    ex.LineNumber = counter;
                    throw ex;
                }

                throw exc;
            }
            catch
            {
                throw;
            }
            return 1;
        }

        /// <summary>
        /// Fills nine block boundary tables, highest block first. Entries 0 to 7 are 0x2000-byte
        /// blocks stepping down from 0xFFFFE000, and entry 8 spans 0xFFFE8000..0xFFFEFFFE. Each end
        /// value is the last even address of its block.
        /// </summary>
        private void FlashPrepareBlocks()
        {
            flashIntBlockEnd_ = new uint[9];
            flashIntBlockEnd_[0] = 0xFFFFFFFE;
            flashIntBlockEnd_[1] = 0xFFFFDFFE;
            flashIntBlockEnd_[2] = 0xFFFFBFFE;
            flashIntBlockEnd_[3] = 0xFFFF9FFE;
            flashIntBlockEnd_[4] = 0xFFFF7FFE;
            flashIntBlockEnd_[5] = 0xFFFF5FFE;
            flashIntBlockEnd_[6] = 0xFFFF3FFE;
            flashIntBlockEnd_[7] = 0xFFFF1FFE;
            flashIntBlockEnd_[8] = 0xFFFEFFFE;

            flashIntBlockStart_ = new uint[9];
            flashIntBlockStart_[0] = 0xFFFFE000;
            flashIntBlockStart_[1] = 0xFFFFC000;
            flashIntBlockStart_[2] = 0xFFFFA000;
            flashIntBlockStart_[3] = 0xFFFF8000;
            flashIntBlockStart_[4] = 0xFFFF6000;
            flashIntBlockStart_[5] = 0xFFFF4000;
            flashIntBlockStart_[6] = 0xFFFF2000;
            flashIntBlockStart_[7] = 0xFFFF0000;
            flashIntBlockStart_[8] = 0xFFFE8000;
        }

        /// <summary>
        /// Replaces both images with new arrays, so each FlashUpdate starts without data from a
        /// previous run; only the first flashIntMemorySize_ entries are set to 0xFF.
        /// </summary>
        private void FlashCreateMemory()
        {
            flashIntMemory_ = new int[flashIntMemorySize_+1];
            flashIntReceiveMemory_ = new int[flashIntMemorySize_+1];

            for (int i = 0; i < flashIntMemorySize_; i++)
            {
                flashIntMemory_[i] = 0xFF;
                flashIntReceiveMemory_[i] = 0xFF;
            }
        }

        /// <summary>
        /// Sends the IPC flash-erase command with a one-byte zero payload, then waits up to 3
        /// seconds, in 50 ms steps, for the 0xF002 event. A nonzero SendData result or a timeout
        /// reports an error and returns false.
        /// </summary>
        private bool FlashEraseBlocks()
        {

            m_waitForEraseUpdateBuffer = false;

            int ret = 0;

            int Length = 1;
            Array Buffer;
            Buffer = new Byte[Length];
            int Origin = 0;

            ret = this.usbConnection_.SendData((byte)Commands.ECO_SYSTEM_IPC, (byte)ECO_SYSTEM_SUBCOMMANDS_IPC.ECO_System_IPC_SendCommand, (int)IPC_Commands.IPC_FlashErase, Length, Buffer);
            if (ret != 0)
            {        
               flashMessageHandler("Error erasing update buffer");
        
               return false;
            }

            DateTime dt = DateTime.Now.AddSeconds(3);
            while (!m_waitForEraseUpdateBuffer && dt > DateTime.Now)
            {
                System.Threading.Thread.Sleep(50);

                // DoEvents processes pending Windows Forms messages between polls, so they are not
                // held for the whole wait.
                System.Windows.Forms.Application.DoEvents();
            }
            if (!m_waitForEraseUpdateBuffer)
            {
                flashMessageHandler("Error erasing update buffer");
                return false;
            }
            flashMessageHandler("Update buffer erased");
            return true; // == TRUE if OK
        }

        /// <summary>
        /// Sends the image as two packets, each holding one 2 MiB half plus a 10-byte header and a
        /// 4-byte checksum, 2,097,166 bytes in all. After each packet it waits up to 30 seconds for
        /// the 0x0002 event before continuing. A send error or a timeout returns false.
        /// </summary>
        private bool FlashProgramBlocks()
        {
            flashMessageHandler("FLASH-PROGRAM Flash");
            Byte[] buff = new Byte[flashIntMemorySize_ / 2 + EP1_Header_Size_ + bytesCheckSum_];
            int ret;

            long BlockLength = 0;
            long Checksum = 0;
            long EP1_Command;

            for (int i = 0; i < 2; i++)
            {
                m_waitForProgramBuffer = false;

                Checksum = 0;
                // BlockLength is the full packet size, header and checksum included, written
                // little-endian into bytes 2 to 5.
                BlockLength = (flashIntMemorySize_ / 2 + EP1_Header_Size_ + bytesCheckSum_);
                EP1_Command = 0xF001;

                // Convert EP1_Command to unsigned int
                if (EP1_Command < 0)
                {
                    EP1_Command += EP1_Command + 0x00010000; //65536
                }
                // Fill out the data buffer
                buff[0] = (Byte)(EP1_Command & 0x00FF);
                buff[1] = (Byte)((EP1_Command & 0xFF00) / 0x0100);
                buff[2] = (Byte)(BlockLength & 0x000000FF);
                buff[3] = (Byte)((BlockLength & 0x0000FF00) / 0x00000100);

                buff[4] = (Byte)((BlockLength & 0x00FF0000) / 0x00010000);
                buff[5] = (Byte)((BlockLength & 0xFF000000) / 0x01000000);
                // Byte 6 selects the half: 0 for image bytes 0..0x1FFFFF and 1 for
                // 0x200000..0x3FFFFF. Bytes 7 to 9 are zero.
                buff[6] = (Byte)i;

                buff[7] = 0;
                buff[8] = 0;
                buff[9] = 0;

                for (int j = 0; j < flashIntMemorySize_ / 2; j++)
                {
                    // Each int in the image is narrowed to a byte.
                    buff[EP1_Header_Size_ + j] = (Byte)flashIntMemory_[j + i * (flashIntMemorySize_ / 2)];
                }

                // a is the last index. The checksum is the plain sum of every byte before the last
                // four, stored little-endian in those four bytes.
                long a = buff.Length - 1;

                for (int r = 0; r < a - 3; r++)
                {
                    Checksum += buff[r];
                }
                
                buff[a - 3] = (Byte)(Checksum & 0x000000FF);
                buff[a - 2] = (Byte)((Checksum & 0x0000FF00) / 0x00000100);
                buff[a - 1] = (Byte)((Checksum & 0x00FF0000) / 0x00010000);
                buff[a] = (Byte)((Checksum & 0xFF000000) / 0x01000000);

          
                Array temp = buff;
                ret = usbConnection_.SendBulkData(ref temp);
                if (ret != 0)
                {
                    flashMessageHandler("Error during FLASH-PROGRAM Flash");
                    return false;
                }

                DateTime dt = DateTime.Now.AddSeconds(30);
                while (!m_waitForProgramBuffer && dt > DateTime.Now)
                {
                    System.Threading.Thread.Sleep(50);

                    // Progress rises by 0.21 every 50 ms while waiting, capped just above 55 in
                    // the first half and 99 in the second. A full 30 s wait is 600 polls and would
                    // add 126 points, so the caps are what keep the value in range.
                    if (((i == 0) && (flashProgress_ < 55)) || ((i == 1) && (flashProgress_ < 99)))
                    {
                        flashProgress_ += 0.21;
                        System.Windows.Forms.Application.DoEvents();
                        flashProgressHandler(flashProgress_);
                    }

                    System.Windows.Forms.Application.DoEvents();
                }

                if (!m_waitForProgramBuffer)
                {
                    flashMessageHandler("Error during FLASH-PROGRAM Flash");
                    return false;
                }

                System.Windows.Forms.Application.DoEvents();
                flashProgressHandler(flashProgress_);
                System.Windows.Forms.Application.DoEvents();
            }

            flashMessageHandler("Finished FLASH-PROGRAM");
            return true;
        }

        /// <summary>
        /// Accepts a range only when both ends are at most flashIntMemorySize_, that is, when both
        /// are offsets into the image.
        /// </summary>
        private bool FlashAddressInDeviceBlock(UInt32 adrFrom, UInt32 adrTo)
        {
            if ((adrFrom < 0) || (adrTo < 0) || (adrFrom > flashIntMemorySize_) || (adrTo > flashIntMemorySize_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Single-offset form of the range check above.
        /// </summary>
        private bool FlashAddressInDeviceBlock(UInt32 adr)
        {
            if ((adr < 0) || (adr > flashIntMemorySize_))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the steps in a fixed order: block tables, new image, HEX conversion, program mode
        /// on, erase, program, program mode off. A HEX error throws before program mode is entered.
        /// Programming is skipped if erasing fails. Program mode is switched off whether or not
        /// either step succeeded, and a failure then throws FlashException. Progress is reported as
        /// 1, then 2, then the programming increments, then 100.
        /// </summary>
        public void FlashUpdate()
        {
            try
            {
                flashProgress_ = 1;
                flashProgressHandler(flashProgress_);

                FlashPrepareBlocks();

                FlashCreateMemory();

                ConvertHexStringToBin(flashHexString_);

                flashProgress_ = 2;
                flashProgressHandler(flashProgress_);

                FlashProgMode = 0x0001;

                bool success = FlashEraseBlocks();

                if (success)
                    success = FlashProgramBlocks();
                else
                    flashMessageHandler("FLASH UPDATE FAILED!!!");

                FlashProgMode = 0x0000;

                if (success)
                    flashMessageHandler("FLASH UPDATE COMPLETED!!!");
                else
                {
                    flashMessageHandler("FLASH UPDATE FAILED!!!");
                    throw new FlashException("Flash update failed");
                }

                flashProgressHandler(100);
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        

    }
}
