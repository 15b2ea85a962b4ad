/*
 * Gathers static lookups that turn quality levels, type codes, digits and enum values into colors,
 * NGUI color tags, sprite or texture names, and text looked up through FountController. Almost
 * every lookup has a fallback: unknown input returns a default value or an empty string.
 * GetHeroInfo is the single read path into the player data held by the HERO_PLAYER_INFO proxy, and
 * the bag, gem and hunpo counters read through it. getTime formats a seconds count as hours,
 * minutes and seconds.
 */
using System.Collections.Generic;
using game.util;
using game.facade.data;
using game.model.vo.HeroPlayer;
using game.model.proxy;
using com.game.common.game.model.vo.equip;

public class KindUtil
{
	/// <summary>
	/// Covers every input GetTheCorlor maps; each of the twelve members has its own NGUI color tag
	/// there.
	/// </summary>
	public enum colorType{
		royalBlue,
		black,
		white,
		yellow,
		purple,
		orange,
		green,
		gray,
		red,
		blue,
		olive,
		forestGreen
	}
	
    /**
     * 弟子的品质对应的颜色值
     * */
    public static UnityEngine.Color GetDiZiQualityColor(int quality)
    {
        // Quality 1, and anything outside 2–4 (0, 5, negatives), gives Color.white. Color32
        // converts implicitly to Color by dividing each byte by 255; for example 136 becomes about
        // 0.533.
        UnityEngine.Color color;
        switch (quality)
        {
            case 1:
                color = UnityEngine.Color.white;
                break;
            case 2:
                color = new UnityEngine.Color32(0, 136, 49, 255);
                break;
            case 3:
                color = new UnityEngine.Color32(0, 104, 220, 255);
                break;
            case 4:
                color = new UnityEngine.Color32(153, 0, 187, 255);
                break;
            default:
                color = UnityEngine.Color.white;
                break;
        }
        return color;
    }
    /**
     * 根据品质获取品质框
     * */
    public static string getQualityTexture(int quality)
    {
        // Quality 1 and any unlisted value keep the default frame. Qualities 4, 5 and 6 share one
        // frame, so 5 gives "MPXX0037" while 7 falls back to "MPXX0040".
        string qualityTexture = "MPXX0040";
        switch (quality)
        {
            case 2:
                qualityTexture = "MPXX0039";
                break;
            case 3:
                qualityTexture = "MPXX0038";
                break;
            case 4:
            case 5:
            case 6:
                qualityTexture = "MPXX0037";
                break;
        }
        return qualityTexture;
    }
	
	
	public static string getQualitySpriteName(int quality)
    {
        // Uses the same grouping as getQualityTexture: 2 and 3 each have their own name, 4–6 share
        // "7", and everything else gets "20".
        string qualityTexture = "20";
        switch (quality)
        {
            case 2:
                qualityTexture = "18";
                break;
            case 3:
                qualityTexture = "19";
                break;
            case 4:
            case 5:
            case 6:
                qualityTexture = "7";
                break;
        }
        return qualityTexture;
    }

    public static string getQualityColor(int quality)
    {
        // Returns only the opening NGUI color tag; the caller appends the text and a "[-]" to
        // close it. The grouping matches getQualityTexture, and unlisted qualities share the tag
        // of quality 1.
        string color = "[ffffff]";
        switch (quality)
        {
            case 2:
                color = "[238e23]";
                break;
            case 3:
                color = "[006de4]";
                break;
            case 4:
            case 5:
            case 6:
                color = "[a200ff]";
                break;
        }
        return color;
    }

    public static string getBaoShiQualityColor(int quality)
    {
        // Quality is read in bands (1–3, 4–6, 7–10), each sharing one tag; for example 8 gives
        // "[a200ff]", and 0 or 11 fall back to "[ffffff]". getGradeColor holds the same mapping.
        string color = "[ffffff]";
        switch (quality)
        {
            case 1:
            case 2:
            case 3:
                color = "[238e23]";
                break;
            case 4:
            case 5:
            case 6:
                color = "[006de4]";
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                color = "[a200ff]";
                break;
        }
        return color;
    }

