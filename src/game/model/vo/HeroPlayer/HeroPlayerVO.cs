/*
 * Holds a role summary read from the stream and a list of such roles. bytesRead also consumes an
 * optional five-byte trailer.
 */
using System.Collections;
using com.game.common.game;
using game.log;

namespace game.model.vo.HeroPlayer
{
	public class HeroPlayerVO:IEntity
	{
		public string roleName;//侠名
		public int roleId;//角色ID
		public int sex;//性别
		public int camp;//阵营
		public int grade;//层数
		public int selected;//是否已经选择角色
		public int mid;
		public int liveState;//活动状态
		public bool value = false;
		// 登录主角时定义
		public ArrayList heroList = new ArrayList();
		public string jionServer;
		
		/**
		 * 储存主角列表 
		 */
		public void setHeroList(HeroPlayerVO hero)
		{
			this.heroList.Add(hero);
		}
		
		public ArrayList getHeroList()
		{
			return this.heroList;
		}
		
		public void bytesRead(com.game.net.IByteBuffer data)
        {
            roleName = data.readUTF();
			roleId = data.readInt();
			sex = data.readByte();
			camp = data.readByte();
			grade = data.readByte();
			selected = data.readByte();
            mid = data.readByte();
			liveState = data.readByte();
			//跟本确认服务器
			this.jionServer = "1:1";
			
			// Saves the read position, then accepts the next five bytes only if they equal the
			// fixed values in order. On any mismatch or read exception it rewinds, so the trailer
			// is consumed only when it is fully present.
			int len = data.getReadPos();
			bool vl = true;
			try {
				if (vl) vl = data.readByte()==0;
				if (vl) vl = data.readByte()==3;
				if (vl) vl = data.readByte()==49;
				if (vl) vl = data.readByte()==58;
				if (vl) vl = data.readByte()==49;
			} catch (System.Exception ex) {
				vl = false;
				Log.LogError("Login ReadUTF 33-44:"+ex);
			}
			
			if (!vl) {
				data.setReadPos(len);
			}
        }

        public void bytesWrite(com.game.net.IByteBuffer data)
        {
            
			// Writes the first seven fields in bytesRead order, leaving out liveState and the
			// trailer.
			data.writeUTF(roleName);
			data.writeInt(roleId);
			data.writeByte(sex);
			data.writeByte(camp);
			data.writeByte(grade);
			data.writeByte(selected);
			data.writeByte(mid);
        }
	}
}
