/*
 * Supplies the IByteBuffer implementation: a byte array with separate read and write positions,
 * holding multi-byte values big-endian. Writes append at writePos and enlarge the array when
 * needed. Reads consume from readPos and throw once they would pass writePos. pack and Clear reuse
 * the same array for later data.
 */
using System;
using System.Text;
using com.game.net;

namespace game.util
{
	/// <summary>
	/// Makes empty buffers; the capacity is only a first size, and writes grow the buffer.
	/// </summary>
	public class ByteBufferFactory
	{
		public static IByteBuffer getNewByteBuffer()
		{
			return new ByteBuffer(64);
		}

		public static IByteBuffer getNewByteBuffer(int capacity)
		{
			return new ByteBuffer(capacity);
		}

		private class ByteBuffer : IByteBuffer
		{
			private byte[] bytes;
			private int readPos;
			private int writePos;

			public ByteBuffer(int capacity)
			{
				// No array is smaller than 16 bytes, whatever capacity is asked for.
				bytes = new byte[Math.Max(capacity, 16)];
			}

			private int take(int count)
			{
				// The limit is the written data, not the array length, so unread space past
				// writePos can never be read.
				if (count < 0 || readPos + count > writePos)
				{
					throw new IndexOutOfRangeException("read of " + count + " bytes at " + readPos + " past the end " + writePos);
				}
				int pos = readPos;
				readPos += count;
				return pos;
			}

			private int put(int count)
			{
				if (writePos + count > bytes.Length)
				{
					// The array grows to at least double its size: with 16 bytes and writePos 14,
					// a writeInt needs 18 and gets 32.
					Array.Resize(ref bytes, Math.Max(writePos + count, bytes.Length * 2));
				}
				int pos = writePos;
				writePos += count;
				return pos;
			}

			public int readInt()
			{
				int p = take(4);
				// Big-endian: bytes 00 00 01 02 give 258, and a first byte of 0x80 or above gives
				// a negative int.
				return (bytes[p] << 24) | (bytes[p + 1] << 16) | (bytes[p + 2] << 8) | bytes[p + 3];
			}

			public sbyte readByte()
			{
				return (sbyte)bytes[take(1)];
			}

			public int readUnsignedByte()
			{
				return bytes[take(1)];
			}

			public short readShort()
			{
				int p = take(2);
				return (short)((bytes[p] << 8) | bytes[p + 1]);
			}

			public long readLong()
			{
				// The uint casts keep each half at 32 bits; without them a negative low half would
				// sign-extend over the high half. High 1 and low -1 give 0x1FFFFFFFF.
				long high = (uint)readInt();
				long low = (uint)readInt();
				return (high << 32) | low;
			}

			public bool readBoolean()
			{
				return bytes[take(1)] != 0;
			}

			public string readUTF()
			{
				int p = take(2);
				// The length is an unsigned two-byte value, 0 to 65535, read before the text.
				int length = (bytes[p] << 8) | bytes[p + 1];
				return Encoding.UTF8.GetString(bytes, take(length), length);
			}

			public byte[] readBytes(int length)
			{
				byte[] result = new byte[length];
				Array.Copy(bytes, take(length), result, 0, length);
				return result;
			}

			public void writeByte(int value)
			{
				int p = put(1);
				bytes[p] = (byte)value;
			}

			public void writeShort(int value)
			{
				int p = put(2);
				bytes[p] = (byte)(value >> 8);
				bytes[p + 1] = (byte)value;
			}

			public void writeInt(int value)
			{
				int p = put(4);
				bytes[p] = (byte)(value >> 24);
				bytes[p + 1] = (byte)(value >> 16);
				bytes[p + 2] = (byte)(value >> 8);
				bytes[p + 3] = (byte)value;
			}

			public void writeLong(long value)
			{
				// High half first, matching readLong.
				writeInt((int)(value >> 32));
				writeInt((int)value);
			}

			public void writeBoolean(bool value)
			{
				writeByte(value ? 1 : 0);
			}

			public void writeUTF(string value)
			{
				byte[] utf = Encoding.UTF8.GetBytes(value);
				// The limit matches the unsigned two-byte length that readUTF reads back.
				if (utf.Length > 0xFFFF)
				{
					throw new FormatException("string of " + utf.Length + " bytes is too long for writeUTF");
				}
				writeShort(utf.Length);
				writeBytes(utf, 0, utf.Length);
			}

			public void writeBytes(byte[] src, int offset, int length)
			{
				int pos = put(length);
				Array.Copy(src, offset, bytes, pos, length);
			}

			public void writeByteBuffer(IByteBuffer src, int length)
			{
				// The bytes are copied from the source's unread data starting at its read
				// position, and the source's read position is then advanced, so the copied bytes
				// count as consumed there.
				int from = src.getReadPos();
				if (length > src.available())
				{
					throw new IndexOutOfRangeException("copy of " + length + " bytes from a buffer holding " + src.available());
				}
				writeBytes(src.getRawBytes(), from, length);
				src.setReadPos(from + length);
			}

			public int available()
			{
				return writePos - readPos;
			}

			public int getReadPos()
			{
				return readPos;
			}

			public void setReadPos(int pos)
			{
				readPos = pos;
			}

			public int getWritePos()
			{
				return writePos;
			}

			public int Length()
			{
				// Counts every byte written, including those already read; available gives the
				// unread count.
				return writePos;
			}

			public byte[] getRawBytes()
			{
				// This is the internal array, not a copy, and it is usually longer than the data:
				// only the bytes before getWritePos are valid.
				return bytes;
			}

			public void pack()
			{
				int count = writePos - readPos;
				// Moves the unread bytes to the front: with readPos 10 and writePos 25, 15 bytes
				// move, and the positions become 0 and 15.
				Array.Copy(bytes, readPos, bytes, 0, count);
				readPos = 0;
				writePos = count;
			}

			public void Clear()
			{
				// Only the positions are reset; the array keeps its size and old contents, which
				// later writes overwrite.
				readPos = 0;
				writePos = 0;
			}
		}
	}
}