    public static string getReleaseType(string type)
    {
        // Only the exact strings "sing", "last" and "pas" change the result. Any other value,
        // including null (which matches no case), returns the default text.
        string Result = "瞬发";
        switch (type)
        {
            case "sing":
                Result = "吟唱";
                break;
            case "last":
                Result = "持续";
                break;
            case "pas":
                Result = "被动";
                break;
        }
        return Result;
    }

    public static string GetBattleType(int data)
    {
        // Codes 1–4 each have a name; any other code returns an empty string, so callers building
        // a resource name from it get only their own prefix or suffix.
        string Result = string.Empty;
        switch (data)
        {
            case 3:
                Result = "wansheng";
                break;
            case 2:
                Result = "dasheng";
                break;
            case 1:
                Result = "xiaosheng";
                break;
            case 4:
                Result = "xiansheng";
                break;
        }
        return Result;
    }

    /**
    *获取玩家数据 
    * */
    public static SchoolInfoVO GetHeroInfo()
    {
        // Each link in the chain (facade, proxy, Data) is checked before the cast, and a null at
        // any step returns null. RetrieveProxy is called up to four times per call. A non-null
        // Data of another type makes the explicit cast throw.
        if (DataFacade.GetInstance() == null
            || DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO) == null
            || DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data == null)
            return null;
        return (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;
    }

    public static Dictionary GetAwardShowInfo(game.model.vo.guanQia.AwardItem item)
    {
        // These three keys are set for every item type, so a type with no case (for example 1 or
        // 2) returns empty name and icon and quality 0. "type" is set only for type 3, and
        // "shouldShow" only for negative ids of type 8, so callers must test for those keys first.
        Dictionary Result = new Dictionary();
        Result["name"] = string.Empty;
        Result["icon2"] = string.Empty;
        Result["quality"] = 0;
        switch (item.type)
        {
            case 3:
                // For gems the display name comes from classPath and the quality from grade,
                // unlike the other types.
                BaoShiData pBaoshi = BaoShiConfigData.getSelf().getBaoShiData(item.id);
                Result["name"] = pBaoshi.classPath;
                Result["icon2"] = pBaoshi.icon;
                Result["quality"] = pBaoshi.grade;
                Result["type"] = 3;
                break;
            case 4:
                ZhenFaData pZhenfa = ZhenFaConfigData.getSelf().dataDic[item.id];
                Result["name"] = pZhenfa.name;
                Result["icon2"] = pZhenfa.icon;
                Result["quality"] = pZhenfa.pinZhi;
                break;
            case 5:
                DiZiData pDizi = DiZiCofigData.getSelf().dataDic[item.id];
                Result["name"] = pDizi.name;
                // For disciples the icon slot holds showId rather than an icon field.
                Result["icon2"] = pDizi.showId;
                Result["quality"] = pDizi.quality;
                break;
            case 6:
                JiNengData pJineng = JiNengConfigData.getSelf().dataDic[item.id];
                Result["name"] = pJineng.name;
                Result["icon2"] = pJineng.tuBiao;
                Result["quality"] = pJineng.pingZhi;
                break;
            case 7:
                EquipData pEquip = EquipConfigData.getSelf().getEquipData(item.id);
                Result["name"] = pEquip.name;
                Result["icon2"] = pEquip.icon;
                Result["quality"] = pEquip.pinZhi;
                break;
            case 8:
			Debug_our.LogError(item.id);
                // A negative id sets only shouldShow to false; name, icon2 and quality keep their
                // empty and zero defaults.
                if(item.id < 0){
					Result["shouldShow"] = false;
				}else{
						GoodsData pGood = GoodsConfigData.getSelf().getGoodsData(item.id);
						Result["name"] = pGood.name;
						Result["icon2"] = pGood.icon2;
						Result["quality"] = pGood.quality;
				}
               
                break;
        }
        return Result;
    }

    /// <summary>
    /// 获取招式的属性，根据type
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetJiNengAttrType(int type)
    {
        // Types 1–5 each fetch a text through FountController; any other type returns an empty
        // string.
        string Result = string.Empty;
        switch (type)
        {
            case 1:
                Result = FountController.instance.getInfo(FountController.instance.quanti);
                break;
            case 2:
                Result = FountController.instance.getInfo(FountController.instance.danti);
                break;
            case 3:
                Result = FountController.instance.getInfo(FountController.instance.hengsao);
                break;
            case 4:
                Result = FountController.instance.getInfo(FountController.instance.jianshe);
                break;
            case 5:
                Result = FountController.instance.getInfo(FountController.instance.guanchuan);
                break;
        }
        return Result;
    }

