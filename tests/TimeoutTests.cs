/*
 * Tests that Timeout compares, equates and hashes by its millisecond value alone, ignoring names,
 * and how it handles null and values of other types.
 */
using Durations;
using Xunit;

public class TimeoutTests
{
    [Fact]
    public void EquatesHashesAndOrdersByMilliseconds()
    {
        Assert.True(Timeout.TwoMinutes == Timeout.ExtendedTwoMinutes);
        Assert.True(Timeout.TwoMinutes.Equals(Timeout.ExtendedTwoMinutes));
        Assert.Equal(Timeout.TenSeconds.GetHashCode(), Timeout.TenSecondsAlt.GetHashCode());
        // Different names with the same 5 ms are equal, while ToString returns the name.
        Assert.True(new Timeout(5, "a", "x") == new Timeout(5, "b"));
        Assert.True(Timeout.TenSeconds != Timeout.TwentySeconds);
        Assert.True(Timeout.TenSeconds < Timeout.TwentySeconds);
        Assert.True(Timeout.MaximumValue > Timeout.TwoMinutes);
        Assert.True(Timeout.ThirtySeconds <= Timeout.ThirtySecondsBackup);
        Assert.True(Timeout.TenSecondsAlt >= Timeout.TenSeconds);
        Assert.False(Timeout.SixtySeconds <= Timeout.FiftySeconds);
        Assert.True(Timeout.NinetySeconds.CompareTo(Timeout.OneHundredSeconds) < 0);
        Assert.Equal("five", new Timeout(5, "five").ToString());
    }

    [Fact]
    public void NullsAndOtherTypes()
    {
        Assert.Equal(0, Timeout.Compare(null, null));
        // Null sorts before any timeout and equals only null.
        Assert.Equal(-1, Timeout.Compare(null, Timeout.MinimumValue));
        Assert.Equal(1, Timeout.Compare(Timeout.MinimumValue, null));
        Assert.False(Timeout.TenSeconds == null);
        Assert.True((Timeout)null == null);
        // Against a non-Timeout, CompareTo returns 1 and Equals returns false, even for the
        // matching number.
        Assert.Equal(1, Timeout.TenSeconds.CompareTo("10000"));
        Assert.False(Timeout.TenSeconds.Equals(10000));
    }
}
