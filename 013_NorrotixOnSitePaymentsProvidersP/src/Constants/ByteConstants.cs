/*
 * Control byte values used to frame, acknowledge and reject blocks exchanged with the payment
 * device.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class ByteConstants
{
    public const byte ACK = 0x06;
    public const byte STX = 0x02;
    public const byte ETX = 0x03;
    public const byte NAK = 0x0F;
    public const byte SYN = 0x16;
}
