/*
 * Builds loggers from command-line style input. An empty path yields a NullLogger with basic
 * categories and default options, and the supplied lists are ignored. Otherwise the path is made
 * absolute and probed for writability, and the category and option strings are parsed before a
 * SerilogLogger is created. The second Make retargets an existing logger to a new file.
 */
using CommandLine;
using System.Reflection;

namespace LoggingSystem
{
    public class Factory
    {
        public static EvbenorLoggerBase Make(string logFilePath,
            IEnumerable<string>? categories,
            IEnumerable<string>? options)
        {
            if (string.IsNullOrEmpty(logFilePath))
            {
                return new NullLogger(
                    string.Empty,
                    GetLoggingCategories(null),
                    GetLoggingOptions(null));
            }

            var lfPath = GetLogFilePath(logFilePath);
            LoggingSystemUtils.VerifyFileWritable(lfPath);

            LoggingSystemCategory outCategories = GetLoggingCategories(categories);
            LoggingSystemOptions outOptions = GetLoggingOptions(options);

            return new SerilogLogger(lfPath, outCategories, outOptions);
        }

        public static EvbenorLoggerBase Make(EvbenorLoggerBase logger, string newLogFilePath)
        {
            var lfPath = GetLogFilePath(newLogFilePath);
            LoggingSystemUtils.VerifyFileWritable(lfPath);

            // From keeps the logger's runtime type, its categories, its options and its
            // transformer list; the old logger is not disposed here and stays with the caller.
            return logger.From(lfPath, logger.Categories, logger.Options);
        }

        private static LoggingSystemCategory GetLoggingCategories(IEnumerable<string>? categories)
        {
            if (categories is null)
            {
                return LoggingSystemCategory.basic;
            }

            try
            {
                // basic is always OR-ed in, so ["basic"] and an empty list both give 1; any parse
                // failure is rethrown as an ArgumentException listing the accepted names.
                return LoggingSystemUtils.StringsToFlags<LoggingSystemCategory>(categories)
                    | LoggingSystemCategory.basic;
            }
            catch
            {
                throw new ArgumentException($"Wrong logging categories - [{string.Join(", ", categories)}]. "
                    + $"Awailable categories - [{string.Join(", ", Enum.GetNames(typeof(LoggingSystemCategory)))}].");
            }
        }

        private static LoggingSystemOptions GetLoggingOptions(IEnumerable<string>? arguments)
        {
            if (arguments is null)
            {
                return new LoggingSystemOptions();
            }

            LoggingSystemArguments out_args = new LoggingSystemArguments();

            var parser = new Parser();

            // Each option gets a "--" prefix, so "embed-runs" is parsed as "--embed-runs"; the
            // failure callback throws and lists every constant of LoggingSystemArgumentsNames.
            parser.ParseArgumentsStrict(arguments.Select(s => "--" + s).ToArray(), out_args, () =>
            {
                var opts = typeof(LoggingSystemArgumentsNames).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Select(f => (string)f.GetRawConstantValue()!).ToList();
                throw new ArgumentException($"Wrong logging options - [{string.Join(", ", arguments)}]. "
                    + $"Awailable options - [{string.Join(", ", opts)}].");
            });

            return new LoggingSystemOptions(out_args);
        }

        private static string GetLogFilePath(string filePath)
        {
            if (filePath.IndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                throw new Exception($"Invalid characters in logging file path - {filePath}.");
            }

            // Relative paths resolve against the current working directory.
            return Path.GetFullPath(filePath);
        }
    }
}
