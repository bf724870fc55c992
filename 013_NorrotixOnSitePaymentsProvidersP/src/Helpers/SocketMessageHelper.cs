/*
 * Builds the byte frame sent over the socket for a serialized message: the text is re-encoded from
 * UTF-8 to ISO-8859-1, wrapped in fixed marker bytes and followed by a CRC computed by
 * Crc16Helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers
{
    public static class SocketMessageHelper
    {
        public static byte[] PrepareData(string serializedData)
        {
            byte[] utf8Bytes = Encoding.UTF8.GetBytes(serializedData);
            byte[] iso8859Bytes = Encoding.Convert(Encoding.UTF8, Encoding.GetEncoding("ISO-8859-1"), utf8Bytes);

            List<byte> dataToCalcCrc = new List<byte> { 0xFF };
            dataToCalcCrc.AddRange([.. iso8859Bytes]);
            dataToCalcCrc.Add(0x03);

            string checksum;
            byte[] checksumByteArray;

            // The CRC covers only the 0xFF, payload and 0x03 bytes, not the leading 0x16 and 0x02
            // bytes added to the frame.
            var crcBytes = Crc16Helper.ComputeChecksum(dataToCalcCrc.ToArray());
            checksum = crcBytes.ToString("x4");

            List<byte> dataToSend = new List<byte> { 0x16, 0x16, 0x16, 0x02, 0xFF };
            dataToSend.AddRange([.. iso8859Bytes]);
            dataToSend.Add(0x03);

            checksumByteArray = Crc16Helper.StringToByteArray(checksum);
            dataToSend.AddRange([.. checksumByteArray]);

            return [.. dataToSend];
        }
    }
}
