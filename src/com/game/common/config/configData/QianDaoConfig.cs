/*
 * Integer id and text for one row of QianDaoConfigData.
 */
namespace com.game.common.config.configData
{
	public class QianDaoConfig
	{
		public int id ;
		public string Txt ;
	}
}
