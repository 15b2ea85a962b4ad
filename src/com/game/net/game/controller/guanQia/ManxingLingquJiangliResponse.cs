/*
 * Passes the reply's single boolean to the caller's callback, if one was given. A fault calls
 * nothing, so the callback runs only on success and the caller gets no signal when the request
 * fails.
 */
using com.game.net;
using game.controller;
using game.log;
using game.util;
using PureMVC.Patterns;
using System;
using UnityEngine;

namespace com.game.net.game.controller.guanQia
{
    /**
     * 领取领完大关卡的奖励
     */
    public class ManxingLingquJiangliResponse : BaseResponse
    {
        private System.Action<bool> callback;
        public ManxingLingquJiangliResponse(System.Action<bool> cAction)
        {
            this.callback = cAction;
        }

        public override void onFault(IByteBuffer data)
        {
        }

        public override void onSuccess(IByteBuffer data)
        {
            Log.log("领取奖励恢复 EatNoodleResponse success");
            if(this.callback != null)
            {
                callback(data.readBoolean());
            }
        }
    }
}
