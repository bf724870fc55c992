/*
 * Checks the CRC helper against the CRC-16/ARC check value and the exact bytes
 * SocketMessageHelper.PrepareData builds around a one-character payload.
 */
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Planet3CXml;

public class Planet3CXmlFrameTests
{
    [Fact]
    public void PrepareData_frames_latin1_payload_with_arc_crc_high_byte_first()
    {
        Assert.Equal(0xBB3D, Crc16Helper.ComputeChecksum("123456789"u8.ToArray()));
        var frame = SocketMessageHelper.PrepareData("é");
        // The payload "é" is the single Latin-1 byte 0xE9, between ASCII STX and ETX after three
        // SYN bytes, and the two CRC bytes close the frame with the high byte first.
        Assert.Equal(new byte[] { 0x16, 0x16, 0x16, 0x02, 0xFF, 0xE9, 0x03, 0xA1, 0x3F }, frame);
        Assert.True(Crc16Helper.CheckCrc(frame.ToList()));
    }
}
