/*
 * Sends a hand-built debug message to the game server. The body's "type" and "value" entries are
 * parallel comma-separated lists, and each type names how its value is written after the lead byte
 * 10. For type "byte,int,utf" and value "3,100,abc" the buffer holds 10, 3, 100 and "abc", then
 * goes out via sendBlock with SendDebugDCResponse.
 */
using game.facade.net;
using game.model.netip;
using game.util;
using PureMVC.Interfaces;
using System;
using game.model.proxy;
using game.model.proxy.app;

//发送DC消息转成byte数组
namespace game.controller.net.debug
{
    public class SendDCCommand : GameBaseCommand
    {
        public SendDCCommand()
        {
        }

        public override void execute(INotification notification)
        {
            Dictionary dic = (Dictionary)notification.Body;
            sendToServer((string)dic["type"], (string)dic["value"]);
        }

        protected void sendToServer(string typeValue, string value)
        {
            // Split keeps empty pieces, so "int,,utf" gives three entries, and a utf value can
            // never contain a comma.
            string[] tyValues = typeValue.Split(new char[] { ',' });
            string[] values = value.Split(new char[] { ',' });
            //参数长度需要一致
            if (tyValues.Length != values.Length)
            {
                // Mismatched counts drop the request silently: nothing is logged or sent.
                return;
            }
            com.game.net.IByteBuffer bf = game.util.ByteBufferFactory.getNewByteBuffer();
            bf.writeByte(10);
            try
            {
                for (int i = 0; i < tyValues.Length; i++)
                {
                    string ty = tyValues[i];
                    if (ty == "byte")
                    {
                        bf.writeByte(Convert.ToInt32(values[i]));
                    }
                    else if (ty == "int")
                    {
                        bf.writeInt(Convert.ToInt32(values[i]));
                    }
                    else if (ty == "short")
                    {
                        bf.writeShort(Convert.ToInt32(values[i]));
                    }
                    else if (ty == "boolean")
                    {
                        bf.writeBoolean(Convert.ToBoolean(values[i]));
                    }
                    else if (ty == "utf")
                    {
                        bf.writeUTF(values[i]);
                    }
                    else if (ty == "long")
                    {
                        bf.writeLong(Convert.ToInt64(values[i]));
                    }
                    else
                    {
                        // An unknown type name aborts the whole message, so a partly filled buffer
                        // is never sent.
                        log("unknow type :" + ty);
                        return;
                    }

                }

                getConnect().sendBlock(bf, new SendDebugDCResponse(), 2u);
            }
            catch (Exception e)
            {
                // Conversion errors, such as a non-numeric int value or a boolean other than True
                // or False, land here and also stop the send.
                log("send error  :" + e.Message);
            }

        }

        public GameConnectServer getConnect()
        {
            return (GameConnectServer)NetFacade.GetInstance().RetrieveProxy(ProxyName.GAMESERVER_PROXY);
        }
    }
}
