/*
 * Parses the server's reply to a ZhaoXian request and republishes it as a ZhaoXianClent on the
 * "ZhaoXian_Facade" facade under the name "ZhaoXianClent". The reply has no sub-request code of
 * its own, so onSuccess picks the byte layout from the static ZhaoXianFacade.CurrentXiaoMoKuai,
 * which ZhaoXianCommand set just before sending. Each case builds a ZhaoXianClent tagged with that
 * code in XiaoMoKuai, so listeners can tell which fields were filled and which are left null or
 * zero. The small classes below are the containers those cases fill.
 */
using System.Collections.Generic;
using com.game.net;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;

public class ZhaoXianRespone:com.game.net.BaseResponse
    {
	public ZhaoXianRespone():base()
	{
	}

   /// <summary>
   /// A failed reply is turned into localized text by LanguageKit and shown as a system window. No
   /// ZhaoXianClent notification is posted, so listeners hear nothing about the failed request.
   /// </summary>
   public override void onFault(com.game.net.IByteBuffer data)
    {
        LanguageData languageData = LanguageKit.getLanguageReponse(data);
        NoticeManager.sendSysWindow(languageData);
    }

   public override void onSuccess(com.game.net.IByteBuffer data)
    {
        game.log.Log.log("招贤 Respone : "+ZhaoXianFacade.CurrentXiaoMoKuai);
        // Reads must follow the server's field order exactly, because the buffer has no field
        // markers. An unknown code reads nothing and posts nothing.
        switch (ZhaoXianFacade.CurrentXiaoMoKuai)
        {
            case 1:
                ZhaoXianClent zhaoxianClent1 = new ZhaoXianClent(1);
                
                // Only the full-data case calls InitData, because it fills both boards and the
                // item dictionary. The other cases leave every field they don't read as null.
                zhaoxianClent1.InitData();

                // The list board is a length-prefixed int list. With a length of 2, the loop reads
                // the next two ints as ids.
                zhaoxianClent1.zhaoXianBangDanClent.idsLen = data.readInt();
                game.log.Log.log("招贤榜单 Len:" + zhaoxianClent1.zhaoXianBangDanClent.idsLen);
                for (int i = 0; i < zhaoxianClent1.zhaoXianBangDanClent.idsLen; i++)
                {
                    zhaoxianClent1.zhaoXianBangDanClent.ids.Add(data.readInt());
                    game.log.Log.log("招贤榜单 id:" + zhaoxianClent1.zhaoXianBangDanClent.ids[i]);
                }

                zhaoxianClent1.huoDongBangDanClent.isHuoDongOpen = data.readBoolean();
                game.log.Log.log("活动榜单 Open :" + zhaoxianClent1.huoDongBangDanClent.isHuoDongOpen);

                // The activity board's countdown and id list are present only when the open flag
                // is true. When it is false, the next int read is already the item count.
                if (zhaoxianClent1.huoDongBangDanClent.isHuoDongOpen)
                {
                    zhaoxianClent1.huoDongBangDanClent.daojishiTianshu = data.readInt();
                    zhaoxianClent1.huoDongBangDanClent.idsLen = data.readInt();
                    for (int i = 0; i < zhaoxianClent1.huoDongBangDanClent.idsLen; i++)
                    {
                        zhaoxianClent1.huoDongBangDanClent.ids.Add(data.readInt());
                        game.log.Log.log("活动榜单 id:" + zhaoxianClent1.huoDongBangDanClent.ids[i]);
                    }
                }

                zhaoxianClent1.zhaoXianWuPinLen = data.readInt();
                game.log.Log.log("招贤物品 Len: " + zhaoxianClent1.zhaoXianWuPinLen);
                for (int i = 0; i < zhaoxianClent1.zhaoXianWuPinLen; i++)
                {
                    // Each item id is stored under its position, and that same position becomes
                    // its Tag. For example, the third id read gets key 2 and Tag 2.
                    zhaoxianClent1.zhaoXianWuPinClentDic.Add(i, new ZhaoXianWuPinClent(data.readInt(), i));
                    game.log.Log.log("招贤物品 id:" + zhaoxianClent1.zhaoXianWuPinClentDic[i].Id+"   "+i);
                }

                // The two countdown ints come last and in this order: list refresh first, then
                // item list refresh.
                zhaoxianClent1.zhaoXianLieBianSXDJS = data.readInt();
                game.log.Log.log("招贤列表自动刷新的时间的倒计时 :" + zhaoxianClent1.zhaoXianLieBianSXDJS);
                zhaoxianClent1.zhaoXianWuPinSXDJS = data.readInt();
                game.log.Log.log("招贤物品列表刷新的时间的倒计时 :" + zhaoxianClent1.zhaoXianWuPinSXDJS);
                
                PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent",zhaoxianClent1);

                break;
            case 2://拿取刷新时间
                game.log.Log.log("招贤 拿取刷新时间");
                // Case 2 carries only the two countdowns, in the same order as at the end of case
                // 1.
                ZhaoXianClent zhaoxianClent2 = new ZhaoXianClent(2);
                zhaoxianClent2.zhaoXianLieBianSXDJS = data.readInt();
                game.log.Log.log("招贤列表自动刷新的时间的倒计时 :" + zhaoxianClent2.zhaoXianLieBianSXDJS);
                zhaoxianClent2.zhaoXianWuPinSXDJS = data.readInt();
                game.log.Log.log("招贤物品列表刷新的时间的倒计时 :" + zhaoxianClent2.zhaoXianWuPinSXDJS);

                PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", zhaoxianClent2);
                
                break;
            case 3:
                game.log.Log.log("招贤 刷新弟子列表");
                ZhaoXianClent zhaoxianClent3 = new ZhaoXianClent(3);
                zhaoxianClent3.isShuaxinLieBian = data.readBoolean();
                // When the refresh flag is false, nothing more is read and zhaoXianBangDanClent
                // stays null.
                if (zhaoxianClent3.isShuaxinLieBian)
                {
                    // This constructor stores the length but leaves ids empty, so the loop below
                    // both reads and adds exactly idsLen ids.
                    zhaoxianClent3.zhaoXianBangDanClent = new ZhaoXianBangDanClent(data.readInt());
                    for (int i = 0; i < zhaoxianClent3.zhaoXianBangDanClent.idsLen; i++)
                    {
                        zhaoxianClent3.zhaoXianBangDanClent.ids.Add(data.readInt());
                        game.log.Log.log("招贤榜单 id:" + zhaoxianClent3.zhaoXianBangDanClent.ids[i]);
                    }

                    // Unlike case 1, only the list countdown follows here; no item countdown is
                    // read.
                    zhaoxianClent3.zhaoXianLieBianSXDJS = data.readInt();
                    game.log.Log.log("招贤榜单 招贤列表自动刷新的时间的倒计时:" + zhaoxianClent3.zhaoXianLieBianSXDJS);
                }
                PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", zhaoxianClent3);
                  
                break;
            case 4:
                game.log.Log.log("招贤 结果");
                ZhaoXianClent zhaoxianClent4 = new ZhaoXianClent(4);
                zhaoxianClent4.zhaoXianSucced = new ZhaoXianSucced();
                
                zhaoxianClent4.zhaoXianSucced.isSucced = data.readBoolean();
                game.log.Log.log("招贤 结果 :" + zhaoxianClent4.zhaoXianSucced.isSucced);
                // On failure only the flag is read. The four ints after it exist only on success,
                // and are read as zhaoXianDiziId, num, tag and wuPinId in that order.
                if (zhaoxianClent4.zhaoXianSucced.isSucced)
                {
                    zhaoxianClent4.zhaoXianSucced.zhaoXianDiziId = data.readInt();
                    game.log.Log.log("招贤 结果 :" + zhaoxianClent4.zhaoXianSucced.zhaoXianDiziId);
                    zhaoxianClent4.zhaoXianSucced.num = data.readInt();
                    game.log.Log.log("招贤 结果 :" + zhaoxianClent4.zhaoXianSucced.num);
                    zhaoxianClent4.zhaoXianSucced.tag = data.readInt();
                    game.log.Log.log("招贤 结果 :" + zhaoxianClent4.zhaoXianSucced.tag);
                    zhaoxianClent4.zhaoXianSucced.wuPinId = data.readInt();
                    game.log.Log.log("招贤 结果 :" + zhaoxianClent4.zhaoXianSucced.wuPinId);
                }
                PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", zhaoxianClent4);
            
                break;
            case 5:
                game.log.Log.log("获取招贤活动列表数据");
                ZhaoXianClent zhaoxianClent5 = new ZhaoXianClent(5);
                // Case 5 reads the same activity board layout as the middle of case 1, into a
                // fresh HuoDongBangDanClent.
                zhaoxianClent5.huoDongBangDanClent = new HuoDongBangDanClent();
                zhaoxianClent5.huoDongBangDanClent.isHuoDongOpen = data.readBoolean();
                game.log.Log.log("获取招贤活动列表数据 : " + zhaoxianClent5.huoDongBangDanClent.isHuoDongOpen);
                if (zhaoxianClent5.huoDongBangDanClent.isHuoDongOpen)
                {
                    zhaoxianClent5.huoDongBangDanClent.daojishiTianshu = data.readInt();
                    game.log.Log.log("获取招贤活动列表数据 : " + zhaoxianClent5.huoDongBangDanClent.daojishiTianshu);
                    zhaoxianClent5.huoDongBangDanClent.idsLen = data.readInt();
                    for (int i = 0; i < zhaoxianClent5.huoDongBangDanClent.idsLen; i++)
                    {
                        zhaoxianClent5.huoDongBangDanClent.ids.Add(data.readInt());
                        game.log.Log.log("获取招贤活动列表数据 id : " + zhaoxianClent5.huoDongBangDanClent.ids[i]);
                    }
                }
                PureMVC.Patterns.Facade.GetInstance("ZhaoXian_Facade").SendNotification("ZhaoXianClent", zhaoxianClent5);
            
                break;
        }
    }
        
}

