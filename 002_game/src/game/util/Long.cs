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
				// Integer division by 2^32 truncates toward zero, so high is 0 for any int input.
				_high = (int)(value / 4294967296L);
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
			// Concatenates the decimal digits of the two words rather than giving the decimal
			// value of the 64-bit number.
			return high.ToString() + low;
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
			// A negative l is cast to uint with high 0, so -1 compares as 4294967295.
			l2.setValue(0, (uint)l);
			return moreOrLessLong(l2);
		}
	}
}
