/*
 * Handles the big-level reply by parsing a BigLevelInfoVO, merging it into the player's cached
 * SchoolInfoVO list and announcing it as GET_GUAN_QIA_DATA_BACK on the net facade. A fault posts
 * the same notification with no body, so listeners must accept a null body; a false success flag
 * posts nothing at all.
 */
using com.game.net;
using game.facade;
using game.facade.app;
using game.model.vo.guanQia;
using game.util;
using PureMVC.Patterns;
using System;
using UnityEngine;

/**
 * 接收获取大关卡信息
 */
public class GetBigGuanQiaInfoResponse : BaseResponse
{
    public GetBigGuanQiaInfoResponse()
    {
    }

    public override void onFault(IByteBuffer data)
    {
        Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.GET_GUAN_QIA_DATA_BACK);
    }

    public override void onSuccess(IByteBuffer data)
    {
        Boolean isSucss = data.readBoolean();
        if (isSucss)
        {//成功
            BigLevelInfoVO _item = new BigLevelInfoVO();

            _item.bytesRead_special(data);

            //把关卡信息存储到大关卡 对象中
            game.model.vo.HeroPlayer.SchoolInfoVO playerInfo = game.facade.data.DataFacade.GetInstance()
            .RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data as game.model.vo.HeroPlayer.SchoolInfoVO;

            // Upserts by id: the first entry with a matching id is replaced, otherwise the item is
            // appended. With ids [3, 5], an item with id 5 replaces index 1, while id 7 is added
            // at index 2.
            int tempIndex = -1;
            for (int i = 0; i < playerInfo.bigLvList.Count; i++)
            {
                if (playerInfo.bigLvList[i].id == _item.id)
                {
                    tempIndex = i;
                    break;
                }
            }
            if (tempIndex != -1)
            {
                playerInfo.bigLvList[tempIndex] = _item;
            }
            else
            {
                playerInfo.bigLvList.Add(_item);
            }
            Facade.GetInstance(GameFacade.NET_FACADE).SendNotification(ApplicationCMD.GET_GUAN_QIA_DATA_BACK, _item);
        }
    }
}
