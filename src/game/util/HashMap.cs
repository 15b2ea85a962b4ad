using System.Collections.Generic;

namespace game.util
{
	/// <summary>
	/// Config contents by file name; getValue gives null for a name never put.
	/// </summary>
	public class HashMap
	{
		private readonly Dictionary<string, object> map = new Dictionary<string, object>();

		public void put(string key, object value)
		{
			map[key] = value;
		}

		public object getValue(string key)
		{
			object value;
			return map.TryGetValue(key, out value) ? value : null;
		}

		public bool containsKey(string key)
		{
			return map.ContainsKey(key);
		}
	}
}
