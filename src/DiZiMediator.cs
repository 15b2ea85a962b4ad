/*
 * Turns PureMVC notifications about disciple results into calls on the DiZi controllers and
 * panels. The interest list is four names joined from one-element arrays. HandleNotification
 * clears the loading state first and then switches on the name. A failure notice gets nothing
 * beyond that reset.
 */
using System.Linq;
using PureMVC.Patterns;
using System.Collections.Generic;
using PureMVC.Interfaces;
using game.model.vo.goods;
using game.util;
using game.model.vo.HeroPlayer;
using com.game;

public class DiZiMediator : Mediator
{
    public DiZiMediator(string key)
    {
        this.m_mediatorName = key; 

    }

    public override System.Collections.Generic.List<string> ListNotificationInterests
    {
        get
        {
            // Concat keeps the order of the arrays, so the list reads JinJie, ChuanGong,
            // HunPoZhaoMu, Return_Failure; a new name needs its own array here and its own case
            // below.
            string[] getDiZiOfJinJie = { "JinJie_Success" };
            string[] getDiZiOfChuanGong = { "ChuanGong_Success" };
            string[] getDiZiOfZhaoMu = { "HunPoZhaoMu_Success" };
            string[] getDiZiFailure = { "Return_Failure" };
            string[] getAllCommand = getDiZiOfJinJie
            .Concat( getDiZiOfChuanGong )
            .Concat( getDiZiOfZhaoMu )
            .Concat( getDiZiFailure )
            .ToArray(); 
            return new List<string>(getAllCommand);
        }
    }

    public override void HandleNotification(INotification notification)
    {
        Loading.Instance.isLoading(false);
        switch (notification.Name)
        {
            case "JinJie_Success":
                Loading.Instance.isLoading(false);
				// The level is refreshed before the panel is told about the result; the panel step
				// is skipped when no DiZiJinJiePanel instance exists.
				DiZiAboutControl.Instance.FrushJinJieLv();
                if (DiZiJinJiePanel.Instance != null)
                {
                    DiZiJinJiePanel.Instance.JinJieReturn();
                    
                }
                break;
            case "ChuanGong_Success":
                DiZiChuanGongCtroler.Instance.UpdateData();
                break;
            case "HunPoZhaoMu_Success":
                // Body must be a boxed int goods id, or the unboxing throws.
                int goodsId = (int)notification.Body;
                DiZiControl.Instance.GetDiZi(goodsId);
                break;
            case "Return_Failure":
                break;
        }
    }
}
