/*
 * Base transformer whose overloads by default leave events unchanged.
 */
namespace LoggingSystem
{
    public abstract class TransformerBase
    {
        public virtual void Transform(TestEvent e) {}

        // Means "Pass Through"
        public virtual void Transform(ILogEvent e) {}
    }
}
