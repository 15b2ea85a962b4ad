namespace com.game.net
{
	/// <summary>
	/// A growable big-endian byte buffer with separate absolute read and write positions. Strings
	/// are a 16-bit unsigned byte count followed by UTF-8 (Java's readUTF/writeUTF form). Reading
	/// past the write position throws.
	/// </summary>
	public interface IByteBuffer
	{
		int readInt();

		/// <summary>
		/// Signed: 0xFF reads as -1.
		/// </summary>
		sbyte readByte();

		int readUnsignedByte();

		short readShort();

		long readLong();

		bool readBoolean();

		string readUTF();

		byte[] readBytes(int length);

		void writeByte(int value);

		void writeShort(int value);

		void writeInt(int value);

		void writeLong(long value);

		void writeBoolean(bool value);

		void writeUTF(string value);

		void writeBytes(byte[] bytes, int offset, int length);

		/// <summary>
		/// Appends length bytes from src's read position and moves src's read position past them.
		/// </summary>
		void writeByteBuffer(IByteBuffer src, int length);

		/// <summary>
		/// Bytes between the read and the write position.
		/// </summary>
		int available();

		int getReadPos();

		void setReadPos(int pos);

		int getWritePos();

		/// <summary>
		/// Bytes written in all, i.e. the write position.
		/// </summary>
		int Length();

		/// <summary>
		/// The backing array itself, not a copy; positions index into it.
		/// </summary>
		byte[] getRawBytes();

		/// <summary>
		/// Moves the unread bytes to the front, so the read position becomes 0.
		/// </summary>
		void pack();

		void Clear();
	}
}