    public static string GetJiNengType(int type)
    {
        // Types 1 and 2 share "wuxue02", and type 3 uses "69". Types outside 1–4 return an empty
        // string.
        string Result = string.Empty;
        switch (type)
        {
            case 1:
                Result = "wuxue02";
                break;
            case 2:
                Result = "wuxue02";
                break;
            case 3:
                Result = "69";
                break;
            case 4:
                Result = "wuxue01";
                break;
        }
        return Result;
    }

    /// <summary>
    /// 转成中文
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetCHANum(int num)
    {
        // Starts from the zero text, so 0 and anything outside 1–10 (such as 11 or -1) return it;
        // each call looks up FountController.instance again.
        string Result = FountController.instance.getInfo(FountController.instance.zero);
        switch (num)
        {
            case 1:
                Result = FountController.instance.getInfo(FountController.instance.One);
                break;
            case 2:
                Result = FountController.instance.getInfo(FountController.instance.Two);
                break;
            case 3:
                Result = FountController.instance.getInfo(FountController.instance.Three);
                break;
            case 4:
                Result = FountController.instance.getInfo(FountController.instance.Four);
                break;
            case 5:
                Result = FountController.instance.getInfo(FountController.instance.Five);
                break;
            case 6:
                Result = FountController.instance.getInfo(FountController.instance.Six);
                break;
            case 7:
                Result = FountController.instance.getInfo(FountController.instance.Seven);
                break;
            case 8:
                Result = FountController.instance.getInfo(FountController.instance.Eight);
                break;
            case 9:
                Result = FountController.instance.getInfo(FountController.instance.Nine);
                break;
            case 10:
                Result = FountController.instance.getInfo(FountController.instance.Ten);
                break;
        }
        return Result;
    }

    /// <summary>
    /// 带数值的图片
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetNum(int num)
    {
        // The sprite suffixes do not follow digit order (1 gives "store16", 4 gives "store14").
        // Any value outside 0–9, such as 10, returns the same sprite as 0.
        string Result = "store18";
        switch (num)
        {
            case 1:
                Result = "store16";
                break;
            case 2:
                Result = "store17";
                break;
            case 3:
                Result = "store19";
                break;
            case 4:
                Result = "store14";
                break;
            case 5:
                Result = "store13";
                break;
            case 6:
                Result = "store15";
                break;
            case 7:
                Result = "store20";
                break;
            case 8:
                Result = "store12";
                break;
            case 9:
                Result = "store21";
                break;
            case 0:
                Result = "store18";
                break;
        }
        return Result;
    }

    public static string GetNum2(int num)
    {
        // The fallback equals case 1, not case 0, so an unlisted value like 10 gives "32", the
        // same as 1, while 0 gives "41".
        string Result = "32";
        switch (num)
        {
            case 1:
                Result = "32";
                break;
            case 2:
                Result = "33";
                break;
            case 3:
                Result = "36";
                break;
            case 4:
                Result = "35";
                break;
            case 5:
                Result = "37";
                break;
            case 6:
                Result = "39";
                break;
            case 7:
                Result = "38";
                break;
            case 8:
                Result = "34";
                break;
            case 9:
                Result = "40";
                break;
            case 0:
                Result = "41";
                break;
        }
        return Result;
    }
    /// <summary>
    /// /获取玩家背包中的物品
    /// </summary>
    public static game.model.vo.goods.GoodsVO GetBagGoods(int id)
    {
        // Scans the bag values and compares each VO's id field, not the dictionary key. It returns
        // the first match in enumeration order, or null when no entry has that id.
        Dictionary<int, game.model.vo.goods.GoodsVO> pBag = GetHeroInfo().goodsList;
        foreach (KeyValuePair<int, game.model.vo.goods.GoodsVO> item in pBag)
        {
            if (id == item.Value.id)
            {
                return item.Value;
            }
        }
        return null;
    }


