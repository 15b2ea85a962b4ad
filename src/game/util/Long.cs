using com.game.net;

namespace game.util
{
	/// <summary>
	/// A 64-bit value stored as a signed high word and an unsigned low word.
	/// </summary>
	public class Long
	{
		private int _high;

		private uint _low;

		public int high
		{
			get
			{
				return _high;
			}
		}

		public uint low
		{
			get
			{
				return _low;
			}
		}

		public Long(int value = 0)
		{
			if (value != 0)
			{
				// An arithmetic shift sign-extends, so high is -1 for a negative input and 0 otherwise.
				_high = value >> 31;
				_low = (uint)((ulong)value & 0xFFFFFFFFuL);
			}
		}

		/// <summary>
		/// Reads high then low, each as a 4-byte int; writeTo uses the same order.
		/// </summary>
		public static Long readFrom(IByteBuffer source)
		{
			return new Long
			{
				_high = source.readInt(),
				_low = (uint)source.readInt()
			};
		}

		public void setValue(int high, uint low)
		{
			_high = high;
			_low = low;
		}

		public void writeTo(IByteBuffer target)
		{
			target.writeInt(_high);
			target.writeInt((int)_low);
		}

		public uint uintValue()
		{
			return _low;
		}

		public long valueOf()
		{
			// Example: high 1, low 5 gives 4294967301.
			return (long)_high * 4294967296L + _low;
		}

		public string toString()
		{
			if (high == 0)
			{
				return low.ToString();
			}
			// Gives the decimal value of the 64-bit number.
			return valueOf().ToString();
		}

		public bool euqals(Long l)
		{
			return low == l.low && high == l.high;
		}

		/// <summary>
		/// Returns 1, -1 or 0, comparing high as signed first and then low as unsigned.
		/// </summary>
		public int moreOrLessLong(Long l)
		{
			if (euqals(l))
			{
				return 0;
			}
			if (high > l.high)
			{
				return 1;
			}
			if (high < l.high)
			{
				return -1;
			}
			if (low > l.low)
			{
				return 1;
			}
			if (low < l.low)
			{
				return -1;
			}
			return 0;
		}

		public int moreOrLessInt(int l)
		{
			Long l2 = new Long();
			// A negative l gets high -1, so it compares as a negative value.
			l2.setValue(l >> 31, (uint)l);
			return moreOrLessLong(l2);
		}
	}
}
