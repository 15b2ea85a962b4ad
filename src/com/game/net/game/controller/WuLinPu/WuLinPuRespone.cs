/*
 * Parses the WuLinPu reply into a list of WuLinPuItem and posts it on the "WuLinPu_FACADE" facade
 * under WuLinPuFacadeCMD.WuLinPuFacede.
 */
using game.controller;
using com.game.net;
using System;
using System.Collections.Generic;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;
using com.game.net.game.controller.WuLinPu;

namespace com.game.net.game.controller.WuLinPu
{
    public class WuLinPuRespone : BaseResponse
    {
        public WuLinPuRespone()
            : base()
        {

        }
        public override void onFault(IByteBuffer data)
        {
            // A failure is only logged; no notification is posted.
            Log.log("===================================武林谱连接失败 :");
        }

        public override void onSuccess(IByteBuffer data)
        {
           
            // The entry count is a short, followed by that many entries of one tag byte and one id
            // int. A count of 0 still posts an empty list.
            int i = data.readShort();

            Log.log("================================武林谱返回成功 :" + i);
            List<WuLinPuItem> wuLinPu = new List<WuLinPuItem>();
            for (int j = 0; j < i; j++)
            {

                WuLinPuItem wuLinPuItem = new WuLinPuItem();

                wuLinPuItem.tag = data.readByte();
                wuLinPuItem.id = data.readInt();
                // Every item received is marked with WuLinPuFacadeCMD.have, which is 1.
                wuLinPuItem.have = WuLinPuFacadeCMD.have;

                if (!wuLinPu.Contains(wuLinPuItem))
                {
                    wuLinPu.Add(wuLinPuItem);
                }
                Log.log("=================== 武林谱信息 tag:" + wuLinPuItem.tag + " id:" + wuLinPuItem.id);

            }
            PureMVC.Patterns.Facade.GetInstance("WuLinPu_FACADE").SendNotification(WuLinPuFacadeCMD.WuLinPuFacede, wuLinPu);

        }
    }
}