    public static bool isHaveEquip(int id, string name)
    {
        // A match needs both equipId and name to agree; an empty name returns false without
        // scanning the equipment list.
        if (name != string.Empty)
        {
            foreach (EquipVO2 item in GetHeroInfo().equipList.Values)
            {
                if (item.equipId == id && item.name == name)
                {
                    return true;
                }
            }
            return false;
        }
        else
        {
            return false;
        }
    }
	
	/// <summary>
    /// /得到玩家背包中的物品数量
    /// </summary>
    public static int GetBagGoodsNum(int id)
    {
        // Adds num over every bag entry with this id, so two entries holding 5 and 3 give 8.
        // Returns 0 when there is no player data or no match.
        int num = 0;
        if (GetHeroInfo() == null)
        {
            return num;
        }
        Dictionary<int, game.model.vo.goods.GoodsVO> pBag = GetHeroInfo().goodsList;
        foreach (KeyValuePair<int, game.model.vo.goods.GoodsVO> item in pBag)
        {
            if (id == item.Value.id)
            {
                num += item.Value.num;
            }
        }
        return num;
    }

    /// <summary>
    /// 得到宝石类型数量
    /// </summary>
    public static int GetBaoShiNum(int id)
    {
        // A keyed lookup rather than a scan; an absent id, or missing player data, gives 0.
        int num = 0;
        if (GetHeroInfo() == null)
        {
            return num;
        }
        Dictionary<int, baoshimapVO> baoshi = GetHeroInfo().baoshimapinfoVOs;
        if (baoshi.ContainsKey(id))
        {
            num += GetHeroInfo().baoshimapinfoVOs[id].baoshi_num;
        }
        return num;
    }

    public static string getGradeColor(int quality)
    {
        // Same bands and tags as getBaoShiQualityColor: 1–3, 4–6 and 7–10 each share one tag, and
        // other values fall back to "[ffffff]".
        string color = "[ffffff]";
        switch (quality)
        {
            case 1:
            case 2:
            case 3:
                color = "[238e23]";
                break;
            case 4:
            case 5:
            case 6:
                color = "[006de4]";
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                color = "[a200ff]";
                break;
        }
        return color;
    }

    public static string getBaoShiQualitySpriteName(int quality)
    {
        // Gem grades are banded 1–3, 4–6 and 7–10 onto the same sprite names getQualitySpriteName
        // gives qualities 2, 3 and 4–6; 0 or values above 10 get "20".
        string quality0 = "20";
        switch (quality)
        {
            case 1:
            case 2:
            case 3:
                quality0 = "18";
                break;
            case 4:
            case 5:
            case 6:
                quality0 = "19";
                break;
            case 7:
            case 8:
            case 9:
            case 10:
                quality0 = "7";
                break;
        }
        return quality0;
    }


    /// <summary>
    /// 得到玩家背包中的魂魄数量
    /// </summary>
    public static int GetHunPoNum(int id)
    {
        // Unlike GetBagGoodsNum, this takes num from the first entry with a matching id and stops,
        // so further entries with that id are not added.
        int num = 0;
        if (GetHeroInfo() == null)
        {
            return num;
        }
        Dictionary<int, HunPoInfoVO> pBag = GetHeroInfo().hunPoList;
        foreach (KeyValuePair<int, HunPoInfoVO> item in pBag)
        {
            if (id == item.Value.id)
            {
                num = item.Value.num;
                break;
            }
        }
        return num;
    }

    /// <summary>
    /// 根据属性名字获取图片、名字
    /// </summary>
    /// <param name="aName"></param>
    /// <returns></returns>
    public static Dictionary GetAttrColorNameForYongChuang(string aName)
    {
        // Five attribute names each set both "icon" and "zi". Any other name returns an empty
        // dictionary with neither key present.
        Dictionary pColorName = new Dictionary();
        switch (aName)
        {
            case "baseHpPerAdd":
                pColorName["icon"] = "CourageMojiaoScatterP";
                pColorName["zi"] = "shengming_xin";
                break;
            case "baseWuLiPerAdd":
                pColorName["icon"] = "CourageMojiaoScatterR";
                pColorName["zi"] = "liliang_xin";
                break;
            case "baseFangYuPerAdd":
                pColorName["icon"] = "CourageMojiaoScatterY";
                pColorName["zi"] = "fangyu_xin";
                break;
            case "baseNeiLiPerAdd":
                pColorName["icon"] = "CourageMojiaoScatterB";
                pColorName["zi"] = "jingqi_xin";
                break;
            case "baseShenFaPerAdd":
                pColorName["icon"] = "CourageMojiaoScatterG";
                pColorName["zi"] = "sudu_xin";
                break;
        }
        return pColorName;
    }

