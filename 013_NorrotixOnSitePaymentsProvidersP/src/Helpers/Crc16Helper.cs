/*
 * Computes a table-driven 16-bit CRC with the reflected polynomial 0xA001, starting from zero with
 * no final XOR, and checks it against the last two bytes of a received frame. The static
 * constructor fills the 256-entry table once, so ComputeChecksum needs one lookup per byte.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
public static class Crc16Helper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    private const ushort Polynomial = 40961;
    private static readonly ushort[] _table = new ushort[256];
    static Crc16Helper()
    {
        for (ushort i = 0; i < _table.Length; i++)
        {
            ushort num = 0;
            ushort num2 = i;
            for (byte b = 0; b < 8; b++)
            {
                if ((((uint)num ^ (uint)num2) & 1u) != 0)
                {
                    num = (ushort)((num >> 1) ^ 0xA001u);
                }
                else
                {
                    num >>= 1;
                }
                num2 >>= 1;
            }
            _table[i] = num;
        }
    }

    /// <summary>
    /// An empty array yields 0.
    /// </summary>
    public static ushort ComputeChecksum(byte[] bytes)
    {
        ushort num = 0;
        byte[] array = bytes;
        foreach (byte b in array)
        {
            byte num2 = (byte)(num ^ b);
            num = (ushort)((num >> 8) ^ _table[num2]);
        }
        return num;
    }

    public static byte[] ComputeChecksumBytes(params byte[] bytes)
    {
        // Byte order follows BitConverter, that is, the platform's endianness, whereas CheckCrc
        // compares the high byte first.
        return BitConverter.GetBytes(ComputeChecksum(bytes));
    }

    /// <summary>
    /// Two- and three-digit input is left-padded to four digits before each pair is parsed, so
    /// "1a3" becomes 0x01, 0xA3.
    /// </summary>
    public static byte[] StringToByteArray(string hex)
    {
        hex = hex.Length switch
        {
            2 => "00" + hex,
            3 => "0" + hex,
            _ => hex,
        };
        return (from x in Enumerable.Range(0, hex.Length)
                where x % 2 == 0
                select x).Select((int x) => Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
    }

    public static bool CheckCrc(List<byte> request)
    {
        try
        {
            int count = request.Count;
            // The CRC covers everything after the first four bytes except the final two. Its "x2"
            // hex form has two to four digits and is padded by StringToByteArray into two bytes,
            // high byte first.
            byte[] array = StringToByteArray(ComputeChecksum(request.Skip(4).Take(count - 6).ToArray()).ToString("x2"));
            bool flag = array.Length == 2 && request[count - 2] == array[0] && request[count - 1] == array[1];
            if (!flag)
            {
                _log.Error($"CRC Check Failed - Expecting:{array[0]}{array[1]} Received:{request[count - 2]}{request[count - 1]}");
            }
            return flag;
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Error checking CRC - exception thrown");
            return false;
        }
    }
}
