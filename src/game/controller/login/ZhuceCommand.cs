/*
 * Sends a registration with the body's "name" and "password" as UTF strings after the header, on
 * connection 2 with no response object. These keys differ from the "realName" key that
 * RegistDCCommand reads.
 */
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Interfaces;
using System.Collections.Generic;

namespace game.controller.login
{
	public class ZhuceCommand : NetBaseCommand
	{
		public ZhuceCommand()
		{
		}

        public override void execute(INotification notification)
        {
            Dictionary dic = notification.Body as Dictionary;
            IByteBuffer msg = getByteBuffer();
            msg.writeByte(1);
            msg.writeByte(6);
            msg.writeUTF((string)dic["name"]);
            msg.writeUTF((string)dic["password"]);
            getConnect().send(msg, 2u);
        }
	}
}
