/*
 * Covers the noodle-eating round trip and the result record for round purchases. EatNoodleCommand
 * writes "bigId" as an int and "nanDu" as a byte after the header and sends them on connection 2.
 * EatNoodleResponse reads the new tiLi, stores it on the cached SchoolInfoVO and posts
 * EAT_NOODEL_BACK. BuySmallAmountResData is the body BuyAttCountResponse sends with BUYATTR_FRUSH.
 */
using System.Collections.Generic;
using System;
using com.game.net;
using game.log;
using game.controller;
using game.util;
using game.model.vo.HeroPlayer;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class BuySmallAmountResData//回合购买
{
    /// <summary>
    /// The constructor overwrites every initializer. Ids of -1 mark a reply that
    /// BuyAttCountResponse could not match to its request.
    /// </summary>
    public Boolean IsBuySuccess = false;
    public int bigID = -1;
    public int diffculty = -1;
    public int smallID = -1;
    public bool shouldUpdateThegold = false;
    public long gold = 0;
    public String NoticeString = string.Empty;
    public int index = -1;//这个index是每个回合的index

    public BuySmallAmountResData(int bigID, int diffculty, int smallID, Boolean success, String noticeString, bool shouldUpdateGold, long gold, int index)
    {
        this.bigID = bigID;
        this.diffculty = diffculty;
        this.smallID = smallID;
        this.IsBuySuccess = success;
        this.NoticeString = noticeString;
        this.shouldUpdateThegold = shouldUpdateGold;
        this.gold = gold;
        this.index = index;
    }
}

public class EatNoodleCommand : NetBaseCommand
{
    public EatNoodleCommand()
    {
    }

    public override void execute(INotification notification)
    {
        Dictionary dic = notification.Body as Dictionary;
        IByteBuffer data = this.getByteBuffer();
        data.writeByte(7);
        data.writeByte(3);
        // Convert.ToInt16 requires the value to fit in 16 bits, so a bigId above 32767 throws
        // before sending.
        data.writeInt(Convert.ToInt16(dic["bigId"]));
        data.writeByte(Convert.ToInt16(dic["nanDu"]));
        this.getConnect().sendBlock(data, new EatNoodleResponse(), 2u);
    }
}

public class EatNoodleResponse : BaseResponse
{
    public EatNoodleResponse()
    {
    }

    public override void onFault(IByteBuffer data)
    {
    }

    public override void onSuccess(IByteBuffer data)
    {
        SchoolInfoVO playerInfo = game.facade.data.DataFacade.GetInstance()
                 .RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data as SchoolInfoVO;
        playerInfo.tiLi = data.readInt();
        game.facade.data.DataFacade.GetInstance()
            .RetrieveProxy(game.model.proxy.ProxyName.HERO_PLAYER_INFO).Data = playerInfo;
        Facade.GetInstance(game.facade.GameFacade.POP_FACADE).SendNotification("EAT_NOODEL_BACK");
    }
}
