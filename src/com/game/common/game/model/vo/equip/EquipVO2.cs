/*
 * EquipVO2 describes one equipment item, filled either from a buffer by bytesRead or from config
 * by getEquipVO. bytesRead follows a fixed order that ends with the star fields, and SetAttr reads
 * a byte count and then that many type and value string pairs. getEquipVO sets level and quality
 * to 1 and parses the base, growth and extra attributes from the config entry's strings.
 */
using UnityEngine;
using System.Collections.Generic;
using game.model.vo.goods;
using game.model.vo;
using com.game.net;
using game.log;
using System;
using com.game.common.game.model.vo.equip;
namespace com.game.common.game.model.vo.equip
{
	public class EquipVO2 : IEntity
	{
		/*唯一ID*/
		public long onlyId;
		
		/*配表ID*/
		public int equipId;
		
		/*强化等级*/
		public int lv;
		
		/*品质*/
		public int smaQuality;
		
		/*初始属性*/
		public int chushi;
		
		/*成长*/
		public string chengzhang;
		
		/*下强化等级*/
		public int nextLv;
		
		/*强化花费*/
		public int money;
		
		/*名字*/
		public string name;

		/*星星数量*/
		public int starLv;
		//当前增加值
		public int currentAdd;
		//下一级增加值
		public int nextAdd;
		//当前升星石增加
		public int starTaoLv;
		//当前升星石提升加成
		public int starTaoAdd;

		
		/*基础属性*/
		public List<Attribute> listBasic=new List<Attribute>();
		
		/*附加属性*/
		public List<Attribute> listAppend=new List<Attribute>();
		
		/*下级强化属性*/
		public List<Attribute> listNextQiangHua=new List<Attribute>();
		
		public EquipVO2() {
		}
		
		public void bytesWrite (IByteBuffer data)
		{
			
		}
		
		public void bytesRead (IByteBuffer data)
		{
			onlyId = data.readLong ();//唯一ID
			equipId = data.readInt ();//配表ID
			lv = data.readShort ();//裝備強化等級
			smaQuality=data.readByte();//裝備小品質
			chushi=data.readInt();//初始属性
			chengzhang=data.readUTF();//屬性成长
			nextLv=data.readShort();//裝備強化下級級數
			money=data.readInt();//强化消费
			
			// The order in the buffer is basic, then next-level, then appended attributes, which
			// differs from the order the fields are declared; the lists are only appended to, so a
			// second read adds to them.
			SetAttr (listBasic, data);//基础属性
			SetAttr (listNextQiangHua, data);//下级强化属性
			SetAttr (listAppend, data);//附加属性
			name=data.readUTF();
			try
			{
			// The five star ints follow name, in this order.
			starLv = data.readInt();
			currentAdd = data.readInt();
				nextAdd = data.readInt();
				starTaoLv = data.readInt();
				starTaoAdd = data.readInt();
			}catch(Exception)
			{
				throw;
			}
		}
		private void SetAttr(List<Attribute> list,IByteBuffer data){
			int length = data.readByte ();//基础属性数量
			for(int i = 0;i<length;++i){
				Attribute attribute = new Attribute ();
				attribute.typeAttr = data.readUTF ();//基础属性名字
				attribute.valueAttr = data.readUTF();//基础属性值
				list.Add(attribute);
			}
		}
		
		/// <summary>
		/// 根据装备配表ID获取对应的装备信息
		/// </summary>
		/// <param name="id">Identifier.</param>
		public void getEquipVO(int id)
		{
			this.equipId=id;//装备ID
			this.lv=1;//装备等级
			this.smaQuality=1;//装備小品質
			EquipData data = EquipConfigData.getSelf().getEquipData(this.equipId);
			//装备基础属性
			string[]strs= data.shuXingDef.Split(':');
			Attribute attr1 = new Attribute ();
			attr1.typeAttr = strs[0];//属性名称
			attr1.valueAttr = strs[1].Split('_')[0];//属性数值
			this.chushi=int.Parse(strs[1].Split('_')[0]);
			listBasic.Add (attr1);
			
			//装備成长
			this.chengzhang=data.chengZhang.Split('_')[0];
			
			//装备品质属性
			if(data.shuXingFuJia!="-1"){
				strs=data.shuXingFuJia.Split(';');
				for(int i=0;strs.Length>i;i++){
					string[]value=strs[i].Split(':');
					Attribute attr =new Attribute();
					attr.typeAttr=value[0];
					attr.valueAttr=value[1];
					listAppend.Add(attr);
				}
			}
		}
		
	}
}