/// <summary>
/// Holds one parsed reply. XiaoMoKuai records which sub-request it answers, and only the fields
/// that case reads are set.
/// </summary>
public class ZhaoXianClent
{
    public int XiaoMoKuai;

    public ZhaoXianBangDanClent zhaoXianBangDanClent;
    public HuoDongBangDanClent huoDongBangDanClent;

    public int zhaoXianWuPinLen;
    public Dictionary<int,ZhaoXianWuPinClent> zhaoXianWuPinClentDic;

    public int zhaoXianLieBianSXDJS;
    public int zhaoXianWuPinSXDJS;

    public bool isShuaxinLieBian;

    public ZhaoXianSucced zhaoXianSucced;

    public ZhaoXianClent()
    {
    }
    public ZhaoXianClent(int mode)
    {
        this.XiaoMoKuai = mode;
    }
    /// <summary>
    /// Must be called before filling the boards or the dictionary, because neither constructor of
    /// ZhaoXianClent creates them.
    /// </summary>
    public void InitData()
    {
        zhaoXianBangDanClent = new ZhaoXianBangDanClent();
        huoDongBangDanClent = new HuoDongBangDanClent();
        zhaoXianWuPinClentDic = new Dictionary<int, ZhaoXianWuPinClent>();
    }
}

