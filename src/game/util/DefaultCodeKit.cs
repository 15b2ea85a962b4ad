using System.Text;
using com.game.net;
using game.net;

namespace game.util
{
	/// <summary>
	/// Codes bytes by XOR with the key's UTF-8 bytes in turn, the key index starting at 0 on every
	/// call; coding twice with the same key gives the bytes back.
	/// </summary>
	public class DefaultCodeKit : ICodeKit
	{
		/// <summary>
		/// Turns on BaseClient's socket logging.
		/// </summary>
		public static bool DEBUG = false;

		public DefaultCodeKit(string key)
		{
			CodeKey = key;
		}

		public string CodeKey { get; set; }

		/// <summary>
		/// pos is an absolute index into the buffer's raw bytes.
		/// </summary>
		public void coding(IByteBuffer bytes, int pos, int len)
		{
			coding(bytes.getRawBytes(), pos, len, CodeKey);
		}

		public static void coding(byte[] bytes, int offset, int length, string key)
		{
			byte[] keyBytes = Encoding.UTF8.GetBytes(key);
			if (keyBytes.Length == 0)
			{
				return;
			}
			for (int i = 0; i < length; i++)
			{
				bytes[offset + i] ^= keyBytes[i % keyBytes.Length];
			}
		}
	}
}
