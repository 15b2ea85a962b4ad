// Stand-in for the game's servers: the client's code kit (DefaultCodeKit) on the server side. The
// client codes every payload byte after the first with its connection's key; the server decodes
// with the same key. Server-to-client frames are sent plain.
using System.Text;

namespace StandIn.Wire
{
    public static class CodeKit
    {
        /// <summary>NetClient.DEFAULT_CODEKEY: the key every connection starts with.</summary>
        public const string DefaultKey = "codekey";

        /// <summary>XOR of bytes [offset, offset+length) with the key's bytes in turn, the key
        /// index starting at 0 on every call; applying it twice gives the bytes back.</summary>
        public static void Coding(byte[] bytes, int offset, int length, string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(key);
            for (int i = 0; i < length; i++)
            {
                bytes[offset + i] ^= k[i % k.Length];
            }
        }

        /// <summary>The string the key push carries so that the client installs realKey: its
        /// UTF-8 bytes are realKey's bytes coded with the default key.</summary>
        public static byte[] KeyPushBytes(string realKey)
        {
            byte[] b = Encoding.UTF8.GetBytes(realKey);
            Coding(b, 0, b.Length, DefaultKey);
            return b;
        }
    }
}