public class ZhaoXianBangDanClent
{
    public List<int> ids;
    public int idsLen;

    public ZhaoXianBangDanClent()
    {
        ids = new List<int>();
    }
    /// <summary>
    /// Sets only the expected count; the caller adds the ids afterwards.
    /// </summary>
    public ZhaoXianBangDanClent(int len)
    {
        idsLen = len;
        ids = new List<int>();
    }
}

public class HuoDongBangDanClent
{
    public bool isHuoDongOpen;
    public List<int> ids;
    public int idsLen;
    public int daojishiTianshu;

    /// <summary>
    /// Both constructors create an empty ids list, so callers can Add without a null check.
    /// </summary>
    public HuoDongBangDanClent()
    {
        isHuoDongOpen = false;
        ids = new List<int>();
    }
    public HuoDongBangDanClent(bool isbool)
    {
        isHuoDongOpen = isbool;
        ids = new List<int>();
    }
   
}

/// <summary>
/// In replies, Tag holds the item's position in the list it came from. The one-argument constructor
/// leaves Tag at 0.
/// </summary>
public class ZhaoXianWuPinClent
{
    public int Tag;
    public int Id;

    public ZhaoXianWuPinClent(int id)
    {
        this.Id = id;
    }
    public ZhaoXianWuPinClent(int id,int tag)
    {
        this.Id = id;
        this.Tag = tag;
    }
}

/// <summary>
/// Filled by case 4. When isSucced is false, the other fields stay 0.
/// </summary>
public class ZhaoXianSucced
{
    public bool isSucced;
    public int zhaoXianDiziId;
    public int num;
    public int tag;
    public int wuPinId;

}
