/*
 * Builds a logger from the command-line arguments and adds the test transformer. Logs an event and
 * a plain message, then routes Console output into the logger for one line. Restores standard
 * output and prints the log path and options. Exits with 1 on a usage error, ArgumentException or
 * IOException.
 */
using LoggingSystem;

// Usage: example <log file> [categories,...] [options,...]
// e.g.   example run.log basic skip-sensitive,embed-runs
if (args.Length == 0)
{
    Console.Error.WriteLine("Usage: example <log file> [categories,...] [options,...]");
    return 1;
}

// Returns null when argument i is absent, so Factory.Make gets null rather than an empty list;
// "a,,b" splits to [a, b].
string[]? Split(int i) => args.Length > i ? args[i].Split(',', StringSplitOptions.RemoveEmptyEntries) : null;

try
{
    using var logger = Factory.Make(args[0], Split(1), Split(2));
    logger.AddTransformer(new TestTransformer());

    logger.Log(new TestEvent(1, "two"));
    logger.Log("a plain message");

    var stdout = Console.Out;
    Console.SetOut(new LoggerToTextWriter(logger));
    Console.WriteLine("a console line");
    // Standard output is restored first so the summary line reaches the terminal instead of the
    // log.
    Console.SetOut(stdout);

    Console.WriteLine($"Logged to {logger.LogFilePath} with options [{string.Join(", ", logger.Options.ToStringList())}]");
    return 0;
}
catch (Exception ex) when (ex is ArgumentException or IOException)
{
    Console.Error.WriteLine(ex.Message);
    return 1;
}
