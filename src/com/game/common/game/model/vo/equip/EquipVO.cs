/*
 * EquipVO replaces GoodsVO's read with an equipment layout: the goods fields, then quality, type,
 * owner name, level and growth text, then two attribute lists. Each Attribute holds a type and a
 * value, both kept as the strings read from the buffer.
 */
using System;
using System.Collections.Generic;
using game.model.vo.goods;
using com.game.net;
namespace com.game.common.game.model.vo.equip
{
	public class EquipVO:GoodsVO
	{
		//服务器传得装备内容
		public int bigQuality;
		
		//装备的小品质
		public int smaQuality;
		
		//装备类型
		public int ztype;

		//被哪位弟子装备的
		public string diziName;
		
		//战甲的等级
		public int level;
		
		//成长
		public string chengZhang;
		
		public List<Attribute> listBasic = new List<Attribute>();

		public List<Attribute> listAppend = new List<Attribute>();

		public EquipVO ()
		{

		}

		public override void bytesRead (IByteBuffer data)
		{
			// Does not call the base read: loc and num are single bytes here, where GoodsVO reads
			// shorts.
			loc= data.readByte();
			id = data.readInt();
			num= data.readByte();
			lastTimes = data.readInt();
			isLock = data.readBoolean();
			bigQuality = data.readByte();
			smaQuality = data.readByte();
			ztype =  data.readByte();
			diziName=data.readUTF();
			level = data.readByte();
			chengZhang = data.readUTF ();
			// The lists are created with the object and only appended to, so reading twice into
			// the same object doubles their contents; basic attributes come before appended ones.
			SetAttr (listBasic, data);
			SetAttr (listAppend, data);
		}

		
		/// <summary>
		/// Reads the attribute count byte, then the type and value strings of each attribute.
		/// </summary>
		private void SetAttr(List<Attribute> list,IByteBuffer data)
		{
			int length = data.readByte();
			for(int i = 0;i<length;++i)
			{
				Attribute attribute = new Attribute();
				attribute.typeAttr = data.readUTF();
				attribute.valueAttr = data.readUTF();
				list.Add(attribute);
			}
		}
	
	}

	public class Attribute
	{
		public string typeAttr;
		
		public string valueAttr;
		
		public Attribute ()
		{
			
		}
	}
}
