/*
 * Contract that lets Program swap in another controller for validating JSON and creating counters
 * from it.
 */
using System.Collections.Generic;

namespace CreatePerformanceCounters
{
    internal interface IPerformanceCounterController
    {
        void Create(string json);
        List<PerformanceCounterCategory> Validate(string json);
    }
}
