// Stand-in for the game's servers: the big-endian reader and writer of the client's IByteBuffer
// (ints, shorts and longs big-endian; strings as a u16 byte count and UTF-8, Java readUTF form).
using System;
using System.Collections.Generic;
using System.Text;

namespace StandIn.Wire
{
    /// <summary>Builds a payload in the order the client's readers read it.</summary>
    public sealed class ByteWriter
    {
        private readonly List<byte> bytes = new List<byte>();

        public int Length => bytes.Count;

        public ByteWriter Byte(int v) { bytes.Add((byte)v); return this; }

        public ByteWriter Bool(bool v) => Byte(v ? 1 : 0);

        public ByteWriter Short(int v) => Byte(v >> 8).Byte(v);

        public ByteWriter Int(int v) => Byte(v >> 24).Byte(v >> 16).Byte(v >> 8).Byte(v);

        public ByteWriter Long(long v) => Int((int)(v >> 32)).Int((int)v);

        public ByteWriter Utf(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? string.Empty);
            Short(b.Length);
            bytes.AddRange(b);
            return this;
        }

        public ByteWriter Raw(byte[] b) { bytes.AddRange(b); return this; }

        public byte[] ToArray() => bytes.ToArray();
    }

    /// <summary>Reads a request's fields in the order the client's command wrote them.</summary>
    public sealed class ByteReader
    {
        private readonly byte[] data;
        private int pos;

        public ByteReader(byte[] data, int pos = 0)
        {
            this.data = data;
            this.pos = pos;
        }

        public int Position => pos;

        public int Remaining => data.Length - pos;

        public int Byte()
        {
            Need(1);
            return (sbyte)data[pos++];
        }

        public bool Bool() => Byte() != 0;

        public int Short()
        {
            Need(2);
            int v = (short)(data[pos] << 8 | data[pos + 1]);
            pos += 2;
            return v;
        }

        public int Int()
        {
            Need(4);
            int v = data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3];
            pos += 4;
            return v;
        }

        public long Long() => (long)Int() << 32 | (uint)Int();

        public string Utf()
        {
            int n = (ushort)Short();
            Need(n);
            string s = Encoding.UTF8.GetString(data, pos, n);
            pos += n;
            return s;
        }

        public byte[] Rest()
        {
            byte[] b = new byte[Remaining];
            Array.Copy(data, pos, b, 0, b.Length);
            pos = data.Length;
            return b;
        }

        private void Need(int n)
        {
            if (pos + n > data.Length)
            {
                throw new FormatException("request too short: needs " + n + " bytes at " + pos + " of " + data.Length);
            }
        }
    }
}
