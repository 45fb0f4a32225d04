/*
 * Holds an immutable millisecond duration with a description and optional label, plus preset
 * values ranging from int.MinValue to int.MaxValue. Equality, hashing, CompareTo and all six
 * operators depend on milliseconds alone through the static Compare method, so description and
 * label never affect ordering. Null is accepted by the operators and ranks below any instance.
 */
using System;

namespace Durations
{
	[Serializable]
	internal sealed class Timeout : IComparable
	{
		/// <summary>
		/// Together with MinimumValue, this bounds every other instance; Compare uses int.CompareTo
		/// rather than subtraction, so comparing these extremes cannot overflow.
		/// </summary>
		public static readonly Timeout MaximumValue = new Timeout(int.MaxValue, "");

		public static readonly Timeout TwoMinutes = new Timeout(120000, "");

		/// <summary>
		/// Equal to TwoMinutes under == and Equals because only milliseconds are compared, although
		/// it is a separate object.
		/// </summary>
		public static readonly Timeout ExtendedTwoMinutes = new Timeout(120000, "");

		public static readonly Timeout OneHundredTenSeconds = new Timeout(110000, "");

		public static readonly Timeout OneHundredSeconds = new Timeout(100000, "");

		public static readonly Timeout NinetySeconds = new Timeout(90000, "");

		public static readonly Timeout EightySeconds = new Timeout(80000, "");

		public static readonly Timeout SeventySeconds = new Timeout(70000, "");

		public static readonly Timeout SixtySeconds = new Timeout(60000, "");

		public static readonly Timeout FiftySeconds = new Timeout(50000, "");

		public static readonly Timeout FortySeconds = new Timeout(40000, "");

		public static readonly Timeout ThirtySeconds = new Timeout(30000, "");

		public static readonly Timeout ThirtySecondsBackup = new Timeout(30000, "");

		public static readonly Timeout TwentySeconds = new Timeout(20000, "");

		public static readonly Timeout TwentySecondsAlt = new Timeout(20000, "");

		public static readonly Timeout TenSeconds = new Timeout(10000, "");

		public static readonly Timeout TenSecondsAlt = new Timeout(10000, "");

		public static readonly Timeout MinimumValue = new Timeout(int.MinValue, "");

		private readonly int milliseconds;

		private readonly string description;

		private readonly string label;

		/// <summary>
		/// Chains to the two-argument constructor and then sets the label; that constructor alone
		/// leaves the label null.
		/// </summary>
		public Timeout(int milliseconds, string description, string label) : this(milliseconds, description)
		{
			this.label = label;
		}

		public Timeout(int milliseconds, string description)
		{
			this.milliseconds = milliseconds;
			this.description = description;
		}

		public string Label
		{
			get
			{
				return label;
			}
		}

		public int Milliseconds
		{
			get
			{
				return milliseconds;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
		}

		public override string ToString()
		{
			return description;
		}

		public override bool Equals(object obj)
		{
			Timeout other = obj as Timeout;
			// A null or non-Timeout argument yields false; otherwise milliseconds alone decide,
			// which matches GetHashCode.
			return !ReferenceEquals(other, null) && milliseconds == other.milliseconds;
		}

		public override int GetHashCode()
		{
			return milliseconds;
		}

		public int CompareTo(object obj)
		{
			// An argument that is not a Timeout becomes null, so this instance ranks greater and
			// the result is 1.
			return Compare(this, obj as Timeout);
		}

		public static bool operator >(Timeout left, Timeout right)
		{
			return Compare(left, right) > 0;
		}

		public static bool operator <(Timeout left, Timeout right)
		{
			return Compare(left, right) < 0;
		}

		public static bool operator >=(Timeout left, Timeout right)
		{
			return Compare(left, right) >= 0;
		}

		public static bool operator <=(Timeout left, Timeout right)
		{
			return Compare(left, right) <= 0;
		}

		/// <summary>
		/// Routes through Compare instead of Equals, so two null operands compare equal instead of
		/// throwing.
		/// </summary>
		public static bool operator ==(Timeout left, Timeout right)
		{
			return Compare(left, right) == 0;
		}

		public static bool operator !=(Timeout left, Timeout right)
		{
			return Compare(left, right) != 0;
		}

		public static int Compare(Timeout left, Timeout right)
		{
			if (ReferenceEquals(left, right))
			{
				return 0;
			}
			if (ReferenceEquals(left, null))
			{
				return -1;
			}
			if (ReferenceEquals(right, null))
			{
				return 1;
			}
			// Example: TenSeconds against TwentySeconds compares 10000 with 20000 and returns a
			// negative value.
			return left.milliseconds.CompareTo(right.milliseconds);
		}
	}
}
