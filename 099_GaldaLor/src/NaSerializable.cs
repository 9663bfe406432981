namespace GaldaLor
{
    /// <summary>
    /// Base of the data types that travel inside API requests and replies.
    /// </summary>
    public abstract class NaSerializable
    {
    }
}
