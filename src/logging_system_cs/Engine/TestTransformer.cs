/*
 * Sample transformer that overwrites a TestEvent's one field with 999666.
 */
namespace LoggingSystem
{
    public class TestTransformer : TransformerBase
    {
        public override void Transform(TestEvent e) {e.one = 999666;}
    }
}
