/*
 * Contract every log event provides: transformer dispatch, id and category flags.
 */
namespace LoggingSystem
{
    public interface ILogEvent
    {
        void Transform(TransformerBase t);
        string Id();
        LoggingSystemCategory Categories();
    }
}
