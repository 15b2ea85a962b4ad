/*
 * Handles the notification carrying a BigLevelInfoVO. It refreshes the map from the count of the
 * hero info's bigLvList and then shows the level UI for that body. The cast throws if the body has
 * another type.
 */
using game.model.vo.guanQia;
using PureMVC.Interfaces;

using game.model.vo.HeroPlayer;
namespace com.game.module.battle.nonbattle
{
    using global::game.controller;
    public class GetGuanQiaBackCommand : GameBaseCommand
    {
        public GetGuanQiaBackCommand()
        {
        }

        override public void Execute(INotification notification)
        {
            SchoolInfoVO info = KindUtil.GetHeroInfo();
            GuanQiaManager.getSelf().updateMap(info.bigLvList.Count);
            GuanQiaManager.getSelf().showGuaQiaUI((BigLevelInfoVO)notification.Body);
        }
    }
}
