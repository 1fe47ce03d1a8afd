using Zalterix.ES5000;
using Xunit;

namespace Zalterix.ES5000.Tests
{
    public class SpectroMessageTests
    {
        private const string FwVers = "2.0.30";

        private static SpectroMessage MeasureCommand()
        {
            return new SpectroMessage(tk_meas_mode.tkmeas_rs422_tach_cue, 1500, (int)tk_data_type.tk_ref16,
                                      tk_illum_obs.tk_D65_10, tk_dens_status.tk_ISO_E, tk_meas_direction.tkdir_x,
                                      2500, 3, 7, 120);
        }

        [Fact]
        public void MeasureCommandBytesParseBackToTheSameFields()
        {
            SpectroMessage sent = MeasureCommand();
            byte[] bytes = sent.getByteArray(FwVers);

            SpectroMessageQueue queue = new SpectroMessageQueue(1024);
            queue.appendBytes(bytes, bytes.Length);
            SpectroMessage received = queue.next(FwVers);

            Assert.NotNull(received);
            tk_message msg = received.getMessage();
            Assert.Equal(bytes.Length, msg.hdr.size);
            Assert.Equal((int)tk_message_id.msg_Measure, msg.hdr.ID);
            Assert.Equal(sent.getHeader().seqNumber, msg.hdr.seqNumber);
            Assert.Equal((int)tk_meas_mode.tkmeas_rs422_tach_cue, msg.measCmd.mode);
            Assert.Equal(1500, msg.measCmd.duration);
            Assert.Equal((int)tk_data_type.tk_ref16, msg.measCmd.dataTypes);
            Assert.Equal(tk_illum_obs.tk_D65_10, msg.measCmd.illumobs);
            Assert.Equal(tk_dens_status.tk_ISO_E, msg.measCmd.densityStatus);
            Assert.Equal(tk_meas_direction.tkdir_x, msg.measCmd.direction);
            Assert.Equal(2500, msg.measCmd.tachCueTimeOut);
            Assert.Equal(3, msg.measCmd.groupCnt);
            Assert.Equal(7, msg.measCmd.groupInterval);
            Assert.Equal(120, msg.measCmd.groupLen);
            Assert.Equal(1, msg.measCmd.useEventV2);
            Assert.Null(queue.next(FwVers));
        }

        [Fact]
        public void CorrectionGetRequestWithoutMatrixIsSentAsAFullRecord()
        {
            byte[] bytes = new SpectroMessage(true, null, null).getByteArray(FwVers);

            SpectroMessageQueue queue = new SpectroMessageQueue(1024);
            queue.appendBytes(bytes, bytes.Length);
            tk_message msg = queue.next(FwVers).getMessage();

            Assert.Equal(tk_header.REC_SIZE + tk_cmd_correct.REC_SIZE, bytes.Length);
            Assert.Equal((int)tk_message_id.msg_Correction, msg.hdr.ID);
            Assert.Equal(1, msg.correctCmd.isGet);
            Assert.Equal(new int[16 * 16], msg.correctCmd.matrix);
            Assert.Equal(new int[16], msg.correctCmd.wavelengths);
        }

        [Fact]
        public void TruncatedMessageIsHeldUntilTheRestArrives()
        {
            byte[] bytes = MeasureCommand().getByteArray(FwVers);
            byte[] head = new byte[bytes.Length - 5];
            byte[] tail = new byte[5];
            System.Array.Copy(bytes, head, head.Length);
            System.Array.Copy(bytes, head.Length, tail, 0, tail.Length);

            SpectroMessageQueue queue = new SpectroMessageQueue(1024);
            queue.appendBytes(head, head.Length);
            Assert.Null(queue.next(FwVers));

            queue.appendBytes(tail, tail.Length);
            SpectroMessage received = queue.next(FwVers);
            Assert.NotNull(received);
            Assert.Equal(120, received.getMessage().measCmd.groupLen);
        }

        [Fact]
        public void HeaderClaimingLessThanItsOwnSizeIsDropped()
        {
            byte[] bytes = MeasureCommand().getByteArray(FwVers);
            bytes[0] = 4; bytes[1] = 0; bytes[2] = 0; bytes[3] = 0;   // hdr.size = 4 < header

            SpectroMessageQueue queue = new SpectroMessageQueue(1024);
            queue.appendBytes(bytes, bytes.Length);
            Assert.Null(queue.next(FwVers));

            byte[] good = MeasureCommand().getByteArray(FwVers);
            queue.appendBytes(good, good.Length);
            Assert.NotNull(queue.next(FwVers));
        }
    }
}
