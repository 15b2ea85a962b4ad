/*
 * Sends the notification body as chat text: bytes 28 and 1, then the string via writeUTF, on
 * connection 2 with plain send and no response handler. ChatInitCommand uses the same first byte
 * with 2.
 */
using System;
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.net.clientconnect;
using game.model.proxy.roles;
using game.util;
using PureMVC.Interfaces;
using game.controller;

namespace com.game.net.game.controller.chat.ChatSendCommand
{
    public class ChatSendCommand : global::game.controller.NetBaseCommand
    {
        public ChatSendCommand()
        {
        }

        public override void execute(INotification notification)
        {
            IByteBuffer buff = getByteBuffer();
            buff.writeByte(28);
            buff.writeByte(1);
            String chatInfo = (String)notification.Body;
            buff.writeUTF(chatInfo);
            getConnect().send(buff,2u);
        }
    }
}
