/*
 * Plain holder of another player's showid, name, mid and HP/MP values; it has no stream methods.
 */
namespace game.model.vo.HeroPlayer
{
	public class OtherHeroPlayerVO
	{
		public int showid;
		public string heroname;
		public int mid;
		//主角当前HP
		public int newHP;
		//主角当前正气
		public int newMP;
		//最大HP
		public int maxHP;
		//最大正气
		public int maxMP;
		public OtherHeroPlayerVO()
		{
		}
	}
}
