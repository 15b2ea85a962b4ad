/*
 * Data holder with no methods; all three containers are created with the object, so none starts
 * null.
 */
using game.util;
using game.model.vo;
using game.model.vo.HeroPlayer;

namespace game.model.vo.login
{
	public class CampInfoVO
	{
		public ArryList<HeroPlayerVO> roleList = new ArryList<HeroPlayerVO>();
		public ArryList<game.util.Dictionary> campInfo = new ArryList<game.util.Dictionary>(); 
		public game.util.Dictionary campDic = new game.util.Dictionary(); //已选阵营
	}
}
