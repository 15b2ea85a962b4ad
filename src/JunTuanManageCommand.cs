/*
 * Sends every JunTuan request through one command. The type entry of a dictionary body picks the
 * second byte after the leading 53 and decides which other dictionary entries are written. Each
 * branch passes sendBlock a JunTuanManageResponse built with the same type, so the reply handler
 * knows which request it answers. The loading indicator is shown after the switch for every call.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using game.controller;
using com.game.net;
using game.facade;
using game.util;
using game.log;
using com.game.net.game.model.response;

public class JunTuanManageCommand : NetBaseCommand
{
	public JunTuanManageCommand()
	{

	}
	public override void execute(INotification notification)
	{
		com.game.log.UnityLog.log("execute==111");
		Log.log("execute==111");
		Log.LogError("execute==22222");
		Log.RuntimeLog("execute==33");
		Dictionary dic = (Dictionary)notification.Body;
		// The entry must be a boxed int; casting it through int lets a plain number select the
		// JunTuanType value.
		JunTuanType type = (JunTuanType)(int)dic["type"];

		IByteBuffer bytes = getByteBuffer();
		bytes.writeByte(53);
		// The second byte runs from 0 to 20 in case order; cases with no extra entries send only
		// the two leading bytes.
		switch (type)
		{
			//请求进入军团
			case JunTuanType.OpenJuntuan:
				bytes.writeByte(0);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//创建军团
			case JunTuanType.CreateJuntuan:
				bytes.writeByte(1);
				// The data entry is a string here and in ModifyDeclaration, written with writeUTF;
				// the other cases that read data expect a boxed int.
				bytes.writeUTF((string)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//请求军团列表
			case JunTuanType.JuntuanList:
				bytes.writeByte(2);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//请求军团成员列表
			case JunTuanType.ChengYuanList:
				bytes.writeByte(3);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//请求军团加入
			case JunTuanType.RequstJoin:

				bytes.writeByte(4);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);

				break;
			//请求加入宣言列表
			case JunTuanType.ShowRequstList:

				bytes.writeByte(5);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);

				break;
			//处理加入申请
			case JunTuanType.ResponseRequst:
				bytes.writeByte(6);

				// isAgree must be a boxed int, although only one byte of it is sent; id and page
				// follow it as ints.
				bytes.writeByte((int)dic["isAgree"]);
				bytes.writeInt((int)dic["id"]);
				bytes.writeInt((int)dic["page"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);

				break;
			
			//取消加入申请
			case JunTuanType.CancelRequst:
				bytes.writeByte(7);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//开除成员
			case JunTuanType.RemovePlayer:
				bytes.writeByte(8);
				// RemovePlayer, AppointLeader and AppointPosition all send the id and page
				// entries, and AppointPosition adds position after them.
				bytes.writeInt((int)dic["id"]);
				bytes.writeInt((int)dic["page"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//解散军团
			case JunTuanType.DismissJuTuan:
				bytes.writeByte(9);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//修改宣言
			case JunTuanType.ModifyDeclaration:
				bytes.writeByte(10);
				bytes.writeUTF((string)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//军团职位任命
			case JunTuanType.AppointPosition:
				bytes.writeByte(11);
				bytes.writeInt((int)dic["id"]);
				bytes.writeInt((int)dic["page"]);
				bytes.writeInt((int)dic["position"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//军团长任命
			case JunTuanType.AppointLeader:
				bytes.writeByte(12);
				bytes.writeInt((int)dic["id"]);
				bytes.writeInt((int)dic["page"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//军神膜拜
			case JunTuanType.MoBai:
				bytes.writeByte(13);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//军团升级
			case JunTuanType.Upgrate:
				bytes.writeByte(14);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//退出军团
			case JunTuanType.Quit:
				bytes.writeByte(15);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			//使用元宝升级
			case JunTuanType.UpgrateUseYB:
				bytes.writeByte(16);
				bytes.writeInt((int)dic["data"]);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			// Bytes 17 to 20 carry no payload beyond the two leading bytes.
			case JunTuanType.OpenJunTuanFuBen:
				bytes.writeByte(17);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			case JunTuanType.GongDaJunTuanFuBenGuanKa:
				Log.log("JTMCommand");
				bytes.writeByte(18);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			case JunTuanType.RefreshNewJunTuanFuBen:
				bytes.writeByte(19);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
			case JunTuanType.TuiSongJunTuanFuBenXinXi:
				bytes.writeByte(20);
				getConnect().sendBlock(bytes, new JunTuanManageResponse(type), 2u);
				break;
		}
		// Runs after the switch for every type, including a type that matches no case and so sends
		// nothing.
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING",true);
	
	}
}
