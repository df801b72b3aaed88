/*
 * xUnit tests that build loggers through Factory.Make or directly, log events and messages, and
 * then read the temp log file or captured console text back. They cover transformed event lines,
 * the NullLogger for an empty path, copying one logger's settings to a new file, redirecting
 * Console output, option name mapping, error messages for bad input, category filtering and the
 * flag helpers.
 */
using LoggingSystem;

// Console.SetOut is process-wide: the tests that use it must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LoggingSystem.Tests
{
    public class FactoryTests
    {
        /// <summary>
        /// A fresh Guid per call gives each test its own file, so tests never read each other's
        /// output.
        /// </summary>
        private static string TempLog() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log");

        /// <summary>
        /// An event whose category bit is 1 &lt;&lt; 1, value 2; with categories ["basic"] the
        /// tests show it is not written.
        /// </summary>
        private class OtherEvent : ILogEvent
        {
            /// <summary>
            /// The event passes itself back to the transformer, so the matching Transform overload
            /// runs.
            /// </summary>
            public void Transform(TransformerBase t) => t.Transform(this);
            public string Id() => "other_event";
            public LoggingSystemCategory Categories() => (LoggingSystemCategory)(1 << 1);
        }

        [Fact]
        public void FileLoggerWritesTransformedEventsAndMessages()
        {
            var path = TempLog();
            // The existing first line must still be there afterwards, which shows the logger
            // appends rather than overwrites.
            File.WriteAllText(path, "earlier line\n");
            using (var logger = Factory.Make(path, ["basic"], ["skip-sensitive"]))
            {
                Assert.IsType<SerilogLogger>(logger);
                logger.AddTransformer(new TestTransformer());
                logger.Log(new TestEvent(1, "a"));
                logger.Log("plain message");
                logger.Log(() => new TestEvent(2, "built"));
            }

            Assert.Equal(
                ["earlier line", "%^|test_event|{\"one\":999666,\"two\":\"a\"}", "plain message", "%^|test_event|{\"one\":999666,\"two\":\"built\"}"],
                File.ReadAllLines(path));
        }

        [Fact]
        public void EmptyPathGivesNullLogger()
        {
            using var logger = Factory.Make(string.Empty, ["basic"], ["skip-sensitive"]);

            Assert.IsType<NullLogger>(logger);
            // No options are reported, even though skip-sensitive was passed in.
            Assert.Empty(logger.Options.ToStringList());
        }

        [Fact]
        public void MakeFromLoggerWritesToNewFileWithSameSettings()
        {
            using var first = Factory.Make(TempLog(), ["basic"], ["embed-runs"]);
            first.AddTransformer(new TestTransformer());
            var path = TempLog();

            // The copy gets the new path and equal categories, and it shares the same options
            // instance.
            using (var second = Factory.Make(first, path))
            {
                Assert.Equal(path, second.LogFilePath);
                Assert.Equal(first.Categories, second.Categories);
                Assert.Same(first.Options, second.Options);
                second.Log(new TestEvent(1, "a"));
            }

            // The transformed line shows that the transformer added to first also applies to
            // second.
            Assert.Equal(["%^|test_event|{\"one\":999666,\"two\":\"a\"}"], File.ReadAllLines(path));
        }

        [Fact]
        public void ConsoleLoggerWritesToStandardOutput()
        {
            var stdout = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                using var logger = new ConsoleLogger(string.Empty, LoggingSystemCategory.basic, new LoggingSystemOptions());
                logger.AddTransformer(new TestTransformer());
                logger.Log(new TestEvent(1, "a"));
                logger.Log(new OtherEvent());
                logger.Log("plain message");
            }
            finally
            {
                Console.SetOut(stdout);
            }

            // OtherEvent is absent because it lies outside basic. Windows line endings are turned
            // into \n so the comparison holds on every platform.
            Assert.Equal("%^|test_event|{\"one\":999666,\"two\":\"a\"}\nplain message\n", output.ToString().Replace("\r\n", "\n"));
        }

        [Fact]
        public void ConsoleWriteLineGoesIntoLoggerThroughTextWriter()
        {
            var path = TempLog();
            var stdout = Console.Out;
            // Null categories and null options are both accepted.
            using (var logger = Factory.Make(path, null, null))
            {
                Console.SetOut(new LoggerToTextWriter(logger));
                try
                {
                    Console.WriteLine("console line");
                }
                finally
                {
                    Console.SetOut(stdout);
                }
            }

            // One Console.WriteLine becomes exactly one log line.
            Assert.Equal(["console line"], File.ReadAllLines(path));
        }

        [Fact]
        public void OptionNamesRoundTrip()
        {
            using var logger = Factory.Make(TempLog(), null, ["dump-intermediate-files", "create-binary-logs"]);

            // The name given, dump-intermediate-files, comes back as keep-intermediate-files.
            Assert.Equal(["keep-intermediate-files", "create-binary-logs"], logger.Options.ToStringList());
        }

        [Fact]
        public void WrongArgumentsFailWithTheirMessages()
        {
            var category = Assert.Throws<ArgumentException>(() => Factory.Make(TempLog(), ["nope"], null));
            Assert.Equal("Wrong logging categories - [nope]. Awailable categories - [basic].", category.Message);

            var option = Assert.Throws<ArgumentException>(() => Factory.Make(TempLog(), null, ["skip-sensitive", "nope"]));
            // The message repeats the whole given list, valid names included, not only the unknown
            // one.
            Assert.StartsWith("Wrong logging options - [skip-sensitive, nope]. Awailable options - [skip-sensitive, dump-intermediate-files,", option.Message);

            // A file named as a directory in the path gives IOException. Assert.Throws then
            // requires exactly the base Exception type for the null character.
            Assert.Throws<IOException>(() => Factory.Make(Path.Combine(TempLog(), "missing", "x.log"), null, null));
            var invalid = Assert.Throws<Exception>(() => Factory.Make("bad\0.log", null, null));
            Assert.StartsWith("Invalid characters in logging file path", invalid.Message);
        }

        [Fact]
        public void EventOutsideLoggerCategoriesIsNotWritten()
        {
            var path = TempLog();
            using (var logger = Factory.Make(path, ["basic"], null))
            {
                logger.Log(new OtherEvent());
            }

            // The file exists but has no lines.
            Assert.Empty(File.ReadAllLines(path));
        }

        [Fact]
        public void FlagHelpersMapNamesAndNone()
        {
            // Name matching ignores case, and a zero flag value maps to "None".
            Assert.Equal(LoggingSystemCategory.basic, LoggingSystemUtils.StringsToFlags<LoggingSystemCategory>(["BASIC"]));
            Assert.Equal(["basic"], LoggingSystemUtils.FlagsToStrings(LoggingSystemCategory.basic));
            Assert.Equal(["None"], LoggingSystemUtils.FlagsToStrings((LoggingSystemCategory)0));
        }
    }
}
