/*
 * Plain holder with one public int field and no stream methods.
 */
namespace game.model.vo.HeroPlayer
{
	public class HeroSteeringVO
	{
		//主角朝向
		public int herosteering;
	}
}
