/*
 * Runs Program.Main end to end and compares its captured console output for the help,
 * unrecognized, validate (-v) and create (-c) arguments. Small helpers build the single-quoted
 * JSON that -v and -c take. CountersOf reads back from the system's performance counter categories
 * what -c actually registered, so the create tests change the machine's counter categories.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace CreatePerformanceCounters.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Console.Out is shared by the whole process, so the previous writer is put back in
        /// finally. Otherwise an exception from Main would leave later output going to this
        /// StringWriter.
        /// </summary>
        private static string Run(params string[] args)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        private static string Category(string name, params string[] counters)
        {
            return "{'Name':'" + name + "','Help':'help','Type':0,'Counters':[" + string.Join(",", counters) + "]}";
        }

        private static string Counter(string name, int type)
        {
            return "{'Name':'" + name + "','Help':'help','Type':" + type + "}";
        }

        /// <summary>
        /// Returns the counters as name:type pairs in sorted order, so the assertions don't depend
        /// on the order GetCounters returns them in.
        /// </summary>
        private static string[] CountersOf(string category)
        {
            Assert.True(System.Diagnostics.PerformanceCounterCategory.Exists(category));
            return new System.Diagnostics.PerformanceCounterCategory(category).GetCounters()
                .Select(counter => counter.CounterName + ":" + (int)counter.CounterType)
                .OrderBy(counter => counter)
                .ToArray();
        }

        [Fact]
        public void HelpParamPrintsHelp()
        {
            Assert.Equal(Messages.HelpMessage, Run("-h"));
        }

        /// <summary>
        /// With no arguments, args is empty, and Main must treat that the same as an unknown flag.
        /// </summary>
        [Theory]
        [InlineData()]
        [InlineData("-x")]
        public void OtherOrNoParamPrintsNotRecognized(params string[] args)
        {
            Assert.Equal(Messages.NotRecognizedParamMessage, Run(args));
        }

        [Fact]
        public void ValidateValidCategoriesPrintsValidated()
        {
            var json = "[" + Category("Validated A", Counter("a", 65536)) + "," + Category("Validated B", Counter("b", 65792)) + "]";

            Assert.Equal(Messages.ValidatedMessage, Run("-v", json));
        }

        [Fact]
        public void CreateMakesEachCategoryWithItsCounters()
        {
            var json = "[" + Category("Created A", Counter("items", 65536), Counter("rate", 272696320)) + "," + Category("Created B", Counter("big", 65792)) + "]";

            Assert.Equal(Messages.PerformanceCountersCreated, Run("-c", json));
            Assert.Equal(new[] { "items:65536", "rate:272696320" }, CountersOf("Created A"));
            Assert.Equal(new[] { "big:65792" }, CountersOf("Created B"));
        }

        [Fact]
        public void CreateReplacesAnExistingCategory()
        {
            Assert.Equal(Messages.PerformanceCountersCreated, Run("-c", "[" + Category("Replaced", Counter("old", 65536)) + "]"));
            Assert.Equal(Messages.PerformanceCountersCreated, Run("-c", "[" + Category("Replaced", Counter("new", 65792)) + "]"));

            // Creating the same category name twice must leave only the second run's counters, so
            // old is gone afterwards.
            Assert.Equal(new[] { "new:65792" }, CountersOf("Replaced"));
        }

        [Theory]
        [InlineData("-v", Messages.NotValidatedMessage)]
        [InlineData("-c", Messages.PerformanceCountersNotCreated)]
        public void BadInputIsReported(string param, string message)
        {
            // A category with no counters and a missing JSON argument must both produce exactly
            // the failure message, not an exception.
            Assert.Equal(message, Run(param, "[" + Category("Bad") + "]"));
            Assert.Equal(message, Run(param));
        }
    }
}
