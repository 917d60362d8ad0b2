/*
 * Holds one counter's JSON fields; Type is an integer that is later cast to
 * PerformanceCounterType.
 */
namespace CreatePerformanceCounters
{
    internal class PerformanceCounter
    {
        public string Name { get; set; }
        public string Help { get; set; }
        public int? Type { get; set; }
    }
}
