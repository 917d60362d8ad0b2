/*
 * Holds the fixed texts the tool prints to the console, plus the fragments the controller appends
 * while validating. Fragments are appended back to back in the order they are checked. For
 * example, a category missing both name and type yields "Null category nameNull category type"
 * inside one exception message.
 */
namespace CreatePerformanceCounters
{
    internal class Messages
    {
        public const string HelpMessage = "Help";
        public const string ValidatedMessage = "Validated";
        public const string NotValidatedMessage = "Not validated";
        public const string PerformanceCountersCreated = "Performance counters created";
        public const string PerformanceCountersNotCreated = "Performance counters not created";
        public const string NotRecognizedParamMessage = "Not recognized param";
        public const string NullCategoryName = "Null category name";
        public const string EmptyCategoryName = "Empty category name";
        public const string NullCategoryType = "Null category type";
        public const string CategoryWithNoCounters = "Category with no counters";
        public const string NullPerformanceCounterName = "Null performance counter name";
        public const string EmptyPerformanceCounterName = "Empty performance counter name";
        public const string NullPerformanceCounterType = "Null performance counter type";
    }
}
