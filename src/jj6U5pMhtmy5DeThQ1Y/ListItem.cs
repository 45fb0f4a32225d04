namespace jj6U5pMhtmy5DeThQ1Y
{
	/// <summary>
	/// The element type that ItemList holds; the list calls no member of it.
	/// </summary>
	internal class ListItem
	{
	}
}
