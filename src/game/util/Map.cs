using System.Collections.Generic;

namespace game.util
{
	/// <summary>
	/// A typed map whose indexer gives the default value (null for classes) for a missing key.
	/// </summary>
	public class Map<K, V> : Dictionary<K, V>
	{
		public new V this[K key]
		{
			get
			{
				V value;
				TryGetValue(key, out value);
				return value;
			}
			set
			{
				base[key] = value;
			}
		}
	}
}
