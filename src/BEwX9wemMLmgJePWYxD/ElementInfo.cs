namespace BEwX9wemMLmgJePWYxD
{
	/// <summary>
	/// The item that ItemEventArgs carries to listeners; no member of it is called.
	/// </summary>
	internal class ElementInfo
	{
	}
}
