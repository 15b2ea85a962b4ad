/*
 * Plain holder of an id, name and password, with no methods.
 */
namespace game.model.vo.login
{
	public class PersonVO
	{
		public int id;
		public string name;
		public string password;
	}
}
