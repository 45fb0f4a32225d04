/*
 * Tests that TypeBinder keeps its target type and active flag, and that it can bind any context,
 * including null.
 */
using TypeBinding;
using Xunit;
using YdxO8WIz26LfJQCaQv8;

public class TypeBinderTests
{
    [Fact]
    public void HoldsTypeAndFlagAndBindsAnyContext()
    {
        var binder = new TypeBinder(typeof(int), true);
        Assert.Equal(typeof(int), binder.TargetType);
        Assert.True(binder.IsActive);
        Assert.True(binder.CanBind(new RenderContext()));
        Assert.True(new TypeBinder().CanBind(null));
    }
}
