namespace YdxO8WIz26LfJQCaQv8
{
	/// <summary>
	/// The context that TypeBinder.CanBind takes; no member of it is called.
	/// </summary>
	internal class RenderContext
	{
	}
}
