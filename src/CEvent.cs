namespace Sanguo.Data.User
{
    /// <summary>
    /// The event DataEventHandlerFunction carries; nothing reads a member of it.
    /// </summary>
    public class CEvent
    {
    }
}
