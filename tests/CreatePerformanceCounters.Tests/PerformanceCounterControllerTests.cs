/*
 * Checks that PerformanceCounterController.Validate rejects bad category lists. One call must
 * report every fault in the list inside a single ArgumentException message. Null, empty or cut-off
 * JSON must each raise its own exception type.
 */
using System;
using Xunit;

namespace CreatePerformanceCounters.Tests
{
    public class PerformanceCounterControllerTests
    {
        private readonly PerformanceCounterController _controller = new PerformanceCounterController();

        [Fact]
        public void ValidateNamesEachFaultOfTheList()
        {
            // The JSON uses single quotes. The first category lacks Name and Type and has no
            // counters. The second has an empty name, a counter without Name or Type, and a
            // counter with an empty name.
            var json = "[{'Help':'help','Counters':[]},"
                + "{'Name':'','Type':0,'Counters':[{'Help':'help'},{'Name':'','Type':65536}]}]";

            var exception = Assert.Throws<ArgumentException>(() => _controller.Validate(json));

            Assert.Contains(Messages.NullCategoryName, exception.Message);
            Assert.Contains(Messages.NullCategoryType, exception.Message);
            Assert.Contains(Messages.CategoryWithNoCounters, exception.Message);
            Assert.Contains(Messages.EmptyCategoryName, exception.Message);
            Assert.Contains(Messages.NullPerformanceCounterName, exception.Message);
            Assert.Contains(Messages.NullPerformanceCounterType, exception.Message);
            Assert.Contains(Messages.EmptyPerformanceCounterName, exception.Message);
        }

        [Fact]
        public void ValidateRejectsMissingOrMalformedJson()
        {
            Assert.Throws<ArgumentNullException>(() => _controller.Validate(null));
            Assert.Throws<ArgumentOutOfRangeException>(() => _controller.Validate(string.Empty));
            Assert.Throws<ArgumentException>(() => _controller.Validate("[{'Name':"));
        }
    }
}
