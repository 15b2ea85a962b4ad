
/*
 * Plain holder with two public int fields and no stream methods.
 */
namespace game.model.vo.HeroPlayer
{
	public class HeroYidongVO
	{
		// 主角朝向
		public int yidongface;
		//主角移动的速度
		public int yidongspeed;
	}
}
