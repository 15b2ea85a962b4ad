/*
 * Holds three commands that share first byte 9 and a Dictionary<string, object> body; they differ
 * in the second byte and the response object. EquipUnloadCommand (9) and ZhuangBei_EquipCommand
 * (8) write the same layout of diziOnlyId, diziId, equipOnlyId and equipId, so only the second
 * byte and the response type tell those requests apart. SkillUnloadCommand (7) sends diziOnlyId
 * and diziId, then addrInt as a single byte.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.controller;
using com.game.net.game.model.response.Equip;
using game.log;

namespace com.game.net.game.controller.Equip
{
	public class EquipUnloadCommand : NetBaseCommand
	{
		public EquipUnloadCommand()
		{
		}

		public override void execute (INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(9);
			bytes.writeByte(9);
			
			// Each key must exist and hold the exact boxed type cast below, long or int, or the
			// lookup or the unboxing throws.
			Dictionary<string, object> data = (Dictionary<string, object>)notification.Body;
			
			//弟子信息
			bytes.writeLong((long)data["diziOnlyId"]);
			bytes.writeInt((int)data["diziId"]);
			//装备信息
			bytes.writeLong((long)data["equipOnlyId"]);
			bytes.writeInt((int)data["equipId"]);
			
			getConnect().sendBlock(bytes,new EquipUnloadResponse(),2u);
			Log.log("Send WuXueZhuangBei Request");
		}
	}

    // 技能卸载
    public class SkillUnloadCommand : NetBaseCommand
    {
        public SkillUnloadCommand()
		{

		}
        public override void execute(INotification notification)
        {
            IByteBuffer bytes = getByteBuffer();
            bytes.writeByte(9);
            bytes.writeByte(7);
            Dictionary<string, object> data = (Dictionary<string, object>)notification.Body;
            bytes.writeLong((long)data["diziOnlyId"]);
            bytes.writeInt((int)data["diziId"]);
            // addrInt must be a boxed int, although only one byte of it goes out.
            bytes.writeByte((int)data["addrInt"]);
            getConnect().sendBlock(bytes, new SkillUnloadResponse(), 2u);
        }
    }

	// 更换装备
	public class ZhuangBei_EquipCommand : NetBaseCommand
	{
		public ZhuangBei_EquipCommand()
		{

		}

		public override void execute(INotification notification)
		{
			IByteBuffer bytes = getByteBuffer();
			bytes.writeByte(9);
			bytes.writeByte(8);
			Dictionary<string, object> data = (Dictionary<string, object>)notification.Body;

			//弟子信息
			bytes.writeLong((long)data["diziOnlyId"]);
			bytes.writeInt((int)data["diziId"]);

			//装备信息
			bytes.writeLong((long)data["equipOnlyId"]);
			bytes.writeInt((int)data["equipId"]);
			getConnect().sendBlock(bytes, new ChangeZhuangBeiResponse(), 2u);
			Log.log("Send WuXueZhuangBei Request");
		}
	}
}
