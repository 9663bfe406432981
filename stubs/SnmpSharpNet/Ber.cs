// Stands in for SnmpSharpNet (not served here): the BER encoding that SNMP messages use (ASN.1
// tag, length, content), shared by the value types and packets of this stand-in.
using System;
using System.Collections.Generic;

namespace SnmpSharpNet
{
    internal static class Ber
    {
        public const byte Sequence = 0x30;

        public static byte[] Tlv(byte type, byte[] content)
        {
            List<byte> result = new List<byte> { type };
            int length = content.Length;
            if (length < 0x80)
            {
                result.Add((byte)length);
            }
            else
            {
                List<byte> digits = new List<byte>();
                for (int rest = length; rest > 0; rest >>= 8)
                    digits.Insert(0, (byte)rest);
                result.Add((byte)(0x80 | digits.Count));
                result.AddRange(digits);
            }
            result.AddRange(content);
            return result.ToArray();
        }

        public static byte[] Join(params byte[][] parts)
        {
            List<byte> result = new List<byte>();
            foreach (byte[] part in parts)
                result.AddRange(part);
            return result.ToArray();
        }

        public static byte[] Seq(params byte[][] parts)
        {
            return Tlv(Sequence, Join(parts));
        }

        /// <summary>Reads one tag-length-value at pos and moves pos past it.</summary>
        public static byte[] Read(byte[] buffer, ref int pos, out byte type)
        {
            if (pos + 2 > buffer.Length)
                throw new SnmpException("Truncated SNMP data.");
            type = buffer[pos++];
            int length = buffer[pos++];
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++)
                    length = (length << 8) | buffer[pos++];
            }
            if (length < 0 || pos + length > buffer.Length)
                throw new SnmpException("Truncated SNMP data.");
            byte[] content = new byte[length];
            Array.Copy(buffer, pos, content, 0, length);
            pos += length;
            return content;
        }

        public static byte[] Read(byte[] buffer, ref int pos, byte expected)
        {
            byte type;
            byte[] content = Read(buffer, ref pos, out type);
            if (type != expected)
                throw new SnmpException(string.Format("Unexpected BER type 0x{0:X2} (0x{1:X2} expected).", type, expected));
            return content;
        }

        public static byte[] Integer(long value)
        {
            List<byte> bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (!((value == 0 && (bytes[0] & 0x80) == 0) || (value == -1 && (bytes[0] & 0x80) != 0)));
            return bytes.ToArray();
        }

        public static byte[] Unsigned(ulong value)
        {
            List<byte> bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)value);
                value >>= 8;
            }
            while (value != 0);
            if ((bytes[0] & 0x80) != 0)
                bytes.Insert(0, 0);
            return bytes.ToArray();
        }

        public static long ToInteger(byte[] content)
        {
            long value = content.Length > 0 && (content[0] & 0x80) != 0 ? -1 : 0;
            foreach (byte b in content)
                value = (value << 8) | b;
            return value;
        }

        public static ulong ToUnsigned(byte[] content)
        {
            ulong value = 0;
            foreach (byte b in content)
                value = (value << 8) | b;
            return value;
        }

        public static byte[] IntegerTlv(long value)
        {
            return Tlv(0x02, Integer(value));
        }

        public static int ReadInteger(byte[] buffer, ref int pos)
        {
            return (int)ToInteger(Read(buffer, ref pos, 0x02));
        }
    }
}
