/*
 * Turns a JSON array into PerformanceCounterCategory objects, checks every category and counter,
 * and passes the list to a repository. Validate deserializes the input, then gathers every rule
 * failure into one StringBuilder and throws a single ArgumentException at the end. Create reruns
 * Validate and calls the repository only when that succeeds with a non-empty list. The repository
 * is chosen at construction and defaults to PerformanceCounterRepository.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Newtonsoft.Json;

namespace CreatePerformanceCounters
{
    internal class PerformanceCounterController : IPerformanceCounterController
    {
        /// <summary>
        /// Expects a top-level JSON array; each element fills the Name, Help, Type and Counters
        /// properties.
        /// </summary>
        private List<PerformanceCounterCategory> DeserializeCounters(string json)
        {
            return JsonConvert.DeserializeObject<List<PerformanceCounterCategory>>(json);
        }

        public List<PerformanceCounterCategory> Validate(string json)
        {
            // Null or empty input is rejected before the try block, so these exceptions reach the
            // caller without being traced.
            ValidateNullOrEmptyString(json);

            List<PerformanceCounterCategory> newCounters = null;
            try
            {
                newCounters = this.DeserializeCounters(json);
                this.Validate(newCounters);
            }
            catch (JsonException jsonException)
            {
                // Malformed JSON is traced, then reported as an ArgumentException with no message.
                Trace.Write(jsonException.ToString());
                throw new ArgumentException();
            }
            catch(Exception exception)
            {
                // Anything else, including the ArgumentException carrying validation messages, is
                // traced and rethrown unchanged.
                Trace.Write(exception.ToString());
                throw;
            }
            
            return newCounters;
        }

        /// <summary>
        /// Checks every category before deciding, so one exception reports all failures at once; an
        /// empty list appends nothing and passes.
        /// </summary>
        private void Validate(List<PerformanceCounterCategory> counters)
        {
            var builder = new StringBuilder();

            foreach(var item in counters)
            {
                ValidateCounterCategory(item, builder);
            }
            
            if(builder.Length > 0)
            {
                throw new ArgumentException(builder.ToString());
            }
        }

        private void ValidateCounterCategory(PerformanceCounterCategory item, StringBuilder sb)
        {
            ValidateCounterCategoryName(item, sb);
            ValidateCounterCategoryType(item, sb);
            ValidateCounters(item.Counters, sb);
        }

        private void ValidateCounters(List<PerformanceCounter> list, StringBuilder sb)
        {
            // An empty list is reported, and the loop that follows then does nothing, so each
            // check stays independent.
            if(list.Count == 0)
            {
                sb.Append(Messages.CategoryWithNoCounters);
            }

            foreach(var item in list)
            {
                ValidateCounter(item, sb);
            }
        }

        private void ValidateCounter(PerformanceCounter item, StringBuilder sb)
        {
            ValidateCounterName(item, sb);
            ValidateCounterType(item, sb);
        }

        /// <summary>
        /// Any integer passes here; only a missing or JSON-null Type is reported.
        /// </summary>
        private void ValidateCounterType(PerformanceCounter item, StringBuilder sb)
        {
            if (!item.Type.HasValue)
            {
                sb.Append(Messages.NullPerformanceCounterType);
            }
        }

        private void ValidateCounterName(PerformanceCounter item, StringBuilder sb)
        {
            // Null and empty cannot both hold, so at most one name message is added per counter.
            if (item.Name == null)
            {
                sb.Append(Messages.NullPerformanceCounterName);
            }

            if (item.Name == string.Empty)
            {
                sb.Append(Messages.EmptyPerformanceCounterName);
            }
        }

        private static void ValidateCounterCategoryType(PerformanceCounterCategory item, StringBuilder sb)
        {
            if (!item.Type.HasValue)
            {
                sb.Append(Messages.NullCategoryType);
            }
        }

        private static void ValidateCounterCategoryName(PerformanceCounterCategory item, StringBuilder sb)
        {
            if (item.Name == null)
            {
                sb.Append(Messages.NullCategoryName);
            }

            if (item.Name == string.Empty)
            {
                sb.Append(Messages.EmptyCategoryName);
            }
        }

        /// <summary>
        /// Null gives ArgumentNullException and "" gives ArgumentOutOfRangeException; whitespace
        /// passes on to the JSON parser.
        /// </summary>
        private void ValidateNullOrEmptyString(string json)
        {
            if (json == null)
            {
                throw new ArgumentNullException();
            }

            if (json == string.Empty)
            {
                throw new ArgumentOutOfRangeException();
            }
        }
        
        public void Create(string json)
        {
            var newCounters = Validate(json);

            // Input "[]" passes validation as an empty list, so the method returns without calling
            // the repository and without raising an error.
            if (newCounters == null || newCounters.Count <= 0) return;
         
            Repository.Create(newCounters);
        }

        /// <summary>
        /// Set only by the constructors; the second constructor accepts a substitute repository.
        /// </summary>
        private IPerformanceCounterRepository Repository { get; set; }

        public PerformanceCounterController()
        {
            Repository = new PerformanceCounterRepository();
        }

        public PerformanceCounterController(IPerformanceCounterRepository repository)
        {
            Repository = repository;
        }
    }
}
