/*
 * Wraps the body AREF1 in a control-character frame ending in a four-digit hex byte-sum checksum.
 * It then checks that ResponseHelper reads the correctly summed frame as an approved charge with
 * reference REF1.
 */
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Providers.Maestro.Helpers;
using Xunit;

namespace NorrotixOnSitePayments.Tests.Maestro;

public class MaestroFrameTests
{
    [Fact]
    public void Charge_reply_is_read_only_when_its_byte_sum_checksum_matches()
    {
        static string Frame(string checksum) => "\u0001" + new string(' ', 18) + "\u0002AREF1\u0003" + checksum + "\u0004";
        // 18 spaces (0x240) + STX + "AREF1" (0x14F) + ETX = 0x394
        var response = ResponseHelper.GetRoomChargePaymentResponse(new RoomChargePaymentRequest(), Frame("0394"));
        Assert.Equal(RoomChargeResponseCodes.Approved, response.Result);
        Assert.Equal("REF1", response.Reference);
        // A checksum one above the true sum, 0395, must make GetBody throw instead of returning
        // the body.
        Assert.Throws<InvalidDataException>(() => ResponseHelper.GetBody(Frame("0395")));
    }
}
