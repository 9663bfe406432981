// Stand-in for the Novell LDAP library: the BER encoding of LDAP messages (RFC 4511), definite
// lengths only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Novell.Directory.Ldap
{
    /// <summary>One BER element: its tag and either its content octets or its child elements.</summary>
    internal sealed class Ber
    {
        public int Tag;
        public byte[] Value = new byte[0];
        public List<Ber> Children = new List<Ber>();

        public bool Constructed
        {
            get { return (Tag & 0x20) != 0; }
        }

        public static Ber Seq(int tag, params Ber[] children)
        {
            return new Ber { Tag = tag, Children = new List<Ber>(children) };
        }

        public static Ber Octets(string value, int tag = 0x04)
        {
            return new Ber { Tag = tag, Value = Encoding.UTF8.GetBytes(value ?? string.Empty) };
        }

        public static Ber Int(long value, int tag = 0x02)
        {
            var bytes = new List<byte>();
            do
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            while (value != 0 && value != -1 || bytes[0] >= 0x80 && value == 0);
            return new Ber { Tag = tag, Value = bytes.ToArray() };
        }

        public static Ber Bool(bool value)
        {
            return new Ber { Tag = 0x01, Value = new[] { value ? (byte)0xFF : (byte)0 } };
        }

        public long AsInt()
        {
            long value = (Value.Length > 0 && Value[0] >= 0x80) ? -1 : 0;
            foreach (byte b in Value) value = (value << 8) | b;
            return value;
        }

        public string AsString()
        {
            return Encoding.UTF8.GetString(Value);
        }

        public byte[] Encode()
        {
            byte[] content;
            if (Constructed)
            {
                var stream = new MemoryStream();
                foreach (Ber child in Children)
                {
                    byte[] bytes = child.Encode();
                    stream.Write(bytes, 0, bytes.Length);
                }
                content = stream.ToArray();
            }
            else
            {
                content = Value;
            }
            var output = new MemoryStream();
            output.WriteByte((byte)Tag);
            if (content.Length < 0x80)
            {
                output.WriteByte((byte)content.Length);
            }
            else
            {
                var length = new List<byte>();
                for (int n = content.Length; n > 0; n >>= 8) length.Insert(0, (byte)(n & 0xFF));
                output.WriteByte((byte)(0x80 | length.Count));
                output.Write(length.ToArray(), 0, length.Count);
            }
            output.Write(content, 0, content.Length);
            return output.ToArray();
        }

        public static Ber Read(Stream stream)
        {
            int tag = stream.ReadByte();
            if (tag < 0) throw new IOException("The LDAP server closed the connection.");
            int length = ReadByte(stream);
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7F;
                length = 0;
                for (int i = 0; i < count; i++) length = (length << 8) | ReadByte(stream);
            }
            byte[] content = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = stream.Read(content, read, length - read);
                if (n <= 0) throw new IOException("The LDAP server closed the connection.");
                read += n;
            }
            var element = new Ber { Tag = tag, Value = content };
            if (element.Constructed)
            {
                var inner = new MemoryStream(content);
                while (inner.Position < inner.Length) element.Children.Add(Read(inner));
            }
            return element;
        }

        private static int ReadByte(Stream stream)
        {
            int b = stream.ReadByte();
            if (b < 0) throw new IOException("The LDAP server closed the connection.");
            return b;
        }
    }

    /// <summary>String filters (RFC 4515) as BER filters.</summary>
    internal static class Filter
    {
        public static Ber Parse(string filter)
        {
            filter = string.IsNullOrWhiteSpace(filter) ? "(objectClass=*)" : filter.Trim();
            if (!filter.StartsWith("(")) filter = "(" + filter + ")";
            int position = 0;
            Ber result = ParseFilter(filter, ref position);
            if (position != filter.Length) throw new LdapException("Bad search filter", LdapException.FILTER_ERROR, filter);
            return result;
        }

        private static Ber ParseFilter(string s, ref int i)
        {
            if (i >= s.Length || s[i] != '(') throw new LdapException("Bad search filter", LdapException.FILTER_ERROR, s);
            i++;
            Ber result;
            char op = s[i];
            if (op == '&' || op == '|' || op == '!')
            {
                i++;
                result = new Ber { Tag = op == '&' ? 0xA0 : op == '|' ? 0xA1 : 0xA2 };
                while (i < s.Length && s[i] == '(') result.Children.Add(ParseFilter(s, ref i));
            }
            else
            {
                int end = s.IndexOf(')', i);
                if (end < 0) throw new LdapException("Bad search filter", LdapException.FILTER_ERROR, s);
                result = Item(s.Substring(i, end - i));
                i = end;
            }
            if (i >= s.Length || s[i] != ')') throw new LdapException("Bad search filter", LdapException.FILTER_ERROR, s);
            i++;
            return result;
        }

        private static Ber Item(string item)
        {
            int eq = item.IndexOf('=');
            if (eq <= 0) throw new LdapException("Bad search filter", LdapException.FILTER_ERROR, item);
            string attribute = item.Substring(0, eq);
            string value = item.Substring(eq + 1);
            int tag = 0xA3;
            if (attribute.EndsWith(">")) tag = 0xA5;
            else if (attribute.EndsWith("<")) tag = 0xA6;
            else if (attribute.EndsWith("~")) tag = 0xA8;
            if (tag != 0xA3) attribute = attribute.Substring(0, attribute.Length - 1);
            if (tag == 0xA3 && value == "*") return Ber.Octets(attribute, 0x87);
            if (tag == 0xA3 && value.Contains("*"))
            {
                string[] parts = value.Split('*');
                var substrings = new Ber { Tag = 0x30 };
                for (int p = 0; p < parts.Length; p++)
                {
                    if (parts[p].Length == 0) continue;
                    int partTag = p == 0 ? 0x80 : p == parts.Length - 1 ? 0x82 : 0x81;
                    substrings.Children.Add(new Ber { Tag = partTag, Value = Unescape(parts[p]) });
                }
                return Ber.Seq(0xA4, Ber.Octets(attribute), substrings);
            }
            return Ber.Seq(tag, Ber.Octets(attribute), new Ber { Tag = 0x04, Value = Unescape(value) });
        }

        /// <summary>Values with \XX escapes as octets.</summary>
        private static byte[] Unescape(string value)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 2 < value.Length)
                {
                    bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
                }
            }
            return bytes.ToArray();
        }
    }
}
