namespace Collections
{
    /// <summary>
    /// Marks the ItemList constructor that starts with an empty array.
    /// </summary>
    internal sealed class Uninitialized
    {
    }
}
