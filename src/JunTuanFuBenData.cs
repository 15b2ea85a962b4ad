using UnityEngine;

/// <summary>
/// One row of the guild dungeon table, with fields in column order.
/// </summary>
public class JunTuanFuBenData  {
	
	/*
	 数字编号	副本名称	副本描述	前序编号	后序编号	怪物位置1	怪物位置2
	 怪物位置3	怪物位置4	怪物位置5	怪物位置6	怪物位置7	阵法编号	获得功勋	内部章节	BOSS图片展示
	 章节场景	Boss出现	压制力	经验系数
	*/
	public int id;
	public string name;
	public string miaoShu;
	public int qianXuId;
	public int houXuId;
	public int weiZhi1;
	public int weiZhi2;
	public int weiZhi3;
	public int weiZhi4;
	public int weiZhi5;
	public int weiZhi6;
	public int weiZhi7;
	public int zhenFaId;
	public int gongXun;
	/// <summary>
	/// Holds the chapter inside the dungeon.
	/// </summary>
	public int INT; // INT为保留字段，直接利用会报错，所以暂时修改为INT来标识副本内的章节
	public string fuBenTuBiao;
	public string changJing;
	public bool boss;
	public float yaZhi;
	public int dengJiXiaXian;
	public string yinXiao;
	public string teShuDiaoLuoID;
	public float teShuDiaoLuoGaiLv;
	public int junTuanKaiQiLevel;
	public int yunFenID;
	public float jiaCheng;
}
