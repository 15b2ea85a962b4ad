using System;
using UnityEngine;
using game.model.vo.guanQia;
using com.game.common.game.model.vo.equip;

/// <summary>
/// Helpers the screens use to fill their widgets: label texts (plain, coloured by quality, star
/// level), quality frames and icons, values that grow with the level, numbers written in words,
/// and the slot that shows one reward of any kind by its id.
/// </summary>
public class UITools
{
    public static void SetUILabel(Transform trans, string text)
    {
        trans.GetComponent<UILabel>().text = text;
    }

    public static void SetUILabel2(Transform trans, string text)
    {
        SetUILabel(trans, text);
    }

    /// <summary>
    /// A name in the colour of its quality; qualities above 1 get a white outline, the others a
    /// black one.
    /// </summary>
    public static void SetUILabel3(Transform trans, string text, int quality)
    {
        UILabel label = trans.GetComponent<UILabel>();
        label.text = KindUtil.getQualityColor(quality) + text + "[-]";
        label.effectColor = quality > 1 ? Color.white : Color.black;
    }

    public static void SetUILabel4(Transform trans, string text, Color color)
    {
        UILabel label = trans.GetComponent<UILabel>();
        label.text = text;
        label.color = color;
    }

    public static void SetUILabel5(Transform trans, string text, Color color, Color effectColor)
    {
        UILabel label = trans.GetComponent<UILabel>();
        label.text = text;
        label.color = color;
        label.effectColor = effectColor;
    }

    /// <summary>
    /// The star level of an equipment; the label only shows once the item has a star.
    /// </summary>
    public static void SetUILabel6(Transform trans, int starLv)
    {
        trans.gameObject.SetActive(starLv > 0);
        trans.GetComponent<UILabel>().text = starLv.ToString();
    }

    /// <summary>
    /// A gem name in the colour of its grade band (1-3, 4-6, 7-10).
    /// </summary>
    public static void SetUILabel_BaoShi(Transform trans, string text, int grade)
    {
        UILabel label = trans.GetComponent<UILabel>();
        label.text = KindUtil.getBaoShiQualityColor(grade) + text + "[-]";
        label.effectColor = grade > 0 ? Color.white : Color.black;
    }

    /// <summary>
    /// Small round quality frame.
    /// </summary>
    public static void SetUISprite(Transform trans, int quality)
    {
        trans.GetComponent<UISprite>().spriteName = GetQuality1(quality);
    }

