using System;
using System.Collections.Generic;
using System.Globalization;

namespace game.util
{
	/// <summary>
	/// An untyped bag of named values, like a script object: the indexer, Add and ContainsKey keep
	/// every key as its string form, so 1 and "1" name the same entry, and reading a missing key
	/// gives null.
	/// </summary>
	public class Dictionary : Dictionary<object, object>
	{
		private static string name(object key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key");
			}
			return Convert.ToString(key, CultureInfo.InvariantCulture);
		}

		public new object this[object key]
		{
			get
			{
				object value;
				return TryGetValue(name(key), out value) ? value : null;
			}
			set
			{
				base[name(key)] = value;
			}
		}

		public new void Add(object key, object value)
		{
			base.Add(name(key), value);
		}

		public new bool ContainsKey(object key)
		{
			return base.ContainsKey(name(key));
		}
	}
}
