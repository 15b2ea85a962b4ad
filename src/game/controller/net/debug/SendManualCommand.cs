/*
 * Debug command that turns two comma-separated strings, one of type names and one of values, into
 * a raw game-server packet. execute pulls "type" and "value" from the notification's Dictionary.
 * sendToServer then pairs them by index, writes a leading byte 10 and one field per pair, and
 * sends through the GAMESERVER_PROXY connection.
 */
using System;
using com.game.net;
using game.facade.net;
using game.model.proxy;
using game.model.proxy.app;
using game.util;
using game.log;

namespace game.controller.net.debug
{
    public class SendManualCommand : GameBaseCommand
    {
        public SendManualCommand()
            : base()
        {
			
        }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            Dictionary d = (Dictionary)notification.Body;

            this.sendToServer((string)d["type"], (string)d["value"]);
            Log.log("发送成功");
        }

        /// <summary>
        /// Example: typeValue "byte,int" with value "3,100" writes 10, then byte 3, then int 100.
        /// </summary>
        protected void sendToServer(string typeValue, string value)
        {
            string[] tmpType = typeValue.Split(',');
            string[] tmpValue = value.Split(',');

            // Mismatched counts, such as "int,int" with "5", drop the request silently without
            // sending.
            if (tmpType.Length != tmpValue.Length)
            {
                return;
            }

            IByteBuffer bytes = ByteBufferFactory.getNewByteBuffer();
			
            bytes.writeByte(10);

            // A conversion failure, such as "abc" for an int, jumps to the catch before send, so
            // nothing goes out.
            try
            {
                for (int i = 0; i < tmpType.Length; i++)
                {
                    string type = tmpType[i];
                    // Names must match exactly; Split does not trim, so "int, int" yields " int"
                    // and reaches the unknown-type branch.
                    if (type == "byte")
                    {
                        bytes.writeByte(Convert.ToInt32(tmpValue[i]));
                    }
                    else if (type == "int")
                    {
                        bytes.writeInt(Convert.ToInt32(tmpValue[i]));
                    }
                    else if (type == "short")
                    {
                        bytes.writeShort(Convert.ToInt32(tmpValue[i]));
                    }
                    else if (type == "boolean")
                    {
                        bytes.writeBoolean(Convert.ToBoolean(tmpValue[i]));
                    }
                    else if (type == "utf")
                    {
                        bytes.writeUTF(tmpValue[i]);
                    }
                    else if (type == "long")
                    {
                        bytes.writeLong(Convert.ToInt64(tmpValue[i]));
                    }
                    else
                    {
                        // An unknown name abandons the whole packet even after earlier fields were
                        // written.
                        this.log("unknow type :" + type);
                        return;
                    }
                }
                //得到游戏服务器的连接
                GameConnectServer connect = this.getConnect() as GameConnectServer;
                //发送数据
                connect.send(bytes, 2);
                trace("debugsend-----------");
            }
            catch (Exception error)
            {
                this.log("send error  :" + error.Message);
            }
			
        }

        /// <summary>
        /// Throws InvalidCastException if a different proxy type is registered under that name.
        /// </summary>
        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }

    }
}
