using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The parts keep static state, read files from the working folder and open forms: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// The same order on every run: the archiving collection before ToolServersTests. After the tool DLL's
// update service calls (its SOAP client), Mono's ConfigurationManager gives this process an empty
// system.serviceModel/client section, so 009 then finds no ServiceURL endpoint.
[assembly: TestCollectionOrderer("Program.Tests.CollectionsByName", "Program.Tests")]

namespace Program.Tests
{
    /// <summary>Runs the test collections in the order of their names.</summary>
    public class CollectionsByName : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName, System.StringComparer.Ordinal);
        }
    }
}
