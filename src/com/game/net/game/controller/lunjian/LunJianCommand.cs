/*
 * Holds three LunJian requests, each sent with send on connection 2 and no response object
 * attached. They share the first header byte and differ in the second. The award claim and the
 * info query carry no payload, while the ranking query appends the body as an int.
 */
using System;
using game.controller;
using game.util;
using com.game.net;
using game.log;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace com.game.net.game.controller.lunjian
{
    public class GetAwardCommand : NetBaseCommand
    {
        public GetAwardCommand() : base() { }

        public override void execute(PureMVC.Interfaces.INotification notification)
        {
            IByteBuffer data = this.getByteBuffer();
            data.writeByte(12);
            data.writeByte(9);
            this.getConnect().send(data, 2u);
        }
    }
}

public class GetLunJianInfoCommand : NetBaseCommand
{
    public GetLunJianInfoCommand() : base() { }

    public override void execute(INotification notification)
    {
        IByteBuffer data = this.getByteBuffer();

        data.writeByte(12);
        data.writeByte(1);

        this.getConnect().send(data, 2u);
    }
}

namespace com.game.net.game.controller.lunjian
{
    public class GetPaiMingCommand : NetBaseCommand
    {
        public GetPaiMingCommand() : base() { }

        public override void execute(INotification notification)
        {
            // The body must fit in 16 bits, or Convert.ToInt16 throws OverflowException.
            int id = Convert.ToInt16(notification.Body);
            IByteBuffer data = this.getByteBuffer();

            data.writeByte(12);
            data.writeByte(2);
            data.writeInt(id);
            this.getConnect().send(data, 2u);
        }
    }
}
