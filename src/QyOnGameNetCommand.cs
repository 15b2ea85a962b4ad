/*
 * Builds the requests and decodes the replies for several server calls. Each command writes a
 * main-command byte and a sub-command byte plus its payload, then passes the buffer to sendBlock
 * together with a response object. That object's onSuccess decodes the reply, and its onFault
 * handles failure. The sign-in and invite responses put the decoded data and their constructor
 * type into a Dictionary under "data" and "type", hide the loading indicator and publish
 * QIYU_FRUSH. The CDkey and reset-account responses report only through the callbacks given at
 * construction. YueKaCommand shows loading once the request is sent, and YueKaResponse hides it on
 * either outcome.
 */
using System;
using game.log;
using com.game.net;
using com.game.net.game.model.response;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.facade;
using game.controller;
using game.util;

public class QySignInOpenResponse : BaseResponse
{

	/// <summary>
	/// Set at construction and copied into the notification's "type" entry so listeners get it back
	/// with the decoded data.
	/// </summary>
	private QySignInType _type;
	
	public QySignInOpenResponse(QySignInType type)
	{
		_type = type;
	}

	public override void onFault(IByteBuffer data)
	{
		Log.log("kai QySignInOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
		// Hiding the loading indicator on fault keeps it from staying up when the request fails.
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}

	public override void onSuccess(IByteBuffer data)
	{
		Log.log("kai QySignInOpenResponse success");

		SignInInfo signInInfo = new SignInInfo();
		// The open reply is decoded with bytesRead, while the sign reply below uses bytesRead2;
		// both publish the same SignInInfo type.
		signInInfo.bytesRead(data);
		Dictionary biaoji = new Dictionary();
		biaoji["data"] = signInInfo;
		biaoji["type"] = _type;
		// Loading is hidden before the data is published, so listeners run with the indicator
		// already gone.
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", biaoji);
	}
}

public class QySignInSignResponse : BaseResponse
{
	private QySignInType _type;

	public QySignInSignResponse(QySignInType type)
	{
		_type = type;
	}

