using game.model.vo.HeroPlayer;

/// <summary>
/// What the level the team has just reached opens, for the guide shown after the level-up screen.
/// </summary>
public class ChecklevelUpCenter
{
    public enum EnumLevelUpEventType
    {
        None,
        /// <summary>
        /// The first level-up reward that carries a VIP award.
        /// </summary>
        FirstVipAward,
        /// <summary>
        /// A third disciple can now go to battle.
        /// </summary>
        CanShangZhenThreeDizi,
    }

    private static ChecklevelUpCenter instance = null;

    public static ChecklevelUpCenter Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ChecklevelUpCenter();
            }
            return instance;
        }
    }

    public EnumLevelUpEventType checkTheLevel()
    {
        SchoolInfoVO hero = KindUtil.GetHeroInfo();
        int lv = hero.campLv;
        if (lv == LevelAwardConfigData.getSelf().FirstViPAward)
        {
            return EnumLevelUpEventType.FirstVipAward;
        }
        if (lv == ZhangMenConfigData.getSelf().getTheFirstThreePeopleLevel())
        {
            return EnumLevelUpEventType.CanShangZhenThreeDizi;
        }
        return EnumLevelUpEventType.None;
    }
}
