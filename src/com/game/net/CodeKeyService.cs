/*
 * Handles the server message that carries a new message key, and builds a login request.
 * processMessage reads the key string and runs its UTF-8 bytes through DefaultCodeKit.coding with
 * the client's current key. It then stores the result as the client's new key.
 */
using game.log;
using game.util;
using StringUtils = com.game.util.StringUtils;

namespace com.game.net
{
    /// <summary>
    /// 密码改变后的服务器返回
    /// msgType != 0 复杂消息
    /// msgType == 0 简单消息 / msgValue == 0请求 / msgValue === 1响应 / service ServerService
    /// </summary>
    public class CodeKeyService : BaseResponse, IService
    {
        private NetClient client;

        public CodeKeyService(NetClient client)
        {
            this.client = client;
        }

        public void processMessage(IByteBuffer data)
        {
            string codeKey = data.readUTF();
            byte[] bb = System.Text.Encoding.GetEncoding("utf-8").GetBytes(codeKey);
            int byteOffset = 0;
            int length = bb.Length;

            // coding is given the byte array and returns nothing that is used, so the result is
            // read back from bb itself.
            DefaultCodeKit.coding(bb, byteOffset, length, client.CodeKey);

            codeKey = StringUtils.getString(bb);
            client.CodeKey = codeKey;
            Log.log("收到消息密钥");
        }

        public override void onSuccess(IByteBuffer data)
        {

        }

        public static IByteBuffer getLoginMessage(string username, string password)
        {
            IByteBuffer imessage = ByteBufferFactory.getNewByteBuffer();
            // Layout: two leading bytes, then username and password as UTF strings, then two int
            // zeros.
            imessage.writeByte(2);
            imessage.writeByte(1);
            imessage.writeUTF(username);
            imessage.writeUTF(password);
            imessage.writeInt(0);
            imessage.writeInt(0);
            return imessage;
        }
    }
}
