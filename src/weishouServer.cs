/*
 * Applies server pushes about weishou entries to the player data held by the HERO_PLAYER_INFO
 * proxy. processMessage reads one command byte, then changes pVO.weiShouinfoVO (addressed by
 * positions 0 to Count-1) or one slot of pVO.wSsZweizhi. Each handled command ends by sending
 * WEISHOU_UPDATE to the WeiShou_Facade facade, so listeners read player data that has already
 * changed.
 */
using System;
using game.model.proxy;
using game.model.vo.HeroPlayer;
using game.facade.data;
using PureMVC.Patterns;
using com.game.util;
using game.log;
using game.facade;
using game.util;


internal class weishouServer : com.game.net.IService
{
    /// <summary>
    /// Command values read from the first byte of a message; any other value falls through the
    /// switch, changing nothing and sending no notification.
    /// </summary>
    public const int ADD = 4;
    public const int UPDATE = 5;
    public const int REMOVER = 6;
    public const int OPPEN = 7;
    public weishouServer()
    {

    }
    public void processMessage(com.game.net.IByteBuffer data)
    {
        SchoolInfoVO pVO = (SchoolInfoVO)DataFacade.GetInstance().RetrieveProxy(ProxyName.HERO_PLAYER_INFO).Data;

        int cmd = data.readByte();
        Log.log("Service+++>>>--------id=================================" + cmd);

        long weizhiid;
        Dictionary SuccessData = new Dictionary();
        switch (cmd)
        {
            case ADD:
                weishouVO infoVO3 = new weishouVO();
                infoVO3.bytesRead(data);
                Log.log("服务器推送。。。添加尾兽：Count：" + pVO.weiShouinfoVO.Count + "       infoVO1.Id" + infoVO3.Id + "   onlyId" + infoVO3.onlyId);
                if (pVO.weiShouinfoVO.Count == 0)
                {
                    // With an empty collection the entry goes straight to position Count, which is
                    // 0; otherwise placement is left to addWeiShou.
                    pVO.weiShouinfoVO.Add(pVO.weiShouinfoVO.Count, infoVO3);
                }
                else {
                    pVO.addWeiShou(infoVO3);
                }
                
                SuccessData["type"] = weishouType.Addweishou;
                // Only ADD sends the new entry itself as data; the other commands send their
                // command constant.
                SuccessData["data"] = infoVO3;
                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", SuccessData);
                break;
            case UPDATE:
                weishouVO infoVO = new weishouVO();
                infoVO.bytesRead(data);
                if (pVO.weiShouinfoVO.Count == 0)
                {
                    pVO.weiShouinfoVO[0] = infoVO;
                }
                else
                {
                    // Every entry with the same onlyId is replaced; with no match the update is
                    // dropped, though the notification is still sent.
                    for (int i = 0; i < pVO.weiShouinfoVO.Count; i++)
                    {
                        if (pVO.weiShouinfoVO[i].onlyId == infoVO.onlyId)
                        {
                            pVO.weiShouinfoVO[i] = infoVO;
                        }
                    }
                }

                SuccessData["type"] = weishouType.updateweishou;
                SuccessData["data"] = UPDATE;
                Log.log("其实我是走的这边啦····服务器推送更新>>>>"+SuccessData.ToString());
                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", SuccessData);
                break;
            case REMOVER:
                weishouVO infoVO2 = new weishouVO();
                infoVO2.Tuisong(data);
                weizhiid = infoVO2.onlyId;
                for (int i = 0; i < pVO.weiShouinfoVO.Count; i++)
                {
                    if (weizhiid == pVO.weiShouinfoVO[i].onlyId)
                    {
                        Log.log("推送》》》》》》》》》》删除尾兽：："+pVO.weiShouinfoVO[i].Id+"      "+weizhiid);
                        // Shifts the entries after i down one place and removes the last position,
                        // so positions stay 0 to Count-1; i-- makes the loop test the entry now at
                        // i. Example: Count 4 and a match at 1: entries 2 and 3 move to 1 and 2,
                        // position 3 is removed, and i goes back to 0, then to 1.
                        int last = pVO.weiShouinfoVO.Count - 1;
                        for (int j = i; j < last; j++)
                        {
                            pVO.weiShouinfoVO[j] = pVO.weiShouinfoVO[j + 1];
                        }
                        pVO.weiShouinfoVO.Remove(last);
                        i--;
                    }
                }

                SuccessData["type"]=weishouType.deleteweishou;
                SuccessData["data"]=REMOVER;

                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE",SuccessData);
                break;
            case OPPEN:
                weishouVO infoVO5 = new weishouVO();
                infoVO5.opeenWeizhi(data);
                // index is 1-based: index 3 sets wSsZweizhi[2] to -1, and an index below 1 or
                // above 7 changes no slot.
                for (int i = 0; i < 7; i++)
                {
                    if (infoVO5.index == i + 1)
                    {
                        pVO.wSsZweizhi[i] = -1;
                    }
                }
                SuccessData["type"]=weishouType.openzhenwei;
                SuccessData["data"]=OPPEN;

                Log.log("推送》》》》》》》》》》》打开位置：：："+infoVO5.index);
                Facade.GetInstance("WeiShou_Facade").SendNotification("WEISHOU_UPDATE", SuccessData);
                break;
        }
    }

}