    public static string GetNumTexture(int num)
    {
        // Digits 0–9 map to "maojiao" plus the digit; any other value falls back to "maojiao0".
        string Result = "maojiao0";
        switch (num)
        {
            case 0:
                Result = "maojiao0";
                break;
            case 1:
                Result = "maojiao1";
                break;
            case 2:
                Result = "maojiao2";
                break;
            case 3:
                Result = "maojiao3";
                break;
            case 4:
                Result = "maojiao4";
                break;
            case 5:
                Result = "maojiao5";
                break;
            case 6:
                Result = "maojiao6";
                break;
            case 7:
                Result = "maojiao7";
                break;
            case 8:
                Result = "maojiao8";
                break;
            case 9:
                Result = "maojiao9";
                break;
        }
        return Result;
    }

    /// <summary>
    /// 获取字体颜色
    /// </summary>
    /// <param name="_colortype"></param>
    /// <returns></returns>
    public static string GetTheCorlor(KindUtil.colorType _colortype)
    {
        // All twelve enum members have a case, so the default branch is reached only by values
        // cast from integers outside the enum, and it returns the black tag directly.
        string Corlor = string.Empty;
        switch (_colortype)
        {

            case KindUtil.colorType.royalBlue:
                Corlor = "[4169e1]";
                break;
            case KindUtil.colorType.black:
                Corlor = "[000000]";
                break;
            case KindUtil.colorType.green:
                Corlor = "[008000]";
                break;
            case KindUtil.colorType.gray:
                Corlor = "[808080]";
                break;
            case KindUtil.colorType.white:
                Corlor = "[ffffff]";
                break;
            case KindUtil.colorType.red:
                Corlor = "[ff0000]";
                break;
            case KindUtil.colorType.yellow:
                Corlor = "[ffff00]";
                break;
            case KindUtil.colorType.blue:
                Corlor = "[0000ff]";
                break;
            case KindUtil.colorType.olive:
                Corlor = "[808000]";
                break;
            case KindUtil.colorType.purple:
                Corlor = "[800080]";
                break;
            case KindUtil.colorType.forestGreen:
                Corlor = "[228b22]";
                break;
            case KindUtil.colorType.orange:
                Corlor = "[ffa500]";
                break;
            default:
                return "[000000]";
        }
        return Corlor;
    }

    /// <summary>
    /// 获取数量图片 for 排行榜 redNum
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string GetNumTexture1(int num)
    {
        // Digit d maps to "CourageMojiao" plus (35 + d), so 7 gives "CourageMojiao42". Values
        // outside 0–9 fall back to 35, the same as 0.
        string Result = "CourageMojiao35";
        switch (num)
        {
            case 0:
                Result = "CourageMojiao35";
                break;
            case 1:
                Result = "CourageMojiao36";
                break;
            case 2:
                Result = "CourageMojiao37";
                break;
            case 3:
                Result = "CourageMojiao38";
                break;
            case 4:
                Result = "CourageMojiao39";
                break;
            case 5:
                Result = "CourageMojiao40";
                break;
            case 6:
                Result = "CourageMojiao41";
                break;
            case 7:
                Result = "CourageMojiao42";
                break;
            case 8:
                Result = "CourageMojiao43";
                break;
            case 9:
                Result = "CourageMojiao44";
                break;
        }
        return Result;
    }
    public static string getTime(long t)
    {
        // t is a count of seconds; m starts as total minutes, h is taken from it, and only then is
        // m reduced modulo 60. For example 3725 gives s=5, m=62, h=1, m=2, which prints
        // "01:02:05".
        long s = t % 60;
        long m = t / 60;
        long h = m / 60;
        m = m % 60;

        // Each part is zero-padded only below 10. Hours are not wrapped at 24, so 90000 seconds
        // prints "25:00:00", and 100 or more hours print three digits.
        return (h < 10 ? "0" + h : h.ToString()) + ":" + (m < 10 ? "0" + m : m.ToString()) + ":" + (s < 10 ? "0" + s : s.ToString());
    }
}
