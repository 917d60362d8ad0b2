/*
 * Holds one category read from JSON, with an integer Type that is later cast to
 * PerformanceCounterCategoryType.
 */
using System.Collections.Generic;

namespace CreatePerformanceCounters
{
    internal class PerformanceCounterCategory
    {
        /// <summary>
        /// Counters starts empty, so a category with no Counters key still deserializes and is
        /// reported as having no counters.
        /// </summary>
        public PerformanceCounterCategory()
        {
            Counters = new List<PerformanceCounter>();
        }

        public string Name { get; set; }
        public string Help { get; set; }
        public int? Type { get; set; }
        public List<PerformanceCounter> Counters { get; set; }
    }
}
