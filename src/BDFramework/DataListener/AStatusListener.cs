namespace BDFramework.DataListener
{
    /// <summary>
    /// Status listener owned by each window; nothing listens on it yet.
    /// </summary>
    public class AStatusListener
    {
    }
}
