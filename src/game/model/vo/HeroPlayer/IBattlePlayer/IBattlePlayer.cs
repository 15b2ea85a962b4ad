namespace game.model.vo.HeroPlayer.IBattlePlayer
{
	/// <summary>
	/// A player as the battle screens see one. The mediators that name it (EquipMediator,
	/// LveDuoMediator, KaifulibaoMediator) only import it; nothing calls a member of it.
	/// </summary>
	public interface IBattlePlayer
	{
	}
}
