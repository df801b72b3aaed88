/*
 * Writes log events to standard output. An event must pass the category filter, is then changed in
 * place by each transformer in insertion order, and is serialized to JSON and printed on one line
 * after a fixed prefix and its id. Plain strings are printed unchanged.
 */
using Newtonsoft.Json;

namespace LoggingSystem
{
    public class ConsoleLogger : EvbenorLoggerBase
    {
        public ConsoleLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options) : base(logFilePath, categories, options) { }

        public override EvbenorLoggerBase From(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options)
        {
            return new ConsoleLogger(logFilePath,
                categories,
                options,
                Transformers);
        }

        protected ConsoleLogger(string logFilePath,
            LoggingSystemCategory categories,
            LoggingSystemOptions options,
            List<TransformerBase> transformers) : base(logFilePath, categories, options, transformers) { }

        public override void Log(ILogEvent e)
        {
            // This is a bitwise AND of the event's flags with this logger's. With only basic (1)
            // defined, 1 & 1 = 1 passes, while an event reporting no flags (0) is dropped before
            // any transformer runs.
            if ((e.Categories() & this.Categories) == 0) return;

            foreach (var tf in Transformers)
            {
                e.Transform(tf);
            }

            var objStr = JsonConvert.SerializeObject(e);
            Console.WriteLine("%^|" + e.Id() + "|" + objStr);
        }

        public override void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        public override void Log<TEvent>(in LogEventBuilder<TEvent> eb)
        {
            Log(eb());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Console.Out.Flush();
            }
        }
    }
}
