/*
 * Contract for writing validated categories to the system, so the controller can be given a
 * substitute.
 */
using System.Collections.Generic;

namespace CreatePerformanceCounters
{
    internal interface IPerformanceCounterRepository
    {
        void Create(List<PerformanceCounterCategory> categories);
    }
}
