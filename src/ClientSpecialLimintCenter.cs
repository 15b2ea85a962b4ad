/*
 * Maps a fixed set of integer ids to raw string parameters read from a tab-separated table and
 * converts them to numbers when asked. The constructor registers each listed id with a null value.
 * init then fills only those ids from the fourth column and ignores rows for any other id. The
 * getters convert the stored string to a number, or to one half of an underscore-separated pair,
 * and return -1 for an id that was never registered.
 */
using System;
using System.Collections.Generic;
public class ClientSpecialLimintCenter
{
	//goumai guanqia xiaohao 
	public const int GouMaiGuanQiaXiaoHaoID=101;
	
	//zhaoxian xiaohao leixin
	public const int ZhaoXianXiaoHaoWupinID=112;
	
	//zhaoxian xiaohao jinbi
	public const int ZhaoXianXiaoHaoYuanBaoID = 102;

	//shuaxinjingyanfuben;
	public const int ShuaXinJingYanFubenXiaoID= 103;
	
	
	//chongzhu额外消耗 花费的唯一物品（与vip无关）这个消耗不触发 vip的额外消耗
	public const int ChongzhuXiaohaoID=111;
	
	//签到 
	public const   int QianDaoLevelID=301;
	//竞技场
	public const   int JingjiLeveLID=302;
	//掠夺
	public const int LveDuoLevelID=303;
	//保护宗主
	public const int BaohuGangShouLevelID=304;
		
	//境脉 
	public const int JingMaiQiangHuaLevelID=305;
	//高手副本
	public const int GaoShouFubenLevelID=306;
	//大摄
	public const   int DasheLevelID=307;
	//开服礼包
	public const   int KaiFuLibaoLevelID=308;
	//重铸
	public const   int ChongzhuLevelID=309;

	public const int DiziXiLianLevelID=311;

	public const int BuBaiLevelID=312;

	public const int PaiHangBangID=313;

	public const int JinJieID=314;

	public const int JunTuanID=315;

	//赵县刷新
	public const int ZhaoXianFreshID = -1;

	public const int EwaiYuanShenGetID=601;

	//升星镜头是否开启
	public const int ShengXingID=326;

	//购买功能
	public const int PurchaseLevelID=327;

	//扫荡
	public const int SaoDangLevelID=328;

	/// <summary>
	/// This id is not registered in the constructor, so every getter returns -1 for it.
	/// </summary>
	public const int JuntuanVIPLEVELID=329;

	public const int JuntuanCostID=707;

	
	
	private static ClientSpecialLimintCenter instance;
	
	/// <summary>
	/// Keys exist only from the constructor; init overwrites values but never adds keys.
	/// </summary>
	Dictionary<int,string> datas;

	public ClientSpecialLimintCenter()
	{
		datas= new Dictionary<int, string>();
		datas.Add(GouMaiGuanQiaXiaoHaoID,null);
		datas.Add(ZhaoXianXiaoHaoWupinID,null);
		datas.Add(ZhaoXianXiaoHaoYuanBaoID,null);
		datas.Add(ShuaXinJingYanFubenXiaoID,null);
		datas.Add(ChongzhuXiaohaoID,null);
		datas.Add(QianDaoLevelID,null);
		datas.Add(JingjiLeveLID,null);
		datas.Add(LveDuoLevelID,null);
		datas.Add(BaohuGangShouLevelID,null);
		datas.Add(JingMaiQiangHuaLevelID,null);
		datas.Add(GaoShouFubenLevelID,null);
		datas.Add(DasheLevelID,null);
		datas.Add(KaiFuLibaoLevelID,null);
		datas.Add(ChongzhuLevelID,null);
		datas.Add(DiziXiLianLevelID,null);
		datas.Add(BuBaiLevelID,null);
		datas.Add(PaiHangBangID,null);
		datas.Add(JinJieID,null);
		datas.Add(JunTuanID,null);
		datas.Add(EwaiYuanShenGetID,null);
		datas.Add(ShengXingID,null);
		datas.Add(PurchaseLevelID,null);
		datas.Add(SaoDangLevelID,null);
		datas.Add(JuntuanCostID,null);
	}
	public  static ClientSpecialLimintCenter getSelf()
	{
		if(instance==null)
		{
			instance= new ClientSpecialLimintCenter();
		}
		
		return instance;
	}
	
	public double getCanShu(int id)
	{
		if(datas.ContainsKey(id))
		{
			return System.Convert.ToDouble(datas[id]);
		}
		return -1F;
	}

	/// <summary>
	/// Like getCanShu, this returns 0 for a registered but unfilled id and -1 for an unknown one.
	/// </summary>
	public int getLevelLimit(int id)
	{
		if(datas.ContainsKey(id))
		{
			return System.Convert.ToInt32( datas[id]);
		}
		return -1;
	}

	/// <summary>
	/// Returns the part before the first underscore, so "5_10" gives 5. A registered id that is
	/// still null throws NullReferenceException on Split.
	/// </summary>
	public int getDaoJuXiaoIDLimit(int id)
	{
		int value=-1;

		if(datas.ContainsKey(id))
		{
			value = System.Convert.ToInt32( datas[id].Split('_')[0]);
		}
		return value;
	}
	/// <summary>
	/// Returns the part after the first underscore, so "5_10" gives 10. A value with no underscore
	/// throws IndexOutOfRangeException.
	/// </summary>
	public int getDaoJuXiaoNumberLimit(int id)
	{
		int value=-1;
		
		if(datas.ContainsKey(id))
		{
			value = System.Convert.ToInt32( datas[id].Split('_')[1]);
		}
		return value;
	}



	public void init(string[] txts)
	{
		// Two leading rows are skipped. Column 0 is the id and column 3 the value, and a later row
		// with the same id overwrites an earlier one.
		for(int i=2;i<txts.Length;i++)
		{
			string txt= txts[i];
			if(txt.Length == 0)
			{ 
				continue; 
			}	
			string[] split = txts[i].Split('\t');
			int  m= System.Convert.ToInt32(split[0]);
			if(datas.ContainsKey(m))
			{
				datas[m]= split[3];
			}
		}
	}


}
