/**
 * 修炼功法表  Response
 */

using System.Collections.Generic;
using com.game.util;
using com.game.net;
using game.util;
using game.model.vo.HeroPlayer;
using game.facade.data;
using game.model.proxy;
using game.log;



namespace com.game.net.game.controller.XiuLian
{
  public  class XiuLianBiaoRespone:BaseResponse
    {
      public XiuLianBiaoRespone():base()
	    {
	    }

      /// <summary>
      /// The notification is posted with no body before the error window is shown. This is the same
      /// signal as an empty list on success.
      /// </summary>
      public override void onFault(IByteBuffer data)
      {

          PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianBiao);
          LanguageData languageData = LanguageKit.getLanguageReponse(data);
          NoticeManager.sendSysWindow(languageData);
      }

      public override void onSuccess(IByteBuffer data)
      {
          
          // The count is one byte, followed by that many pairs of an id int and a state bool.
          int i = data.readByte();
          if (i > 0)
          {
              Dictionary<int, XiuLianBiaoClient> diZiId = new Dictionary<int, XiuLianBiaoClient>();
              for (int j = 0; j < i; j++)
              {
                  XiuLianBiaoClient xiulianBiao = new XiuLianBiaoClient();
                  xiulianBiao.ID = data.readInt();
                  xiulianBiao.ZhuangTai = data.readBoolean();
                  // A repeated id keeps its first entry. For example, ids 5, 5, 7 give a
                  // dictionary with keys 5 and 7, holding the first 5's state.
                  if (!diZiId.ContainsKey(xiulianBiao.ID))
                  {
                      diZiId.Add(xiulianBiao.ID, xiulianBiao);
                  }
              }
              PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianBiao, diZiId);
          }
          else
          {
              // A count that is not positive posts XiuLianBiao with no body, so listeners must
              // handle a null body.
              PureMVC.Patterns.Facade.GetInstance("XiuLian_Facade").SendNotification(XiuLianCMD.XiuLianBiao);
          }
          
          
      }
    }
}