	public override void onFault(IByteBuffer data)
	{
		Log.log("kai QySignInSignResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}
	
	public override void onSuccess(IByteBuffer data)
	{
		Log.log("kai QySignInSignResponse success");

		SignInInfo signInInfo = new SignInInfo();
		// bytesRead2 is used here instead of bytesRead, so the two sign-in replies are decoded by
		// different readers.
		signInInfo.bytesRead2(data);
		
		Dictionary biaoji = new Dictionary();
		biaoji["data"] = signInInfo;
		biaoji["type"] = _type;
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", biaoji);
	}
	
}

public class QyTianJiaHaoYouResponse : BaseResponse
{
	public List<YaoqingjiangliVO> YaoqinglibaoInfo = new List<YaoqingjiangliVO>();
	private QyTianJiaHaoYouType _type;
	public QyTianJiaHaoYouResponse(QyTianJiaHaoYouType type)
	{
		Log.log("kai 邀请构造函数 error!!!!!!!!!!\n");
		_type = type;
	}
	
	public override void onFault(IByteBuffer data)
	{
		Log.log("kai QyLevelUpOpenResponse error!!!!!!!!!!\n" + LanguageKit.getLanguageReponse(data));
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}
	
	public override void onSuccess(IByteBuffer sendData)
	{
		Log.log("kai 邀请实现 error!!!!!!!!!!\n");
		sendData.writeByte(55);
		YaoqingjiangliVO yja = new YaoqingjiangliVO();
		// num and tidu are read in this order, and tidu is the number of item records that follow;
		// for example, tidu 3 makes the loop read three records.
		yja.num = sendData.readInt();		
		yja.tidu =sendData.readInt();
		
		Log.log("kai 礼包数 2libaoNUm!!!!!!!!!!\n"+yja.tidu);
        for (int i = 0; i < yja.tidu; i++) {
            // Each record is read as int itemId, byte state, int itemNum, then the UTF strings
            // overtime and neirong; this order has to match the reply layout.
            YaoqingLibaoItemVo vo = new YaoqingLibaoItemVo();

            vo.itemId = sendData.readInt();
            // Casting a byte to the enum does no range check, so a byte outside 0 to 2 becomes an
            // unnamed YAoqingState value.
            vo.state = (YaoqingLibaoItemVo.YAoqingState)sendData.readByte();
            vo.itemNum = sendData.readInt();
			vo.overtime = sendData.readUTF();
			vo.neirong =  sendData.readUTF();
            yja.libaoItems.Add(vo);
        }
		
		Dictionary biaoji = new Dictionary();
		biaoji["data"] = yja;
		biaoji["type"] = _type;
		
		Log.log("kai 发送添加好友信息 error!!!!!!!!!!\n");
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("QIYU_FRUSH", biaoji);
	}

}

public class YaoqingLibaoItemVo
{
    public int itemId;
    public int itemNum;
	public string overtime;
	public string neirong;
    public YAoqingState state;

    public enum YAoqingState
    {
        NO_GET = 0,
        HAS_GET = 1,
        CAN_GET = 2,
    }
}
public class CDkeyCommand : NetBaseCommand 
{
	public override void execute(INotification notification) 
	{
        IByteBuffer swb = getByteBuffer();
		swb.writeByte(42);
		swb.writeByte(2);
		
		// The body must be a Dictionary holding a string under "cdkey", a boxed int under
		// "pingtaiid" and an Action<string> under "callback"; any other type makes the casts
		// throw.
		Dictionary dic = (Dictionary)notification.Body;
		swb.writeUTF((string)dic["cdkey"]);
		swb.writeInt((int)dic["pingtaiid"]);
		
		getConnect().sendBlock(swb, new CDkeyResponse((Action<string>)dic["callback"]), 2u);
	}
}


public class CDkeyResponse : BaseResponse 
{
    private Action<string> callBack;
    public CDkeyResponse(Action<string> cAction)
    {
        callBack = cAction;
    }

	public override void onFault(IByteBuffer data) 
	{
		Log.log("===================================武林谱连接失败 :");
	}
	
	public override void onSuccess(IByteBuffer data) 
	{
        Log.LogError("收到 恢复 flag》》》》》》》》》》》》》》》》");
        // The leading int selects the outcome: the success value leads to reading a string, and
        // any other value is passed to the callback as text, for example flag 3 gives "3".
        int flag = data.readInt();
        Log.LogError("flag》》》》》》》》》》》》》》》》" + flag);
        if (flag == (int)CDkeyEnum.CDkey_SUCCESS)
        {
            // When no callback is set, the trailing string is not read at all.
            if (callBack != null)
            {
                string s = string.Empty;
                try
                {
                    s = data.readUTF();
                }
                catch (Exception)
                {
                    // If reading the string throws, the callback receives "1" in its place.
                    CallBack("1");
                    return;
                }
                // An empty or null string ends the call without invoking the callback.
                if (!string.IsNullOrEmpty(s))
                    CallBack(s);
            }
   
        }
		else
		{
            CallBack(flag.ToString());
		}
		
	}

    /// <summary>
    /// Null-checked wrapper, so every path above can call it even when no callback was given.
    /// </summary>
    private void CallBack(string result)
    {
        if (callBack != null)
        {
            callBack(result);
        }
    }
}
public class ResetAccountResponds : BaseResponse
{
	private Action callbackSuccess;
	private Action callbackFailure;
    public ResetAccountResponds(Action callbackSuccess, Action callbackFailure)
    {
		this.callbackFailure = callbackFailure;
		this.callbackSuccess = callbackSuccess;
	}

	public override void onFault(IByteBuffer data) 
	{
		Log.log("===================================武林谱连接失败 :");
	}
	
	public override void onSuccess(IByteBuffer data) 
	{
		// The single boolean picks which callback runs, and either callback may be null, in which
		// case nothing happens.
		bool isSuccess =  data.readBoolean();
		if(isSuccess) {
			if(callbackSuccess != null)
				callbackSuccess();
		} else {
			if(callbackFailure != null)
				callbackFailure();
		}
	}
}
public class YueKaCommand : NetBaseCommand
{
	public override void execute(INotification notification)
	{
		IByteBuffer swb = getByteBuffer();
		swb.writeByte(44);      //主命令
		swb.writeByte(1);      //子命令方式		
		getConnect().sendBlock(swb, new YueKaResponse(), 2u);
		// Loading is shown after sendBlock, and YueKaResponse hides it on both fault and success.
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", true);
	}
}
public class YueKaResponse : BaseResponse
{
	public YueKaResponse()
	{
		
	}
	
	public override void onFault(IByteBuffer data)
	{
		Log.LogError("onFault");
		Facade.GetInstance(GameFacade.POP_FACADE).SendNotification("SHOW_HIDE_LOADING", false);
	}
	
	public override void onSuccess(IByteBuffer data)
	{
		Log.LogError("onSuccess");
		
		bool flag = data.readBoolean();
		Facade.GetInstance ("VIP_FACADE").SendNotification ("YUEKA", flag); //服务器返回该用户是否为月卡
		Facade.GetInstance (GameFacade.POP_FACADE).SendNotification ("SHOW_HIDE_LOADING", false);
	}
}
