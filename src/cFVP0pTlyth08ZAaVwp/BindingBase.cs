namespace cFVP0pTlyth08ZAaVwp
{
	/// <summary>
	/// The base of TypeBinder; no member of it is called.
	/// </summary>
	internal abstract class BindingBase
	{
	}
}
