/*
 * Sample event with the basic category and a fixed id; Transform passes itself typed as TestEvent,
 * so the transformer's TestEvent overload is the one called.
 */
namespace LoggingSystem
{
    public class TestEvent : ILogEvent
    {
        public int one;
        public string? two;

        public TestEvent(int one, string two)
        {
            this.one = one;
            this.two = two;
        }

        public void Transform(TransformerBase t)
        {
            t.Transform(this);
        }

        public string Id()
        {
            return "test_event";
        }

        public LoggingSystemCategory Categories()
        {
            return LoggingSystemCategory.basic;
        }
    }
}