    /// <summary>
    /// Quality corner of a list item; 0 and 1 share the plain corner, unknown qualities show none.
    /// </summary>
    public static void SetUISprite2(Transform trans, int quality)
    {
        string spriteName = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                spriteName = "20";
                break;
            case 2:
                spriteName = "18";
                break;
            case 3:
                spriteName = "19";
                break;
            case 4:
            case 5:
            case 6:
                spriteName = "7";
                break;
        }
        trans.GetComponent<UISprite>().spriteName = spriteName;
    }

    /// <summary>
    /// The small quality grade of an equipment, drawn at its own size.
    /// </summary>
    public static void SetUISprite3(Transform trans, int smaQuality)
    {
        UISprite sprite = trans.GetComponent<UISprite>();
        sprite.spriteName = "xp" + smaQuality;
        sprite.MakePixelPerfect();
    }

    /// <summary>
    /// Square quality frame around a portrait or icon.
    /// </summary>
    public static void SetUISprite4(Transform trans, int quality)
    {
        trans.GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(quality);
    }

    /// <summary>
    /// Frame of an item that belongs to a set.
    /// </summary>
    public static void SetUISprite6(Transform trans, int quality)
    {
        trans.GetComponent<UISprite>().spriteName = "taozhuang" + quality;
    }

    /// <summary>
    /// Square frame of a gem, by its grade band.
    /// </summary>
    public static void SetBaoShiSprite(Transform trans, int grade)
    {
        trans.GetComponent<UISprite>().spriteName = KindUtil.getQualityTexture(BaoShiQuality(grade));
    }

    public static void SetUITexture(Transform trans, string path)
    {
        trans.GetComponent<UITexture>().mainTexture = Resources.Load(path) as Texture2D;
    }

    /// <summary>
    /// Sprite of the small round quality frame; 0 and 1 share one, unknown qualities show none.
    /// </summary>
    public static string GetQuality1(int quality)
    {
        string spriteName = string.Empty;
        switch (quality)
        {
            case 0:
            case 1:
                spriteName = "17";
                break;
            case 2:
                spriteName = "19";
                break;
            case 3:
                spriteName = "18";
                break;
            case 4:
            case 5:
            case 6:
                spriteName = "16";
                break;
        }
        return spriteName;
    }

    /// <summary>
    /// The value at level lv of a "base;perLevel" pair, times scale (100 for percentages), rounded:
    /// "100;20" at level 4 is 160. A single number does not grow.
    /// </summary>
    public static int GetShenJia(string baseAndPerLevel, int lv, int scale)
    {
        string[] parts = baseAndPerLevel.Split(';');
        float value = Convert.ToSingle(parts[0]);
        if (parts.Length > 1)
        {
            value += Convert.ToSingle(parts[1]) * (lv - 1);
        }
        return Mathf.RoundToInt(value * scale);
    }

    public static int GetShenJia(string baseAndPerLevel, int lv)
    {
        return GetShenJia(baseAndPerLevel, lv, 1);
    }

    /// <summary>
    /// A number in words, from the text table: 3 is "Three", 12 is "Ten" "Two", 30 is "Three"
    /// "Ten". From 100 on the digits are shown.
    /// </summary>
    public static string GetBigInt(int num)
    {
        if (num < 0 || num >= 100)
        {
            return num.ToString();
        }
        if (num <= 10)
        {
            return KindUtil.GetCHANum(num);
        }
        int tens = num / 10;
        int ones = num % 10;
        string text = (tens > 1 ? KindUtil.GetCHANum(tens) : string.Empty) + KindUtil.GetCHANum(10);
        if (ones > 0)
        {
            text += KindUtil.GetCHANum(ones);
        }
        return text;
    }

    /// <summary>
    /// Category of a skill: 1 outer, 2 inner, 3 light, 4 heart method.
    /// </summary>
    public static string GetSkillType(int leiXing1)
    {
        string typeStr = string.Empty;
        switch (leiXing1)
        {
            case 1:
                typeStr = FountController.instance.getInfo(FountController.instance.WaiGong);
                break;
            case 2:
                typeStr = FountController.instance.getInfo(FountController.instance.NeiGong);
                break;
            case 3:
                typeStr = FountController.instance.getInfo(FountController.instance.QinGong);
                break;
            case 4:
                typeStr = FountController.instance.getInfo(FountController.instance.XinFa);
                break;
        }
        return typeStr;
    }

    /// <summary>
    /// The attribute an equipment attribute names, by its key or by its numeric id.
    /// </summary>
    public static ShuXingJianSuoData GetEquipAttributeInfo(string typeAttr)
    {
        ShuXingJianSuoData data = ShuXingJianSuoConfigData.getSelf().getShuXingKeyData(typeAttr);
        int id;
        if (data == null && int.TryParse(typeAttr, out id))
        {
            data = ShuXingJianSuoConfigData.getSelf().getShuXingIdData(id);
        }
        return data;
    }

    public static void destroyGameObject(GameObject gameObj)
    {
        if (gameObj != null)
        {
            gameObj.transform.parent = null;
            GameObject.Destroy(gameObj);
        }
    }

    /// <summary>
    /// Fills a reward slot for any reward id (goods, equipment, skill, formation, gem, or a
    /// disciple's soul): name, quality frame (drawn by qualitySprite), icon, count (shown when
    /// above 0) and the soul mark. Parts passed as null are left out; an id found in no table
    /// hides the slot.
    /// </summary>
    public static void setSoltHelper(Transform slot, Transform nameLabel, Transform qualityFrame, Func<int, string> qualitySprite,
        Transform icon, Transform numLabel, int num, int id, Transform hunpo)
    {
        string itemName;
        string iconPath;
        int quality;
        int type = GetAwardType(id);
        switch (type)
        {
            case 3:
                BaoShiData baoShi = BaoShiConfigData.getSelf().getBaoShiData(id);
                itemName = baoShi.classPath;
                iconPath = "Icons/icon/" + baoShi.icon;
                quality = BaoShiQuality(baoShi.grade);
                break;
            case 4:
                ZhenFaData zhenFa = ZhenFaConfigData.getSelf().dataDic[id];
                itemName = zhenFa.name;
                iconPath = "Icons/icon/" + zhenFa.icon;
                quality = zhenFa.pinZhi;
                break;
            case 5:
                DiZiData diZi = DiZiCofigData.getSelf().dataDic[id];
                itemName = diZi.name;
                iconPath = "role/" + diZi.showId + "/" + diZi.showId + "_touxiang";
                quality = diZi.quality;
                break;
            case 6:
                JiNengData jiNeng = JiNengConfigData.getSelf().dataDic[id];
                itemName = jiNeng.name;
                iconPath = "Icons/icon/" + jiNeng.tuBiao;
                quality = jiNeng.pingZhi;
                break;
            case 7:
                EquipData equip = EquipConfigData.getSelf().getEquipData(id);
                itemName = equip.name;
                iconPath = "Icons/icon/" + equip.icon;
                quality = equip.pinZhi;
                break;
            case 8:
                GoodsData goods = GoodsConfigData.getSelf().getGoodsData(id);
                itemName = goods.name;
                iconPath = "Icons/icon/" + goods.icon2;
                quality = goods.quality;
                break;
            default:
                Debug_our.LogError("reward id in no table: " + id);
                slot.gameObject.SetActive(false);
                return;
        }
        if (nameLabel != null)
        {
            SetUILabel3(nameLabel, itemName, quality);
        }
        if (qualityFrame != null)
        {
            qualityFrame.GetComponent<UISprite>().spriteName = qualitySprite(quality);
        }
        if (icon != null)
        {
            SetUITexture(icon, iconPath);
        }
        if (numLabel != null)
        {
            numLabel.gameObject.SetActive(num > 0);
            SetUILabel(numLabel, num.ToString());
        }
        if (hunpo != null)
        {
            hunpo.gameObject.SetActive(type == 5);
        }
    }

    /// <summary>
    /// Opens the reward card of an id (as the reward popup after a battle shows it), closing on
    /// its first close.
    /// </summary>
    public static void showTips(int id, int num)
    {
        int type = GetAwardType(id);
        if (type == 0)
        {
            Debug_our.LogError("reward id in no table: " + id);
            return;
        }
        AwardItem item = new AwardItem();
        item.type = type;
        item.id = id;
        item.num = num;
        if (type == 7)
        {
            item.equip = new EquipVO2();
            item.equip.getEquipVO(id);
        }
        GetGoodsShowInfoControl.Instance.IsTipsModel = true;
        GetGoodsShowInfoControl.Instance.AddInfoData(item);
        GetGoodsShowInfoControl.Instance.ShowInfo();
    }

    /// <summary>
    /// The reward kind of an id, as AwardItem types number them: 8 goods, 5 disciple, 7 equipment,
    /// 6 skill, 4 formation, 3 gem; 0 when no table holds it.
    /// </summary>
    private static int GetAwardType(int id)
    {
        if (GoodsConfigData.getSelf().getGoodsData().ContainsKey(id))
        {
            return 8;
        }
        if (DiZiCofigData.getSelf().dataDic.ContainsKey(id))
        {
            return 5;
        }
        if (EquipConfigData.getSelf().dataDic.ContainsKey(id))
        {
            return 7;
        }
        if (JiNengConfigData.getSelf().dataDic.ContainsKey(id))
        {
            return 6;
        }
        if (ZhenFaConfigData.getSelf().dataDic.ContainsKey(id))
        {
            return 4;
        }
        if (BaoShiConfigData.getSelf().dataDic.ContainsKey(id))
        {
            return 3;
        }
        return 0;
    }

    /// <summary>
    /// Item quality of a gem grade: grades 1-3, 4-6 and 7-10 count as qualities 2, 3 and 4.
    /// </summary>
    private static int BaoShiQuality(int grade)
    {
        if (grade >= 7)
        {
            return 4;
        }
        if (grade >= 4)
        {
            return 3;
        }
        if (grade >= 1)
        {
            return 2;
        }
        return 1;
    }
}
