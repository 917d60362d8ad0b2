/*
 * Writes validated categories into the Windows performance counter registry through
 * System.Diagnostics. Each category is built into a CounterCreationDataCollection, any existing
 * category with the same name is removed, and the category is then created with all its counters
 * at once.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace CreatePerformanceCounters
{
    /// <summary>
    /// This attribute keeps the class out of code coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class PerformanceCounterRepository : IPerformanceCounterRepository
    {
        /// <summary>
        /// Counter data is built before any deletion, so an exception while building leaves the old
        /// category in place; a category that already exists is replaced, not merged.
        /// </summary>
        public void Create(List<PerformanceCounterCategory> categories)
        {
            CounterCreationDataCollection counterCreationDataCollection;

            foreach (var category in categories)
            {
                counterCreationDataCollection = GetCounterCreationDataCollection(category.Counters);
                DeleteCategoryIfExists(category);
                Create(category, counterCreationDataCollection);
            }
        }
        
        private void Create(PerformanceCounterCategory category, CounterCreationDataCollection counters)
        {
            // Type.Value relies on validation having rejected a null Type; the integer is cast
            // straight to the enum.
            System.Diagnostics.PerformanceCounterCategory.Create(category.Name, category.Help, (PerformanceCounterCategoryType)category.Type.Value, counters);
        }

        private void DeleteCategoryIfExists(PerformanceCounterCategory item)
        {
            if (System.Diagnostics.PerformanceCounterCategory.Exists(item.Name))
            {
                System.Diagnostics.PerformanceCounterCategory.Delete(item.Name);
            }
        }

        private CounterCreationDataCollection GetCounterCreationDataCollection(List<PerformanceCounter> list)
        {
            var counterCreationDataCollection = new CounterCreationDataCollection();

            foreach(var item in list)
            {
                counterCreationDataCollection.Add(GetCounterCreationData(item));
            }

            return counterCreationDataCollection;
        }

        private CounterCreationData GetCounterCreationData(PerformanceCounter item)
        {
            // The counter's Type integer is cast directly to PerformanceCounterType.
            return new CounterCreationData(item.Name, item.Help, (PerformanceCounterType)item.Type.Value);
        }
    }
}
