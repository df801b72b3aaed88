// Stand-in for CommandLineParser 1.9's Parser.ParseArgumentsStrict, which the served CommandLineParser 2.9.1 no longer has.
// It hands on to 2.9.1's ParseArguments, filling the very options object it is given, and calls onFail when the parse fails.
namespace CommandLine
{
    public static class ParserStrictExtensions
    {
        public static bool ParseArgumentsStrict<T>(this Parser parser, string[] args, T options, Action onFail) where T : new()
        {
            if (parser.ParseArguments(() => options, args).Tag == ParserResultType.NotParsed)
            {
                onFail();
                return false;
            }

            return true;
        }
    }
}
