using System;
using System.Collections.Generic;
using System.Linq;

namespace norrotix.OnsitePaymentService
{
    /// <summary>
    /// CRC-16/ARC (reflected polynomial 0xA001, start value 0) of the 3CX frames: SYN SYN SYN STX,
    /// sequence, XML, ETX, then the checksum of sequence..ETX, high byte first.
    /// </summary>
    internal static class Crc16
    {
        public static ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Hex strings shorter than four digits are left-padded, so a checksum is always two bytes.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            hex = hex.PadLeft(4, '0');
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }

        /// <summary>
        /// Checks a whole frame: the checksum covers everything after the four lead bytes but the
        /// last two, which hold it.
        /// </summary>
        public static bool CheckCRC(List<byte> frame)
        {
            int count = frame.Count;
            if (count < 6)
            {
                return false;
            }
            byte[] crc = StringToByteArray(ComputeChecksum(frame.Skip(4).Take(count - 6).ToArray()).ToString("x4"));
            return frame[count - 2] == crc[0] && frame[count - 1] == crc[1];
        }
    }
}
