/*
 * Static helpers that turn byte and object arrays into text, either as a bracketed list of
 * numbers, as concatenated element text, or by decoding bytes.
 */
using System.Text;

namespace com.game.util
{
	public class StringUtils
	{
		public StringUtils()
		{
		}
		/// <summary>
		/// Writes each byte as a decimal number with ", " between items inside brackets, so {7,
		/// 200} gives "[7, 200]" and an empty array gives "[]".
		/// </summary>
		public static string ToString(byte[] bytesCode)
		{
			StringBuilder builder = new StringBuilder("[");
			for (int i = 0; i < bytesCode.Length; i++)
			{
				if (i > 0)
				{
					builder.Append(", ");
				}
				builder.Append(bytesCode[i]);
			}
			builder.Append("]");
			return builder.ToString();
		}
		/// <summary>
		/// Appends each element's text with no separator or brackets, so {"a", 1} gives "a1"; a
		/// null element adds nothing.
		/// </summary>
		public static string ToString(object[] bytesCode)
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < bytesCode.Length; i++)
			{
				builder.Append(bytesCode[i]);
			}
			return builder.ToString();
		} 
		
		/// <summary>
		/// Encoding.Default depends on the runtime and system code page, so the same bytes can
		/// decode to different text on different machines.
		/// </summary>
		public static string getString( byte[] bytes )
		{
			string str = System.Text.Encoding.Default.GetString( bytes );
			return str;
		}
	}
}
