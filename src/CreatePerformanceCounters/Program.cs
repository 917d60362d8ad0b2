/*
 * Command-line entry point. The first argument picks validate, create or help, and the second
 * argument carries the JSON. Validate and create go through an IPerformanceCounterController held
 * in a static field. Each result is reported as a console message, and exception details go to
 * Trace.
 */
using System;
using System.Diagnostics;

namespace CreatePerformanceCounters
{
    public class Program
    {
        /// <summary>
        /// Shared by the static handlers; MainWithHelper must set it before dispatching.
        /// </summary>
        private static IPerformanceCounterController _helper;

        public static void Main(string[] args)
        {
			MainWithHelper(args, new PerformanceCounterController());
        }

        /// <summary>
        /// Internal so a substitute controller can be passed in place of the one Main builds.
        /// </summary>
        internal static void MainWithHelper(string[] args, IPerformanceCounterController helper)
        {
            _helper = helper;

            // Missing arguments become empty strings, so no arguments hit the default branch. A
            // switch given without JSON fails the controller's empty-string check: "-v" alone
            // prints "Not validated".
            var parameter = args.Length >= 1 ? args[0] : string.Empty;
            var json = args.Length >= 2 ? args[1] : string.Empty;

            switch (parameter)
            {
                case "-v":
                case "-V":
                case "/v":
                case "/V":
                    ValidatePerformanceCounters(json);
                    break;
                case "-c":
                case "-C":
                case "/c":
                case "/C":
                    CreatePerformanceCounters(json);
                    break;
                case "-h":
                case "-H":
                case "/h":
                case "/H":
                case "-?":
                case "/?":
                    DisplayHelp();
                    break;
                default:
                    DisplayNotRecognizedParam();
                    break;
            }
        }

        private static void DisplayNotRecognizedParam()
        {
            Console.Write(Messages.NotRecognizedParamMessage);
        }

        private static void DisplayHelp()
        {
            Console.Write(Messages.HelpMessage);
        }

        private static void CreatePerformanceCounters(string json)
        {
            // All exceptions are caught here, so a failed create prints a message instead of
            // ending the program with an error.
            try
            {
                _helper.Create(json);
                Console.Write(Messages.PerformanceCountersCreated);
            }
            catch(Exception exception)
            {
                Console.Write(Messages.PerformanceCountersNotCreated);
                Trace.Write(exception.ToString());
            }            
        }

        private static void ValidatePerformanceCounters(string json)
        {
            // The parsed list is discarded; only whether Validate threw decides which message is
            // printed.
            try
            {
                _helper.Validate(json);
                Console.Write(Messages.ValidatedMessage);
            }
            catch(Exception exception)
            {
                Trace.Write(exception.ToString());
                Console.Write(Messages.NotValidatedMessage);
            }
        }
    }
}
